/*
 * Sends each invoice row of GridMasterFactorBargashti to the tax service through TaxApiService and
 * records the outcome in two SQL tables. For every row the click handler recomputes the row's
 * amount cells and generates a tax id. It then builds an InvoiceHeaderDto whose fields depend on
 * the global GlobalStrKindOLgoFactorToTax, on GlobalStrKindFactorToTax (set here from the buyer
 * type codes) and on HCKharidarTypeCode, and attaches one InvoiceBodyDto per row of
 * GridDetailFactorBargashti. After each send it sleeps ten seconds, calls
 * buttonOkSendBargasht_Click and maps the status text then found in txtresultBargasht to a
 * ConfirmSent code, which may add a row to GridPENDINGBargashti. Every outcome is inserted into
 * SaleTbl_TaxSamaneh, every outcome except FAILED also updates SaleTbl_InputBackAsSale_Master with
 * the new tax id, and SqlLiteral escapes most text values spliced into those statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using BLLMelveto;
using System.Threading;
using Microsoft.Office.Interop.Excel;
using Microsoft.Data.SqlClient;
namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal by doubling every apostrophe,
        /// so ab'c becomes ab''c and the quote cannot end the literal early. Null becomes the empty
        /// string, so a missing cell is written as '' instead of throwing. The caller still
        /// supplies the surrounding quotes, and values that do not pass through here are spliced
        /// into the SQL exactly as their ToString gives them.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Processes the master rows strictly one at a time on the UI thread, each with its own API
        /// call and its own SQL statements. Nothing is rolled back. If any step throws for a row,
        /// such as a cell conversion or an empty API result, the exception leaves the handler.
        /// Earlier rows stay sent, logged and updated, later rows are untouched, and the closing
        /// message and grid clear are skipped.
        /// </summary>
        private void BootSendDataBargasht_Click(object sender, EventArgs e)
        {

            #region والیدیت خروج از سیستم 
            // Cleared before the empty-grid check so that a status from an earlier run is not left
            // on screen even when this click sends nothing.
            txtresultBargasht.Text = "";
            // One data-access object and one time helper serve every row of the loop: _DAL runs
            // all INSERT and UPDATE statements, and time supplies the server time string used for
            // DateSendDataToTax.
            BLLMelveto.DAL.DAL _DAL = new BLLMelveto.DAL.DAL();
            BLLMelveto.Time time = new BLLMelveto.Time();

            SqlDataReader Result;
            string NumberId = "";

            // With no master rows the handler warns and returns before anything is sent, logged or
            // cleared.
            if (GridMasterFactorBargashti.Rows.Count < 1)
            {
                MessageBox.Show("جدولی جهت بارگذاری موجود نمی باشد");
                return;
            }
            #endregion

            List<InvoiceBodyDto> _bodies= new List<InvoiceBodyDto>();


            // Each pass handles one master row i from start to finish: amounts, tax id, header,
            // body, send, status, log and update. A FAILED status ends the pass early through
            // continue.
            for (int i = 0; i < GridMasterFactorBargashti.Rows.Count; i++)
            {
                short HCKharidarTypeCode = 0;
                short HCKharidarType1Code = 0;
                NumberId = "";
                // The status, error and header boxes are emptied per row because the checks and
                // the log below read them after the send. Without this, a row whose status lookup
                // left them unchanged would reuse the previous row's status and error text.
                txtresultBargasht.Text = "";
                txtErrorBargasht.Text = "";
                txtHederBargasht.Text = "";
                // Hidden again per row. In this handler, only FAILED, PENDING, IN_PROGRESS,
                // NOT_FOUND, and SUCCESS in the GlobalStrKindFactorToTax 2 branches, make them
                // visible.
                txtErrorBargasht.Visible = false;
                txtHederBargasht.Visible = false;
                // Value.ToString() throws on an empty cell, so every master row needs a
                // NumberPage. The trimmed text becomes NumberPageTaxOld and, through it, the
                // header's Inno.
                string IdPage = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();




                // Convert.ToInt16 turns a null cell into 0 and throws on text that is not a number
                // or does not fit in a short. The two codes decide KindPerson and the global
                // GlobalStrKindFactorToTax, and HCKharidarTypeCode == 1 decides which header is
                // sent.
                HCKharidarTypeCode = Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["HCKharidarTypeCode"].Value);
                HCKharidarType1Code = Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["HCKharidarType1Code"].Value);
                // KindPerson becomes the header's Tob. Worked cases: codes (2, any) give 3, (0, 5)
                // give 1, and every other pair keeps 2. The headers that use it are sent only when
                // HCKharidarTypeCode is 1. For that code neither override matches, so the value
                // actually sent is 2.
                short KindPerson = 2;
                if (HCKharidarTypeCode == 2)
                {
                    KindPerson = 3;
                }
                // Writes a static, shared setting that selects the GlobalStrKindFactorToTax 1 or 2
                // branch below. Only the pair (0, 8) gives 2; for example, (0, 5) and (1, 8) both
                // give 1. It is reassigned for every row, so after the handler it holds the value
                // of the last row processed.
                if (HCKharidarTypeCode == 0 && HCKharidarType1Code == 8)
                {
                    GlobalParameter.GlobalStrKindFactorToTax = 2;
                }
                else
                {
                    GlobalParameter.GlobalStrKindFactorToTax = 1;
                }



                // Checked after the code-2 case. The two tests cannot both hold, since one needs
                // HCKharidarTypeCode 2 and this one needs 0, so their order does not change the
                // result.
                if (HCKharidarTypeCode == 0 && HCKharidarType1Code == 5)
                {
                    KindPerson = 1;

                }
                #region تعیین شماره صورتحساب جدید از جدول تنظیم

                // NumberPageCreate is fetched anew for each row. It is the number fed to the tax
                // id generator and logged as NumberPageCreateTaxEditOrEbtal, while
                // NumberPageTaxOld keeps the grid's own page number for Inno.
                long NumberPageCreate = 0;
                string NumberPageTaxOld = "";
                NumberPageCreate = FuncMaxNumberPageCreateTaxEditOrEbtal();
                NumberPageTaxOld = IdPage.Trim();

                #endregion
                ///زمان 
                string Time = FuncInsertTime();
                // Keeps only the first ten characters of the trimmed DateSave and appends the time
                // from FuncInsertTime, so the cell's own time of day is discarded. A DateSave
                // shorter than ten characters makes Substring throw ArgumentOutOfRangeException
                // and stops the whole loop.
                string FullTime = GridMasterFactorBargashti.Rows[i].Cells["DateSave"].Value.ToString().Trim().Substring(0, 10) + " " + Time;
                // Convert.ToDateTime parses with the machine's current culture, so the date text
                // must match that culture's format or a FormatException is thrown. With no zone in
                // the text, the result has DateTimeKind.Unspecified.
                DateTime TimeUnix = Convert.ToDateTime(FullTime);
                // A DateTimeOffset built from an Unspecified DateTime takes the machine's local
                // offset, so the same wall-clock value yields different Unix times in different
                // time zones. At +02:00 it is 7,200,000 ms smaller than if the value were read as
                // UTC.
                DateTimeOffset dateTimeOffset = new DateTimeOffset(TimeUnix);
                // UnixMilliseconds holds milliseconds since the Unix epoch, e.g.
                // 1970-01-01 00:00:01 UTC gives 1000. The same value is sent as both Indatim and
                // Indati2m.
                long UnixMilliseconds = dateTimeOffset.ToUnixTimeMilliseconds();

                #region محاسبات مبالغ فاکتور
                // The amount cells of row i are recomputed and written back before any header is
                // built, because every header below reads its totals from these cells. Moving
                // these lines after the headers would send the old grid values.
                GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value = Funckol_pricBargashti();
                GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value = FuncMonyTakhfifBargashti();
                GridMasterFactorBargashti.Rows[i].Cells["kolMonyWithTakhfif"].Value = FunckolMonyWithTakhfifBargashti();
                GridMasterFactorBargashti.Rows[i].Cells["MonyTax"].Value = FuncMonyTaxBargashti();
                // MonyAvarezAndTax supplies Tvam in every header and, in the
                // GlobalStrKindFactorToTax 2 headers, Tvop as well.
                GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value = FuncMonyAvarezAndTaxBargashti();
                GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value = FuncMonyPayBargashti();
                GridMasterFactorBargashti.Rows[i].Cells["OtherAvarez"].Value = FuncOtherAvarezBargashti();
                // Two cells reuse earlier calculations: sahmeArzeshAfzodehAsNagdi gets a second
                // call of the same function as MonyAvarezAndTax, and MonyCashOrLoan gets the same
                // function as kolMonyWithTakhfif. In the GlobalStrKindFactorToTax 1 headers they
                // become Tvop and Cap. So Tvop equals Tvam, and Cap equals the discounted total,
                // whenever those functions return the same value on both calls.
                GridMasterFactorBargashti.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncMonyAvarezAndTaxBargashti();
                GridMasterFactorBargashti.Rows[i].Cells["MonyCashOrLoan"].Value = FunckolMonyWithTakhfifBargashti();


                #endregion


                // Generated once per row from the fiscal id, NumberPageCreate and the invoice
                // time. The same TaxId string goes into the header's Taxid, the SaleTbl_TaxSamaneh
                // log and the master UPDATE, so all three agree for a row.
                string TaxId = TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, NumberPageCreate, TimeUnix);

                #region تعیین عنوان فاکتور
                NumberId = TaxId;

                string desBody;
                List<InvoiceBodyDto> _bodyBimeh;
                PaymentDto paymentDto;
                // ConfirmSent ends up as the FlagSuccessOrFailed value in the log: 1 for SUCCESS
                // or any unrecognised status, 2 for PENDING or IN_PROGRESS, 3 for FAILED and 6 for
                // NOT_FOUND. SendDataToTax is set to 1 on every path that reaches the UPDATE.
                short ConfirmSent = 0;
                short SendDataToTax = 0;
                int MaxRadifPending;
                // dtexe holds the server time taken once the status is known and is used only for
                // DateSendDataToTax in the master UPDATE.
                DateTime dtexe;
                string SQLexe;
                decimal MonyTaxCalculate;
                #endregion


                #region           بدنه فاکتور بیمه
                // GlobalStrKindOLgoFactorToTax is not set in this handler. Any value other than 4
                // takes this section, and the GlobalStrKindFactorToTax 1 headers pass that value
                // through unchanged as Inp.
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax != 4)
                {
                    // Builds both candidate headers from the same master row and lets
                    // HCKharidarTypeCode pick which one is shown and sent; the other is discarded.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 1)
                    {
                        // HeaderBimeh identifies the buyer only through Tinb, taken from
                        // CodeEgtesadi, with Tob from KindPerson and no Bid or Bpc. Inno is
                        // NumberPageTaxOld padded with leading zeros to ten characters. The X
                        // format item inserts a string argument as it is, so 123 becomes
                        // 0000000123, and a value of ten or more characters keeps its length.
                        // Tadis is kol_pric minus MonyTakhfif, e.g. 1000 - 150 = 850.
                        InvoiceHeaderDto HeaderBimeh= new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageTaxOld).PadLeft(10, '0'),
                            Ins = 4,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tob = KindPerson,
                            Tprdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixMilliseconds,
                            Indati2m = UnixMilliseconds,
                            Taxid = TaxId,
                            Irtaxid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // HeaderGeneral differs from HeaderBimeh only in the buyer fields: Bid
                        // from CodeEgtesadi, Tinb from NumberEgtesadi, Bpc from CodePost and a
                        // fixed Tob of 1. All amounts, dates and ids are the same, so amount
                        // changes must be made in both initializers.
                        InvoiceHeaderDto HeaderGeneral= new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageTaxOld).PadLeft(10, '0'),
                            Ins = 4,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixMilliseconds,
                            Indati2m = UnixMilliseconds,
                            Taxid = TaxId,
                            Irtaxid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // Shows the header that will actually be sent, using the DTO's own
                        // ToString. The same HCKharidarTypeCode == 1 test chooses the header at
                        // the send below, so display and send stay in step.
                        if (HCKharidarTypeCode == 1)
                        {
                            txtHederBargasht.Text = HeaderBimeh.ToString();
                        }
                        else
                        {
                            txtHederBargasht.Text = HeaderGeneral.ToString();
                        }

                        desBody = "";
                        // A fresh body list per row. It is filled from the detail grid, copied
                        // into the invoice, then cleared after the send.
                        _bodyBimeh = new List<InvoiceBodyDto>();
                        // Reads every row GridDetailFactorBargashti holds at this moment, in grid
                        // order. Nothing here filters them by the master row's NumberPage, so the
                        // detail grid's contents at send time decide the invoice lines.
                        for (int j = 0; j < GridDetailFactorBargashti.Rows.Count; j++)
                        {
                            // code_product and des_item use Value.ToString(), so an empty cell
                            // there throws NullReferenceException. The other fields go through
                            // Convert, which turns a null cell into an empty string or 0, so a
                            // blank qty is sent as Am 0 rather than failing.
                            InvoiceBodyDto bodyX = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorBargashti.Rows[j].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorBargashti.Rows[j].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorBargashti.Rows[j].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyPay"].Value),
                                Cop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeNagdiAsPay"].Value),
                                Vop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeArzeshAfzodehAsNagdi"].Value)
                            };

                            _bodyBimeh.Add(bodyX);
                        }

                        // Every invoice here carries exactly one PaymentDto, with Iinn, Acn, Trmn
                        // and Trn all null.
                        paymentDto = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };

                        // Buyer code 1 sends HeaderBimeh; every other code, including 0 and 2,
                        // sends HeaderGeneral.
                        if (HCKharidarTypeCode == 1)
                        {
                            var invoicesBimeh = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    // ToList gives the invoice its own copy of the body lines, so
                                    // the _bodyBimeh.Clear() after the send cannot empty the list
                                    // held by the invoice.
                                    Body = _bodyBimeh.ToList(),
                                    Header = HeaderBimeh,
                                    Payments = new List<PaymentDto> { paymentDto },



                                }

                            };



                            // SendInvoices receives a copy of the one-invoice list and null as its
                            // second argument; the response's Body.Result is read below for the
                            // reference number.
                            var result = TaxApiService.Instance.TaxApis.SendInvoices(invoicesBimeh.ToList(), null);
                            // Blocks the UI thread for ten seconds per sent invoice, so the form
                            // is frozen for at least 10 s times the row count, e.g. 60 s for six
                            // master rows. The pause falls between the send and the status lookup
                            // done by buttonOkSendBargasht_Click.
                            Thread.Sleep(10000);
                            // Only element 0 is read, matching the single invoice sent. An empty
                            // Result makes the indexer throw ArgumentOutOfRangeException and ends
                            // the loop.
                            var myInvoiceRefrenceId = result.Body.Result.ToList();


                            // txtsendBargasht carries the reference number into the pending grid's
                            // RefrencNumber cell and into the log's RefrencNumber column.
                            txtsendBargasht.Text = myInvoiceRefrenceId[0].ReferenceNumber.ToString();
                            invoicesBimeh.Clear();
                        }
                        else
                        {
                            // Same request shape as the code-1 path, only with HeaderGeneral; keep
                            // the two in step when changing either.
                            var invoices = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = _bodyBimeh.ToList(),
                                    Header = HeaderGeneral,
                                    Payments = new List<PaymentDto> { paymentDto },

                                }

                            };


                            var result = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList(), null);



                            // The same ten-second pause as the other path, also on the UI thread.
                            Thread.Sleep(10000);
                            var myInvoiceRefrenceId = result.Body.Result.ToList();


                            txtsendBargasht.Text = myInvoiceRefrenceId[0].ReferenceNumber.ToString();
                            invoices.Clear();

                        }

                        _bodyBimeh.Clear();
                        // Invokes the status button's handler directly with a null sender and null
                        // event args, so that handler must not rely on either. The status checks
                        // below read txtresultBargasht after this call; it was emptied at the
                        // start of the row.
                        buttonOkSendBargasht_Click(null, null);
                        // Defaults before the status checks. A status text that matches none of
                        // the five literals below, including an empty one, leaves ConfirmSent 1
                        // and SendDataToTax 1 and adds no pending row. It still leads to the log
                        // INSERT and the master UPDATE.
                        ConfirmSent = 1;
                        SendDataToTax = 1;
                        MaxRadifPending = 0;
                        // The status is compared exactly after Trim, so case matters: Failed or
                        // failed matches no branch and falls back to the defaults above.
                        if (txtresultBargasht.Text.Trim() == "FAILED")
                        {
                            // FAILED shows a modal message per row, which pauses the loop until
                            // the user dismisses it.
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;

                            // ConfirmSent 3 is what later makes the pass skip the master UPDATE
                            // through continue.
                            ConfirmSent = 3;
                            // Rows.Add returns the new row's index, and Radif is that index plus
                            // one: a grid already holding two rows gives index 2 and Radif 3. This
                            // handler never clears the pending grid, so entries and numbering
                            // carry across rows and across clicks.
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        // PENDING and IN_PROGRESS both map to ConfirmSent 2, so the log's
                        // FlagSuccessOrFailed cannot tell them apart; the DesSuccessOrFailed
                        // column keeps the original text.
                        if (txtresultBargasht.Text.Trim() == "PENDING")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "IN_PROGRESS")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        // NOT_FOUND maps to 6, and its pending-grid RefrencNumber cell gets the
                        // trimmed reference text, while the other status cases store it untrimmed.
                        if (txtresultBargasht.Text.Trim() == "NOT_FOUND")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 6;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text.Trim();

                        }

                        // In this branch SUCCESS adds no pending row and leaves the error and
                        // header boxes hidden.
                        if (txtresultBargasht.Text.Trim() == "SUCCESS")
                        {
                            ConfirmSent = 1;
                            SendDataToTax = 1;
                        }

                        // The pending grid is made visible once it holds any row, and this handler
                        // never hides it again.
                        if (GridPENDINGBargashti.Rows.Count != 0)
                        {
                            GridPENDINGBargashti.Visible = true;

                        }

                        // Any exception while reading or parsing the server time is swallowed and
                        // replaced by the local DateTime.Now, so DateSendDataToTax may come from
                        // the workstation clock. The exception text is kept only in a local
                        // variable.
                        try
                        {
                            string dt = time.DateTimeserver();
                            dtexe = Convert.ToDateTime(dt);



                        }
                        catch (Exception ex)
                        {

                            string ter = ex.ToString();
                            dtexe = DateTime.Now;
                        }

                        // Log row for this send, in column order: NumberPage, the global
                        // GlobalDateExe as DateSysExe, KindAction fixed at 4, the new TaxId, the
                        // raw status text, ConfirmSent as FlagSuccessOrFailed, the invoice time as
                        // DateAction, the reference number, NumberPageCreate and the error box
                        // text. TimeUnix.ToString() follows the current culture, so the stored
                        // DateAction text changes format with the machine's regional settings.
                        SQLexe = "  INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                               "VALUES              ('" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString())
                                                                                           + "', '" + GlobalParameter.GlobalDateExe
                                                                                           + "', '4', '" + TaxId
                                                                                           + "', '" + SqlLiteral(txtresultBargasht.Text.Trim())
                                                                                           + "', '" + ConfirmSent.ToString()


                                                                                           + "', '" + TimeUnix.ToString()
                                                                                           + "', '" + SqlLiteral(txtsendBargasht.Text)




                                                                                           + "', '" + NumberPageCreate.ToString()
                                                                                           + "', '" + SqlLiteral(txtErrorBargasht.Text.Trim())

                                                                        + "')";

                        // The INSERT runs before the FAILED check, so every response that reaches
                        // this point, FAILED included, leaves a log row.
                        _DAL.Execute(SQLexe);
                        // continue jumps to the next master row. It skips the master UPDATE and
                        // the GlobalStrKindFactorToTax 2 and GlobalStrKindOLgoFactorToTax 4 checks
                        // that follow for this row.
                        if (ConfirmSent == 3)
                        {
                            continue;
                        }
                        // Updates the master record matching this row's NumberPage and the global
                        // GlobalDateExe. TaxId is the new id, TaxIdRefrence is the grid's Taxid
                        // (the same value sent as Irtaxid), SendDataToTax is 1 and
                        // DateSendDataToTax is the culture-formatted dtexe. If no record matches
                        // both, the statement changes nothing and the loop carries on.
                        SQLexe = " UPDATE SaleTbl_InputBackAsSale_Master " +
                                    " SET TaxId='" + TaxId
                              + "',TaxIdRefrence='" + SqlLiteral(Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value))
                                    + "',SendDataToTax='" + SendDataToTax.ToString()
                                    + "',DateSendDataToTax='" + dtexe.ToString()
                                    + "' where NumberPage='" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + GlobalParameter.GlobalDateExe
                                    + "' ";

                        _DAL.Execute(SQLexe);
                    }
                    // A separate if rather than an else, reading GlobalStrKindFactorToTax anew; it
                    // was set to 2 above only for buyer codes (0, 8).
                    if (GlobalParameter.GlobalStrKindFactorToTax == 2)
                    {
                        // HeaderOrg is the only header for this branch, whatever the buyer code:
                        // Inty 2, Inp fixed at 1, Setm fixed at 1, Tob 1, Cap from kol_pric and
                        // Tvop from MonyAvarezAndTax. It sets no Tinb or Insp. It does not read
                        // the KindSettlement, LoanPay, MonyCashOrLoan or sahmeArzeshAfzodehAsNagdi
                        // cells, although they were written above.
                        InvoiceHeaderDto HeaderOrg= new InvoiceHeaderDto
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", NumberPageTaxOld).PadLeft(10, '0'),
                            Ins = 4,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value),

                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Tax17 = 0,
                            Indatim = UnixMilliseconds,
                            Indati2m = UnixMilliseconds,
                            Taxid = TaxId,
                            Irtaxid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // No buyer-code test here: the display and the send both use HeaderOrg.
                        txtHederBargasht.Text = HeaderOrg.ToString();
                        #region تغذیه بدنه
                        // Body lines are built exactly as in the GlobalStrKindFactorToTax 1
                        // branch, one per detail-grid row.
                        List<InvoiceBodyDto> _body = new List<InvoiceBodyDto>();
                        for (int j = 0; j < GridDetailFactorBargashti.Rows.Count; j++)
                        {
                            // The field mapping matches the other branches, so changes to the line
                            // fields need to be repeated in all four body loops.
                            InvoiceBodyDto body = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorBargashti.Rows[j].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorBargashti.Rows[j].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorBargashti.Rows[j].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyPay"].Value),
                                Cop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeNagdiAsPay"].Value),
                                Vop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeArzeshAfzodehAsNagdi"].Value)
                            };

                            _body.Add(body);

                        }
                        #endregion
                        paymentDto = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };



                        // One invoice with HeaderOrg, the copied body lines and the empty payment,
                        // sent for every buyer code in this branch.
                        var invoicesBimeh = new List<InvoiceDto>
                        {
                            new InvoiceDto
                            {
                                Body = _body.ToList(),
                                Header = HeaderOrg,
                                Payments = new List<PaymentDto> { paymentDto },

                            }

                        };


                        // Sends a copy of the one-invoice list; as elsewhere, only the first
                        // result entry is read.
                        var result = TaxApiService.Instance.TaxApis.SendInvoices(invoicesBimeh.ToList(), null);

                        // Ten-second UI-thread pause before reading the reference and asking for
                        // the status.
                        Thread.Sleep(10000);
                        var myInvoiceRefrenceId = result.Body.Result.ToList();



                        // Reference number of the only invoice sent; an empty result throws here.
                        txtsendBargasht.Text = myInvoiceRefrenceId[0].ReferenceNumber.ToString();
                        invoicesBimeh.Clear();
                        _body.Clear();
                        // Status lookup through the button handler with null arguments, as in the
                        // code-1 branch. The text it leaves in txtresultBargasht drives the checks
                        // below.
                        buttonOkSendBargasht_Click(null, null);
                        ConfirmSent = 1;
                        SendDataToTax = 1;
                        MaxRadifPending = 0;
                        // Same FAILED handling as before: message, ConfirmSent 3 and a pending
                        // row, then the log entry and a skip past the UPDATE.
                        if (txtresultBargasht.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;

                            ConfirmSent = 3;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "PENDING")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "IN_PROGRESS")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "NOT_FOUND")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 6;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text.Trim();

                        }

                        // Unlike the GlobalStrKindFactorToTax 1 branches, SUCCESS here also shows
                        // the boxes and adds a pending row. Successful sends from this branch are
                        // therefore listed in GridPENDINGBargashti next to pending and failed
                        // ones.
                        if (txtresultBargasht.Text.Trim() == "SUCCESS")
                        {
                            ConfirmSent = 1;
                            SendDataToTax = 1;
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        // Visible once any row exists, including a row added for SUCCESS in this
                        // branch.
                        if (GridPENDINGBargashti.Rows.Count != 0)
                        {
                            GridPENDINGBargashti.Visible = true;

                        }

                        // Server time with the local-clock fallback, used for DateSendDataToTax
                        // only.
                        try
                        {
                            string dt = time.DateTimeserver();
                            dtexe = Convert.ToDateTime(dt);


                        }
                        catch (Exception ex)
                        {

                            string ter = ex.ToString();
                            dtexe = DateTime.Now;
                        }

                        // Same log INSERT and column order as the GlobalStrKindFactorToTax 1
                        // branch; KindAction is 4 here too.
                        SQLexe = "  INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                               "VALUES              ('" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString())
                                                                                           + "', '" + GlobalParameter.GlobalDateExe
                                                                                           + "', '4', '" + TaxId
                                                                                           + "', '" + SqlLiteral(txtresultBargasht.Text.Trim())
                                                                                           + "', '" + ConfirmSent.ToString()


                                                                                           + "', '" + TimeUnix.ToString()
                                                                                           + "', '" + SqlLiteral(txtsendBargasht.Text)




                                                                                           + "', '" + NumberPageCreate.ToString()
                                                                                           + "', '" + SqlLiteral(txtErrorBargasht.Text.Trim())

                                                                        + "')";

                        // Logged before the FAILED test, so a FAILED send is still recorded.
                        _DAL.Execute(SQLexe);



                        // FAILED rows stop here: there is no master UPDATE, and the
                        // GlobalStrKindOLgoFactorToTax 4 section is not checked for this row.
                        if (ConfirmSent == 3)
                        {
                            continue;
                        }
                        // Same UPDATE as the other branches, keyed on NumberPage and
                        // GlobalDateExe.
                        SQLexe = " UPDATE SaleTbl_InputBackAsSale_Master " +
                                    " SET TaxId='" + TaxId
                              + "',TaxIdRefrence='" + SqlLiteral(Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value))
                                    + "',SendDataToTax='" + SendDataToTax.ToString()
                                    + "',DateSendDataToTax='" + dtexe.ToString()
                                    + "' where NumberPage='" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + GlobalParameter.GlobalDateExe
                                    + "' ";
                        _DAL.Execute(SQLexe);

                    }
                }
                #endregion

                #region  بدنه فاکتور ارزی سیدا
                // Runs when GlobalStrKindOLgoFactorToTax is 4; the section above required any
                // value other than 4.
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                {
                    // Same two-header choice as the first section, with Crn added to both headers
                    // from the NumberFixPaymanKari cell and Inp equal to 4.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 1)
                    {
                        // Mirrors HeaderBimeh field for field, plus Crn: the buyer is identified
                        // only by Tinb from CodeEgtesadi, with Tob from KindPerson. Inno is padded
                        // to ten characters the same way.
                        InvoiceHeaderDto HeaderOrg = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageTaxOld).PadLeft(10, '0'),
                            Ins = 4,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tob = KindPerson,
                            Tprdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixMilliseconds,
                            Indati2m = UnixMilliseconds,
                            Taxid = TaxId,
                            Irtaxid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // Mirrors HeaderGeneral (Bid, Tinb from NumberEgtesadi, Bpc, Tob 1), plus
                        // Crn. An empty NumberFixPaymanKari cell gives an empty Crn through
                        // Convert.ToString.
                        var HeaderGeneralEzi = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageTaxOld).PadLeft(10, '0'),
                            Ins = 4,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixMilliseconds,
                            Indati2m = UnixMilliseconds,
                            Taxid = TaxId,
                            Irtaxid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // Display choice keyed on HCKharidarTypeCode; the send below re-reads the
                        // cell for the same decision.
                        if (HCKharidarTypeCode == 1)
                        {
                            txtHederBargasht.Text = HeaderOrg.ToString();
                        }
                        else
                        {
                            txtHederBargasht.Text = HeaderGeneralEzi.ToString();
                        }
                        #region تغذیه بدنه
                        desBody = "";
                        // Fresh body list for this row, filled from the detail grid with the same
                        // mapping as the other branches.
                        _bodyBimeh = new List<InvoiceBodyDto>();
                        for (int j = 0; j < GridDetailFactorBargashti.Rows.Count; j++)
                        {
                            InvoiceBodyDto bodyX = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorBargashti.Rows[j].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorBargashti.Rows[j].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorBargashti.Rows[j].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyPay"].Value),
                                Cop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeNagdiAsPay"].Value),
                                Vop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeArzeshAfzodehAsNagdi"].Value)
                            };

                            _bodyBimeh.Add(bodyX);
                        }
                        #endregion
                        paymentDto = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };

                        // Converts the same cell with the same Convert.ToInt16 as
                        // HCKharidarTypeCode, so it chooses the header that was displayed above.
                        // An edit to one of the two tests must be matched in the other.
                        if (Convert.ToInt16(GridMasterFactorBargashti.Rows[i].Cells["HCKharidarTypeCode"].Value) == 1)
                        {
                            var invoicesBimeh = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = _bodyBimeh.ToList(),
                                    Header = HeaderOrg,
                                    Payments = new List<PaymentDto> { paymentDto },



                                }

                            };



                            // Sends HeaderOrg with the body copy; the reply is read after the
                            // pause.
                            var result = TaxApiService.Instance.TaxApis.SendInvoices(invoicesBimeh.ToList(), null);
                            // Ten-second pause on the UI thread, as in every branch.
                            Thread.Sleep(10000);
                            var myInvoiceRefrenceId = result.Body.Result.ToList();
                            // Reference number shown and later logged; element 0 is the only
                            // invoice sent.
                            txtsendBargasht.Text = myInvoiceRefrenceId[0].ReferenceNumber.ToString();
                            invoicesBimeh.Clear();


                        }
                        else
                        {
                            var invoices = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = _bodyBimeh.ToList(),
                                    Header = HeaderGeneralEzi,
                                    Payments = new List<PaymentDto> { paymentDto },



                                }

                            };


                            // HeaderGeneralEzi path, for every buyer code other than 1.
                            var result = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList(), null);

                            Thread.Sleep(10000);
                            var myInvoiceRefrenceId = result.Body.Result.ToList();

                            txtsendBargasht.Text = myInvoiceRefrenceId[0].ReferenceNumber.ToString();
                            invoices.Clear();


                        }

                        // The invoices already hold their own ToList copies, so clearing the
                        // builder list does not alter what was sent.
                        _bodyBimeh.Clear();

                        // Status lookup with a null sender and null args; its result in
                        // txtresultBargasht drives the mapping below.
                        buttonOkSendBargasht_Click(null, null);
                        ConfirmSent = 1;
                        SendDataToTax = 1;
                        MaxRadifPending = 0;
                        // Same status-to-code mapping as the first section: FAILED 3, PENDING and
                        // IN_PROGRESS 2, NOT_FOUND 6, SUCCESS or anything else 1.
                        if (txtresultBargasht.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;

                            ConfirmSent = 3;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "PENDING")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "IN_PROGRESS")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "NOT_FOUND")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 6;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text.Trim();

                        }

                        // As in the other GlobalStrKindFactorToTax 1 branch, SUCCESS adds no
                        // pending row here.
                        if (txtresultBargasht.Text.Trim() == "SUCCESS")
                        {
                            ConfirmSent = 1;
                            SendDataToTax = 1;

                        }

                        if (GridPENDINGBargashti.Rows.Count != 0)
                        {
                            GridPENDINGBargashti.Visible = true;

                        }

                        // Server time or, on any exception, the local clock.
                        try
                        {
                            string dt = time.DateTimeserver();
                            dtexe = Convert.ToDateTime(dt);


                        }
                        catch (Exception ex)
                        {

                            string ter = ex.ToString();
                            dtexe = DateTime.Now;
                        }

                        // Log row with the same columns and values as the other sections;
                        // KindAction stays 4.
                        SQLexe = "  INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                               "VALUES              ('" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString())
                                                                                           + "', '" + GlobalParameter.GlobalDateExe
                                                                                           + "', '4', '" + TaxId
                                                                                           + "', '" + SqlLiteral(txtresultBargasht.Text.Trim())
                                                                                           + "', '" + ConfirmSent.ToString()


                                                                                           + "', '" + TimeUnix.ToString()
                                                                                           + "', '" + SqlLiteral(txtsendBargasht.Text)




                                                                                           + "', '" + NumberPageCreate.ToString()
                                                                                           + "', '" + SqlLiteral(txtErrorBargasht.Text.Trim())

                                                                        + "')";
                        _DAL.Execute(SQLexe);


                        // FAILED skips the master UPDATE and the GlobalStrKindFactorToTax 2 check
                        // below for this row.
                        if (ConfirmSent == 3)
                        {
                            continue;
                        }
                        // Master UPDATE reached by every non-FAILED outcome; SendDataToTax is 1 on
                        // all of them.
                        SQLexe = " UPDATE SaleTbl_InputBackAsSale_Master " +
                                    " SET TaxId='" + TaxId
                              + "',TaxIdRefrence='" + SqlLiteral(Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value))
                                    + "',SendDataToTax='" + SendDataToTax.ToString()
                                    + "',DateSendDataToTax='" + dtexe.ToString()
                                    + "' where NumberPage='" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + GlobalParameter.GlobalDateExe
                                    + "' ";

                        _DAL.Execute(SQLexe);

                    }
                    // Reads GlobalStrKindFactorToTax again; only buyer codes (0, 8) set it to 2
                    // above.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 2)
                    {
                        // Same shape as the GlobalStrKindFactorToTax 2 header of the first
                        // section, plus Crn. Inty is 2, Inp is 1 even though this section is
                        // chosen by the value 4, Setm is 1, Cap comes from kol_pric and Tvop from
                        // MonyAvarezAndTax.
                        InvoiceHeaderDto HeaderOrg = new InvoiceHeaderDto
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", NumberPageTaxOld).PadLeft(10, '0'),
                            Ins = 4,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyPay"].Value),

                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorBargashti.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Tax17 = 0,
                            Indatim = UnixMilliseconds,
                            Indati2m = UnixMilliseconds,
                            Taxid = TaxId,
                            Irtaxid = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // Displayed for every buyer code, matching the unconditional send below.
                        txtHederBargasht.Text = HeaderOrg.ToString();
                        #region تغذیه بدنه
                        // Body list for this branch, with one entry per detail-grid row.
                        List<InvoiceBodyDto> _body = new List<InvoiceBodyDto>();
                        for (int j = 0; j < GridDetailFactorBargashti.Rows.Count; j++)
                        {
                            InvoiceBodyDto body = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorBargashti.Rows[j].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorBargashti.Rows[j].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorBargashti.Rows[j].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["MonyPay"].Value),
                                Cop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeNagdiAsPay"].Value),
                                Vop = Convert.ToDecimal(GridDetailFactorBargashti.Rows[j].Cells["sahmeArzeshAfzodehAsNagdi"].Value)
                            };

                            _body.Add(body);

                        }
                        #endregion
                        paymentDto = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };



                        // One invoice holding HeaderOrg, a ToList copy of the body lines and the
                        // empty payment.
                        var invoicesBimeh = new List<InvoiceDto>
                        {
                            new InvoiceDto
                            {
                                Body = _body.ToList(),
                                Header = HeaderOrg,
                                Payments = new List<PaymentDto> { paymentDto },



                            }

                        };


                        // Send call; the ten-second sleep that follows runs before the response is
                        // read.
                        var result = TaxApiService.Instance.TaxApis.SendInvoices(invoicesBimeh.ToList(), null);

                        Thread.Sleep(10000);
                        var myInvoiceRefrenceId = result.Body.Result.ToList();



                        // An empty result makes [0] throw, ending the handler before the log and
                        // update for this row.
                        txtsendBargasht.Text = myInvoiceRefrenceId[0].ReferenceNumber.ToString();
                        invoicesBimeh.Clear();
                        _body.Clear();
                        // Status lookup with null arguments; the text left in txtresultBargasht is
                        // compared below.
                        buttonOkSendBargasht_Click(null, null);
                        ConfirmSent = 1;
                        SendDataToTax = 1;
                        MaxRadifPending = 0;
                        // FAILED gives a message, ConfirmSent 3, a pending row and a log entry,
                        // then continue skips past the UPDATE.
                        if (txtresultBargasht.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;

                            ConfirmSent = 3;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "PENDING")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "IN_PROGRESS")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 2;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        if (txtresultBargasht.Text.Trim() == "NOT_FOUND")
                        {
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            ConfirmSent = 6;
                            SendDataToTax = 1;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text.Trim();

                        }

                        // As in the other GlobalStrKindFactorToTax 2 branch, SUCCESS is also
                        // listed in the pending grid with its reference number.
                        if (txtresultBargasht.Text.Trim() == "SUCCESS")
                        {
                            ConfirmSent = 1;
                            SendDataToTax = 1;
                            txtErrorBargasht.Visible = true;
                            txtHederBargasht.Visible = true;
                            MaxRadifPending = GridPENDINGBargashti.Rows.Add();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["Radif"].Value = MaxRadifPending + 1;
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["NumberPage"].Value = GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGBargashti.Rows[MaxRadifPending].Cells["RefrencNumber"].Value = txtsendBargasht.Text;

                        }

                        // Pending grid shown as soon as it holds any row.
                        if (GridPENDINGBargashti.Rows.Count != 0)
                        {
                            GridPENDINGBargashti.Visible = true;

                        }

                        // Server time with the local-clock fallback, used only for
                        // DateSendDataToTax.
                        try
                        {
                            string dt = time.DateTimeserver();
                            dtexe = Convert.ToDateTime(dt);


                        }
                        catch (Exception ex)
                        {

                            string ter = ex.ToString();
                            dtexe = DateTime.Now;
                        }

                        // Log INSERT identical to the other three branches; FlagSuccessOrFailed
                        // receives the ConfirmSent code chosen above.
                        SQLexe = "  INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                               "VALUES              ('" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString())
                                                                                           + "', '" + GlobalParameter.GlobalDateExe
                                                                                           + "', '4', '" + TaxId
                                                                                           + "', '" + SqlLiteral(txtresultBargasht.Text.Trim())
                                                                                           + "', '" + ConfirmSent.ToString()


                                                                                           + "', '" + TimeUnix.ToString()
                                                                                           + "', '" + SqlLiteral(txtsendBargasht.Text)




                                                                                           + "', '" + NumberPageCreate.ToString()
                                                                                           + "', '" + SqlLiteral(txtErrorBargasht.Text.Trim())

                                                                        + "')";
                        // Runs before the FAILED test, so FAILED rows are logged but not updated.
                        _DAL.Execute(SQLexe);


                        // Last continue of the pass: FAILED rows go straight to the next master
                        // row.
                        if (ConfirmSent == 3)
                        {
                            continue;
                        }
                        // Master UPDATE for this branch, keyed on NumberPage and GlobalDateExe
                        // like the others.
                        SQLexe = " UPDATE SaleTbl_InputBackAsSale_Master " +
                                    " SET TaxId='" + TaxId
                              + "',TaxIdRefrence='" + SqlLiteral(Convert.ToString(GridMasterFactorBargashti.Rows[i].Cells["Taxid"].Value))
                                    + "',SendDataToTax='" + SendDataToTax.ToString()
                                    + "',DateSendDataToTax='" + dtexe.ToString()
                                    + "' where NumberPage='" + SqlLiteral(GridMasterFactorBargashti.Rows[i].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + GlobalParameter.GlobalDateExe
                                    + "' ";

                        _DAL.Execute(SQLexe);
                    }
                }
                #endregion
            }
            // Shown once after the loop whatever the individual statuses were, including rows that
            // FAILED. It is not reached if any row threw.
            MessageBox.Show("عملیات ارسال انجام شد");
            // Empties the master grid, including rows that FAILED, so an immediate second click
            // stops at the empty-grid check. Failed rows are still listed in GridPENDINGBargashti
            // and logged in SaleTbl_TaxSamaneh.
            GridMasterFactorBargashti.Rows.Clear();
        }
    }
}
