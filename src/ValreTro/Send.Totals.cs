/*
 * Polls the tax service for every reference number listed in GridMasterFactorPENDING and writes
 * each new status back to SaleTbl_TaxSamaneh. For a failed record it can also clear the sending
 * marks on SaleTbl_OutSale_Master. A small panel lets the user move the
 * NumberPageCreateTaxEditOrEbtal serial to a higher value. The remaining helpers read the detail
 * rows of one NumberPage through DAL.ExecuteReader and return long totals: line amounts,
 * value-added shares, the MonyOjrat/MonyHagalaml/MonySood sums and OtherAvarez. Most queries are
 * scoped to the shared GlobalParameter.GlobalDateExe, and most totals drop fractions per row by
 * cutting the invariant-culture text at its last '.', which truncates toward zero rather than
 * rounding.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using BLLMelveto;
using BLLMelveto.DAL;
using TaxCollectData.Library.Business;
using System.Collections.Generic;
using System.Net.Security;
using static TaxCollectData.Library.Business.TaxApiService;
using System.Text.Json;

namespace ValreTro
{
    public partial class Send : System.Windows.Forms.Form
    {

        /// <summary>
        /// Works in three phases on the UI thread. It first asks the service about each row and
        /// fills DesSuccessOrFailedNew and StrErorr, then compares the old status in
        /// DesSuccessOrFailed with the new one to choose an update, and finally calls
        /// button15_Click. Each row waits ten seconds inside the first loop, so a grid of 30 rows
        /// blocks the form for at least five minutes. Any cell read here that holds null makes
        /// Value.ToString() throw NullReferenceException.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < GridMasterFactorPENDING.RowCount; i++)
            {
                string refranceid = GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString();

                // The list holds a single id, so only element 0 of the answer is read; the text of
                // its Status is what the later loops compare against PENDING, IN_PROGRESS,
                // SUCCESS, NOT_FOUND and FAILED.
                var result = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { refranceid })[0].Status;
                System.Threading.Thread.Sleep(10000);
                GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value = result.ToString();
                // The service is called a second time for the same id. The text of that whole
                // inquiry result, not just its status, goes into StrErorr, and the later updates
                // copy it into DesErorr.
                GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { refranceid })[0].ToString();
            }

            // Transitions are matched by exact, case-sensitive comparison of the two status cells.
            // Every pair tested below is distinct, so a row matches at most one update and the
            // order of the loops does not change the outcome. Pairs not listed, such as NOT_FOUND
            // to FAILED, leave the database untouched.
            DAL _dal = new DAL();
            for (int i = 0; i < GridMasterFactorPENDING.RowCount; i++)
            {
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "PENDING"
                    && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "SUCCESS")
                {
                    // Sets the tax record to SUCCESS with flag 1. The row is located by
                    // NumberPage, the current GlobalDateExe and the reference number, and any
                    // quote in the cell text is doubled so it stays inside the SQL string literal.
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='SUCCESS',FlagSuccessOrFailed=1,DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);
                }
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "IN_PROGRESS"
                    && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "SUCCESS")
                {
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='SUCCESS',FlagSuccessOrFailed=1,DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);
                }
            }


            for (int i = 0; i < GridMasterFactorPENDING.RowCount; i++)
            {
                // A record that was NOT_FOUND is promoted only when it now reports SUCCESS; any
                // other new status leaves it as it was.
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "NOT_FOUND"
                   && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "SUCCESS")
                {
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='SUCCESS',FlagSuccessOrFailed=1,DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);
                }
            }


            for (int i = 0; i < GridMasterFactorPENDING.RowCount; i++)
            {
                // When the status has not moved, only DesErorr is refreshed with the latest
                // inquiry text, and the status and flag columns keep their values.
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "PENDING"
                 && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "PENDING")
                {
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);
                }
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "IN_PROGRESS"
                 && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "IN_PROGRESS")
                {
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);
                }
            }

            for (int i = 0; i < GridMasterFactorPENDING.RowCount; i++)
            {
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "PENDING"
                  && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "FAILED")
                {
                    // Sets the tax record to FAILED with flag 3.
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='FAILED',FlagSuccessOrFailed=3,DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);

                    // The reset of TaxId, SendDataToTax and DateSendDataToTax on the sale master,
                    // matched by NumberPage and date only, is built only when radioButton15 is
                    // unchecked. When it is checked, ss still holds the FAILED statement above, so
                    // the following Execute runs that same statement a second time.
                    if (radioButton15.Checked != true)
                    {

                        ss = " UPDATE SaleTbl_OutSale_Master SET TaxId='',SendDataToTax='0',DateSendDataToTax='' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                    }
                    _dal.Execute(ss);
                }
                if (GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailed"].Value.ToString() == "IN_PROGRESS"
                 && GridMasterFactorPENDING.Rows[i].Cells["DesSuccessOrFailedNew"].Value.ToString() == "FAILED")
                {
                    string ss = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='FAILED',FlagSuccessOrFailed=3,DesErorr='" + GridMasterFactorPENDING.Rows[i].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[i].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    _dal.Execute(ss);

                    if (radioButton15.Checked != true)
                    {
                        ss = " UPDATE SaleTbl_OutSale_Master SET TaxId='',SendDataToTax='0',DateSendDataToTax='' where NumberPage='" + GridMasterFactorPENDING.Rows[i].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                    }
                    _dal.Execute(ss);
                }
            }
            // Called with a null sender and null arguments only after every database update above
            // has been executed.
            button15_Click(null, null);
        }





        /// <summary>
        /// Hides the serial panel opened by AddSerial_Click without writing anything.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = false;
        }

        /// <summary>
        /// Opens the serial panel with textBox11 holding the current highest
        /// NumberPageCreateTaxEditOrEbtal, or the seed value when none exists, and textBox12 left
        /// empty for the new number.
        /// </summary>
        private void AddSerial_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
            textBox11.Text = "";
            textBox12.Text = "";

            textBox11.Text = FuncMaxNumberPageCreateTaxEditOrEbtalEDIT().ToString();
        }

        /// <summary>
        /// Both boxes go through Convert.ToInt64, so empty or non-numeric text throws
        /// FormatException before the comparison. A new value equal to or below the old one is
        /// refused with a message, so old 500 with new 500 or 400 changes nothing. Otherwise every
        /// SaleTbl_TaxSamaneh row carrying the old number, on any date, receives the new one.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt64(textBox12.Text) > Convert.ToInt64(textBox11.Text))
            {

                DAL _dal = new DAL();
                string ss = " UPDATE SaleTbl_TaxSamaneh SET NumberPageCreateTaxEditOrEbtal='" + textBox12.Text.Trim().Replace("'", "''") + "' where NumberPageCreateTaxEditOrEbtal='" + textBox11.Text.Trim().Replace("'", "''") + "'  ";
                _dal.Execute(ss);
                System.Windows.Forms.MessageBox.Show("اطلاعات ثبت شده");
                groupBox2.Visible = false;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("لطفا شماره پیشنهادی را از شماره قبلی مشخص شده بیشتر درنظر بگیرید.امکان ثبت نمی باشد");
            }
        }

        /// <summary>
        /// Reads the largest NumberPageCreateTaxEditOrEbtal across the whole table, with no date
        /// filter. MAX always yields exactly one row; its value is DBNull when the table is empty
        /// or the column is null everywhere. In that case a seed is built from characters 1 to 3 of
        /// GlobalDateExe followed by 100000, so if those characters are 234 the seed is 234100000.
        /// Any three digits fit in Int32, but non-digits there make Convert.ToInt32 throw, and a
        /// GlobalDateExe shorter than four characters makes Substring throw.
        /// </summary>
        private long FuncMaxNumberPageCreateTaxEditOrEbtalEDIT()
        {
            long MaxId = 0;
            string ss = "SELECT max(NumberPageCreateTaxEditOrEbtal) as MaxNumber FROM  dbo.SaleTbl_TaxSamaneh ";
            DAL dsClass = new DAL();
            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);
            if (dr.HasRows)
            {
                dr.Read();
                if (dr["MaxNumber"] == DBNull.Value)
                {

                    string Sal = GlobalParameter.GlobalDateExe.Substring(1, 3);
                    MaxId = Convert.ToInt32(Sal + "100000");
                }
                else
                {
                    MaxId = Convert.ToInt64(dr["MaxNumber"]);

                }



            }
            dr.Close();
            return System.Convert.ToInt64(MaxId);
        }

        /// <summary>
        /// Enter only moves the focus to button17; it does not raise that button's Click.
        /// </summary>
        private void textBox12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                button17.Focus();
            }
        }
        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the database server's clock, not the local one. TIME(0) carries no fractional
        /// seconds, so the text is hours, minutes and seconds only, such as 14:05:09. A SELECT with
        /// no FROM always returns one row, which is why Read is not checked.
        /// </summary>
        private string FuncInsertTime()
        {
            string TimeServer = "";
            string ss = "SELECT CONVERT(TIME(0),GETDATE()) AS HourMinuteSecondMilliseconds ";
            DAL dsClass = new DAL();
            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);
            dr.Read();

            TimeServer = dr["HourMinuteSecondMilliseconds"].ToString();

            dr.Close();
            return TimeServer;
        }

        /// <summary>
        /// Gross of one invoice: for each OutSale detail row of this NumberPage and the current
        /// GlobalDateExe, rate times qty is computed in decimal, cut to its whole part and added
        /// up. For example, rate 1250.5 and qty 3 give 3751.5, which is cut at the '.' to 3751.
        /// Decimal text never uses exponent form, and a negative product is truncated toward zero.
        /// No rows give 0, and a null rate or qty makes Convert throw InvalidCastException.
        /// </summary>
        private long MathKol_PricFormDetailCATER(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";
            DAL dsClass = new DAL();


            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;
            while (dr.Read())
            {
                decimal StrMony = Convert.ToDecimal(dr["rate"]);
                decimal StrQty = Convert.ToDecimal(dr["qty"]);

                decimal sumKol = StrMony * StrQty;
                string StrSum = sumKol.ToString(CultureInfo.InvariantCulture);
                // Decimal multiplication keeps the scale of both operands, so 2.50 times 4.00
                // prints as 10.0000; the cut still yields 10.
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

            }

            dr.Close();
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }

        /// <summary>
        /// Same gross as MathKol_PricFormDetailCATER, but computed in double and rounded to four
        /// decimals before the cut. For example, 1.15 times 100 is 114.99999999999999 in double.
        /// Rounding turns it into 115, which prints with no '.' and is parsed whole, whereas
        /// cutting the raw value would give 114.
        /// </summary>
        private long MathKol_PricFormDetailCATERTala(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";
            DAL dsClass = new DAL();

            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;
            while (dr.Read())
            {
                double StrMony = Convert.ToDouble(dr["rate"]);
                double StrQty = Convert.ToDouble(dr["qty"]);

                double sumKol = Math.Round(StrMony * StrQty, 4);
                string StrSum = sumKol.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

            }

            dr.Close();
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }

        /// <summary>
        /// Gross of a returned invoice, read from SaleTbl_InputBackAsSale_Detail with the same
        /// rounding and cut as the Tala variant.
        /// </summary>
        private long MathKol_PricFormDetailCATERBarGashti(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";
            DAL dsClass = new DAL();




            // This table is filtered by NumberPage alone, with no GlobalDateExe condition, so
            // matching rows from every date are summed.
            ss = "SELECT   * FROM  dbo.SaleTbl_InputBackAsSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "'  ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;
            while (dr.Read())
            {
                double StrMony = Convert.ToDouble(dr["rate"]);
                double StrQty = Convert.ToDouble(dr["qty"]);

                // Rounded to 4 places first, as in the Tala variant, so a product just below a
                // whole number keeps its unit. Very large or very small products print in exponent
                // form, such as "1E+16", which ToInt64 cannot parse.
                double sumKol = Math.Round(StrMony * StrQty, 4);
                string StrSum = sumKol.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

            }

            dr.Close();
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }



        /// <summary>
        /// Net of one invoice: for each OutSale row, rate times qty minus MonyTakhfif is rounded to
        /// four decimals, cut to its whole part and summed. For example, 1000 times 3 minus 150.75
        /// is 2849.25, which adds 2849. When the discount exceeds the gross the row adds a negative
        /// part, so -12.7 adds -12.
        /// </summary>
        private long MathKol_PricSumMonyFirstMath(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";
            DAL dsClass = new DAL();




            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;
            while (dr.Read())
            {
                double StrMony = Convert.ToDouble(dr["rate"]);
                double StrQty = Convert.ToDouble(dr["qty"]);
                double StrMonyTakhfif = Convert.ToDouble(dr["MonyTakhfif"]);
                double sumKol = Math.Round(StrMony * StrQty - StrMonyTakhfif, 4);
                string StrSum = sumKol.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

            }

            dr.Close();
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }

        /// <summary>
        /// Value-added share of one invoice in decimal. Each row's net (rate times qty minus
        /// MonyTakhfif) is multiplied by ZaribArzshAfzodeh and divided by 100, and the whole part
        /// is added to the total. For example, a net of 2850 at 9 gives 256.5 and adds 256, while a
        /// factor of 0 adds nothing.
        /// </summary>
        private long MathArzeshAfzodehFormDetailCATER(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();






            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;
            while (dr.Read())
            {
                decimal StrZaribArzshAfzodehFr = Convert.ToDecimal(dr["ZaribArzshAfzodeh"]);
                decimal StrMony = Convert.ToDecimal(dr["rate"]);
                decimal StrQty = Convert.ToDecimal(dr["qty"]);
                decimal StrMonyTakhfif = Convert.ToDecimal(dr["MonyTakhfif"]);
                decimal sumKol = StrMony * StrQty - StrMonyTakhfif;
                decimal TotalMonyAvarezApply;
                TotalMonyAvarezApply = 0;
                if (StrZaribArzshAfzodehFr == 0)
                {
                    TotalMonyAvarezApply = 0;
                }
                else
                {
                    TotalMonyAvarezApply = (sumKol * StrZaribArzshAfzodehFr) / 100;
                }







                // Decimal division can leave a long fraction such as 33.3333333333333333333333333;
                // only the digits before the last '.' are kept.
                string StrSum = TotalMonyAvarezApply.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

            }

            dr.Close();
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }
        /// <summary>
        /// Computes the same value-added share as MathArzeshAfzodehFormDetailCATER, but in double.
        /// It also adds a second share of 10 percent on each row's MonyOjrat, MonyHagalaml and
        /// MonySood, and returns both sums together.
        /// </summary>
        private long SumMathArzeshAfzodehFormDetailCATERTala(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();

            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;

            long TotalYekSahamAvarez = 0;
            string TotalYekSahamAvarezRagham = "";
            while (dr.Read())
            {
                double StrZaribArzshAfzodehFr = Convert.ToDouble(dr["ZaribArzshAfzodeh"]);
                double StrMony = Convert.ToDouble(dr["rate"]);
                double StrQty = Convert.ToDouble(dr["qty"]);
                double StrMonyTakhfif = Convert.ToDouble(dr["MonyTakhfif"]);
                double sumKol = StrMony * StrQty - StrMonyTakhfif;
                double TotalMonyAvarezApply = 0;
                if (StrZaribArzshAfzodehFr == 0)
                {
                    TotalMonyAvarezApply = 0;
                }
                else
                {
                    TotalMonyAvarezApply = (sumKol * StrZaribArzshAfzodehFr) / 100;
                }



                string StrSum = TotalMonyAvarezApply.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

                // These sums are declared inside the loop, so they restart at zero on every row
                // and hold only that row's values. Convert.ToInt64 on a double rounds to the
                // nearest whole number, with ties going to the even one. For example, MonyOjrat
                // 1234.6, MonyHagalaml 500.5 and MonySood 0 become 1235, 500 and 0, for a total of
                // 1735.
                long SumOjrat = 0;
                long SumMonyHangalML = 0;
                long SumMonySood = 0;
                long TotalMony = 0;
                double MonyOjrat = Convert.ToDouble(dr["MonyOjrat"]);
                SumOjrat = Convert.ToInt64(SumOjrat + MonyOjrat);
                double MonyHagalaml = Convert.ToDouble(dr["MonyHagalaml"]);
                SumMonyHangalML = Convert.ToInt64(SumMonyHangalML + MonyHagalaml);
                double MonySood = Convert.ToDouble(dr["MonySood"]);
                SumMonySood = Convert.ToInt64(SumMonySood + MonySood);
                TotalMony = Convert.ToInt64(SumOjrat + SumMonyHangalML + SumMonySood);
                // TotalMony is a long, so multiplying by 10 and dividing by 100 is integer
                // division and already truncated: 1735 gives 173. Since the text holds no '.', the
                // else branch below is the one that runs.
                string StrSum1 = (TotalMony * 10 / 100).ToString();
                int PosNoteDigit1 = StrSum1.Trim().LastIndexOf(".");
                if (PosNoteDigit1 > 0)
                {
                    TotalYekSahamAvarezRagham = StrSum1.Substring(0, PosNoteDigit1);

                    TotalYekSahamAvarez = TotalYekSahamAvarez + System.Convert.ToInt64(TotalYekSahamAvarezRagham);
                }
                else
                {
                    TotalYekSahamAvarez = TotalYekSahamAvarez + System.Convert.ToInt64(StrSum1);
                }
            }

            dr.Close();
            // The result is the sum of the per-row truncated value-added shares plus the sum of
            // the per-row 10 percent shares.
            MonyKhersh = MonyKhersh + TotalYekSahamAvarez;
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }


        /// <summary>
        /// Per-item form of SumMathArzeshAfzodehFormDetailCATERTala, giving the same two shares but
        /// only for detail rows that match the product code, rate, qty, NumberBach, NumberPage and
        /// current date. If several rows match, all are added; if none match, the result is 0.
        /// </summary>
        private long MathArzeshAfzodehFormDetailCATERTalaItem(long StrNumberPage, double StrMony, double StrQty, string StrItemId, string StrNumberBach)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();

            // rate and qty are written with the current culture's ToString rather than the
            // invariant culture used for the sums, so the text the server compares follows the
            // machine's regional settings. The two string arguments have their quotes doubled.
            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE code_product='" + StrItemId.Replace("'", "''") + "' and rate='" + StrMony.ToString() + "'  and qty='" + StrQty.ToString() + "' and  NumberPage='" + StrNumberPage.ToString() + "' and NumberBach='" + StrNumberBach.Replace("'", "''") + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhersh = 0;

            long TotalYekSahamAvarez = 0;
            string TotalYekSahamAvarezRagham = "";
            while (dr.Read())
            {
                double StrZaribArzshAfzodehFr = Convert.ToDouble(dr["ZaribArzshAfzodeh"]);
                double StrMony1 = Convert.ToDouble(dr["rate"]);
                double StrQty1 = Convert.ToDouble(dr["qty"]);
                double StrMonyTakhfif1 = Convert.ToDouble(dr["MonyTakhfif"]);
                double sumKol = StrMony1 * StrQty1 - StrMonyTakhfif1;
                double TotalMonyAvarezApply = 0;
                if (StrZaribArzshAfzodehFr == 0)
                {
                    TotalMonyAvarezApply = 0;
                }
                else
                {
                    TotalMonyAvarezApply = (sumKol * StrZaribArzshAfzodehFr) / 100;
                }



                string StrSum = TotalMonyAvarezApply.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

                long SumOjrat = 0;
                long SumMonyHangalML = 0;
                long SumMonySood = 0;
                long TotalMony = 0;
                double MonyOjrat = Convert.ToDouble(dr["MonyOjrat"]);
                SumOjrat = Convert.ToInt64(SumOjrat + MonyOjrat);
                double MonyHagalaml = Convert.ToDouble(dr["MonyHagalaml"]);
                SumMonyHangalML = Convert.ToInt64(SumMonyHangalML + MonyHagalaml);
                double MonySood = Convert.ToDouble(dr["MonySood"]);
                SumMonySood = Convert.ToInt64(SumMonySood + MonySood);
                TotalMony = Convert.ToInt64(SumOjrat + SumMonyHangalML + SumMonySood);
                string StrSum1 = (TotalMony * 10 / 100).ToString();
                int PosNoteDigit1 = StrSum1.Trim().LastIndexOf(".");
                if (PosNoteDigit1 > 0)
                {
                    TotalYekSahamAvarezRagham = StrSum1.Substring(0, PosNoteDigit1);

                    TotalYekSahamAvarez = TotalYekSahamAvarez + System.Convert.ToInt64(TotalYekSahamAvarezRagham);
                }
                else
                {
                    TotalYekSahamAvarez = TotalYekSahamAvarez + System.Convert.ToInt64(StrSum1);
                }
            }

            dr.Close();
            MonyKhersh = MonyKhersh + TotalYekSahamAvarez;
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }





        /// <summary>
        /// Adds MonyOjrat, MonyHagalaml and MonySood over the invoice's OutSale rows, rounding each
        /// value to a whole number with ties to even, so 2.5 adds 2 and 3.5 adds 4. A null in any
        /// of these columns throws InvalidCastException. The total equals the sum of the per-row
        /// TotalMony values in SumMathArzeshAfzodehFormDetailCATERTala. Ten percent of this total
        /// can still exceed that method's sum of truncated shares: two rows of 15 give 1 plus 1
        /// there, but 3 here.
        /// </summary>
        private long MathOjratOrSoodHagalamalFormDetailCATERTala(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();

            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);

            long SumOjrat = 0;
            long SumMonyHangalML = 0;
            long SumMonySood = 0;

            while (dr.Read())
            {
                double MonyOjrat = Convert.ToDouble(dr["MonyOjrat"]);
                SumOjrat = SumOjrat + Convert.ToInt64(MonyOjrat);
                double MonyHagalaml = Convert.ToDouble(dr["MonyHagalaml"]);
                SumMonyHangalML = SumMonyHangalML + Convert.ToInt64(MonyHagalaml);
                double MonySood = Convert.ToDouble(dr["MonySood"]);
                SumMonySood = SumMonySood + Convert.ToInt64(MonySood);
            }

            dr.Close();

            ReturnMony = SumMonyHangalML + SumOjrat + SumMonySood;

            return ReturnMony;
        }


        /// <summary>
        /// Value-added share of a returned invoice, using the same formula in double but filtered
        /// by NumberPage alone. It skips the four-decimal rounding used by
        /// MathKol_PricFormDetailCATERBarGashti, so a share that lands just below a whole number
        /// loses that unit when cut.
        /// </summary>
        private long MathArzeshAfzodehFormDetailCATERBargashti(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();






            ss = "SELECT   * FROM  dbo.SaleTbl_InputBackAsSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "'  ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);

            string strKamaRagham = "";
            long MonyKhersh = 0;
            while (dr.Read())
            {
                double StrZaribArzshAfzodehFr = Convert.ToDouble(dr["ZaribArzshAfzodeh"]);
                double StrMony = Convert.ToDouble(dr["rate"]);
                double StrQty = Convert.ToDouble(dr["qty"]);
                double StrMonyTakhfif = Convert.ToDouble(dr["MonyTakhfif"]);
                double sumKol = StrMony * StrQty - StrMonyTakhfif;
                double TotalMonyAvarezApply = 0;
                if (StrZaribArzshAfzodehFr == 0)
                {
                    TotalMonyAvarezApply = 0;
                }
                else
                {
                    TotalMonyAvarezApply = (sumKol * StrZaribArzshAfzodehFr) / 100;
                }







                string StrSum = TotalMonyAvarezApply.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(StrSum);
                }

            }

            dr.Close();
            ReturnMony = MonyKhersh;

            return ReturnMony;
        }

        /// <summary>
        /// Cash part of the value-added share. Each row's share is truncated as elsewhere, scaled
        /// by StrMonyNagdi over StrMonyKol, truncated again and summed. For example, a share of 901
        /// with cash 3000 and total 10000 gives 2703000 / 10000 = 270.
        /// </summary>
        private long sahmeArzeshAfzodehAsNagdi(long StrNumberPage, long StrMonyNagdi, long StrMonyKol)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();






            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);


            string strKamaRagham = "";
            long MonyKhershAvarez = 0;
            long MonyKhershAvarez1 = 0;
            while (dr.Read())
            {
                double StrZaribArzshAfzodehFr = Convert.ToDouble(dr["ZaribArzshAfzodeh"]);
                double StrMony = Convert.ToDouble(dr["rate"]);
                double StrQty = Convert.ToDouble(dr["qty"]);
                double StrMonyTakhfif = Convert.ToDouble(dr["MonyTakhfif"]);
                double sumKol = StrMony * StrQty - StrMonyTakhfif;
                double TotalMonyAvarezApply = 0;
                double TotalMonyAvarezApply1 = 0;

                if (StrZaribArzshAfzodehFr == 0)
                {
                    TotalMonyAvarezApply = 0;
                }
                else
                {
                    TotalMonyAvarezApply = (sumKol * StrZaribArzshAfzodehFr) / 100;
                }



                string StrSum = TotalMonyAvarezApply.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit = StrSum.Trim().LastIndexOf(".");
                if (PosNoteDigit > 0)
                {
                    strKamaRagham = StrSum.Substring(0, PosNoteDigit);

                    // Assigned rather than added: MonyKhershAvarez holds only the current row's
                    // share, while the running total lives in MonyKhershAvarez1.
                    MonyKhershAvarez = System.Convert.ToInt64(strKamaRagham);
                }
                else
                {
                    MonyKhershAvarez = System.Convert.ToInt64(StrSum);
                }
                // All three operands are long, so this is integer division done before the value
                // becomes a double; the fraction is already gone, and a StrMonyKol of 0 throws
                // DivideByZeroException.
                TotalMonyAvarezApply1 = (MonyKhershAvarez * StrMonyNagdi) / StrMonyKol;
                string StrSum2 = TotalMonyAvarezApply1.ToString(CultureInfo.InvariantCulture);
                int PosNoteDigit2 = StrSum2.Trim().LastIndexOf(".");
                if (PosNoteDigit2 > 0)
                {
                    string strKamaRagham1 = StrSum2.Substring(0, PosNoteDigit);

                    MonyKhershAvarez1 = MonyKhershAvarez1 + System.Convert.ToInt64(strKamaRagham1);
                }
                else
                {
                    MonyKhershAvarez1 = MonyKhershAvarez1 + System.Convert.ToInt64(StrSum2);
                }

            }

            dr.Close();
            ReturnMony = MonyKhershAvarez1;

            return ReturnMony;
        }
        /// <summary>
        /// Adds OtherAvarez over the invoice's OutSale rows, and no rows give 0. Unlike the
        /// truncating totals above, Convert.ToInt64 rounds a fractional numeric value to the
        /// nearest whole number, with ties to even.
        /// </summary>
        private long FuncMasterSumOtherAvarez(long StrNumberPage)
        {
            long ReturnMony = 0;
            string ss = "";

            DAL dsClass = new DAL();




            ss = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

            Microsoft.Data.SqlClient.SqlDataReader dr = dsClass.ExecuteReader(ss);

            long MonyKhersh = 0;

            while (dr.Read())
            {

                // A DBNull would make Convert.ToInt64 throw InvalidCastException, so null cells
                // are passed over and count as zero.
                if (dr["OtherAvarez"] == DBNull.Value)
                {
                    MonyKhersh = MonyKhersh;
                }
                else
                {
                    MonyKhersh = MonyKhersh + System.Convert.ToInt64(dr["OtherAvarez"]);
                }


            }

            dr.Close();

            ReturnMony = MonyKhersh;

            return ReturnMony;
        }

    }
}
