/*
 * Builds the grid of unsent sales invoices on this form. The OK handler copies the chosen range,
 * by date or by invoice number, into further boxes. FillGridMaster then reads one aggregated row
 * per invoice and runs per-invoice checks; each failed check shows a message box and drops the
 * row. Accepted invoices go into GridMasterFactor, with amounts recomputed by the detail helpers.
 * Afterwards funcControlRateMony decides whether button1 is enabled, and BootSendData is disabled
 * on both paths. GlobalStrKindOLgoFactorToTax switches to the Tala helpers at 3 and adds the
 * contract-number rules at 4.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using TaxCollectData.Library;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Microsoft.Data.SqlClient;
using BLLMelveto;
using BLLMelveto.DAL;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace ValreTro
{
    public partial class Send : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles the OK button. It copies the range fields, refills the grid, and then sets up
        /// the buttons and result controls. The copy comes first, but FillGridMaster itself reads
        /// only the first pair of boxes and the radio buttons.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
       
            // radioButton1 is the date-range mode. Both bounds are copied twice, so boxes 9/11
            // hold the start and 10/12 hold the end.
            if (radioButton1.Checked == true)
            {
                maskedTextBox9.Text = maskedTextBox1.Text;
                maskedTextBox10.Text = maskedTextBox2.Text;
                maskedTextBox11.Text = maskedTextBox1.Text;
                maskedTextBox12.Text = maskedTextBox2.Text;


            }

            // radioButton2 is the invoice-number mode. textBox1 goes to 9 and 13, and textBox2
            // goes to 10 and 14. The two radio checks are independent, so if both are checked both
            // copies run.
            if (radioButton2.Checked == true)
            {
                textBox9.Text = textBox1.Text;
                textBox10.Text = textBox2.Text;
                textBox13.Text = textBox1.Text;
                textBox14.Text = textBox2.Text;

            }
            // The grid is rebuilt here before the rate check. So on both branches below, the grid
            // already shows the invoices that passed validation.
            FillGridMaster();

            // If funcControlRateMony returns true, button1 and BootSendData are disabled and the
            // rest of the reset is skipped, but the grid has already been filled.
            if (funcControlRateMony())
            {
                button1.Enabled = false;
                BootSendData.Enabled = false;
            }
            else
            {
                // On this path the send button BootSendData stays disabled while button1 is
                // enabled. The result text, error and header controls, and the pending grid are
                // cleared or hidden so that output from a previous run does not remain visible.
                button1.Enabled = true;
                BootSendData.Enabled = false;
                txtresult.Text = "";
                txtError.Visible = false;
                txtHeder.Visible = false;
                GridPENDING.Visible = false;
                GridPENDING.Rows.Clear();
                // Sorting is turned off on every column. Header clicks therefore cannot reorder
                // the rows, which stay in the query's NumberPage order with Radif counting from 1
                // down the grid.
                for (int i = 0; i < GridMasterFactor.Columns.Count; i++)
                {
                    GridMasterFactor.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Runs only after the grid is filled and its column sort modes are fixed.
                FuncSumGridMasterFactor();


            }
        }

        /// <summary>
        /// Clears the grid and loads the invoices in range that are not yet sent and not flagged
        /// FLAG_EBTAL. It validates each invoice and adds only the rows that pass every check.
        /// Which query runs depends on radioButton1 or radioButton2.
        /// </summary>
        private void FillGridMaster()
        {
            GridMasterFactor.Rows.Clear();
            // Stays empty if neither radio button is checked, and the empty string is then passed
            // to ExecuteReader.
            string SQLTSQL = "";
            if (radioButton1.Checked == true)
            {
                // One row per invoice: detail lines are joined on NumberPage and DateSysExe, and
                // their price, discount, tax and pay amounts are summed. Both date bounds are
                // inclusive. Single quotes in the boxes are doubled so they stay inside the SQL
                // string literals. Only rows whose datesysexe equals GlobalDateExe are returned,
                // ordered by NumberPage.
                SQLTSQL = "SELECT     a.NumberPage, a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,isnull(a.CashPay,0) as CashPay ,isnull(a.LoanPay,0) as LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.FlagKindSaleInOrOut,a.CodeDocGomroki,a.DateDocGomroki,a.CodeInvoic,a.NameCarSender,dbo.ShamsiToMiladi(a.DateDocGomroki) as DateDocGomrokiMiladi,k.CodeShbehCoust  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE (a.SendDataToTax=0 or a.SendDataToTax is null)  and (a.FLAG_EBTAL = 0) and a.date_Factore>='" + maskedTextBox1.Text.Replace("'", "''") + "' and a.date_Factore<='" + maskedTextBox2.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.FlagKindSaleInOrOut,a.CodeDocGomroki,a.DateDocGomroki,a.CodeInvoic,a.NameCarSender,k.CodeShbehCoust order by a.NumberPage ";

            }

            if (radioButton2.Checked == true)
            {
                // Same query as the date mode, except the inclusive range is on NumberPage. The
                // bounds are compared as quoted literals taken from textBox1 and textBox2.
                SQLTSQL = "SELECT     a.NumberPage, a.date_Factore,dbo.ShamsiToMiladi(a.date_Factore) as DateFactorMiladi, a.coustcode, a.date_Save, a.Time_Save,sum(b.kol_pric) as kol_pric,sum(b.MonyTakhfif) as MonyTakhfif,sum(MonyAvarezAndTax) as MonyAvarezAndTax, SUM(b.MonyPay) AS MonyPay, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost,   k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,isnull(a.CashPay,0) as CashPay ,isnull(a.LoanPay,0) as LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.FlagKindSaleInOrOut,a.CodeDocGomroki,a.DateDocGomroki,a.CodeInvoic,a.NameCarSender,dbo.ShamsiToMiladi(a.DateDocGomroki) as DateDocGomrokiMiladi,k.CodeShbehCoust  FROM  dbo.SaleTbl_OutSale_Master AS a INNER JOIN  dbo.SaleTbl_OutSale_Detail AS b ON a.NumberPage = b.NumberPage AND a.DateSysExe = b.DateSysExe INNER JOIN  dbo.Pass_Info AS c ON a.code_user = c.code_user INNER JOIN  dbo.Sale_Customer AS k ON a.coustcode = k.coustcode  WHERE (a.SendDataToTax=0 or a.SendDataToTax is null) and (a.FLAG_EBTAL = 0) and a.NumberPage>='" + textBox1.Text.Replace("'", "''") + "' and a.NumberPage<='" + textBox2.Text.Replace("'", "''") + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "'  GROUP BY a.NumberPage, a.date_Factore, a.coustcode, a.date_Save, a.Time_Save, c.fname_lname, k.CustName, k.CodeEgtesadi, k.tel, k.Mobil, k.CodePost, k.NameHeadManager, k.NationalCodeCust,a.KindSettlement,a.CashPay ,a.LoanPay,a.DateSave,k.HCKharidarTypeCode,k.HCKharidarType1Code,a.NumberFixPaymanKari,a.FlagKindSaleInOrOut,a.CodeDocGomroki,a.DateDocGomroki,a.CodeInvoic,a.NameCarSender,k.CodeShbehCoust order by a.NumberPage ";

            }


            DAL ObjDAL = new DAL();
            using SqlDataReader dr = ObjDAL.ExecuteReader(SQLTSQL); ;
            // chk marks the current invoice as rejected. It is reset for each row, and any check
            // below may set it. Several checks can fail on one invoice, each showing its own
            // message.
            var chk = false;
            int i = 0 ;
            // Total computed from the invoice's detail lines. It is the reference for the
            // settlement checks, not the summed kol_pric or MonyPay columns.
            long MathPriceAll = 0;
            while (dr.Read())
            {
                chk = false;
                // Computed for every row before any check runs, because both settlement checks
                // below compare against it.
                MathPriceAll = Convert.ToInt64(MathKol_PricSumMonyFirstMath(Convert.ToInt64(dr["NumberPage"])));

                // For any buyer with a nonzero type code, except subtype 8, an empty
                // NationalCodeCust rejects the invoice.
                if (Convert.ToInt16(dr["HCKharidarTypeCode"]) != 0 && !(Convert.ToInt16(dr["HCKharidarType1Code"]) == 8))
                {
                    if (dr["NationalCodeCust"].ToString().Trim() == "")
                    {
                        MessageBox.Show(" برای صورتحساب شماره " + dr["NumberPage"].ToString() + " شناسه ملی یا کد ملی برای مشتری این صورتحساب مشخص نشده این صورتحساب امکان ارسال ندارد ");
                        chk = true;
                    }
                }

                // Kind 4 requires a contract number. The null check and the empty-string check
                // come before Convert.ToInt64, because converting DBNull or "" would throw and end
                // the whole fill instead of rejecting one row.
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                {
                    if (dr["NumberFixPaymanKari"] == DBNull.Value)
                    {
                        MessageBox.Show(" برای صورتحساب شماره " + dr["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                        chk = true;
                    }
                    else
                    {
                        if (dr["NumberFixPaymanKari"].ToString() == "")
                        {
                            MessageBox.Show(" برای صورتحساب شماره " + dr["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                            chk = true;
                        }
                        else
                        {
                            if (Convert.ToInt64(dr["NumberFixPaymanKari"]) == 0)
                            {
                                MessageBox.Show(" برای صورتحساب شماره " + dr["NumberPage"].ToString() + " شماره یکتای قرارداد پیمانکاری مشخص نشده این صورتحساب امکان ارسال ندارد ");
                                chk = true;
                            }
                        }

                    }
                }


                // An invoice the tax system already accepted is refused, as the message says.
                if (funcfindfactor(Convert.ToInt64(dr["NumberPage"])))
                {
                    MessageBox.Show(" صورتحساب شماره " + dr["NumberPage"].ToString() + " قبلا از سیستم تندیس ارسال شده امکان ارسال مجدد صورتحساب نمی باشد ");
                    chk = true;

                }

                // Settlement kind 2 allows LoanPay to differ from MathPriceAll by up to 20 either
                // way. Example with MathPriceAll 1000: LoanPay 1020 or 980 passes, while 1021 or
                // 979 rejects the invoice.
                if (Convert.ToInt16(dr["KindSettlement"]) == 2)
                {
                    if (Convert.ToInt64(dr["LoanPay"]) > MathPriceAll)
                    {
                        // Only reached once LoanPay is already above the total, so this inner test
                        // applies the 20 tolerance on the high side.
                        if (Convert.ToInt64(dr["LoanPay"]) - 20 > MathPriceAll)
                        {
                            MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                            chk = true;
                        }
                    }

                    if (Convert.ToInt64(dr["LoanPay"]) < MathPriceAll)
                    {
                        // The low-side tolerance test: LoanPay must be at least MathPriceAll minus
                        // 20.
                        if (Convert.ToInt64(dr["LoanPay"]) < MathPriceAll - 20)
                        {
                            MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                            chk = true;
                        }
                    }

                }


                // Settlement kind 3 has no tolerance: LoanPay plus CashPay must equal MathPriceAll
                // exactly. Example with a total of 1000: 600 + 400 passes, while 600 + 399 or 600
                // + 401 rejects the invoice and the message shows both sums.
                if (Convert.ToInt16(dr["KindSettlement"]) == 3)
                {
                    if (Convert.ToInt64(dr["LoanPay"]) + Convert.ToInt64(dr["CashPay"])>MathPriceAll)
                    {
                        MessageBox.Show("مبلغ پرداختی نقد ونسیه " + (Convert.ToInt64(dr["LoanPay"]) + Convert.ToInt64(dr["CashPay"])) + "تعیین شده از کل مبلغ صورتحساب "+ MathPriceAll + " تعیین  شده باتوجه به عملیات برش اعشار در سامانه مودیان امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                        chk = true;
                    }
                    if (Convert.ToInt64(dr["LoanPay"]) + Convert.ToInt64(dr["CashPay"]) < MathPriceAll)
                    {
                        MessageBox.Show("مبلغ پرداختی نقد ونسیه " + (Convert.ToInt64(dr["LoanPay"]) + Convert.ToInt64(dr["CashPay"])) + "تعیین شده از کل مبلغ صورتحساب " + MathPriceAll + " تعیین  شده باتوجه به عملیات برش اعشار در سامانه مودیان امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                        chk = true;
                    }

                }

                // Buyer type 0 with subtype 5 needs a trimmed NationalCodeCust longer than 9
                // characters and a postcode of exactly 10 characters.
                if (Convert.ToInt16(dr["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(dr["HCKharidarType1Code"]) == 5)
                {
                    if (!(dr["NationalCodeCust"].ToString().Trim().Length > 9))
                    {
                        MessageBox.Show(" مشتری با نام " + dr["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        chk = true;
                    }
                    if (!(dr["CodePost"].ToString().Trim().Length == 10))
                    {
                        MessageBox.Show(" مشتری با نام " + dr["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        chk = true;
                    }
                }

                // Buyer type 0 with subtype 8 needs a national code of exactly 10 characters, plus
                // the same 10-character postcode rule.
                if (Convert.ToInt16(dr["HCKharidarTypeCode"]) == 0 && Convert.ToInt16(dr["HCKharidarType1Code"]) == 8)
                {
                    if (!(dr["NationalCodeCust"].ToString().Trim().Length == 10))
                    {
                        MessageBox.Show(" مشتری با نام " + dr["coustcode"].ToString() + " حقیقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        chk = true;
                    }
                    if (!(dr["CodePost"].ToString().Trim().Length == 10))
                    {
                        MessageBox.Show(" مشتری با نام " + dr["coustcode"].ToString() + " حقیقی تعریف شده اما طول کد پستی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        chk = true;
                    }
                }

                // Any positive buyer type needs an 11-character national code. That code must also
                // differ from StaticVariable.taxpayeid, so an invoice whose buyer ID equals the
                // seller ID is refused.
                if (Convert.ToInt16(dr["HCKharidarTypeCode"]) > 0)
                {
                    if (!(dr["NationalCodeCust"].ToString().Trim().Length == 11))
                    {
                        MessageBox.Show(" مشتری با نام " + dr["coustcode"].ToString() + " حقوقی/مشارکت تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد ");
                        chk = true;
                    }
                    if(dr["NationalCodeCust"].ToString().Trim()== StaticVariable.taxpayeid.Trim())
                    {
                        MessageBox.Show(" مشتری با نام " + dr["coustcode"].ToString() + " حقوقی تعریف شده اما شناسه ملی آن با شناسه ملی فروشنده یکسان تعریف شده امکان ارسال صورتحساب این مشتری نمی باشد ");
                        chk = true;
                    }
                }

                // Reached only when no check set chk, so rejected invoices leave no gap in the
                // grid.
                if (chk == false)
                {
                    i = GridMasterFactor.Rows.Add();
                    // Radif is the grid index plus one, so it counts only accepted invoices.
                    // Example: if the first invoice is rejected and the second accepted, the
                    // second gets Radif 1.
                    GridMasterFactor.Rows[i].Cells["Radif"].Value = (i + 1);
                    GridMasterFactor.Rows[i].Cells["NumberPage"].Value = dr["NumberPage"].ToString();
                    GridMasterFactor.Rows[i].Cells["date_Factore"].Value = dr["date_Factore"].ToString();
                    GridMasterFactor.Rows[i].Cells["coustcode"].Value = dr["coustcode"].ToString();
                    GridMasterFactor.Rows[i].Cells["CustName"].Value = dr["CustName"].ToString();
                    GridMasterFactor.Rows[i].Cells["date_Save"].Value = dr["date_Save"].ToString();
                    GridMasterFactor.Rows[i].Cells["Time_Save"].Value = dr["Time_Save"].ToString();
                    GridMasterFactor.Rows[i].Cells["fname_lname"].Value = dr["fname_lname"].ToString();
                    // The cell named CodeEgtesadi receives NationalCodeCust, and NumberEgtesadi
                    // receives CodeEgtesadi. Later code reading these cells gets these values
                    // under these names.
                    GridMasterFactor.Rows[i].Cells["CodeEgtesadi"].Value = dr["NationalCodeCust"].ToString();
                    GridMasterFactor.Rows[i].Cells["NumberEgtesadi"].Value = dr["CodeEgtesadi"].ToString();
                    GridMasterFactor.Rows[i].Cells["tel"].Value = dr["tel"].ToString();
                    GridMasterFactor.Rows[i].Cells["Mobil"].Value = dr["Mobil"].ToString();
                    GridMasterFactor.Rows[i].Cells["CodePost"].Value = dr["CodePost"].ToString();
                    // Only a warning: the row has already been added and stays in the grid.
                    // Customers with buyer type 0 and subtype 5 or 8 cannot reach here with a bad
                    // postcode.
                    if (!(GridMasterFactor.Rows[i].Cells["CodePost"].Value.ToString().Trim().Length == 10))
                    {
                        MessageBox.Show("برای این مشتری اطلاعات کد پستی صحیح تعریف نشده لطفا کنترل فرمایید "+ GridMasterFactor.Rows[i].Cells["CustName"].Value.ToString().Trim());
                    }

                    GridMasterFactor.Rows[i].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                    GridMasterFactor.Rows[i].Cells["FlagKindSaleInOrOut"].Value = dr["FlagKindSaleInOrOut"].ToString();
                    GridMasterFactor.Rows[i].Cells["CodeDocGomroki"].Value = dr["CodeDocGomroki"].ToString();
                    GridMasterFactor.Rows[i].Cells["DateDocGomroki"].Value = dr["DateDocGomroki"].ToString();
                    GridMasterFactor.Rows[i].Cells["CodeInvoic"].Value = dr["CodeInvoic"].ToString();
                    GridMasterFactor.Rows[i].Cells["NameCarSender"].Value = dr["NameCarSender"].ToString();
                    GridMasterFactor.Rows[i].Cells["DateDocGomrokiMiladi"].Value = dr["DateDocGomrokiMiladi"].ToString();
                    // Filled before the amount branch, because MonyPay below reads this cell back.
                    GridMasterFactor.Rows[i].Cells["OtherAvarez"].Value = FuncMasterSumOtherAvarez(Convert.ToInt64(dr["NumberPage"]));
                    // Outside kind 3, MonyPay is kol_pric - MonyTakhfif + MonyAvarezAndTax +
                    // OtherAvarez. Example: 1000 - 100 + 90 + 10 = 1000. SumOjratSoodHagolamalTala
                    // is set to "0" so the kind 1 settlement line can convert it in either mode.
                    if (!(GlobalParameter.GlobalStrKindOLgoFactorToTax == 3))
                    {
                        GridMasterFactor.Rows[i].Cells["kol_pric"].Value = MathKol_PricFormDetailCATER(Convert.ToInt64(dr["NumberPage"])).ToString();
                        GridMasterFactor.Rows[i].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATER(Convert.ToInt64(dr["NumberPage"]));
                        GridMasterFactor.Rows[i].Cells["MonyPay"].Value = Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["OtherAvarez"].Value);
                        GridMasterFactor.Rows[i].Cells["SumOjratSoodHagolamalTala"].Value = "0";
                    }
                    else
                    {
                        // In kind 3 the price and tax come from the Tala helpers. MonyPay also
                        // adds SumOjratSoodHagolamalTala: with 1000, 100, 90, 10 and 50 it is
                        // 1050.
                        GridMasterFactor.Rows[i].Cells["kol_pric"].Value = MathKol_PricFormDetailCATERTala(Convert.ToInt64(dr["NumberPage"])).ToString();
                        GridMasterFactor.Rows[i].Cells["MonyAvarezAndTax"].Value = SumMathArzeshAfzodehFormDetailCATERTala(Convert.ToInt64(dr["NumberPage"]));
                        GridMasterFactor.Rows[i].Cells["SumOjratSoodHagolamalTala"].Value = MathOjratOrSoodHagalamalFormDetailCATERTala(Convert.ToInt64(dr["NumberPage"])).ToString();
                        GridMasterFactor.Rows[i].Cells["MonyPay"].Value = Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["OtherAvarez"].Value) + Convert.ToDecimal(GridMasterFactor.Rows[i].Cells["SumOjratSoodHagolamalTala"].Value);
                    }

                    // NumberFixPaymanKari is carried into the grid only for kind 4. Every other
                    // kind stores 0.
                    if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                    {
                        if (dr["NumberFixPaymanKari"] == DBNull.Value)
                        {
                            GridMasterFactor.Rows[i].Cells["NumberFixPaymanKari"].Value = 0;
                        }
                        else
                        {
                            GridMasterFactor.Rows[i].Cells["NumberFixPaymanKari"].Value = Convert.ToInt64(dr["NumberFixPaymanKari"]);
                        }
                    }
                    else
                    {
                        GridMasterFactor.Rows[i].Cells["NumberFixPaymanKari"].Value = 0;
                    }

                    // CodeShbehCoust must be 4 characters after trimming, otherwise "0000" is
                    // stored. Example: null, "" or "12" become "0000", while "0123" is kept.
                    if(dr["CodeShbehCoust"]== DBNull.Value)
                    {
                        GridMasterFactor.Rows[i].Cells["CodeShbehCoust"].Value = "0000";
                    }
                    else
                    {
                        GridMasterFactor.Rows[i].Cells["CodeShbehCoust"].Value =dr["CodeShbehCoust"].ToString();
                        if (GridMasterFactor.Rows[i].Cells["CodeShbehCoust"].Value.ToString().Trim()=="")
                        {
                            GridMasterFactor.Rows[i].Cells["CodeShbehCoust"].Value = "0000";
                        }
                        if(!(GridMasterFactor.Rows[i].Cells["CodeShbehCoust"].Value.ToString().Trim().Length == 4))
                        {
                            GridMasterFactor.Rows[i].Cells["CodeShbehCoust"].Value = "0000";
                        }

                    }

                    GridMasterFactor.Rows[i].Cells["KindSettlement"].Value = dr["KindSettlement"].ToString(); /////روش تسویه حساب 1 نقد 2 نسیه 3 نقد و نسیه
                    GridMasterFactor.Rows[i].Cells["CashPay"].Value = dr["CashPay"].ToString();  ///////مبلغ پرداختی نقد
                    GridMasterFactor.Rows[i].Cells["LoanPay"].Value = dr["LoanPay"].ToString(); /////مبلغ پرداختی نسیه
                    // The Gregorian invoice date from dbo.ShamsiToMiladi is what the DateSave cell
                    // receives. The DateSave column read by the query is not used here.
                    DateTime DateFactorMiladi = Convert.ToDateTime(dr["DateFactorMiladi"]);
                    string StrDateSave = DateFactorMiladi.ToString("yyyy-MM-dd hh:mm:ss");
                    GridMasterFactor.Rows[i].Cells["DateSave"].Value = StrDateSave;
                    GridMasterFactor.Rows[i].Cells["HCKharidarTypeCode"].Value = dr["HCKharidarTypeCode"].ToString(); ///// کد نوع مشتری
                    GridMasterFactor.Rows[i].Cells["HCKharidarType1Code"].Value = dr["HCKharidarType1Code"].ToString(); /////کد طبقه مشتری

                    // Kind 1: the cash amount is kol_pric plus SumOjratSoodHagolamalTala minus the
                    // discount, and the whole tax amount is counted as the cash share. Example:
                    // 1000 + 0 - 100 gives 900.
                    if (Convert.ToInt16(dr["KindSettlement"]) == 1)
                    {
                        GridMasterFactor.Rows[i].Cells["MonyCashOrLoan"].Value = (Convert.ToInt64(GridMasterFactor.Rows[i].Cells["kol_pric"].Value) + Convert.ToInt64(GridMasterFactor.Rows[i].Cells["SumOjratSoodHagolamalTala"].Value) - Convert.ToInt64(dr["MonyTakhfif"])).ToString();
                        GridMasterFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = GridMasterFactor.Rows[i].Cells["MonyAvarezAndTax"].Value.ToString();
                    }
                    // Kind 2 only warns here. chk is not consulted, so the row stays in the grid.
                    // This first test compares LoanPay with kol_pric rather than MathPriceAll.
                    // Both cash amounts are then set to 0.
                    if (Convert.ToInt16(dr["KindSettlement"]) == 2)
                    {
                        if (Convert.ToInt64(dr["LoanPay"]) > Convert.ToInt64(GridMasterFactor.Rows[i].Cells["kol_pric"].Value))
                        {
                            MessageBox.Show("مبلغ پرداختی نسیه از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                        }
                        if (Convert.ToInt64(dr["LoanPay"]) < MathPriceAll)
                        {
                            MessageBox.Show(" مبلغ پرداختی نسیه از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                        }

                        GridMasterFactor.Rows[i].Cells["MonyCashOrLoan"].Value = 0;
                        GridMasterFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = 0;
                    }


                    // Kind 3 also only warns, comparing LoanPay plus CashPay with kol_pric minus
                    // the discount cell. It then stores CashPay as the cash amount and passes
                    // NumberPage, that cash amount and kol_pric to sahmeArzeshAfzodehAsNagdi for
                    // the tax share.
                    if (Convert.ToInt16(dr["KindSettlement"]) == 3)
                    {
                        if (Convert.ToInt64(dr["LoanPay"]) + Convert.ToInt64(dr["CashPay"]) > Convert.ToInt64(GridMasterFactor.Rows[i].Cells["kol_pric"].Value) - Convert.ToInt64(GridMasterFactor.Rows[i].Cells["MonyTakhfif"].Value))
                        {
                            MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب بیشتر تعیین  شده امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                        }
                        if (Convert.ToInt64(dr["LoanPay"]) + Convert.ToInt64(dr["CashPay"]) < Convert.ToInt64(GridMasterFactor.Rows[i].Cells["kol_pric"].Value) - Convert.ToInt64(GridMasterFactor.Rows[i].Cells["MonyTakhfif"].Value))
                        {
                            MessageBox.Show("مبلغ پرداختی نقد ونسیه تعیین شده از کل مبلغ صورتحساب کمتر تعیین  شده امکان ارسال صورتحساب شماره " + dr["NumberPage"].ToString() + " نمی باشد ");
                        }
                        GridMasterFactor.Rows[i].Cells["MonyCashOrLoan"].Value = Convert.ToInt64(dr["CashPay"]).ToString();
                        GridMasterFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = sahmeArzeshAfzodehAsNagdi(Convert.ToInt64(dr["NumberPage"]), Convert.ToInt64(GridMasterFactor.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToInt64(GridMasterFactor.Rows[i].Cells["kol_pric"].Value));


                    }

                }

            }

            // An exception thrown by a conversion above skips this line; the using declaration
            // then closes the reader.
            dr.Close();

        }
    }
}
