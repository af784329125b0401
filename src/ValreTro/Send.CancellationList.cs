/*
 * Builds a grid of invoices to be sent as FLAG_EBTAL cancellations and gates the two send buttons.
 * FillGridMasterEbtal picks one of four SQL queries from the radio buttons: a date range, a page
 * range, a single page, or a single page from the InputBackAsSale tables. It checks each result
 * row against customer, settlement and contract rules, and fills GridMasterFactorEbtal with the
 * rows that pass. Amounts and the Taxid come from helper methods rather than from the query. A
 * filled grid enables BootSendOkEbtal, and its handler then enables BootSendDataEbtal, so the
 * three steps must run in that order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BLLMelveto;
using Microsoft.Data.SqlClient;
using BLLMelveto.DAL;
namespace ValreTro
{

    public partial class Send: Form
    {

        /// <summary>
        /// Clears the grid, runs the query the checked radio button selects, and adds one grid row
        /// per master row that passes every check. A failed check shows a message and skips only
        /// that row. The first accepted row enables BootSendOkEbtal. Nothing in this method
        /// disables it again.
        /// </summary>
        private void FillGridMasterEbtal()
        {
            // Clearing first keeps the Radif numbering at 1 for the first accepted row, because it
            // is derived from the index that Rows.Add returns.
            this.GridMasterFactorEbtal.Rows.Clear();
            // Stays empty if no radio button is checked. If more than one is checked, each later
            // if overwrites the query, so radioButton16 takes precedence over 19, 19 over 6, and 6
            // over 5.
            string strSql = "";

            // Date-range mode: date_Factore is compared as text against maskedTextBox5 and
            // maskedTextBox6, inclusive at both ends. Only rows with SendDataToTax = 1 and
            // FLAG_EBTAL = 1 in the current GlobalDateExe are returned.
            if ((this.radioButton5.Checked == true))
            {
                // Detail amounts are summed per master row, and detail rows are joined on both
                // NumberPage and DateSysExe. Every non-aggregated master and customer column sits
                // in the GROUP BY, so each invoice yields a single row. Single quotes in the typed
                // text are doubled so the text stays inside its SQL string literal.
                strSql = "SELECT     a.NumberPage, a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,dbo.ShamsiToMiladi(a.DateEbtal) as DateEbtalMiladi,a.NumberFixPaymanKari,k.CodeShbehCoust  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE a.SendDataToTax=1 and (a.FLAG_EBTAL = 1) and a.date_Factore>='" + maskedTextBox5.Text.Replace("'", "''") + "' and a.date_Factore<='" + maskedTextBox6.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.DateEbtal,k.CodeShbehCoust order by a.NumberPage ";

            }

            // Page-range mode: the same query as the date mode, filtered by NumberPage between
            // textBox5 and textBox6 inclusive.
            if ((this.radioButton6.Checked == true))
            {
                strSql = "SELECT     a.NumberPage, a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,dbo.ShamsiToMiladi(a.DateEbtal) as DateEbtalMiladi,a.NumberFixPaymanKari,k.CodeShbehCoust  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE a.SendDataToTax=1 and (a.FLAG_EBTAL = 1) and a.NumberPage>='" + textBox5.Text.Replace("'", "''") + "' and a.NumberPage<='" + textBox6.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.DateEbtal,k.CodeShbehCoust order by a.NumberPage ";
            }

            // Single-page mode: textBox19 is used as both bounds, so exactly one NumberPage
            // matches.
            if ((this.radioButton19.Checked == true))
            {
                strSql = "SELECT     a.NumberPage, a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,dbo.ShamsiToMiladi(a.DateEbtal) as DateEbtalMiladi,a.NumberFixPaymanKari,k.CodeShbehCoust  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE a.SendDataToTax=1 and (a.FLAG_EBTAL = 1) and a.NumberPage>='" + textBox19.Text.Replace("'", "''") + "' and a.NumberPage<='" + textBox19.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.DateEbtal,k.CodeShbehCoust order by a.NumberPage ";

            }

            // Reads SaleTbl_InputBackAsSale tables instead of the OutSale ones, for the single
            // page in textBox18, with no FLAG_EBTAL filter. The invoice, save and cancellation
            // dates are all replaced by maskedTextBox14. KindSettlement is fixed at 1 and CashPay
            // and LoanPay at 0, so the settlement checks below never apply in this mode.
            if ((this.radioButton16.Checked == true))
            {
                // NumberFixPaymanKari comes from a subquery. It takes the largest value on the
                // OutSale master that matches NumberPage_Backing, date_Factore_Backing and the
                // same customer, and it is NULL when none match.
                strSql = "SELECT 1 as KindSettlement, a.NumberPage_Backing,a.NumberPage,'" + maskedTextBox14.Text.Replace("'", "''") + "' as  date_Factore,dbo.ShamsiToMiladi('" + maskedTextBox14.Text.Replace("'", "''") + "') as DateFactorMiladi, a.coustcode, '" + maskedTextBox14.Text.Replace("'", "''") + "' as date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay,dbo.ShamsiToMiladi('" + maskedTextBox14.Text.Replace("'", "''") + "') as DateEbtalMiladi, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,(SELECT MAX(m.NumberFixPaymanKari) FROM dbo.SaleTbl_OutSale_Master AS m WHERE m.NumberPage = a.NumberPage_Backing AND m.date_Factore = a.date_Factore_Backing AND m.coustcode = a.coustcode) as NumberFixPaymanKari,k.CodeShbehCoust,0 as CashPay ,0 as LoanPay  FROM  dbo.SaleTbl_InputBackAsSale_Master AS a INNER JOIN  dbo.SaleTbl_InputBackAsSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE  a.SendDataToTax=1 and a.NumberPage>='" + textBox18.Text.Replace("'", "''") + "' and a.NumberPage<='" + textBox18.Text.Replace("'", "''") + "'  and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage_Backing,a.date_Factore_Backing,a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,k.CodeShbehCoust ";
            }

            DAL ObjDAL = new DAL();
            using SqlDataReader dtReader = ObjDAL.ExecuteReader(strSql);
            // Starts each row as valid. Any check below that sets it true keeps the row out of the
            // grid.
            Boolean blnExitForErrorValidation = false;
            int intrw = 0;
            while (dtReader.Read())
            {
                // Reset per row so that a failure on one invoice does not carry over to the next.
                blnExitForErrorValidation = false;
                // A blank national code excludes the row, whatever the customer type checks below
                // decide.
                if (dtReader["NationalCodeCust"].ToString().Trim() == "")
                {
                    MessageBox.Show(" برای صورتحساب شماره " + dtReader["NumberPage"].ToString() + " شناسه ملی یا کد ملی برای مشتری این صورتحساب مشخص نشده این صورتحساب امکان ارسال ندارد ");
                    blnExitForErrorValidation = true;
                }

                // In mode 4 a contract number is required. NULL, an empty string and the value 0
                // each reject the row. A non-numeric value would make Convert.ToInt64 throw and
                // end the whole fill.
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                {
                    if (dtReader["NumberFixPaymanKari"] == System.DBNull.Value)
                    {
                        MessageBox.Show(" برای صورتحساب شماره " + dtReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                        blnExitForErrorValidation = true;
                    }
                    else
                    {
                        if (dtReader["NumberFixPaymanKari"].ToString() == "")
                        {
                            MessageBox.Show(" برای صورتحساب شماره " + dtReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                            blnExitForErrorValidation = true;
                        }
                        else
                        {
                            if (Convert.ToInt64(dtReader["NumberFixPaymanKari"]) == 0)
                            {
                                MessageBox.Show(" برای صورتحساب شماره " + dtReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                                blnExitForErrorValidation = true;
                            }
                        }
                    }


                }


                // funcfindfactor returning true only shows a message. The flag is not set, so the
                // row is still added unless another check fails.
                if (funcfindfactor(Convert.ToInt64(dtReader["NumberPage"])) == true)
                {
                    MessageBox.Show(" صورتحساب شماره " + dtReader["NumberPage"].ToString() + " قبلا از سیستم تندیس ارسال شده امکان ارسال مجدد صورتحساب نمی باشد ");
                }
                // KindSettlement 2: LoanPay above the summed kol_pric rejects the row.
                if (Convert.ToInt16(dtReader["KindSettlement"]) == 2)
                {
                    if (Convert.ToInt64(dtReader["LoanPay"]) > Convert.ToInt64(dtReader["kol_pric"]))
                    {
                        MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                    // LoanPay more than 20 below kol_pric only warns and does not reject. For
                    // example, with kol_pric 1,000,000 a LoanPay of 999,985 passes silently, while
                    // 999,970 shows the message but is still added.
                    if (Convert.ToInt64(dtReader["LoanPay"]) < Convert.ToInt64(dtReader["kol_pric"]) - 20)  // بخاطر اینکه ممکن هست قیمت با مالیات یک کالا به یک تومان ختم نشود وهمچنین تفاوت با اولوی مرجع مالیاتی کالا هم وجود دارد
                    {
                        MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                    }
                }
                // KindSettlement 3: LoanPay plus CashPay must equal kol_pric exactly. With
                // kol_pric 1,000,000, splits of 600,000 + 400,000 pass, while 600,000 + 399,990 or
                // 600,000 + 400,010 reject the row.
                if (Convert.ToInt16(dtReader["KindSettlement"]) == 3)
                {
                    if (Convert.ToInt64(dtReader["LoanPay"]) + Convert.ToInt64(dtReader["CashPay"]) > Convert.ToInt64(dtReader["kol_pric"]))
                    {
                        MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                    if (Convert.ToInt64(dtReader["LoanPay"]) + Convert.ToInt64(dtReader["CashPay"]) < Convert.ToInt64(dtReader["kol_pric"]))
                    {
                        MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                }
                // HCKharidarTypeCode 0 with Type1Code 5 needs a trimmed national code of at least
                // 10 characters and a postcode of exactly 10. The message shows coustcode, not
                // CustName.
                if (Convert.ToInt16(dtReader["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(dtReader["HCKharidarType1Code"]) == 5)
                {
                    if (dtReader["NationalCodeCust"].ToString().Trim().Length < 10)
                    {
                        MessageBox.Show("مشتری با نام " + dtReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                    if (dtReader["CodePost"].ToString().Trim().Length != 10)
                    {
                        MessageBox.Show("مشتری با نام " + dtReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                }
                // HCKharidarTypeCode 0 with Type1Code 8 tightens the national code rule to exactly
                // 10 characters. The postcode rule stays at 10.
                if (Convert.ToInt16(dtReader["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(dtReader["HCKharidarType1Code"]) == 8)
                {
                    if (dtReader["NationalCodeCust"].ToString().Trim().Length != 10)
                    {
                        MessageBox.Show("مشتری با نام " + dtReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                    if (dtReader["CodePost"].ToString().Trim().Length != 10)
                    {
                        MessageBox.Show("مشتری با نام " + dtReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                }
                // HCKharidarTypeCode 1 needs a national code of exactly 11 characters and has no
                // postcode check. Convert.ToInt16 throws on a NULL type code, which ends the whole
                // fill.
                if (Convert.ToInt16(dtReader["HCKharidarTypeCode"]) == 1)
                {
                    if (dtReader["NationalCodeCust"].ToString().Trim().Length != 11)
                    {
                        MessageBox.Show("مشتری با نام " + dtReader["coustcode"].ToString() + " حقوقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        blnExitForErrorValidation = true;
                    }
                }


                // Rejects an invoice whose cancellation FuncFindSendEbtal reports as already sent
                // or already queued, so the same cancellation cannot be listed twice.
                if (FuncFindSendEbtal(Convert.ToInt64(dtReader["NumberPage"])) == true)
                {
                    MessageBox.Show(" ابطالی صورتحساب شماره " + dtReader["NumberPage"].ToString() + " قبلا از سیستم تندیس ارسال شده و یا در صف ارسال میباشد امکان ارسال مجدد صورتحساب نمی باشد ");
                    blnExitForErrorValidation = true;
                }


                if (blnExitForErrorValidation == false)
                {


                    // Rows.Add returns the new row's index. Because the grid was cleared, index 0
                    // becomes Radif 1, index 1 becomes Radif 2, and so on.
                    intrw = this.GridMasterFactorEbtal.Rows.Add();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["Radif"].Value = (intrw + 1);

                    this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberPage"].Value = dtReader["NumberPage"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["date_Factore"].Value = dtReader["date_Factore"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["coustcode"].Value = dtReader["coustcode"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["CustName"].Value = dtReader["CustName"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["date_Save"].Value = dtReader["date_Save"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["Time_Save"].Value = dtReader["Time_Save"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["fname_lname"].Value = dtReader["fname_lname"].ToString();


                    // The column mapping crosses over: the grid's CodeEgtesadi cell receives
                    // NationalCodeCust, and its NumberEgtesadi cell receives CodeEgtesadi.
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeEgtesadi"].Value = dtReader["NationalCodeCust"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberEgtesadi"].Value = dtReader["CodeEgtesadi"].ToString();

                    this.GridMasterFactorEbtal.Rows[intrw].Cells["tel"].Value = dtReader["tel"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["Mobil"].Value = dtReader["Mobil"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["CodePost"].Value = dtReader["CodePost"].ToString();

                    // kol_pric is recomputed per page by a helper instead of using the query's
                    // SUM. The InputBackAsSale mode (radioButton16) uses the BarGashti helper.
                    // Later steps read this grid value, not the query column.
                    if (radioButton16.Checked == false)
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value = MathKol_PricFormDetailCATER(Convert.ToInt64(dtReader["NumberPage"]));
                    }
                    else
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value = MathKol_PricFormDetailCATERBarGashti(Convert.ToInt64(dtReader["NumberPage"]));
                    }
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyTakhfif"].Value = dtReader["MonyTakhfif"].ToString();


                    // The tax amount follows the same rule: it is recomputed by a helper, with the
                    // Bargashti variant in radioButton16 mode.
                    if (radioButton16.Checked == false)
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATER(Convert.ToInt64(dtReader["NumberPage"]));
                    }
                    else
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERBargashti(Convert.ToInt64(dtReader["NumberPage"]));
                    }

                    // The payable amount is the helper kol_pric minus the query's summed discount
                    // plus the helper tax. For example, 1,000,000 − 50,000 + 90,000 gives
                    // 1,040,000.
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value) - Convert.ToDecimal(dtReader["MonyTakhfif"]) + Convert.ToDecimal(this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyAvarezAndTax"].Value);

                    // Outside mode 4 the contract number is always written as 0. In mode 4 the
                    // validation above has already rejected NULL, so the 0 fallback here is not
                    // reached for rows that get this far.
                    if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                    {
                        if (dtReader["NumberFixPaymanKari"] == System.DBNull.Value)
                        {
                            this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberFixPaymanKari"].Value = 0;
                        }
                        else
                        {
                            this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberFixPaymanKari"].Value = Convert.ToInt64(dtReader["NumberFixPaymanKari"]);
                        }
                    }
                    else
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberFixPaymanKari"].Value = 0;
                    }
                    // CodeShbehCoust is normalised to a four-character value. NULL, blank, and any
                    // trimmed length other than 4 all become "0000", so "123" becomes "0000" while
                    // "1234" is kept.
                    if (dtReader["CodeShbehCoust"] == System.DBNull.Value)
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeShbehCoust"].Value = "0000";

                    }
                    else
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeShbehCoust"].Value = dtReader["CodeShbehCoust"].ToString();
                        if (this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeShbehCoust"].Value.ToString().Trim() == "")
                        {
                            this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeShbehCoust"].Value = "0000";
                        }
                        if (!(this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeShbehCoust"].Value.ToString().Trim().Count() == 4))
                        {
                            this.GridMasterFactorEbtal.Rows[intrw].Cells["CodeShbehCoust"].Value = "0000";
                        }

                    }
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["KindSettlement"].Value = dtReader["KindSettlement"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["CashPay"].Value = dtReader["CashPay"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["LoanPay"].Value = dtReader["LoanPay"].ToString();
                    // This DateSave value is temporary and is overwritten below with the formatted
                    // cancellation date.
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["DateSave"].Value = dtReader["DateEbtalMiladi"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["HCKharidarTypeCode"].Value = dtReader["HCKharidarTypeCode"].ToString();
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["HCKharidarType1Code"].Value = dtReader["HCKharidarType1Code"].ToString();



                    // KindSettlement 1: the cash share is kol_pric minus discount, and the whole
                    // tax amount counts as the cash tax share. For example, 1,000,000 − 50,000
                    // gives 950,000.
                    if (Convert.ToInt16(dtReader["KindSettlement"]) == 1)
                    {
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value) - Convert.ToInt64(dtReader["MonyTakhfif"])).ToString();
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["sahmeArzeshAfzodehAsNagdi"].Value = GridMasterFactorEbtal.Rows[intrw].Cells["MonyAvarezAndTax"].Value.ToString();
                    }

                    // KindSettlement 2: the sums are checked again against the recomputed grid
                    // kol_pric, and these checks only warn. Both the cash amount and the cash tax
                    // share are then set to 0.
                    if (Convert.ToInt16(dtReader["KindSettlement"]) == 2)
                    {
                        if (Convert.ToInt64(dtReader["LoanPay"]) > Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value))
                        {
                            MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        }
                        if (Convert.ToInt64(dtReader["LoanPay"]) < Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value))
                        {
                            MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        }
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyCashOrLoan"].Value = 0;
                        this.GridMasterFactorEbtal.Rows[intrw].Cells["sahmeArzeshAfzodehAsNagdi"].Value = 0;

                    }

                    // KindSettlement 3: the warnings repeat against the grid kol_pric. The cash
                    // share is kol_pric minus LoanPay, so 1,000,000 − 600,000 gives 400,000. That
                    // amount and kol_pric are passed to the helper that splits the tax, using the
                    // Bargashti variant in radioButton16 mode.
                    if (Convert.ToInt16(dtReader["KindSettlement"]) == 3)
                    {
                        if (Convert.ToInt64(dtReader["LoanPay"]) + Convert.ToInt64(dtReader["CashPay"]) > Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value))
                        {
                            MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        }
                        if (Convert.ToInt64(dtReader["LoanPay"]) + Convert.ToInt64(dtReader["CashPay"]) < Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value))
                        {
                            MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dtReader["NumberPage"].ToString() + " نمی باشد ");
                        }

                        this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value) - Convert.ToInt64(dtReader["LoanPay"])).ToString();
                        if (radioButton16.Checked == false)
                        {
                            this.GridMasterFactorEbtal.Rows[intrw].Cells["sahmeArzeshAfzodehAsNagdi"].Value = sahmeArzeshAfzodehAsNagdi(Convert.ToInt64(dtReader["NumberPage"]), Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyCashOrLoan"].Value), Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value));
                        }
                        else
                        {
                            this.GridMasterFactorEbtal.Rows[intrw].Cells["sahmeArzeshAfzodehAsNagdi"].Value = sahmeArzeshAfzodehAsNagdiBargashti(Convert.ToInt64(dtReader["NumberPage"]), Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["MonyCashOrLoan"].Value), Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["kol_pric"].Value));
                        }
                    }


                    // The cancellation date is converted with the current culture and written as
                    // yyyy-MM-dd hh:mm:ss. In .NET, hh is the 12-hour clock with no AM/PM marker,
                    // so 14:30:00 is written as 02:30:00.
                    DateTime DateEbtalMiladi = Convert.ToDateTime(dtReader["DateEbtalMiladi"]);
                    string date_time1 = DateEbtalMiladi.ToString("yyyy-MM-dd hh:mm:ss");
                    this.GridMasterFactorEbtal.Rows[intrw].Cells["DateSave"].Value = date_time1;

                    // FuncFindTaxIdSazmanMabna is always called first. In single-page mode
                    // (radioButton19) or InputBackAsSale mode (radioButton16) its result is
                    // replaced by the matching variant's lookup.
                    string strTaxIdSazmanMabna = FuncFindTaxIdSazmanMabna(Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberPage"].Value));
                    if (this.radioButton19.Checked == true)
                    {

                        strTaxIdSazmanMabna = FuncFindTaxIdSazmanMabnaEslahiForEbtal(Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberPage"].Value));
                    }
                    if (this.radioButton16.Checked == true)
                    {

                        strTaxIdSazmanMabna = FuncFindTaxIdSazmanMabnaBarGashti(Convert.ToInt64(this.GridMasterFactorEbtal.Rows[intrw].Cells["NumberPage"].Value));
                    }

                    this.GridMasterFactorEbtal.Rows[intrw].Cells["Taxid"].Value = strTaxIdSazmanMabna;

                    // Enabled only from inside the accepted-row branch, so if no row passes, the
                    // button keeps whatever state it had before.
                    BootSendOkEbtal.Enabled = true;
                }
            }

            // The using declaration also disposes the reader when the method ends. This explicit
            // Close releases it before then.
            dtReader.Close();

        }




        /// <summary>
        /// The handler body is empty, so enabling BootSendDataEbtal has no effect when the button
        /// is clicked.
        /// </summary>
        private void BootSendDataEbtal_Click(object sender, EventArgs e)
        {



        }
        /// <summary>
        /// Second step of the sequence: refuses an empty grid with a message and otherwise enables
        /// BootSendDataEbtal. It does not re-check the rows already in the grid.
        /// </summary>
        private void BootSendOkEbtal_Click(object sender, EventArgs e)
        {
            if (this.GridMasterFactorEbtal.Rows.Count == 0)
            {
                MessageBox.Show("لطفا ابتدا فاکتور های ابطالی درخواستی را تعیین کنید");
                return;
            }

            this.BootSendDataEbtal.Enabled = true;


        }


        #region MyRegion

        /// <summary>
        /// GridMasterFactorEbtal holds the accepted rows. maskedTextBox5 and 6 give the date bounds
        /// for radioButton5, and textBox5 and 6 give the page bounds for radioButton6.
        /// </summary>
        private DataGridView GridMasterFactorEbtal;
        private MaskedTextBox maskedTextBox5;
        private MaskedTextBox maskedTextBox6;
        private RadioButton radioButton5;
        private TextBox textBox5;
        private RadioButton radioButton6;
        private TextBox textBox6;
        /// <summary>
        /// BootSendOkEbtal is enabled by the fill, and BootSendDataEbtal is enabled by
        /// BootSendOkEbtal_Click.
        /// </summary>
        private Button BootSendDataEbtal;
        private Button BootSendOkEbtal;
        /// <summary>
        /// radioButton16 pairs with textBox18 for the page and maskedTextBox14 for the dates
        /// written into the result, and radioButton19 pairs with textBox19.
        /// </summary>
        private RadioButton radioButton16;
        private TextBox textBox18;
        private MaskedTextBox maskedTextBox14;
        private TextBox textBox19;
        private RadioButton radioButton19;
        #endregion
    }
}
