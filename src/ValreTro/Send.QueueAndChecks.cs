/*
 * Checks sale invoices before they go to the tax service, asks that service for the status of
 * submitted invoices, and loads an invoice's lines into a detail grid. Each query is filtered by
 * the shared GlobalParameter.GlobalDateExe value, so every read and write stays within that one
 * period. button2_Click works in two phases. First it fills GridMasterFactorPENDING's
 * DesSuccessOrFailedNew and StrErorr cells from the service's replies. Then it compares each new
 * status with the stored one and writes the change to SaleTbl_TaxSamaneh, and sometimes to
 * SaleTbl_OutSale_Master. The other helpers read the sale detail and currency tables to validate
 * or total one invoice number.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using BLLMelveto;
using BLLMelveto.DAL;
using Microsoft.Office.Interop.Excel;
using System.Threading;

using System.Text.Json;

using System.Net.Http;
using System.Security.Cryptography;
using TaxCollectData.Library.Business;

namespace ValreTro
{
    public partial class Send : Form
    {
        #region
        /// <summary>
        /// Returns whole days since 1970-01-01, not seconds. The input is converted to UTC and the
        /// fraction is cut off by the int cast. For example, a UTC time of 1970-01-03 12:00 is 2.5
        /// days, which returns 2.
        /// </summary>
        public int UnixTimeStampUTC(DateTime currentTime)
        {
            DateTime currentTimeUtc = currentTime.ToUniversalTime();
            DateTime origin = new DateTime(1970, 1, 1);
            return (Int32)(currentTimeUtc.Subtract(origin).TotalDays);
        }

        /// <summary>
        /// Returns true if any line of any invoice listed in GridMasterFactor has a unit price with
        /// a fractional part. When GlobalStrKindOLgoFactorToTax is 7, nothing is checked and the
        /// result is false.
        /// </summary>
        private bool funcControlRateMony()
        {
            bool StrFlagActiv = false;

            if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 7)
            {


            }
            else
            {
                DAL ObjDAL = new DAL();
                // The loop does not stop at the first bad line. Every fractional price in every
                // listed invoice shows its own message naming the invoice number, and the flag
                // stays true once set.
                for (int RowGrid = 0; RowGrid < GridMasterFactor.Rows.Count; RowGrid++)
                {
                    long StrNumberPage = Convert.ToInt64(GridMasterFactor.Rows[RowGrid].Cells["NumberPage"].Value);
                    string StrSQL = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE  NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "'  ";
                    SqlDataReader SqldataReader = ObjDAL.ExecuteReader(StrSQL);
                    while (SqldataReader.Read() == true)
                    {
                        decimal rate = Convert.ToDecimal(SqldataReader["rate"]);
                        // Convert.ToInt64 rounds to a whole number, so the two values differ
                        // exactly when rate has a fractional part. For example, 1250.5 gives 1250
                        // (rounded to even), which differs and raises the flag, while 1250.0 gives
                        // 1250 and passes.
                        long rate1 = Convert.ToInt64(SqldataReader["rate"]);

                        if (rate != rate1)
                        {
                            StrFlagActiv = true;
                            MessageBox.Show(" مبلغ واحد یکی از کالاها بصورت اعشاری ثبت شده و این بمنزله اشکال میباشد مربوط به فاکتور شماره " + StrNumberPage.ToString());
                        }
                    }
                    SqldataReader.Close();
                }
            }


            return StrFlagActiv;
        }

        #endregion
        #region
        /// <summary>
        /// Refreshes the tax status of every row in GridMasterFactorPENDING, then writes the
        /// outcome to the database by comparing the old status cell DesSuccessOrFailed with the new
        /// one. Rows whose status pair matches none of the handled cases are left untouched in the
        /// database.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

             


        #region
            DAL ObjDAL;
            // First pass: only fills DesSuccessOrFailedNew and StrErorr. The database is written
            // later, by comparing the new status with the stored DesSuccessOrFailed.
            for (int Row = 0; Row < GridMasterFactorPENDING.RowCount; Row++)
            {
                string StrRefrencNumber = GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString();
                // Rows with a blank reference number are never sent to the service. Their
                // DesSuccessOrFailedNew cell keeps whatever it already held when the comparison
                // passes run.
                if (StrRefrencNumber.Trim() != "")
                {
                    try
                    {

                        // Each row is queried on its own with a one-element list, so a one-item
                        // reply is the only shape that is copied into the grid.
                        var res = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string> { StrRefrencNumber.Trim() });
                     


                        
                        // Waits 10 seconds after every inquiry call, whatever it returned, so a
                        // grid of n rows with reference numbers takes at least 10·n seconds before
                        // any database update starts.
                        System.Threading.Thread.Sleep(10000);


                        if (res != null)
                        {

                            if (1 == res.Count)
                            {
                                // The reply's status and text go into DesSuccessOrFailedNew and
                                // StrErorr, as button16 does. A null reply or an exception leaves
                                // the cells as they were.
                                GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value = res[0].Status;
                                GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value = res[0].ToString();

                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
            }

            // One DAL instance serves all the update passes that follow.
            ObjDAL = new BLLMelveto.DAL.DAL();
            // A row that moved from PENDING or IN_PROGRESS to SUCCESS is marked SUCCESS with
            // FlagSuccessOrFailed=1, and the reply text is stored in DesErorr. Rows are matched on
            // NumberPage, the period and RefrencNumber together.
            for (int Row = 0; Row < GridMasterFactorPENDING.RowCount; Row++)
            {
                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "PENDING" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "SUCCESS")
                {
                    if (GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value == null)
                    {
                        GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value = "";
                    }

                    // Single quotes in the cell text are doubled so that a quote inside the reply
                    // text does not end the SQL string literal.
                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='SUCCESS',FlagSuccessOrFailed=1,DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);
                }
                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "IN_PROGRESS" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "SUCCESS")
                {
                    if (GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value == null)
                    {
                        GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value = "";
                    }

                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='SUCCESS',FlagSuccessOrFailed=1,DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);

                }
            }

            // Same SUCCESS update for rows whose stored status was NOT_FOUND, so an invoice that
            // the service later finds is also closed as SUCCESS.
            for (int Row = 0; Row < GridMasterFactorPENDING.RowCount; Row++)
            {
                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "NOT_FOUND" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "SUCCESS")
                {
                    if (GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value == null)
                    {
                        GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value = "";
                    }

                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='SUCCESS',FlagSuccessOrFailed=1,DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);
                }
            }









            // When the status has not changed (PENDING stays PENDING, IN_PROGRESS stays
            // IN_PROGRESS), only DesErorr is refreshed with the latest reply text.
            // DesSuccessOrFailed and FlagSuccessOrFailed stay as they were.
            for (int Row = 0; Row < GridMasterFactorPENDING.RowCount; Row++)
            {

                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "PENDING" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "PENDING")
                {
                    if (GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value == null)
                    {
                        GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value = "";
                    }
                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);
                }
                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "IN_PROGRESS" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "IN_PROGRESS")
                {
                    if (GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value == null)
                    {
                    GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value = "";
                    }

                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);

                }
            }



            // A row that moved from PENDING or IN_PROGRESS to FAILED is marked FAILED with
            // FlagSuccessOrFailed=3. Unlike the passes above, there is no step here that replaces
            // a null StrErorr cell with an empty string.
            for (int Row = 0; Row < GridMasterFactorPENDING.RowCount; Row++)
            {

                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "PENDING" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "FAILED")
                {
                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='FAILED',FlagSuccessOrFailed=3,DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);
                    // Unless radioButton15 is checked, the invoice's master row is reset: TaxId is
                    // cleared, SendDataToTax is set to 0 and DateSendDataToTax is cleared. The
                    // master row is matched by NumberPage and period only.
                    if (radioButton15.Checked == false)
                    {
                        StrCommand1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='',SendDataToTax='0',DateSendDataToTax='' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                    }

                    ObjDAL.Execute(StrCommand1);

                }
                if (GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailed"].Value.ToString() == "IN_PROGRESS" && GridMasterFactorPENDING.Rows[Row].Cells["DesSuccessOrFailedNew"].Value.ToString() == "FAILED")
                {
                    string StrCommand1 = " UPDATE SaleTbl_TaxSamaneh SET DesSuccessOrFailed='FAILED',FlagSuccessOrFailed=3,DesErorr='" + GridMasterFactorPENDING.Rows[Row].Cells["StrErorr"].Value.ToString().Replace("'", "''") + "' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and RefrencNumber='" + GridMasterFactorPENDING.Rows[Row].Cells["RefrencNumber"].Value.ToString().Replace("'", "''") + "' ";
                    ObjDAL.Execute(StrCommand1);
                    if (radioButton15.Checked == false)
                    {
                        StrCommand1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='',SendDataToTax='0',DateSendDataToTax='' where NumberPage='" + GridMasterFactorPENDING.Rows[Row].Cells["NumberPage"].Value.ToString().Replace("'", "''") + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                    }
                    ObjDAL.Execute(StrCommand1);
                }
            }

            // Runs the button15 handler once all the status updates have been written.
            button15_Click(null, null);
        #endregion
        }

        /// <summary>
        /// Returns true only when every non-cancelled line (FLAG_EBTAL = 0) of the invoice joins to
        /// a currency row with a non-blank ISOUtilMony. It stops and returns false at the first
        /// line whose code is null or blank. If the join yields no rows at all, the result is
        /// false. For example, with lines in USD, USD and blank, the third line returns false.
        /// </summary>
        private bool FuncControlMonyArzi(long StrNumberPage)
        {
            bool result = false;
            string StrSQL = "SELECT a.NumberPage, c.ISOUtilMony  FROM     dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.CashTbl_UtilMony AS c ON b.FLAG_MONY = c.FLAG_MONY WHERE   (a.FLAG_EBTAL = 0) and (a.NumberPage = '" + StrNumberPage.ToString() + "') AND(a.DateSysExe = '" + GlobalParameter.GlobalDateExe + "') ";
                    DAL ObjDAL = new BLLMelveto.DAL.DAL();
            SqlDataReader Sqldata = ObjDAL.ExecuteReader(StrSQL);
            while (Sqldata.Read() == true)
            {

                if (Sqldata["ISOUtilMony"] == DBNull.Value)
                {
                    result = false;
                }
                else
                {

                    string StrISOUtilMony = Sqldata["ISOUtilMony"].ToString().Trim();


                    if (StrISOUtilMony.Trim() == "")
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }

                }

                if (result == false)
                {
                    Sqldata.Close();
                    return result;
                }

            }
            Sqldata.Close();
            return result;
        }


        /// <summary>
        /// Adds up MonyArzi over the invoice's detail lines that have FlagKindSaleInOrOut = 2 in
        /// the current period. It returns 0 when no line matches. A null MonyArzi makes
        /// Convert.ToDecimal throw.
        /// </summary>
        private decimal FuncSumAllMonyArzi(long StrNumberPage)
        {
            decimal result;
            result = 0;
            DAL ObjDAL = new BLLMelveto.DAL.DAL();

            string StrSQL = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE  NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and [FlagKindSaleInOrOut]=2 ";
            SqlDataReader Sqldata = ObjDAL.ExecuteReader(StrSQL);
            while (Sqldata.Read() == true)
            {
                result = result + Convert.ToDecimal(Sqldata["MonyArzi"]);
            }
            Sqldata.Close();
            return result;
        }



        /// <summary>
        /// Same filter as FuncSumAllMonyArzi, but sums qty instead. For example, lines of 2.5 and 4
        /// return 6.5.
        /// </summary>
        private decimal FuncSumQtyTonw(long StrNumberPage)
        {
            decimal result;
            result = 0;
            DAL ObjDAL = new BLLMelveto.DAL.DAL();

            string StrSQL = "SELECT   * FROM  dbo.SaleTbl_OutSale_Detail  WHERE  NumberPage='" + StrNumberPage.ToString() + "' and datesysexe='" + GlobalParameter.GlobalDateExe + "' and [FlagKindSaleInOrOut]=2 ";
            SqlDataReader Sqldata = ObjDAL.ExecuteReader(StrSQL);
            while (Sqldata.Read() == true)
            {
                result = result + Convert.ToDecimal(Sqldata["qty"]);
            }
            Sqldata.Close();
            return result;
        }

        /// <summary>
        /// Looks up the ISO code for one currency flag in CashTbl_UtilMony. If several rows share
        /// the flag, the last one read wins. If there is no match, the result is an empty string.
        /// </summary>
        private string FuncFindISOUtilMony(short StrFlagMony)
        {

            string result = "";
            DAL ObjDAL = new BLLMelveto.DAL.DAL();

            string StrSQL = "SELECT   * FROM  dbo.CashTbl_UtilMony  WHERE  FLAG_MONY='" + StrFlagMony.ToString() + "' ";
            SqlDataReader Sqldata = ObjDAL.ExecuteReader(StrSQL);
            while (Sqldata.Read() == true)
            {
                result = Sqldata["ISOUtilMony"].ToString();
            }
            Sqldata.Close();
            return result;
        }




        /// <summary>
        /// Checks the buyer of the invoice in the current GridMasterFactor row against the tax
        /// service's economic-code lookup and shows the reply in a message box.
        /// </summary>
        private void ControlCodeMeli_Click(object sender, EventArgs e)
        {

            if (GridMasterFactor.Rows.Count == 0)
            {
                MessageBox.Show("لطفا ابتدا فاکتور های درخواستی را تعیین کنید");
                return;
            }


            // An empty NumberPage in the current row means there is no invoice to check, so the
            // method returns without a message.
            if (GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["NumberPage"].Value.ToString().Trim() == "")
            {
                return;
            }


            var res = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetServerInformation();

       
            // Convert.ToInt16 turns a null cell into 0. The two lookups are exclusive: type code
            // 1, or type code 0 together with type-1 code 5. Any other pair shows nothing.
            if (Convert.ToInt16(GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["HCKharidarTypeCode"].Value) == 1)
            {
                string CodeEgtesadi = Convert.ToString(GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["CodeEgtesadi"].Value);
                try
                {

                    var resalt = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(CodeEgtesadi);
                   

                    // A null reply and a thrown exception both give the same not-confirmed
                    // message. The exception text is read into a local and is not shown.
                    if (resalt == null)
                    {
                        MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید  ");
                    }
                    else
                    {
                        MessageBox.Show(resalt.ToString());
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید ");

                    string message = ex.ToString();
                }
            }



            if (Convert.ToInt16(GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["HCKharidarTypeCode"].Value) == 0 && Convert.ToInt16(GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["HCKharidarType1Code"].Value) == 5)
            {
                string CodeEgtesadi = Convert.ToString(GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["CodeEgtesadi"].Value);
                try
                {

                    var resalt = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(CodeEgtesadi);
                    

                    if (resalt == null)
                    {
                        MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید  ");
                    }
                    else
                    {
                        MessageBox.Show(resalt.ToString());
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("شناسه ملی " + GridMasterFactor.Rows[GridMasterFactor.CurrentCell.RowIndex].Cells["CodeEgtesadi"].Value.ToString() + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید  ");

                    string message = ex.ToString();
                }
            }
        }












        #endregion
        private void GridMasterFactor_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        #region
        /// <summary>
        /// Clears GridDetailFactorBargashtiMaster and refills it with the lines of one invoice,
        /// chosen by number, invoice date and customer code, joined to product and unit data. Each
        /// line's tax code must be defined before the line is added.
        /// </summary>
        private void FuncFellGridDetaillDataMaster(long NumberPage, string StrDateFactor, string StrCoustCode)
        {

            DAL ObjDAL = new BLLMelveto.DAL.DAL();
            BLLMelveto.Time Tarikh = new BLLMelveto.Time();

            SqlDataReader Sqldata;



            string StrCommand;

            StrCommand = "";
            // StrControlNameKala chooses the item name source. With 0 it is Name_Item; with 1 it
            // is Des1Product under the alias Name_Item, so the reads below work unchanged. Any
            // other value leaves StrCommand empty.
            if (StrControlNameKala == 0)
            {
                StrCommand = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + NumberPage.ToString() + "' and a.date_Factore='" + StrDateFactor.Replace("'", "''") + "' and a.coustcode='" + StrCoustCode.Replace("'", "''") + "'  ";
            }
            if (StrControlNameKala == 1)
            {
                StrCommand = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + NumberPage.ToString() + "' and a.date_Factore='" + StrDateFactor?.Replace("'", "''") + "' and a.coustcode='" + StrCoustCode.Replace("'", "''") + "'  ";
            }

            GridDetailFactorBargashtiMaster.Rows.Clear();
            Sqldata = ObjDAL.ExecuteReader(StrCommand);
            bool flagerror = false;
            int RowGrid = 0;
            while (Sqldata.Read() == true)
            {

                flagerror = false;
                // A null or zero CodeItemTax means the item's unit has no tax code. The method
                // shows the message, closes the reader and returns at that line, so rows added
                // before it stay in the grid and later lines are never loaded.
                if (Sqldata["CodeItemTax"] == DBNull.Value)
                {
                    MessageBox.Show(" برای کالای" + Sqldata["Name_Item"].ToString() + " قبلا در سیستم نمونه واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                    flagerror = true;
                    Sqldata.Close();
                    return;
                }
                if (Convert.ToInt32(Sqldata["CodeItemTax"]) == 0)
                {
                    MessageBox.Show(" برای کالای" + Sqldata["Name_Item"].ToString() + " قبلا در سیستم نمونه واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                    flagerror = true;
                    Sqldata.Close();
                    return;
                }

                if (flagerror == false)
                {
                    RowGrid = GridDetailFactorBargashtiMaster.Rows.Add();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["ItemId"].Value = Sqldata["code_product"].ToString();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["code_product"].Value = Sqldata["Barcode3"].ToString();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["des_item"].Value = Sqldata["Name_Item"].ToString();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["qty"].Value = Sqldata["qty"].ToString();
                    // The unit price is rounded to a whole number for display, while the total and
                    // the payable amount below use the stored decimal values.
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["rate"].Value = Convert.ToInt64(Sqldata["rate"]);
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["kol_pric"].Value = Sqldata["kol_pric"].ToString();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["MonyTakhfif"].Value = Sqldata["MonyTakhfif"].ToString();
                    // Total after discount is kol_pric minus MonyTakhfif. For example, 1000 - 100
                    // gives 900.
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(Sqldata["kol_pric"]) - Convert.ToDecimal(Sqldata["MonyTakhfif"]);
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["MonyAvarez"].Value = Sqldata["MonyAvarez"].ToString();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["MonyTax"].Value = Sqldata["MonyTax"].ToString();
                    // OtherAvarez is always 0 for every line loaded here.
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["OtherAvarez"].Value = 0;
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["NerkhArzeshAfzodeh"].Value = Sqldata["ZaribArzshAfzodeh"].ToString();
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["FLAG_UNIT"].Value = Sqldata["CodeItemTax"].ToString();

                    // The combined VAT and levy cell is computed by
                    // MathArzeshAfzodehFormDetailCATERForDetailGrid from the invoice number, rate,
                    // quantity, product code and batch number. MonyPay reads its value back from
                    // this cell, so this line must run before that one.
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(Sqldata["NumberPage"]), Convert.ToDouble(Sqldata["rate"]), Convert.ToDouble(Sqldata["qty"]), Convert.ToString(Sqldata["code_product"]), Convert.ToString(Sqldata["NumberBach"])).ToString();
                    // Payable is the total minus the discount plus the tax and levies. For
                    // example, 1000 - 100 + 90 gives 990.
                    GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["MonyPay"].Value = Convert.ToDecimal(Sqldata["kol_pric"]) - Convert.ToDecimal(Sqldata["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorBargashtiMaster.Rows[RowGrid].Cells["MonyAvarezAndTax"].Value);
                }
            }
            Sqldata.Close();
        }


        #endregion
    }
}
