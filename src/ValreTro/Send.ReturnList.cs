/*
 * Lists sales-return invoices, picked by a date range or by an invoice number, in
 * GridMasterFactorBargashti, and builds in GridDetailFactorBargashti the lines of the invoice each
 * return refers to, less the quantities returned. SqlText prepares user text for the quoted
 * literals in the query. FillGridMasterBargasht reads the returns one by one. It shows a message
 * and skips a return when FuncFindSendBargashti reports it, when the buyer has no national code,
 * when a mode-4 contract number is missing, or when the buyer codes have the wrong length. For
 * every other return it fills a grid row and calls helpers for the tax id and the two item grids.
 * When the reader is done, it compares those item grids item by item to build the remaining lines.
 */
using BLLMelveto;
using Microsoft.Data.SqlClient;
using Microsoft.Office.Interop.Excel;
using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using System.Windows.Forms;

namespace ValreTro
{
    public partial class Send : Form
    {

        /// <summary>
        /// Returns text that can go between single quotes in a SQL literal. Null becomes an empty
        /// string, and each quote is doubled, so O'Neil becomes O''Neil.
        /// GlobalParameter.GlobalDateExe is concatenated into the queries below without going
        /// through this.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the return grids from the database. Each valid return gets a summary row, and
        /// the detail grid gets the lines still left on the original invoice once the returned
        /// quantities are taken off. It stops early, with the detail grid left empty, if the
        /// original invoice's item grid holds an item id more than once.
        /// </summary>
        private void FillGridMasterBargasht()
        {

            // The master and pending grids are cleared and the pending grid hidden at the start,
            // so rows from an earlier search never mix with this one.
            GridMasterFactorBargashti.Rows.Clear();
            GridPENDINGBargashti.Rows.Clear();
            GridPENDINGBargashti.Visible = false;
            // If neither radio button is checked, Strsql stays empty and that empty text is what
            // goes to ExecuteReader.
            string Strsql = "";
            if (radioButton7.Checked)
            {
                // KindSettlement is fixed at 1, and NumberFixPaymanKari is the original invoice's,
                // found as its lines are. No LoanPay or CashPay column is selected, so the checks
                // for settlement kinds 2 and 3 further down can only run if these columns are added
                // to the query.
                Strsql = "SELECT  1 as KindSettlement,a.date_Factore_Backing,  a.NumberPage_Backing,a.NumberPage,a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,(SELECT MAX(m.NumberFixPaymanKari) FROM dbo.SaleTbl_OutSale_Master AS m WHERE m.NumberPage = a.NumberPage_Backing AND m.date_Factore = a.date_Factore_Backing AND m.coustcode = a.coustcode) as NumberFixPaymanKari,k.CodeShbehCoust  FROM  dbo.SaleTbl_InputBackAsSale_Master AS a INNER JOIN  dbo.SaleTbl_InputBackAsSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE  a.date_Factore>='" + SqlText(maskedTextBox7.Text) + "' and a.date_Factore<='" + SqlText(maskedTextBox8.Text) + "'  and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.date_Factore_Backing,a.NumberPage_Backing,a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,k.CodeShbehCoust  ";
            }
            // Both bounds of the range come from textBox7, so this mode matches only the
            // NumberPage typed there. It is assigned after the date-range query, so it would
            // replace that query if both buttons were checked.
            if (radioButton8.Checked)
            {
                Strsql = "SELECT 1 as KindSettlement,a.date_Factore_Backing, a.NumberPage_Backing,a.NumberPage,a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,(SELECT MAX(m.NumberFixPaymanKari) FROM dbo.SaleTbl_OutSale_Master AS m WHERE m.NumberPage = a.NumberPage_Backing AND m.date_Factore = a.date_Factore_Backing AND m.coustcode = a.coustcode) as NumberFixPaymanKari,k.CodeShbehCoust  FROM  dbo.SaleTbl_InputBackAsSale_Master AS a INNER JOIN  dbo.SaleTbl_InputBackAsSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE   a.NumberPage>='" + SqlText(textBox7.Text) + "' and a.NumberPage<='" + SqlText(textBox7.Text) + "'  and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.date_Factore_Backing,a.NumberPage_Backing,a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,k.CodeShbehCoust ";
            }


            // The reader is a using declaration, so it is disposed when the method exits,
            // including on the early return after a duplicate item is found.
            BLLMelveto.DAL.DAL myDalMaster = new BLLMelveto.DAL.DAL();
            using SqlDataReader MasterReader = myDalMaster.ExecuteReader(Strsql);
            // FlagErrorSend marks the current return as invalid. RowIndex is the index of the last
            // grid row added, and it is reused later for the detail grid.
            Boolean FlagErrorSend = false;
            int RowIndex = 0;
            while (MasterReader.Read())
            {
                // The flag is reset for each return, so one invalid invoice does not block the
                // ones after it.
                FlagErrorSend = false;

                // Once the flag is set, the checks below still run, so a single invoice can raise
                // several message boxes before it is skipped.
                if (FuncFindSendBargashti(Convert.ToInt64(MasterReader["NumberPage"])) == true)
                {
                    MessageBox.Show(" برگشتی صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " قبلا از سیستم تندیس ارسال شده یا در صف ارسال میباشد امکان ارسال مجدد صورتحساب نمی باشد ");
                    FlagErrorSend = true;
                }
                // The code is trimmed first, so a value made only of spaces counts as missing.
                if (MasterReader["NationalCodeCust"].ToString().Trim() == "")
                {
                    MessageBox.Show(" برای صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " شناسه ملی یا کد ملی برای مشتری این صورتحساب مشخص نشده این صورتحساب امکان ارسال ندارد ");
                    FlagErrorSend = true;
                }
                // Only mode 4 needs a contract number: the original invoice's, which the query
                // reads.
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                {
                    // Three cases count as missing: a database null, empty text and the number
                    // zero. For example, a stored 0 fails the last test and flags the row.
                    if (MasterReader["NumberFixPaymanKari"] == DBNull.Value)
                    {
                        MessageBox.Show(" برای صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                        FlagErrorSend = true;
                    }
                    else
                    {
                        if (MasterReader["NumberFixPaymanKari"].ToString() == "")
                        {
                            MessageBox.Show(" برای صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                            FlagErrorSend = true;
                        }
                        else
                        {
                            if (Convert.ToInt64(MasterReader["NumberFixPaymanKari"]) == 0)
                            {
                                MessageBox.Show(" برای صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                                FlagErrorSend = true;
                            }
                        }
                    }
                }
                // Kind 2 passes only when LoanPay equals kol_pric exactly. Any difference, above
                // or below, raises one of the two messages.
                if (Convert.ToInt16(MasterReader["KindSettlement"]) == 2)
                {
                    if (Convert.ToInt64(MasterReader["LoanPay"]) > Convert.ToInt64(MasterReader["kol_pric"]))
                    {
                        MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");
                        FlagErrorSend = true;
                    }
                    if (Convert.ToInt64(MasterReader["LoanPay"]) < Convert.ToInt64(MasterReader["kol_pric"]))
                    {
                        MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");
                        FlagErrorSend = true;

                    }
                }
                // Kind 3 passes only when LoanPay plus CashPay equals kol_pric exactly. For
                // example, 400,000 + 500,000 against 1,000,000 fails the second test.
                if (Convert.ToInt16(MasterReader["KindSettlement"]) == 3)
                {
                    if (Convert.ToInt64(MasterReader["LoanPay"]) + Convert.ToInt64(MasterReader["CashPay"]) > Convert.ToInt64(MasterReader["kol_pric"]))
                    {
                        MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");
                        FlagErrorSend = true;
                    }
                    if (Convert.ToInt64(MasterReader["LoanPay"]) + Convert.ToInt64(MasterReader["CashPay"]) < Convert.ToInt64(MasterReader["kol_pric"]))
                    {
                        MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");
                        FlagErrorSend = true;

                    }
                }


                // For type 0 with subtype 8, the trimmed national code must be longer than 9
                // characters, so 10 or more. A 9-character code fails. The postal code must be
                // exactly 10 characters.
                if (Convert.ToInt16(MasterReader["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(MasterReader["HCKharidarType1Code"]) == 8)
                {
                    if (!(MasterReader["NationalCodeCust"].ToString().Trim().Length > 9))
                    {
                        MessageBox.Show("مشتری با نام " + MasterReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        FlagErrorSend = true;
                    }
                    if (!(MasterReader["CodePost"].ToString().Trim().Length == 10))
                    {
                        MessageBox.Show("مشتری با نام " + MasterReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        FlagErrorSend = true;
                    }

                }
                // For type 0 with subtype 5, the national code must be exactly 10 characters, not
                // merely longer than 9, and the postal code must also be exactly 10.
                if (Convert.ToInt16(MasterReader["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(MasterReader["HCKharidarType1Code"]) == 5)
                {
                    if (!(MasterReader["NationalCodeCust"].ToString().Trim().Length == 10))
                    {
                        MessageBox.Show("مشتری با نام " + MasterReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        FlagErrorSend = true;
                    }
                    if (!(MasterReader["CodePost"].ToString().Trim().Length == 10))
                    {
                        MessageBox.Show("مشتری با نام " + MasterReader["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        FlagErrorSend = true;
                    }

                }
                // For type 1, only the national code is checked, and it must be exactly 11
                // characters. The postal code is not checked for this type.
                if (Convert.ToInt16(MasterReader["HCKharidarTypeCode"]) == 1)
                {
                    if (!(MasterReader["NationalCodeCust"].ToString().Trim().Length == 11))
                    {
                        MessageBox.Show("مشتری با نام " + MasterReader["coustcode"].ToString() + " حقوقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        FlagErrorSend = true;
                    }

                }



                // A grid row is added only when no check above set the flag.
                if (FlagErrorSend == false)
                {
                    RowIndex = GridMasterFactorBargashti.Rows.Add();
                    // Radif is 1-based: the first row added gets index 0 and shows 1.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["Radif"].Value = RowIndex + 1;
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberPage"].Value = MasterReader["NumberPage"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["date_Factore"].Value = MasterReader["date_Factore"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["coustcode"].Value = MasterReader["coustcode"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["CustName"].Value = MasterReader["CustName"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["date_Save"].Value = MasterReader["date_Save"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["Time_Save"].Value = MasterReader["Time_Save"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["fname_lname"].Value = MasterReader["fname_lname"].ToString();
                    // The cell named CodeEgtesadi gets the NationalCodeCust column, and the cell
                    // named NumberEgtesadi gets the CodeEgtesadi column.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeEgtesadi"].Value = MasterReader["NationalCodeCust"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["tel"].Value = MasterReader["tel"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["Mobil"].Value = MasterReader["Mobil"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["CodePost"].Value = MasterReader["CodePost"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberEgtesadi"].Value = MasterReader["CodeEgtesadi"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["kol_pric"].Value = MasterReader["kol_pric"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyTakhfif"].Value = MasterReader["MonyTakhfif"].ToString();
                    // The tax cell does not use the MonyAvarezAndTax sum from the query. It is
                    // recomputed from the return number by
                    // MathArzeshAfzodehFormDetailCATERBargashti.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERBargashti(Convert.ToInt64(MasterReader["NumberPage"]));
                    // The payable amount is total minus discount plus the recomputed tax, in
                    // decimal. For example, 1,000,000 − 100,000 + 90,000 = 990,000.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyPay"].Value = (Convert.ToDecimal(MasterReader["kol_pric"])
                                                                                          - Convert.ToDecimal(MasterReader["MonyTakhfif"])
                                                                                          + Convert.ToDecimal(GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyAvarezAndTax"].Value));

                    // In mode 4, the checks above already skipped rows whose contract number is
                    // null, empty or zero. Every other mode stores 0 here.
                    if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                    {
                        if (MasterReader["NumberFixPaymanKari"] == DBNull.Value)
                        {
                            GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberFixPaymanKari"].Value = 0;
                        }
                        else
                        {
                            GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberFixPaymanKari"].Value = Convert.ToInt64(MasterReader["NumberFixPaymanKari"]);
                        }
                    }
                    else
                    {
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberFixPaymanKari"].Value = 0;
                    }

                    // The code is kept only if its trimmed text is exactly 4 characters. A null, a
                    // blank, or any other length, such as "12", becomes "0000". When a value is
                    // kept, it is stored untrimmed.
                    if (MasterReader["CodeShbehCoust"] == DBNull.Value)
                    {
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeShbehCoust"].Value = "0000";
                    }
                    else
                    {
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeShbehCoust"].Value = MasterReader["CodeShbehCoust"].ToString();
                        if (GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeShbehCoust"].Value.ToString().Trim() == "")
                        {
                            GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeShbehCoust"].Value = "0000";
                        }
                        if (!(GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeShbehCoust"].Value.ToString().Trim().Length == 4))
                        {
                            GridMasterFactorBargashti.Rows[RowIndex].Cells["CodeShbehCoust"].Value = "0000";
                        }

                    }




                    // CashPay and LoanPay are set to 0 for every settlement kind. The
                    // kind-specific amounts go into MonyCashOrLoan and sahmeArzeshAfzodehAsNagdi
                    // below.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["KindSettlement"].Value = MasterReader["KindSettlement"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["CashPay"].Value = 0;
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["LoanPay"].Value = 0;
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["HCKharidarTypeCode"].Value = MasterReader["HCKharidarTypeCode"].ToString();
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["HCKharidarType1Code"].Value = MasterReader["HCKharidarType1Code"].ToString();
                    // Kind 1 treats the whole net amount and the whole tax as cash. For example,
                    // kol_pric 1,000,000 and discount 100,000 give "900000", and the tax share
                    // equals the MonyAvarezAndTax cell.
                    if (Convert.ToInt16(MasterReader["KindSettlement"]) == 1)
                    {
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(MasterReader["kol_pric"])
                                                                                                  - Convert.ToInt64(MasterReader["MonyTakhfif"])).ToString();
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["sahmeArzeshAfzodehAsNagdi"].Value = GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyAvarezAndTax"].Value.ToString();


                    }
                    // In this branch the messages are only warnings: the flag is not set and the
                    // row stays in the grid. Both the cash amount and the tax share are 0.
                    if (Convert.ToInt16(MasterReader["KindSettlement"]) == 2)
                    {
                        if (Convert.ToInt64(MasterReader["LoanPay"]) > Convert.ToInt64(MasterReader["kol_pric"]))
                        {
                            MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");

                        }
                        if (Convert.ToInt64(MasterReader["LoanPay"]) < Convert.ToInt64(MasterReader["kol_pric"]))
                        {
                            MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");

                        }

                        GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyCashOrLoan"].Value = 0;
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["sahmeArzeshAfzodehAsNagdi"].Value = 0;


                    }
                    // Here too the messages do not remove the row.
                    if (Convert.ToInt16(MasterReader["KindSettlement"]) == 3)
                    {
                        if (Convert.ToInt64(MasterReader["LoanPay"]) + Convert.ToInt64(MasterReader["CashPay"]) > Convert.ToInt64(MasterReader["kol_pric"]))
                        {
                            MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");

                        }
                        if (Convert.ToInt64(MasterReader["LoanPay"]) + Convert.ToInt64(MasterReader["CashPay"]) < Convert.ToInt64(MasterReader["kol_pric"]))
                        {
                            MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + MasterReader["NumberPage"].ToString() + " نمی باشد ");

                        }


                        // The cash part is total minus loan. For example, 1,000,000 − 400,000
                        // gives "600000". This text is read back and converted in the next call.
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(MasterReader["kol_pric"]) -
                                                                                                        Convert.ToInt64(MasterReader["LoanPay"])).ToString();


                        // The tax share is computed by sahmeArzeshAfzodehAsNagdiBargashti from the
                        // return number, the cash part and the total. The total is read back from
                        // the kol_pric cell, which holds text.
                        GridMasterFactorBargashti.Rows[RowIndex].Cells["sahmeArzeshAfzodehAsNagdi"].Value = sahmeArzeshAfzodehAsNagdiBargashti(Convert.ToInt64(MasterReader["NumberPage"]),
                                                                                                               Convert.ToInt64(GridMasterFactorBargashti.Rows[RowIndex].Cells["MonyCashOrLoan"].Value),
                                                                                                               Convert.ToInt64(GridMasterFactorBargashti.Rows[RowIndex].Cells["kol_pric"].Value));



                    }
                    // This cell must be set before the tax id lookup and the item-grid call below,
                    // because both read the original invoice number back from it.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberPage_Backing"].Value = MasterReader["NumberPage_Backing"].ToString();


                    // DateFactorMiladi is the result of dbo.ShamsiToMiladi applied to date_Factore
                    // in the query.
                    DateTime DateFactorMiladi = Convert.ToDateTime(MasterReader["DateFactorMiladi"]);
                    String StrDateFactorMiladi = DateFactorMiladi.ToString("yyyy-MM-dd hh:mm:ss");


                    // The cell named DateSave gets the converted invoice date, not the DateSave
                    // column that the query also selects.
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["DateSave"].Value = StrDateFactorMiladi;

                    string TaxId;
                    // The tax id is looked up by the original invoice number, so each return row
                    // carries the tax id of the invoice it refers to.
                    TaxId = FuncFindTaxIdSazmanMabna(Convert.ToInt64(GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberPage_Backing"].Value));
                    GridMasterFactorBargashti.Rows[RowIndex].Cells["Taxid"].Value = TaxId;

                    // This call gets the original invoice's key: its number, date and customer.
                    // The comparison after the loop reads GridDetailFactorBargashtiMaster as the
                    // original invoice's items.
                    FuncFellGridDetaillDataMaster(Convert.ToInt64(GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberPage_Backing"].Value), MasterReader["date_Factore_Backing"].ToString(), GridMasterFactorBargashti.Rows[RowIndex].Cells["coustcode"].Value.ToString());

                    // This call gets the return's own number, date and customer. The comparison
                    // reads GridDetailFactorBargashtiBargashti as the returned items. The
                    // comparison runs once, on whatever both grids hold when the loop ends.
                    FuncFellGridDetaillDataBarGashti(Convert.ToInt64(GridMasterFactorBargashti.Rows[RowIndex].Cells["NumberPage"].Value), MasterReader["date_Factore"].ToString(), GridMasterFactorBargashti.Rows[RowIndex].Cells["coustcode"].Value.ToString());


                    // The send button is turned on when any return passes. If no row passes, this
                    // method leaves the button as it was.
                    BootSendOkBargasht.Enabled = true;
                }



            }

            // The reader is closed before the grid work below, which runs outside the read loop.
            MasterReader.Close();

            // The detail grid is cleared before the duplicate check, so it stays empty if that
            // check ends the method.
            GridDetailFactorBargashti.Rows.Clear();
            // Each item id is counted against the whole list, itself included, so a count above 1
            // means a repeat. For example, items A, B, A give A a count of 2, which disables
            // sending and returns.
            if (GridDetailFactorBargashtiMaster.Rows.Count > 0)
            {
                int CountDetailSaleReturn = 0;
                for (int I = 0; I < GridDetailFactorBargashtiMaster.Rows.Count; I++)
                {
                    String codeItemMaster = GridDetailFactorBargashtiMaster.Rows[I].Cells["ItemId"].Value.ToString();
                    CountDetailSaleReturn = 0;
                    for (int J = 0; J < GridDetailFactorBargashtiMaster.Rows.Count; J++)
                    {
                        if (GridDetailFactorBargashtiMaster.Rows[J].Cells["ItemId"].Value.ToString() == codeItemMaster)
                        {
                            CountDetailSaleReturn = CountDetailSaleReturn + 1;
                        }
                    }
                    if (CountDetailSaleReturn > 1)
                    {
                        MessageBox.Show("کد کالای تکراری در فاکتور تعیین شده وجود دارد امکان ارسال صورتحساب برگشتی وجود ندارد لطفا درصورت  صلاح دید صورت حساب اصلی را بصورت اصلاحی یا ابطالی ارسال فرمایید");
                        BootSendOkBargasht.Enabled = false;
                        return;
                    }

                }
            }
            // For each item of the original invoice, the returned quantity is subtracted. A partly
            // returned item gets a line with the remainder, an item not returned is copied
            // unchanged, and a fully returned item gets no line.
            for (int I = 0; I < GridDetailFactorBargashtiMaster.Rows.Count; I++)
            {
                if (GridDetailFactorBargashtiMaster.Rows.Count > 0)
                {
                    String codeItemMaster = GridDetailFactorBargashtiMaster.Rows[I].Cells["ItemId"].Value.ToString();
                    double QtyMaster = Convert.ToDouble(GridDetailFactorBargashtiMaster.Rows[I].Cells["qty"].Value);
                    Int64 MonyDiscount = Convert.ToInt64(GridDetailFactorBargashtiMaster.Rows[I].Cells["MonyTakhfif"].Value);
                    int CodeRadofDetail = 0;
                    Boolean FoundItemReturnBargashti = false;
                    // The search does not stop at the first match, so if the return grid lists an
                    // item twice, the last matching row is the one used.
                    for (int J = 0; J < GridDetailFactorBargashtiBargashti.Rows.Count; J++)
                    {
                        if (codeItemMaster == GridDetailFactorBargashtiBargashti.Rows[J].Cells["ItemId"].Value.ToString())
                        {
                            CodeRadofDetail = J;
                            FoundItemReturnBargashti = true;
                        }
                    }
                    if (FoundItemReturnBargashti == true)
                    {
                        // Quantities are compared as doubles for exact equality. When they are
                        // equal, the item is fully returned and no line is added.
                        if (QtyMaster != Convert.ToDouble(GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["qty"].Value))
                        {
                            RowIndex = GridDetailFactorBargashti.Rows.Add();
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["code_product"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["code_product"].Value.ToString();
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["des_item"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["des_item"].Value.ToString();
                            // The remaining quantity is original minus returned. For example, 10
                            // sold and 4 returned leaves 6.
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["qty"].Value = QtyMaster - Convert.ToDouble(GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["qty"].Value);
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["rate"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["rate"].Value;
                            // The line total is rate × remaining quantity, converted to Int64.
                            // That conversion rounds to the nearest whole number, with ties going
                            // to the even number: rate 1,250.5 × 3 = 3,751.5 becomes 3,752.
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["kol_pric"].Value = Convert.ToInt64(Convert.ToDouble(GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["rate"].Value) * Convert.ToDouble(GridDetailFactorBargashti.Rows[RowIndex].Cells["qty"].Value));
                            // The discount is the original discount minus the returned line's
                            // discount. For example, 20,000 − 8,000 = 12,000, so 300,000 − 12,000
                            // gives 288,000 in kolMonyWithTakhfif.
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTakhfif"].Value = MonyDiscount - Convert.ToInt64(GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["MonyTakhfif"].Value);
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["kolMonyWithTakhfif"].Value = Convert.ToInt64(GridDetailFactorBargashti.Rows[RowIndex].Cells["kol_pric"].Value)
                                                                                                         - Convert.ToInt64(GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTakhfif"].Value);
                            // MonyAvarez, and OtherAvarez further down, are copied from the
                            // returned line as they are, not scaled to the remaining quantity.
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyAvarez"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["MonyAvarez"].Value;
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["NerkhArzeshAfzodeh"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["NerkhArzeshAfzodeh"].Value;
                            Double NerkhArzesh = Convert.ToDouble(GridDetailFactorBargashti.Rows[RowIndex].Cells["NerkhArzeshAfzodeh"].Value);
                            Double rate = Convert.ToDouble(GridDetailFactorBargashti.Rows[RowIndex].Cells["rate"].Value);
                            Double qty = Convert.ToDouble(GridDetailFactorBargashti.Rows[RowIndex].Cells["qty"].Value);
                            Double MonyTakhfif = Convert.ToDouble(GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTakhfif"].Value);
                            // The base is taken from the unrounded rate × qty, not from the
                            // kol_pric cell. For example, 50,000 × 6 − 12,000 = 288,000, and at a
                            // rate of 10 this gives a tax of 28,800.
                            Double CalValue = (rate * qty) - MonyTakhfif;
                            Double MonyTax = 0;
                            // A rate of zero gives a tax of zero.
                            if (NerkhArzesh == 0)
                            {
                                MonyTax = 0;
                            }
                            else
                            {
                                MonyTax = (CalValue * NerkhArzesh) / 100;
                            }

                            // The invariant culture makes '.' the decimal separator, which the
                            // search below relies on. For example, 28800.7 becomes "28800.7" and
                            // is cut to 28800. A negative value such as -12.5 is cut toward zero,
                            // to -12.
                            string FMonyTax = MonyTax.ToString(CultureInfo.InvariantCulture);

                            // The tax is cut down to a whole number by removing everything after
                            // the last '.' in the text, which is written in the invariant culture.
                            int PosNoteDigit = FMonyTax.Trim().LastIndexOf(".");
                            // When PosNoteDigit is 0 the text starts with '.', so it falls to the else branch
                            // and is converted as a whole.
                            if (PosNoteDigit > 0)
                            {
                                string strKamaRagham = FMonyTax.Substring(0, PosNoteDigit);
                                GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTax"].Value = Convert.ToInt64(strKamaRagham);
                            }
                            else
                            {
                                GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTax"].Value = Convert.ToInt64(FMonyTax);
                            }

                            GridDetailFactorBargashti.Rows[RowIndex].Cells["OtherAvarez"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["OtherAvarez"].Value;
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["FLAG_UNIT"].Value = GridDetailFactorBargashtiBargashti.Rows[CodeRadofDetail].Cells["FLAG_UNIT"].Value;
                            // MonyAvarezAndTax holds only the recomputed tax. MonyAvarez and
                            // OtherAvarez are not added into it or into MonyPay.
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyAvarezAndTax"].Value = GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTax"].Value;
                            // The sum uses an unsigned conversion, so the tax and the net amount
                            // must both be zero or more. A negative value, such as when the
                            // returned discount or quantity is larger than the original, makes
                            // Convert throw OverflowException. From the worked numbers: 28,800 +
                            // 288,000 = 316,800.
                            GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyPay"].Value = Convert.ToUInt64(GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTax"].Value) + Convert.ToUInt64(GridDetailFactorBargashti.Rows[RowIndex].Cells["kolMonyWithTakhfif"].Value);


                        }
                    }
                    else
                    {
                        // An item with no match in the return is copied from the original invoice
                        // with every amount unchanged, including its tax and MonyPay.
                        RowIndex = GridDetailFactorBargashti.Rows.Add();
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["code_product"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["code_product"].Value.ToString();
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["des_item"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["des_item"].Value.ToString();
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["qty"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["qty"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["rate"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["rate"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["kol_pric"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["kol_pric"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTakhfif"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["MonyTakhfif"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["kolMonyWithTakhfif"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["kolMonyWithTakhfif"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyAvarez"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["MonyAvarez"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyTax"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["MonyTax"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["OtherAvarez"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["OtherAvarez"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["NerkhArzeshAfzodeh"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["NerkhArzeshAfzodeh"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["FLAG_UNIT"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["FLAG_UNIT"].Value;

                        // Unlike the partial case above, this line keeps the original's
                        // MonyAvarezAndTax and MonyPay as stored rather than rebuilding them from
                        // MonyTax.
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyAvarezAndTax"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["MonyAvarezAndTax"].Value;
                        GridDetailFactorBargashti.Rows[RowIndex].Cells["MonyPay"].Value = GridDetailFactorBargashtiMaster.Rows[I].Cells["MonyPay"].Value;


                    }

                }

            }



        }


    }
}
