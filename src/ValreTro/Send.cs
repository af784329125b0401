/*
 * Prepares the invoice-sending form when it loads: it reads one system parameter from the
 * database, checks that the tax service hands out a token and recognizes the company's taxpayer
 * id, then builds the column layout of every grid on the form. Control runs straight down through
 * Send_Load. A missing or empty token, or any exception while requesting one, shows a message and
 * returns before any grid column is added. A failed taxpayer lookup only warns, and loading
 * carries on. Settings come from the static holders GlobalParameter and StaticVariable and from
 * the TaxApiService singleton; besides the caption, two labels and the active control, the one
 * value stored is StrControlNameKala. Each grid column is keyed by the name passed to Columns.Add,
 * and every later width, format or read-only line looks it up by that name, so each Add must come
 * first and the names must match exactly.
 */
using BLLMelveto;
using BLLMelveto.DAL;
using Microsoft.Data.SqlClient;
using System.Xml.Serialization;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using Excel = Microsoft.Office.Interop.Excel;

namespace ValreTro
{
    public partial class Send : Form
    {

        #region E: حافظه مالیاتی و تاریخی     
        /// <summary>
        /// Load handler that runs once, before the form is first displayed. Any work skipped by an
        /// early return here is not retried later in this method, so the form can open with empty
        /// grids and default label text. The only exits are the two returns in the token check and
        /// the natural end after the focus lines.
        /// </summary>
        private void Send_Load(object sender, EventArgs e)
        {
            // The caption is set before any check that can return early, so the window title is in
            // place whether or not the tax service is reachable.
            Text = "  ارسال صوررتحساب ها  نگارش:1.5.5";

            // A fresh DAL instance is created just for the parameter query below; nothing else in
            // this method uses it.
            DAL DCDAL = new BLLMelveto.DAL.DAL();
            // The query text is fixed, with no values spliced in, and it compares CodeParametr
            // with the text '63'. It selects every column, but only Action is read below.
            string StrSql = "select * from Tbl_ParametrSystemNew where CodeParametr='63'  ";
            using SqlDataReader dr = DCDAL.ExecuteReader(StrSql);
            // HasRows is true when the query returned at least one row. Only the first row is
            // read, so any further rows with the same code are ignored.
            if (dr.HasRows)
            {
                dr.Read();
                // Convert.ToInt16 accepts an integer or a numeric string, for example "3" gives 3.
                // A database NULL arrives as DBNull and throws InvalidCastException, and a value
                // outside the Int16 range, such as 40000, throws OverflowException. This block is
                // not inside any try, so such an exception leaves the Load handler before the tax
                // checks or grid setup run.
                StrControlNameKala = Convert.ToInt16(dr["Action"]);
                // Closing here frees the reader straight away. The using declaration disposes it
                // again when the method ends, and disposing a reader that is already closed does
                // nothing more.
                dr.Close();
            }
            else
            {
                // With no row for code 63, the stored value falls back to 0.
                StrControlNameKala = 0;
                dr.Close();
            }


            // Shows the base address and the fiscal id together on one label. If either static
            // value is null, string concatenation treats it as empty, so the label shows only the
            // fixed text for that part.
            label39.Text = " آدرس پایه اتصال به سامانه مودیان: " + GlobalParameter.GlobalStrAddressSiteTax + " شناسه حافطه مالیاتی: " + StaticVariable.fiscalid;



            // Both service calls share this try, so an exception from either one lands in the
            // catch below and ends loading just as a missing token does.
            try
            {


                var Sever = TaxApiService.Instance.TaxApis.GetServerInformation();
                // The token request is the real connectivity test; its result decides whether the
                // rest of the form is prepared.
                var TokenRec = TaxApiService.Instance.TaxApis.RequestToken();
                // The three tests run left to right and stop at the first false one, so Token is
                // never read on a null result and Length is never read on a null Token. For
                // example, a Token of "" passes the first two tests and fails Length > 0, which
                // leads to the else branch. The empty if-body means success simply falls through
                // to the code after the try.
                if (TokenRec != null && TokenRec.Token != null && TokenRec.Token.Length > 0)
                {

                }
                else
                {
                    // The message joins two parts with Environment.NewLine, so the second part
                    // appears on its own line in the dialog.
                    MessageBox.Show("اطلاعات پایه اتصال جهت ارسال صورتحسابها صحیح تعریف نشده یا سایت سازمان امورمالیاتی فعال نیست" + Environment.NewLine + " Token Is Null");
                    // Returning here skips the taxpayer lookup, all grid column setup and the
                    // focus change. The form still opens, because returning from Load does not
                    // close it, but its grids get no columns from this method.
                    return;
                }
            }
            catch (Exception x)
            {
                // The same text as the empty-token case is shown for every exception type, so the
                // dialog looks identical whether the call threw or simply returned no token.
                MessageBox.Show("اطلاعات پایه اتصال جهت ارسال صورتحسابها صحیح تعریف نشده یا سایت سازمان امورمالیاتی فعال نیست" + Environment.NewLine + " Token Is Null");
                string message = x.ToString();
                // Like the return in the token check, this ends Send_Load before any grid column
                // is created.
                return;

            }

            var sever = TaxApiService.Instance.TaxApis.GetServerInformation();
            // The taxpayer id is read from the shared static holder, so it must be filled in
            // before this form loads for the lookup to have a value to send.
            string taxpaye = StaticVariable.taxpayeid;
            // Unlike the token check, failures in this block never return, so the grids are still
            // built when the company cannot be confirmed.
            try
            {
                // The lookup is made with the same id that appears in the warning messages, so the
                // user can see exactly which value was rejected.
                var taxpayer = TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(taxpaye);
                // A null result shows a warning and leaves label43 with whatever text it already
                // had.
                if (taxpayer == null)
                {
                    // This wording also mentions the natural-person case, which the exception
                    // message below leaves out.
                    MessageBox.Show("شناسه ملی شرکت شما  " + taxpaye + "توسط سازمان امور مالیاتی تایید نشده یا شخص حقیقی میباشد لطفا کنترل فرمایید  ");
                }
                else
                {

                    // If NameTrade is null, calling ToString on it throws NullReferenceException.
                    // That exception is caught below, so the user sees the rejection message
                    // instead of a company name.
                    label43.Text = " نام شرکت جاری جهت ارسال صورتحسابها: " + taxpayer.NameTrade.ToString();
                }
            }
            catch (Exception x)
            {
                // After this message, execution continues past the catch into the grid setup,
                // because this path has no return.
                MessageBox.Show("شناسه ملی شرکت شما  " + taxpaye + "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید  ");
                string message = x.ToString();

            }


            // Columns.Add(name, header) adds a text box column. The first argument is the key used
            // by every Columns["..."] lookup, and the second is the caption shown to the user.
            // Columns appear left to right in the order they are added, so moving an Add line
            // reorders the grid.
            GridActionMaster.Columns.Add("NumberPage", "شماره فاکتور");
            GridActionMaster.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridActionMaster.Columns.Add("CustName", "نام مشتری");
            GridActionMaster.Columns.Add("MonyPay", "مبلغ فاکتور");
            GridActionMaster.Columns.Add("MonyAvarezAndTax", "مبلغ ارزش افزوده");
            GridActionMaster.Columns.Add("TaxId", "رفرنس فاکتور");
            GridActionMaster.Columns.Add("SendDataToTax", "وضعیت ارسال");
            GridActionMaster.Columns.Add("DateEbtal", "تاریخ ابطال");
            // Widths are in pixels. A column whose width is never set keeps the DataGridView
            // default of 100 pixels.
            GridActionMaster.Columns["NumberPage"].Width = 100;
            GridActionMaster.Columns["date_Factore"].Width = 100;
            GridActionMaster.Columns["CustName"].Width = 230;
            GridActionMaster.Columns["MonyPay"].Width = 100;
            GridActionMaster.Columns["MonyAvarezAndTax"].Width = 100;
            GridActionMaster.Columns["TaxId"].Width = 180;
            GridActionMaster.Columns["SendDataToTax"].Width = 90;
            GridActionMaster.Columns["DateEbtal"].Width = 100;
            // The custom format uses '#' digit placeholders with commas, which turns on digit
            // grouping with the current culture's separator. For example, 1234567 shows as
            // "1,234,567" and 1234.6 shows as "1,235", because the pattern has no decimal places.
            // A value of 0 shows as an empty cell, since '#' prints no digit for zero. The format
            // applies only when the cell holds a numeric type; a string value is shown unchanged.
            GridActionMaster.Columns["MonyPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridActionMaster.Columns["MonyAvarezAndTax"].DefaultCellStyle.Format = "###,###,###,###,###";


            // The detail grid uses the same column-name convention as the master grid above, and
            // the NumberPage and TaxId names appear in both.
            GridActionDetaill.Columns.Add("NumberPage", "شماره فاکتور");
            GridActionDetaill.Columns.Add("KindAction", "کد نوع ارسال");
            GridActionDetaill.Columns.Add("DesKindAction", "شرح نوع ارسال");
            GridActionDetaill.Columns.Add("TaxId", "رفرنس فاکتور");
            GridActionDetaill.Columns.Add("DesSuccessOrFailed", "وضعیت ارسال");
            GridActionDetaill.Columns.Add("FlagSuccessOrFailed", "کدوضعیت ارسال");
            GridActionDetaill.Columns.Add("DateAction", "تاریخ فعالیت");
            GridActionDetaill.Columns.Add("DesErorr", "شرح اشکال");
            // This column has an empty header; with the 5-pixel width set below it stays almost
            // invisible but can still be reached by its name.
            GridActionDetaill.Columns.Add("CounterLine", "");

            GridActionDetaill.Columns["NumberPage"].Width = 100;
            GridActionDetaill.Columns["KindAction"].Width = 60;
            GridActionDetaill.Columns["DesKindAction"].Width = 120;
            GridActionDetaill.Columns["TaxId"].Width = 180;
            GridActionDetaill.Columns["DesSuccessOrFailed"].Width = 90;
            GridActionDetaill.Columns["FlagSuccessOrFailed"].Width = 50;
            GridActionDetaill.Columns["DateAction"].Width = 90;
            GridActionDetaill.Columns["DesErorr"].Width = 380;
            // A 5-pixel width leaves this column as a thin sliver rather than hiding it. Its
            // Visible property is not changed here.
            GridActionDetaill.Columns["CounterLine"].Width = 5;


            // GridPENDING and the three grids that follow it each get the same three columns with
            // the same names, headers and widths. Code that works on any one of them can therefore
            // use identical column keys.
            GridPENDING.Columns.Add("Radif", "ردیف");
            GridPENDING.Columns.Add("NumberPage", "شماره فاکتور");
            GridPENDING.Columns.Add("RefrencNumber", "رفرنس فاکتور");
            GridPENDING.Columns["Radif"].Width = 30;
            GridPENDING.Columns["NumberPage"].Width = 90;
            // The reference column gets 500 pixels, most of the grid's width, while the row
            // counter gets only 30.
            GridPENDING.Columns["RefrencNumber"].Width = 500;



            // Same three-column layout as GridPENDING, for the edit queue grid.
            GridPENDINGEdit.Columns.Add("Radif", "ردیف");
            GridPENDINGEdit.Columns.Add("NumberPage", "شماره فاکتور");
            GridPENDINGEdit.Columns.Add("RefrencNumber", "رفرنس فاکتور");
            GridPENDINGEdit.Columns["Radif"].Width = 30;
            GridPENDINGEdit.Columns["NumberPage"].Width = 90;
            GridPENDINGEdit.Columns["RefrencNumber"].Width = 500;


            // Same three-column layout again, for the cancellation queue grid.
            GridPENDINGEbtal.Columns.Add("Radif", "ردیف");
            GridPENDINGEbtal.Columns.Add("NumberPage", "شماره فاکتور");
            GridPENDINGEbtal.Columns.Add("RefrencNumber", "رفرنس فاکتور");
            GridPENDINGEbtal.Columns["Radif"].Width = 30;
            GridPENDINGEbtal.Columns["NumberPage"].Width = 90;
            GridPENDINGEbtal.Columns["RefrencNumber"].Width = 500;


            // Same three-column layout again, for the returns queue grid.
            GridPENDINGBargashti.Columns.Add("Radif", "ردیف");
            GridPENDINGBargashti.Columns.Add("NumberPage", "شماره فاکتور");
            GridPENDINGBargashti.Columns.Add("RefrencNumber", "رفرنس فاکتور");
            GridPENDINGBargashti.Columns["Radif"].Width = 30;
            GridPENDINGBargashti.Columns["NumberPage"].Width = 90;
            GridPENDINGBargashti.Columns["RefrencNumber"].Width = 500;


            // GridAllFactor is the widest summary layout. It mixes customer, amount and settlement
            // columns with the send-status, reference and report columns, ending with the sent
            // unique id.
            GridAllFactor.Columns.Add("Radif", "ردیف");
            GridAllFactor.Columns.Add("NumberPage", "شماره فاکتور");
            GridAllFactor.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridAllFactor.Columns.Add("coustcode", "کد مشتری");
            GridAllFactor.Columns.Add("CustName", "نام مشتری");
            GridAllFactor.Columns.Add("CodeEgtesadi", "شناسه ملی");
            GridAllFactor.Columns.Add("CodePost", "کدپستی");
            GridAllFactor.Columns.Add("DesSuccessOrFailed", "وضعیت ارسال");
            GridAllFactor.Columns.Add("KindFactor", "نوع صورتحساب");

            GridAllFactor.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridAllFactor.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridAllFactor.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridAllFactor.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridAllFactor.Columns.Add("MonyPay", "مبلغ قابل پرداخت");
            GridAllFactor.Columns.Add("OtherAvarez", "سایر عوارض");
            GridAllFactor.Columns.Add("KindSettlement", "کدنحوه تسویه");
            GridAllFactor.Columns.Add("CashPay", "مبلغ نقدی");
            GridAllFactor.Columns.Add("LoanPay", "مبلغ نسیه");
            GridAllFactor.Columns.Add("DateSave", "تاریخ ثبت میلادی");
            GridAllFactor.Columns.Add("HCKharidarTypeCode", "حقیقی/حقوقی");
            GridAllFactor.Columns.Add("HCKharidarType1Code", "مصرف کننده نهایی / مودی مشمول");
            GridAllFactor.Columns.Add("MonyCashOrLoan", "مبلغ نقد پس از کسر نسیه");
            GridAllFactor.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridAllFactor.Columns.Add("NumberFixPaymanKari", "شناسه یکتا قرارداد پیمانکاری");
            GridAllFactor.Columns.Add("RefrencNumber", "رفرنس فاکتور");
            // The doubled semicolons on this line and the next two are empty statements and change
            // nothing.
            GridAllFactor.Columns.Add("DesErorr", "شرح گزارش ارسال"); ;
            GridAllFactor.Columns.Add("AsliAndBargashti", "نوع ارسال عادی و برگشتی"); ;
            // The sent unique id is keyed TaxId, the same key used for the reference column in
            // GridActionMaster and GridActionDetaill.
            GridAllFactor.Columns.Add("TaxId", "شناسه یکتا فاکتور ارسال شده"); ;


            // Eight amount columns get the grouped whole-number format described for
            // GridActionMaster, including the blank-for-zero behavior.
            GridAllFactor.Columns["kol_pric"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["MonyTakhfif"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["kolMonyWithTakhfif"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["MonyAvarezAndTax"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["MonyPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["OtherAvarez"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["CashPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridAllFactor.Columns["LoanPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            // Only some columns get an explicit width; the rest, such as DateSave, KindFactor's
            // neighbours and AsliAndBargashti, keep the 100-pixel default.
            GridAllFactor.Columns["Radif"].Width = 30;
            GridAllFactor.Columns["NumberPage"].Width = 100;
            GridAllFactor.Columns["date_Factore"].Width = 110;
            GridAllFactor.Columns["coustcode"].Width = 100;
            GridAllFactor.Columns["CustName"].Width = 170;
            GridAllFactor.Columns["MonyPay"].Width = 120;
            GridAllFactor.Columns["CodeEgtesadi"].Width = 120;
            GridAllFactor.Columns["CodePost"].Width = 80;
            GridAllFactor.Columns["KindSettlement"].Width = 80;
            GridAllFactor.Columns["CashPay"].Width = 120;
            GridAllFactor.Columns["LoanPay"].Width = 120;

            GridAllFactor.Columns["HCKharidarTypeCode"].Width = 120;
            GridAllFactor.Columns["HCKharidarType1Code"].Width = 150;
            GridAllFactor.Columns["MonyCashOrLoan"].Width = 150;
            GridAllFactor.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;

            GridAllFactor.Columns["NumberFixPaymanKari"].Width = 150;
            GridAllFactor.Columns["DesSuccessOrFailed"].Width = 100;
            GridAllFactor.Columns["RefrencNumber"].Width = 180;
            GridAllFactor.Columns["DesErorr"].Width = 500;
            GridAllFactor.Columns["KindFactor"].Width = 90;
            GridAllFactor.Columns["TaxId"].Width = 150;

            // Tahoma 8-point applies to the data cells only. Column headers take their font from
            // the header style, which this line leaves alone.
            GridAllFactor.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8);



            // GridMasterFactor holds the full header record of each invoice: identity, entry time
            // and user, customer contact details, amounts, settlement split, buyer type, and the
            // customs and branch fields added further down.
            GridMasterFactor.Columns.Add("Radif", "ردیف");
            GridMasterFactor.Columns.Add("NumberPage", "شماره فاکتور");
            GridMasterFactor.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridMasterFactor.Columns.Add("coustcode", "کد مشتری");
            GridMasterFactor.Columns.Add("CustName", "نام مشتری");
            GridMasterFactor.Columns.Add("date_Save", "تاریخ ثبت");
            GridMasterFactor.Columns.Add("Time_Save", "زمان ثبت");
            GridMasterFactor.Columns.Add("fname_lname", "نام کاربر");
            GridMasterFactor.Columns.Add("CodeEgtesadi", "شناسه ملی");
            GridMasterFactor.Columns.Add("tel", "تلفن");
            GridMasterFactor.Columns.Add("Mobil", "موبایل");
            GridMasterFactor.Columns.Add("CodePost", "کدپستی");
            GridMasterFactor.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridMasterFactor.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridMasterFactor.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridMasterFactor.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridMasterFactor.Columns.Add("MonyTax", "مبلغ مالیات");
            GridMasterFactor.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridMasterFactor.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridMasterFactor.Columns.Add("OtherAvarez", "سایر عوارض");
            GridMasterFactor.Columns.Add("KindSettlement", "کدنحوه تسویه");
            GridMasterFactor.Columns.Add("CashPay", "مبلغ نقدی");
            GridMasterFactor.Columns.Add("LoanPay", "مبلغ نسیه");
            GridMasterFactor.Columns.Add("DateSave", "تاریخ ثبت میلادی");
            GridMasterFactor.Columns.Add("HCKharidarTypeCode", "حقیقی/حقوقی");
            GridMasterFactor.Columns.Add("HCKharidarType1Code", "مصرف کننده نهایی / مودی مشمول");
            GridMasterFactor.Columns.Add("MonyCashOrLoan", "مبلغ نقد پس از کسر نسیه");
            GridMasterFactor.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridMasterFactor.Columns.Add("NumberFixPaymanKari", "شناسه یکتا قرارداد پیمانکاری");

            // The header text itself records the coding: 1 for domestic sale and 2 for export.
            GridMasterFactor.Columns.Add("FlagKindSaleInOrOut", "فروش داخلی1صادراتی2");
            GridMasterFactor.Columns.Add("CodeDocGomroki", "شماره کوتاژ");
            GridMasterFactor.Columns.Add("DateDocGomroki", "تاریخ کوتاژ");
            GridMasterFactor.Columns.Add("CodeInvoic", "شماره پروانه گمرکی");
            GridMasterFactor.Columns.Add("NameCarSender", "کدگمرک محل اظهار فروشنده");
            GridMasterFactor.Columns.Add("DateDocGomrokiMiladi", "تاریخ  میلادی کوتاژ");
            GridMasterFactor.Columns.Add("CodeShbehCoust", "کدشعبه خریدار");
            GridMasterFactor.Columns.Add("SumOjratSoodHagolamalTala", "مجموع اجرت سودو حق العمل طلا");

            // NumberEgtesadi comes after the gold-related total, so it is the last column of this
            // grid.
            GridMasterFactor.Columns.Add("NumberEgtesadi", "شماره اقتصادی");

            // The gold total and the same eight amount columns as GridAllFactor get grouping.
            // MonyAvarez and MonyTax have no format line, so they show as plain numbers.
            GridMasterFactor.Columns["SumOjratSoodHagolamalTala"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["kol_pric"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["MonyTakhfif"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["kolMonyWithTakhfif"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["MonyAvarezAndTax"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["MonyPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["OtherAvarez"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["CashPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["LoanPay"].DefaultCellStyle.Format = "###,###,###,###,###";
            GridMasterFactor.Columns["Radif"].Width = 30;
            GridMasterFactor.Columns["NumberPage"].Width = 100;
            GridMasterFactor.Columns["date_Factore"].Width = 110;
            GridMasterFactor.Columns["coustcode"].Width = 100;
            GridMasterFactor.Columns["CustName"].Width = 170;
            GridMasterFactor.Columns["date_Save"].Width = 100;
            GridMasterFactor.Columns["Time_Save"].Width = 100;
            // MonyPay is narrower here (80 pixels) than in GridAllFactor (120), so a long grouped
            // amount may be cut off on screen.
            GridMasterFactor.Columns["MonyPay"].Width = 80;
            GridMasterFactor.Columns["fname_lname"].Width = 100;
            GridMasterFactor.Columns["CodeEgtesadi"].Width = 120;
            GridMasterFactor.Columns["tel"].Width = 80;
            GridMasterFactor.Columns["Mobil"].Width = 80;
            GridMasterFactor.Columns["CodePost"].Width = 80;
            GridMasterFactor.Columns["KindSettlement"].Width = 80;
            GridMasterFactor.Columns["CashPay"].Width = 80;
            GridMasterFactor.Columns["LoanPay"].Width = 80;

            GridMasterFactor.Columns["HCKharidarTypeCode"].Width = 120;
            GridMasterFactor.Columns["HCKharidarType1Code"].Width = 150;
            GridMasterFactor.Columns["MonyCashOrLoan"].Width = 150;
            GridMasterFactor.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;

            GridMasterFactor.Columns["NumberFixPaymanKari"].Width = 150;
            GridMasterFactor.Columns["NumberEgtesadi"].Width = 150;

            // These five columns reject edits made in the grid. Every other column follows the
            // grid's own ReadOnly setting, which this method does not change.
            GridMasterFactor.Columns["Radif"].ReadOnly = true;
            GridMasterFactor.Columns["NumberPage"].ReadOnly = true;
            GridMasterFactor.Columns["date_Factore"].ReadOnly = true;
            GridMasterFactor.Columns["CustName"].ReadOnly = true;
            GridMasterFactor.Columns["MonyPay"].ReadOnly = true;
            // Same Tahoma 8-point cell font as GridAllFactor; no other grid gets a font here.
            GridMasterFactor.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8);



            // GridDetailFactor holds the invoice lines. None of its amount columns gets a number
            // format in this method, so they show as raw values.
            GridDetailFactor.Columns.Add("code_product", "کد کالا");
            GridDetailFactor.Columns.Add("des_item", "نام کالا");
            GridDetailFactor.Columns.Add("qty", "مقدار/تعداد");
            GridDetailFactor.Columns.Add("rate", "مبلغ واحد");

            GridDetailFactor.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridDetailFactor.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridDetailFactor.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridDetailFactor.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridDetailFactor.Columns.Add("MonyTax", "مبلغ مالیات");
            GridDetailFactor.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridDetailFactor.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridDetailFactor.Columns.Add("OtherAvarez", "سایر عوارض");
            GridDetailFactor.Columns.Add("NerkhArzeshAfzodeh", "نرخ مالیات بر ارزش افزوده");
            GridDetailFactor.Columns.Add("FLAG_UNIT", "کدواحدسنجش");
            GridDetailFactor.Columns.Add("sahmeNagdiAsPay", "سهم نقدی از پرداخت");
            GridDetailFactor.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridDetailFactor.Columns.Add("Cop", "سهم نقدی ازفروش");
            GridDetailFactor.Columns.Add("Vop", "سهم مالیات بر ارزش افزوده ار پرداخت نقدی");
            // Short column names such as these are the keys to use with Columns["..."]; only the
            // header text carries the longer label.
            GridDetailFactor.Columns.Add("C", "مجموع مبلغ پرداختی نقدی");
            GridDetailFactor.Columns.Add("Cr", "مجموع مبلغ نسیه");
            GridDetailFactor.Columns.Add("Ks", "مالیات بر ارزش افزوده هرخط");
            GridDetailFactor.Columns.Add("Is", "مبلغ بعد از تخفیف هرخط");
            GridDetailFactor.Columns.Add("Vs", "مجموع مبلغ پس از کسر تخفیف");
            GridDetailFactor.Columns.Add("Os", "مبلغ کل کالا در خط");
            GridDetailFactor.Columns.Add("Xs", " مجموع صورتحساب هدر");
            GridDetailFactor.Columns.Add("Gs", "تخفیف هرخط");
            GridDetailFactor.Columns.Add("Rs", "جمع کل تخفیف");

            // The currency columns come after the short-named group, so each line shows the
            // foreign-currency amount, the currency code and the exchange rate to rial.
            GridDetailFactor.Columns.Add("MonyArzi", "مبلغ ارزی");
            GridDetailFactor.Columns.Add("ISOUtilMony", "کدنوع ارز");
            GridDetailFactor.Columns.Add("MonyBaseArzi", "نرخ برابری ارز با ریال");
            GridDetailFactor.Columns.Add("NerkheOtherAvarez", "نرخ سایرعوارض");
            GridDetailFactor.Columns.Add("DesOtherAvarez", "موضوع سایرعوارض");

            // The gold columns, purity, wage, commission, profit and the commission contract id,
            // close the detail layout.
            GridDetailFactor.Columns.Add("Ayar", "عیار");
            GridDetailFactor.Columns.Add("PersentOjrat", "درصداجرت");
            GridDetailFactor.Columns.Add("PersentHagalaml", "درصدحق العمل کاری");
            GridDetailFactor.Columns.Add("MonyOjrat", "مبلغ اجرت");
            GridDetailFactor.Columns.Add("MonyHagalaml", "مبلغ حق العمل کاری");
            GridDetailFactor.Columns.Add("MonySood", "مبلغ سود");
            GridDetailFactor.Columns.Add("NumberProtocolHagAlamalKari", "شناسه ثبت قرارداد حق العمل کاری");

            // Only these two columns get a width; every other detail column stays at 100 pixels.
            GridDetailFactor.Columns["sahmeNagdiAsPay"].Width = 150;
            GridDetailFactor.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;


            // GridMasterFactorEdit repeats most of GridMasterFactor but adds the unique invoice id
            // and the invoice status. It has no gold total column and no number formats.
            GridMasterFactorEdit.Columns.Add("Radif", "ردیف");
            GridMasterFactorEdit.Columns.Add("NumberPage", "شماره فاکتور");
            GridMasterFactorEdit.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridMasterFactorEdit.Columns.Add("coustcode", "کد مشتری");
            GridMasterFactorEdit.Columns.Add("CustName", "نام مشتری");
            GridMasterFactorEdit.Columns.Add("date_Save", "تاریخ ثبت");
            GridMasterFactorEdit.Columns.Add("Time_Save", "زمان ثبت");
            GridMasterFactorEdit.Columns.Add("fname_lname", "نام کاربر");
            GridMasterFactorEdit.Columns.Add("CodeEgtesadi", "شناسه ملی");
            GridMasterFactorEdit.Columns.Add("tel", "تلفن");
            GridMasterFactorEdit.Columns.Add("Mobil", "موبایل");
            GridMasterFactorEdit.Columns.Add("CodePost", "کدپستی");
            GridMasterFactorEdit.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridMasterFactorEdit.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridMasterFactorEdit.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridMasterFactorEdit.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridMasterFactorEdit.Columns.Add("MonyTax", "مبلغ مالیات");
            GridMasterFactorEdit.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridMasterFactorEdit.Columns.Add("MonyPay", "مبلغ قابل پرداخت");
            GridMasterFactorEdit.Columns.Add("OtherAvarez", "سایر عوارض");
            GridMasterFactorEdit.Columns.Add("KindSettlement", "کدنحوه تسویه");
            GridMasterFactorEdit.Columns.Add("CashPay", "مبلغ نقدی");
            GridMasterFactorEdit.Columns.Add("LoanPay", "مبلغ نسیه");
            GridMasterFactorEdit.Columns.Add("DateSave", "تاریخ ثبت میلادی");
            // Here the unique-id column is named Taxid, the same spelling GridMasterFactorEbtal
            // uses, while GridAllFactor, GridMasterFactorBargashti and GridMasterFactorPENDING use
            // TaxId.
            GridMasterFactorEdit.Columns.Add("Taxid", "شناسه یکتا صورتحساب");
            GridMasterFactorEdit.Columns.Add("DesKindSend", "وضعیت صورتحساب");
            GridMasterFactorEdit.Columns.Add("HCKharidarTypeCode", "نوع شخصیت حقیقی/حقوقی");
            GridMasterFactorEdit.Columns.Add("HCKharidarType1Code", "مصرف کننده نهایی / مودی مشمول");
            GridMasterFactorEdit.Columns.Add("MonyCashOrLoan", "مبلغ نقد پس از کسر نسیه");
            GridMasterFactorEdit.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridMasterFactorEdit.Columns.Add("NumberFixPaymanKari", "شناسه یکتا قرارداد پیمانکاری");
            GridMasterFactorEdit.Columns.Add("FlagKindSaleInOrOut", "فروش داخلی1صادراتی2");
            GridMasterFactorEdit.Columns.Add("CodeDocGomroki", "شماره کوتاژ");
            GridMasterFactorEdit.Columns.Add("DateDocGomroki", "تاریخ کوتاژ");
            GridMasterFactorEdit.Columns.Add("CodeInvoic", "شماره پروانه گمرکی");
            GridMasterFactorEdit.Columns.Add("NameCarSender", "کدگمرک محل اظهار فروشنده");
            GridMasterFactorEdit.Columns.Add("DateDocGomrokiMiladi", "تاریخ میلادی کوتاژ");
            GridMasterFactorEdit.Columns.Add("CodeShbehCoust", "کدشعبه خریدار");


            GridMasterFactorEdit.Columns.Add("NumberEgtesadi", "شماره اقتصادی");

            // Width lines come after every Add for this grid, so each lookup finds its column. The
            // first four set the wider fields to 150 pixels.
            GridMasterFactorEdit.Columns["NumberFixPaymanKari"].Width = 150;
            GridMasterFactorEdit.Columns["NumberEgtesadi"].Width = 150;
            GridMasterFactorEdit.Columns["MonyCashOrLoan"].Width = 150;
            GridMasterFactorEdit.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridMasterFactorEdit.Columns["Radif"].Width = 30;
            GridMasterFactorEdit.Columns["NumberPage"].Width = 100;
            GridMasterFactorEdit.Columns["date_Factore"].Width = 110;
            GridMasterFactorEdit.Columns["coustcode"].Width = 80;
            GridMasterFactorEdit.Columns["CustName"].Width = 150;
            GridMasterFactorEdit.Columns["date_Save"].Width = 110;
            GridMasterFactorEdit.Columns["Time_Save"].Width = 80;
            GridMasterFactorEdit.Columns["MonyPay"].Width = 80;
            GridMasterFactorEdit.Columns["fname_lname"].Width = 100;
            GridMasterFactorEdit.Columns["CodeEgtesadi"].Width = 120;
            GridMasterFactorEdit.Columns["tel"].Width = 80;
            GridMasterFactorEdit.Columns["Mobil"].Width = 80;
            GridMasterFactorEdit.Columns["CodePost"].Width = 80;
            GridMasterFactorEdit.Columns["KindSettlement"].Width = 80;
            GridMasterFactorEdit.Columns["CashPay"].Width = 80;
            GridMasterFactorEdit.Columns["LoanPay"].Width = 80;
            GridMasterFactorEdit.Columns["HCKharidarTypeCode"].Width = 120;

            // Same five read-only columns as GridMasterFactor.
            GridMasterFactorEdit.Columns["Radif"].ReadOnly = true;
            GridMasterFactorEdit.Columns["NumberPage"].ReadOnly = true;
            GridMasterFactorEdit.Columns["date_Factore"].ReadOnly = true;
            GridMasterFactorEdit.Columns["CustName"].ReadOnly = true;
            GridMasterFactorEdit.Columns["MonyPay"].ReadOnly = true;



            // GridDetailFactorEdit is a shorter line layout. It has no short-named columns and no
            // currency or gold columns, so it carries fewer keys than GridDetailFactor.
            GridDetailFactorEdit.Columns.Add("code_product", "کد کالا");
            GridDetailFactorEdit.Columns.Add("des_item", "نام کالا");
            GridDetailFactorEdit.Columns.Add("qty", "مقدار/تعداد");
            GridDetailFactorEdit.Columns.Add("rate", "مبلغ واحد");

            GridDetailFactorEdit.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridDetailFactorEdit.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridDetailFactorEdit.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridDetailFactorEdit.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridDetailFactorEdit.Columns.Add("MonyTax", "مبلغ مالیات");
            GridDetailFactorEdit.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridDetailFactorEdit.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridDetailFactorEdit.Columns.Add("OtherAvarez", "سایر عوارض");
            GridDetailFactorEdit.Columns.Add("NerkhArzeshAfzodeh", "نرخ مالیات بر ارزش افزوده");
            GridDetailFactorEdit.Columns.Add("FLAG_UNIT", "کدواحدسنجش");
            GridDetailFactorEdit.Columns.Add("sahmeNagdiAsPay", "سهم نقدی از پرداخت ");
            // This width is set right after its own Add. Moving it above the Add would make the
            // lookup return null and the Width assignment throw NullReferenceException.
            GridDetailFactorEdit.Columns["sahmeNagdiAsPay"].Width = 150;

            // The second share column is added and sized the same way, just ahead of the two
            // other-levy columns.
            GridDetailFactorEdit.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridDetailFactorEdit.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorEdit.Columns.Add("NerkheOtherAvarez", "نرخ سایرعوارض");
            GridDetailFactorEdit.Columns.Add("DesOtherAvarez", "موضوع سایرعوارض");


            // GridMasterFactorEbtal, the cancellation header grid, puts MonyCashOrLoan before
            // DateSave, unlike the other header grids. Column positions therefore differ between
            // grids even where the names match, so only name-based access lines up.
            GridMasterFactorEbtal.Columns.Add("Radif", "ردیف");
            GridMasterFactorEbtal.Columns.Add("NumberPage", "شماره فاکتور");
            GridMasterFactorEbtal.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridMasterFactorEbtal.Columns.Add("coustcode", "کد مشتری");
            GridMasterFactorEbtal.Columns.Add("CustName", "نام مشتری");
            GridMasterFactorEbtal.Columns.Add("date_Save", "تاریخ ثبت");
            GridMasterFactorEbtal.Columns.Add("Time_Save", "زمان ثبت");
            GridMasterFactorEbtal.Columns.Add("fname_lname", "نام کاربر");
            GridMasterFactorEbtal.Columns.Add("CodeEgtesadi", "شناسه ملی");
            GridMasterFactorEbtal.Columns.Add("tel", "تلفن");
            GridMasterFactorEbtal.Columns.Add("Mobil", "موبایل");
            GridMasterFactorEbtal.Columns.Add("CodePost", "کدپستی");
            GridMasterFactorEbtal.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridMasterFactorEbtal.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridMasterFactorEbtal.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridMasterFactorEbtal.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridMasterFactorEbtal.Columns.Add("MonyTax", "مبلغ مالیات");
            GridMasterFactorEbtal.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridMasterFactorEbtal.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridMasterFactorEbtal.Columns.Add("OtherAvarez", "سایر عوارض");
            GridMasterFactorEbtal.Columns.Add("KindSettlement", "کدنحوه تسویه");
            GridMasterFactorEbtal.Columns.Add("CashPay", "مبلغ نقدی");
            GridMasterFactorEbtal.Columns.Add("LoanPay", "مبلغ نسیه");
            GridMasterFactorEbtal.Columns.Add("MonyCashOrLoan", "مبلغ نقد پس از کسر نسیه");
            GridMasterFactorEbtal.Columns.Add("DateSave", "تاریخ ثبت میلادی");
            GridMasterFactorEbtal.Columns.Add("HCKharidarTypeCode", "حقیقی/حقوقی");
            GridMasterFactorEbtal.Columns.Add("HCKharidarType1Code", "مصرف کننده نهایی / مودی مشمول");
            // The unique-id column sits after the buyer-type columns here, before the contract id.
            GridMasterFactorEbtal.Columns.Add("Taxid", "شناسه یکتای صورتحساب");
            GridMasterFactorEbtal.Columns.Add("NumberFixPaymanKari", "شناسه یکتا قرارداد پیمانکاری");
            // As in the edit detail grid, this width is set immediately after its Add, which is
            // the earliest point the lookup can succeed.
            GridMasterFactorEbtal.Columns["NumberFixPaymanKari"].Width = 150;

            // The cash-share column is added mid-list here, after the contract id, instead of next
            // to MonyCashOrLoan.
            GridMasterFactorEbtal.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridMasterFactorEbtal.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;

            // The customs columns follow the same names and order used in the other header grids.
            GridMasterFactorEbtal.Columns.Add("FlagKindSaleInOrOut", "فروش داخلی1صادراتی2");
            GridMasterFactorEbtal.Columns.Add("CodeDocGomroki", "شماره کوتاژ");
            GridMasterFactorEbtal.Columns.Add("DateDocGomroki", "تاریخ کوتاژ");
            GridMasterFactorEbtal.Columns.Add("CodeInvoic", "شماره پروانه گمرکی");
            GridMasterFactorEbtal.Columns.Add("NameCarSender", "کدگمرک محل اظهار فروشنده");
            GridMasterFactorEbtal.Columns.Add("DateDocGomrokiMiladi", "تاریخ میلادی کوتاژ");
            GridMasterFactorEbtal.Columns.Add("CodeShbehCoust", "کدشعبه خریدار");

            // NumberEgtesadi again closes the layout, this time at 100 pixels.
            GridMasterFactorEbtal.Columns.Add("NumberEgtesadi", "شماره اقتصادی");

            GridMasterFactorEbtal.Columns["NumberEgtesadi"].Width = 100;
            GridMasterFactorEbtal.Columns["Radif"].Width = 30;
            GridMasterFactorEbtal.Columns["NumberPage"].Width = 100;
            GridMasterFactorEbtal.Columns["date_Factore"].Width = 110;
            GridMasterFactorEbtal.Columns["coustcode"].Width = 100;
            GridMasterFactorEbtal.Columns["CustName"].Width = 150;
            GridMasterFactorEbtal.Columns["date_Save"].Width = 80;
            GridMasterFactorEbtal.Columns["Time_Save"].Width = 80;
            GridMasterFactorEbtal.Columns["MonyPay"].Width = 110;
            GridMasterFactorEbtal.Columns["fname_lname"].Width = 100;
            GridMasterFactorEbtal.Columns["CodeEgtesadi"].Width = 110;
            GridMasterFactorEbtal.Columns["tel"].Width = 80;
            GridMasterFactorEbtal.Columns["Mobil"].Width = 80;
            GridMasterFactorEbtal.Columns["CodePost"].Width = 110;
            GridMasterFactorEbtal.Columns["KindSettlement"].Width = 80;
            GridMasterFactorEbtal.Columns["CashPay"].Width = 110;
            GridMasterFactorEbtal.Columns["LoanPay"].Width = 110;

            // MonyCashOrLoan is 110 pixels here; HCKharidarTypeCode and the customs columns keep
            // the default width.
            GridMasterFactorEbtal.Columns["MonyCashOrLoan"].Width = 110;
            
            // Same five read-only columns as the other header grids.
            GridMasterFactorEbtal.Columns["Radif"].ReadOnly = true;
            GridMasterFactorEbtal.Columns["NumberPage"].ReadOnly = true;
            GridMasterFactorEbtal.Columns["date_Factore"].ReadOnly = true;
            GridMasterFactorEbtal.Columns["CustName"].ReadOnly = true;
            GridMasterFactorEbtal.Columns["MonyPay"].ReadOnly = true;


            // GridDetailFactorEbtal places sahmeArzeshAfzodehAsNagdi before sahmeNagdiAsPay, the
            // reverse of GridDetailFactor, and omits the currency and gold columns.
            GridDetailFactorEbtal.Columns.Add("code_product", "کد کالا");
            GridDetailFactorEbtal.Columns.Add("des_item", "نام کالا");
            GridDetailFactorEbtal.Columns.Add("qty", "مقدار/تعداد");
            GridDetailFactorEbtal.Columns.Add("rate", "مبلغ واحد");

            GridDetailFactorEbtal.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridDetailFactorEbtal.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridDetailFactorEbtal.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridDetailFactorEbtal.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridDetailFactorEbtal.Columns.Add("MonyTax", "مبلغ مالیات");
            GridDetailFactorEbtal.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridDetailFactorEbtal.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridDetailFactorEbtal.Columns.Add("OtherAvarez", "سایر عوارض");
            GridDetailFactorEbtal.Columns.Add("NerkhArzeshAfzodeh", "نرخ مالیات بر ارزش افزوده");
            GridDetailFactorEbtal.Columns.Add("FLAG_UNIT", "کدواحدسنجش");
            GridDetailFactorEbtal.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridDetailFactorEbtal.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorEbtal.Columns.Add("sahmeNagdiAsPay", "سهم نقدی از پرداخت ");
            GridDetailFactorEbtal.Columns["sahmeNagdiAsPay"].Width = 150;
            GridDetailFactorEbtal.Columns.Add("Cop", "سهم نقدی ازفروش");
            GridDetailFactorEbtal.Columns.Add("Vop", "سهم مالیات بر ارزش افزوده ار پرداخت نقدی");

            // The short-named totals repeat the GridDetailFactor keys, so the same Columns["..."]
            // names work in both grids.
            GridDetailFactorEbtal.Columns.Add("C", "مجموع مبلغ پرداختی نقدی");
            GridDetailFactorEbtal.Columns.Add("Cr", "مجموع مبلغ نسیه");
            GridDetailFactorEbtal.Columns.Add("Ks", "مالیات بر ارزش افزوده هرخط");
            GridDetailFactorEbtal.Columns.Add("Is", "مبلغ بعد از تخفیف هرخط");
            GridDetailFactorEbtal.Columns.Add("Vs", "مجموع مبلغ پس از کسر تخفیف");
            GridDetailFactorEbtal.Columns.Add("Os", "مبلغ کل کالا در خط");
            GridDetailFactorEbtal.Columns.Add("Xs", " مجموع صورتحساب هدر");
            GridDetailFactorEbtal.Columns.Add("Gs", "تخفیف هرخط");
            GridDetailFactorEbtal.Columns.Add("Rs", "جمع کل تخفیف");



            // GridMasterFactorBargashti, the returns header grid, adds two reference columns after
            // the buyer type: the original invoice number in the local system and the original id
            // in the taxpayer system.
            GridMasterFactorBargashti.Columns.Add("Radif", "ردیف");
            GridMasterFactorBargashti.Columns.Add("NumberPage", "شماره فاکتور");
            GridMasterFactorBargashti.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridMasterFactorBargashti.Columns.Add("coustcode", "کد مشتری");
            GridMasterFactorBargashti.Columns.Add("CustName", "نام مشتری");
            GridMasterFactorBargashti.Columns.Add("date_Save", "تاریخ ثبت");
            GridMasterFactorBargashti.Columns.Add("Time_Save", "زمان ثبت");
            GridMasterFactorBargashti.Columns.Add("fname_lname", "نام کاربر");
            GridMasterFactorBargashti.Columns.Add("CodeEgtesadi", "شناسه ملی");
            GridMasterFactorBargashti.Columns.Add("tel", "تلفن");
            GridMasterFactorBargashti.Columns.Add("Mobil", "موبایل");
            GridMasterFactorBargashti.Columns.Add("CodePost", "کدپستی");
            GridMasterFactorBargashti.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridMasterFactorBargashti.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridMasterFactorBargashti.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridMasterFactorBargashti.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridMasterFactorBargashti.Columns.Add("MonyTax", "مبلغ مالیات");
            GridMasterFactorBargashti.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridMasterFactorBargashti.Columns.Add("MonyPay", "مبلغ قابل پرداخت");
            GridMasterFactorBargashti.Columns.Add("OtherAvarez", "سایر عوارض");
            GridMasterFactorBargashti.Columns.Add("KindSettlement", "کدنحوه تسویه");
            GridMasterFactorBargashti.Columns.Add("CashPay", "مبلغ نقدی");
            GridMasterFactorBargashti.Columns.Add("LoanPay", "مبلغ نسیه");
            GridMasterFactorBargashti.Columns.Add("DateSave", "تاریخ ثبت میلادی");
            GridMasterFactorBargashti.Columns.Add("HCKharidarTypeCode", "حقیقی/حقوقی");

            // NumberPage_Backing gets no width line, so it stays at 100 pixels.
            GridMasterFactorBargashti.Columns.Add("NumberPage_Backing", "شماره فاکتور مرجع سیستم تندیس ");

            // Here TaxId is captioned as the original invoice's reference in the taxpayer system,
            // not as this invoice's own id.
            GridMasterFactorBargashti.Columns.Add("TaxId", "شماره فاکتور مرجع سامانه مودیان");
            GridMasterFactorBargashti.Columns.Add("HCKharidarType1Code", "مصرف کننده نهایی / مودی مشمول");
            GridMasterFactorBargashti.Columns.Add("MonyCashOrLoan", "مبلغ نقد پس از کسر نسیه");
            GridMasterFactorBargashti.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridMasterFactorBargashti.Columns.Add("NumberFixPaymanKari", "شناسه یکتا قرارداد پیمانکاری");
            GridMasterFactorBargashti.Columns.Add("FlagKindSaleInOrOut", "فروش داخلی1صادراتی2");
            GridMasterFactorBargashti.Columns.Add("CodeDocGomroki", "شماره کوتاژ");
            GridMasterFactorBargashti.Columns.Add("DateDocGomroki", "تاریخ کوتاژ");
            GridMasterFactorBargashti.Columns.Add("CodeInvoic", "شماره پروانه گمرکی");
            GridMasterFactorBargashti.Columns.Add("NameCarSender", "کدگمرک محل اظهار فروشنده");
            GridMasterFactorBargashti.Columns.Add("DateDocGomrokiMiladi", "تاریخ میلادی کوتاژ");
            GridMasterFactorBargashti.Columns.Add("CodeShbehCoust", "کدشعبه خریدار");
            GridMasterFactorBargashti.Columns.Add("NumberEgtesadi", "شماره اقتصادی");
            // The contract id width is set first; the other widths follow in the usual order, and
            // none of the customs columns is sized.
            GridMasterFactorBargashti.Columns["NumberFixPaymanKari"].Width = 150;
            GridMasterFactorBargashti.Columns["Radif"].Width = 30;
            GridMasterFactorBargashti.Columns["NumberPage"].Width = 110;
            GridMasterFactorBargashti.Columns["date_Factore"].Width = 110;
            GridMasterFactorBargashti.Columns["coustcode"].Width = 100;
            GridMasterFactorBargashti.Columns["CustName"].Width = 150;
            GridMasterFactorBargashti.Columns["date_Save"].Width = 80;
            GridMasterFactorBargashti.Columns["Time_Save"].Width = 80;
            GridMasterFactorBargashti.Columns["MonyPay"].Width = 80;
            GridMasterFactorBargashti.Columns["fname_lname"].Width = 100;
            GridMasterFactorBargashti.Columns["CodeEgtesadi"].Width = 80;
            GridMasterFactorBargashti.Columns["tel"].Width = 80;
            GridMasterFactorBargashti.Columns["Mobil"].Width = 80;
            GridMasterFactorBargashti.Columns["CodePost"].Width = 80;
            GridMasterFactorBargashti.Columns["KindSettlement"].Width = 80;
            GridMasterFactorBargashti.Columns["CashPay"].Width = 80;
            GridMasterFactorBargashti.Columns["LoanPay"].Width = 80;

            // Same five read-only columns as the other header grids.
            GridMasterFactorBargashti.Columns["Radif"].ReadOnly = true;
            GridMasterFactorBargashti.Columns["NumberPage"].ReadOnly = true;
            GridMasterFactorBargashti.Columns["date_Factore"].ReadOnly = true;
            GridMasterFactorBargashti.Columns["CustName"].ReadOnly = true;
            GridMasterFactorBargashti.Columns["MonyPay"].ReadOnly = true;



            // This grid and the two after it share one set of column keys, starting with ItemId;
            // only the ItemId header text tells them apart.
            GridDetailFactorBargashti.Columns.Add("ItemId", "صورتحساب قابل ارسال");
            GridDetailFactorBargashti.Columns.Add("code_product", "کد کالا");
            GridDetailFactorBargashti.Columns.Add("des_item", "نام کالا");
            GridDetailFactorBargashti.Columns.Add("qty", "مقدار/تعداد");
            GridDetailFactorBargashti.Columns.Add("rate", "مبلغ واحد");

            GridDetailFactorBargashti.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridDetailFactorBargashti.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridDetailFactorBargashti.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridDetailFactorBargashti.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridDetailFactorBargashti.Columns.Add("MonyTax", "مبلغ مالیات");
            GridDetailFactorBargashti.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridDetailFactorBargashti.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridDetailFactorBargashti.Columns.Add("OtherAvarez", "سایر عوارض");
            GridDetailFactorBargashti.Columns.Add("NerkhArzeshAfzodeh", "نرخ مالیات بر ارزش افزوده");
            GridDetailFactorBargashti.Columns.Add("FLAG_UNIT", "کدواحدسنجش");
            GridDetailFactorBargashti.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridDetailFactorBargashti.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorBargashti.Columns.Add("sahmeNagdiAsPay", "سهم نقدی از پرداخت ");

            GridDetailFactorBargashti.Columns.Add("Cop", "سهم نقدی ازفروش");
            // The Vop header wording here differs slightly from the other grids, but the key is
            // still Vop.
            GridDetailFactorBargashti.Columns.Add("Vop", "سهم مالیات بر ارزش پرداخت نقدی");

            GridDetailFactorBargashti.Columns.Add("C", "مجموع مبلغ پرداختی نقدی");
            GridDetailFactorBargashti.Columns.Add("Cr", "مجموع مبلغ نسیه");
            GridDetailFactorBargashti.Columns.Add("Ks", "مالیات بر ارزش افزوده هرخط");
            GridDetailFactorBargashti.Columns.Add("Is", "مبلغ بعد از تخفیف هرخط");
            GridDetailFactorBargashti.Columns.Add("Vs", "مجموع مبلغ پس از کسر تخفیف");
            GridDetailFactorBargashti.Columns.Add("Os", "مبلغ کل کالا در خط");
            GridDetailFactorBargashti.Columns.Add("Xs", " مجموع صورتحساب هدر");
            GridDetailFactorBargashti.Columns.Add("Gs", "تخفیف هرخط");
            GridDetailFactorBargashti.Columns.Add("Rs", "جمع کل تخفیف");
            // Vop, the two share columns and the tax rate are widened to 150 pixels; the rest stay
            // at 100.
            GridDetailFactorBargashti.Columns["Vop"].Width = 150;

            GridDetailFactorBargashti.Columns["sahmeNagdiAsPay"].Width = 150;
            GridDetailFactorBargashti.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorBargashti.Columns["NerkhArzeshAfzodeh"].Width = 150;



            // Same keys as GridDetailFactorBargashti, with the ItemId caption marking the original
            // invoice.
            GridDetailFactorBargashtiMaster.Columns.Add("ItemId", "صورتحساب اصلی");
            GridDetailFactorBargashtiMaster.Columns.Add("code_product", "کد کالا");
            GridDetailFactorBargashtiMaster.Columns.Add("des_item", "نام کالا");
            GridDetailFactorBargashtiMaster.Columns.Add("qty", "مقدار/تعداد");
            GridDetailFactorBargashtiMaster.Columns.Add("rate", "مبلغ واحد");

            GridDetailFactorBargashtiMaster.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridDetailFactorBargashtiMaster.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridDetailFactorBargashtiMaster.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridDetailFactorBargashtiMaster.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridDetailFactorBargashtiMaster.Columns.Add("MonyTax", "مبلغ مالیات");
            GridDetailFactorBargashtiMaster.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridDetailFactorBargashtiMaster.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridDetailFactorBargashtiMaster.Columns.Add("OtherAvarez", "سایر عوارض");
            GridDetailFactorBargashtiMaster.Columns.Add("NerkhArzeshAfzodeh", "نرخ مالیات بر ارزش افزوده");
            GridDetailFactorBargashtiMaster.Columns.Add("FLAG_UNIT", "کدواحدسنجش");
            GridDetailFactorBargashtiMaster.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridDetailFactorBargashtiMaster.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorBargashtiMaster.Columns.Add("sahmeNagdiAsPay", "سهم نقدی از پرداخت ");
            GridDetailFactorBargashtiMaster.Columns.Add("Cop", "سهم نقدی ازفروش");
            GridDetailFactorBargashtiMaster.Columns.Add("Vop", "سهم مالیات بر ارزش افزوده ار پرداخت نقدی");

            GridDetailFactorBargashtiMaster.Columns.Add("C", "مجموع مبلغ پرداختی نقدی");
            GridDetailFactorBargashtiMaster.Columns.Add("Cr", "مجموع مبلغ نسیه");
            GridDetailFactorBargashtiMaster.Columns.Add("Ks", "مالیات بر ارزش افزوده هرخط");
            GridDetailFactorBargashtiMaster.Columns.Add("Is", "مبلغ بعد از تخفیف هرخط");
            GridDetailFactorBargashtiMaster.Columns.Add("Vs", "مجموع مبلغ پس از کسر تخفیف");
            GridDetailFactorBargashtiMaster.Columns.Add("Os", "مبلغ کل کالا در خط");
            GridDetailFactorBargashtiMaster.Columns.Add("Xs", " مجموع صورتحساب هدر");
            GridDetailFactorBargashtiMaster.Columns.Add("Gs", "تخفیف هرخط");
            GridDetailFactorBargashtiMaster.Columns.Add("Rs", "جمع کل تخفیف");
            // Width settings mirror GridDetailFactorBargashti, so the grids line up when shown
            // side by side.
            GridDetailFactorBargashtiMaster.Columns["Vop"].Width = 150;

            GridDetailFactorBargashtiMaster.Columns["sahmeNagdiAsPay"].Width = 150;
            GridDetailFactorBargashtiMaster.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorBargashtiMaster.Columns["NerkhArzeshAfzodeh"].Width = 150;

            // Same keys again, with the ItemId caption marking the already-returned invoice.
            GridDetailFactorBargashtiBargashti.Columns.Add("ItemId", "صورتحساب برگشت شده");
            GridDetailFactorBargashtiBargashti.Columns.Add("code_product", "کد کالا");
            GridDetailFactorBargashtiBargashti.Columns.Add("des_item", "نام کالا");
            GridDetailFactorBargashtiBargashti.Columns.Add("qty", "مقدار/تعداد");
            GridDetailFactorBargashtiBargashti.Columns.Add("rate", "مبلغ واحد");

            GridDetailFactorBargashtiBargashti.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridDetailFactorBargashtiBargashti.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridDetailFactorBargashtiBargashti.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridDetailFactorBargashtiBargashti.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridDetailFactorBargashtiBargashti.Columns.Add("MonyTax", "مبلغ مالیات");
            GridDetailFactorBargashtiBargashti.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridDetailFactorBargashtiBargashti.Columns.Add("MonyPay", "مبلغ قابل پرداخت");

            GridDetailFactorBargashtiBargashti.Columns.Add("OtherAvarez", "سایر عوارض");
            GridDetailFactorBargashtiBargashti.Columns.Add("NerkhArzeshAfzodeh", "نرخ مالیات بر ارزش افزوده");
            GridDetailFactorBargashtiBargashti.Columns.Add("FLAG_UNIT", "کدواحدسنجش");
            GridDetailFactorBargashtiBargashti.Columns.Add("sahmeArzeshAfzodehAsNagdi", "سهم ارزش افزوده از پرداخت نقدی");
            GridDetailFactorBargashtiBargashti.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;

            GridDetailFactorBargashtiBargashti.Columns.Add("sahmeNagdiAsPay", "سهم نقدی از پرداخت ");
            // This grid sets the sahmeNagdiAsPay width right after its Add and then again below;
            // the second setting repeats the same 150 pixels.
            GridDetailFactorBargashtiBargashti.Columns["sahmeNagdiAsPay"].Width = 150;
            GridDetailFactorBargashtiBargashti.Columns.Add("Cop", "سهم نقدی ازفروش");

            GridDetailFactorBargashtiBargashti.Columns.Add("Vop", "سهم مالیات بر ارزش افزوده ار پرداخت نقدی");

            GridDetailFactorBargashtiBargashti.Columns.Add("C", "مجموع مبلغ پرداختی نقدی");
            GridDetailFactorBargashtiBargashti.Columns.Add("Cr", "مجموع مبلغ نسیه");
            GridDetailFactorBargashtiBargashti.Columns.Add("Ks", "مالیات بر ارزش افزوده هرخط");
            GridDetailFactorBargashtiBargashti.Columns.Add("Is", "مبلغ بعد از تخفیف هرخط");
            GridDetailFactorBargashtiBargashti.Columns.Add("Vs", "مجموع مبلغ پس از کسر تخفیف");
            GridDetailFactorBargashtiBargashti.Columns.Add("Os", "مبلغ کل کالا در خط");
            GridDetailFactorBargashtiBargashti.Columns.Add("Xs", " مجموع صورتحساب هدر");
            GridDetailFactorBargashtiBargashti.Columns.Add("Gs", "تخفیف هرخط");
            GridDetailFactorBargashtiBargashti.Columns.Add("Rs", "جمع کل تخفیف");
            GridDetailFactorBargashtiBargashti.Columns["Vop"].Width = 150;

            GridDetailFactorBargashtiBargashti.Columns["sahmeNagdiAsPay"].Width = 150;
            GridDetailFactorBargashtiBargashti.Columns["sahmeArzeshAfzodehAsNagdi"].Width = 150;
            GridDetailFactorBargashtiBargashti.Columns["NerkhArzeshAfzodeh"].Width = 150;



            // GridMasterFactorPENDING puts the reference and both status columns right after the
            // customer name, ahead of the customer details, so queue status shows without
            // scrolling.
            GridMasterFactorPENDING.Columns.Add("Radif", "ردیف");
            GridMasterFactorPENDING.Columns.Add("NumberPage", "شماره فاکتور");
            GridMasterFactorPENDING.Columns.Add("date_Factore", "تاریخ فاکتور");
            GridMasterFactorPENDING.Columns.Add("CustName", "نام مشتری");
            GridMasterFactorPENDING.Columns.Add("MonyPay", "مبلغ قابل پرداخت");
            GridMasterFactorPENDING.Columns.Add("RefrencNumber", "رفرنس فاکتور");
            GridMasterFactorPENDING.Columns.Add("DesSuccessOrFailed", "وضعیت ارسال قبلی");
            // A separate column for the new status lets the previous and new send results sit side
            // by side in the same row.
            GridMasterFactorPENDING.Columns.Add("DesSuccessOrFailedNew", "وضعیت ارسال جدید");
            GridMasterFactorPENDING.Columns.Add("coustcode", "کد مشتری");
            GridMasterFactorPENDING.Columns.Add("date_Save", "تاریخ ثبت");
            GridMasterFactorPENDING.Columns.Add("Time_Save", "زمان ثبت");
            GridMasterFactorPENDING.Columns.Add("fname_lname", "نام کاربر");
            GridMasterFactorPENDING.Columns.Add("CodeEgtesadi", "شناسه ملی");
            GridMasterFactorPENDING.Columns.Add("tel", "تلفن");
            GridMasterFactorPENDING.Columns.Add("Mobil", "موبایل");
            GridMasterFactorPENDING.Columns.Add("CodePost", "کدپستی");
            GridMasterFactorPENDING.Columns.Add("kol_pric", "مبلغ قبل از تخفیف");
            GridMasterFactorPENDING.Columns.Add("MonyTakhfif", "مبلغ تخفیف");
            GridMasterFactorPENDING.Columns.Add("kolMonyWithTakhfif", "مبلغ بعداز تخفیف");
            GridMasterFactorPENDING.Columns.Add("MonyAvarez", "مبلغ عوارض");
            GridMasterFactorPENDING.Columns.Add("MonyTax", "مبلغ مالیات");
            GridMasterFactorPENDING.Columns.Add("MonyAvarezAndTax", "جمع مالیات و عوارض");
            GridMasterFactorPENDING.Columns.Add("OtherAvarez", "سایر عوارض");
            GridMasterFactorPENDING.Columns.Add("KindSettlement", "کدنحوه تسویه");
            GridMasterFactorPENDING.Columns.Add("CashPay", "مبلغ نقدی");
            GridMasterFactorPENDING.Columns.Add("LoanPay", "مبلغ نسیه");
            GridMasterFactorPENDING.Columns.Add("DateSave", "تاریخ ثبت میلادی");
            GridMasterFactorPENDING.Columns.Add("HCKharidarTypeCode", "حقیقی/حقوقی");
            GridMasterFactorPENDING.Columns.Add("HCKharidarType1Code", "مصرف کننده نهایی / مودی مشمول");
            GridMasterFactorPENDING.Columns.Add("MonyCashOrLoan", "مبلغ نقد پس از کسر نسیه");
            // StrErorr holds the reason text for a queued invoice, followed by its tax id and send
            // type.
            GridMasterFactorPENDING.Columns.Add("StrErorr", "علت درصف بودن");
            GridMasterFactorPENDING.Columns.Add("TaxId", "شماره شناسه مالیاتی");
            GridMasterFactorPENDING.Columns.Add("AsliAndBargashti", "نوع ارسال عادی و برگشتی");
            // Widths start with the narrow row counter and end with the buyer-type and cash
            // columns at 120 to 150 pixels.
            GridMasterFactorPENDING.Columns["Radif"].Width = 30;
            GridMasterFactorPENDING.Columns["NumberPage"].Width = 110;
            GridMasterFactorPENDING.Columns["date_Factore"].Width = 110;
            GridMasterFactorPENDING.Columns["coustcode"].Width = 100;
            GridMasterFactorPENDING.Columns["CustName"].Width = 150;
            GridMasterFactorPENDING.Columns["date_Save"].Width = 80;
            GridMasterFactorPENDING.Columns["Time_Save"].Width = 80;
            GridMasterFactorPENDING.Columns["MonyPay"].Width = 110;
            GridMasterFactorPENDING.Columns["fname_lname"].Width = 100;
            GridMasterFactorPENDING.Columns["CodeEgtesadi"].Width = 80;
            GridMasterFactorPENDING.Columns["tel"].Width = 80;
            GridMasterFactorPENDING.Columns["Mobil"].Width = 80;
            GridMasterFactorPENDING.Columns["CodePost"].Width = 80;
            GridMasterFactorPENDING.Columns["KindSettlement"].Width = 80;
            GridMasterFactorPENDING.Columns["CashPay"].Width = 80;
            GridMasterFactorPENDING.Columns["LoanPay"].Width = 80;
            GridMasterFactorPENDING.Columns["HCKharidarTypeCode"].Width = 120;
            GridMasterFactorPENDING.Columns["HCKharidarType1Code"].Width = 150;
            GridMasterFactorPENDING.Columns["MonyCashOrLoan"].Width = 150;

            // The reference column gets 250 pixels here, half the width used in the small queue
            // grids.
            GridMasterFactorPENDING.Columns["RefrencNumber"].Width = 250;
            // Same five read-only columns as the other header grids.
            GridMasterFactorPENDING.Columns["Radif"].ReadOnly = true;
            GridMasterFactorPENDING.Columns["NumberPage"].ReadOnly = true;
            GridMasterFactorPENDING.Columns["date_Factore"].ReadOnly = true;
            GridMasterFactorPENDING.Columns["CustName"].ReadOnly = true;
            GridMasterFactorPENDING.Columns["MonyPay"].ReadOnly = true;

            // Setting ActiveControl makes textBox1 the focused control when the form appears.
            // During Load the form is not yet visible, so the Focus() call on the next line may
            // have no effect by itself.
            ActiveControl = textBox1;
            textBox1.Focus();


        }


        #endregion
    }
}
