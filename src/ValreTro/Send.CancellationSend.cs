/*
 * Sends invoices built from the rows of GridMasterFactorEbtal to the tax service, each pointing
 * back to the row's earlier tax ID through Irtaxid, and records each outcome in the database. For
 * every master row the click handler works out the buyer type and invoice kind, gets a fresh
 * number and tax ID, builds a header, loads the row's sale lines into GridDetailFactorEbtal with a
 * SQL query, and turns those grid rows into body items. The invoice then goes to TaxApiService as
 * a one-item list. After a fixed ten-second wait the handler calls buttonOkSend_Click and reads
 * the status that call leaves in txtresultEbtal. It then inserts a log row into SaleTbl_TaxSamaneh
 * and, unless the status is FAILED, updates SaleTbl_OutSale_Master. State passes between steps
 * through the form's text boxes and grids and the static GlobalParameter fields, and every cell,
 * global or text-box value placed inside a quoted SQL literal goes through EscapeSqlEbtal.
 */
#pragma warning disable CS8794
#pragma warning disable CS8618
#pragma warning disable CS8601
#pragma warning disable CS8602
#pragma warning disable CS8600
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Data.SqlClient;
using Microsoft.CSharp;
using System.Text.Json;
using System.Windows.Forms.VisualStyles;
using System.Net.Http.Headers;
using System.Xml.Linq;
using System.Drawing.Imaging;
using System.Text.Unicode;
using System.Numerics;
using System.Net.Sockets;
using System.Net.Mail;
using System.Net.NetworkInformation;
using BLLMelveto.DAL;
using System.Net.Http;
using System.Threading;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Transfer;

namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal without
        /// ending it early, for example O'Neil becomes O''Neil. A null argument gives an empty
        /// string instead of throwing. Only quotes are changed; the callers still build their SQL
        /// by joining strings, so this helper is what keeps a quote in a grid cell or text box from
        /// breaking the statement.
        /// </summary>
        private static string EscapeSqlEbtal(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// تابع کلیک دکمه شبکه در قسمت ابطالی 
        /// </summary>
        private void BootSendDataEbtal_Click_1(object sender, EventArgs e)
        {

            // The whole send runs synchronously. Each master row does a detail query, a web call,
            // a ten-second sleep, an INSERT and usually an UPDATE, one after another. The method
            // returns only when the loop ends or an item without a tax unit code forces an early
            // return.
            txtresultEbtal.Text = "";
            // One DAL instance serves every query and command in the loop. drd is reassigned for
            // each detail read and is closed on each way out of that read, before sqlCon runs its
            // next command.
            BLLMelveto.DAL.DAL sqlCon = new();
            // ObjTime is used only to read the server clock after each send; its result becomes
            // DateSendDataToTax in the master-table UPDATE.
            BLLMelveto.Time ObjTime = new();
            SqlDataReader drd;
            string tax;
            List<InvoiceBodyDto> _mybody = new List<InvoiceBodyDto>();

            // Rows are handled in grid order, one invoice per row. A row that finishes has already
            // been sent, logged and marked before a later row can stop the loop with an early
            // return. In that case the master grid keeps all its rows and the closing message is
            // not shown, so a second click would send the earlier rows again.
            for (int ii = 0; ii < GridMasterFactorEbtal.Rows.Count; ii++)
            {
                Int16 ty = 0;
                Int16 ty1 = 0;
                tax = "";
                // These boxes are reset at the start of every row, not just once, so a FAILED row
                // earlier in the loop does not leave its error text, header text or visibility in
                // place for this one. txtresultEbtal must be empty here because the status tests
                // after the send compare its text to fixed words.
                txtresultEbtal.Text = "";
                txtErrorEbtal.Text = "";
                txtHederEbtal.Text = "";
                txtErrorEbtal.Visible = false;
                txtHederEbtal.Visible = false;

                // StrFactorNumber is the row's NumberPage text and later becomes the invoice
                // number Inno. A null NumberPage cell makes ToString throw NullReferenceException
                // and ends the handler before anything is sent for this row.
                string StrFactorNumber = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                // Convert.ToInt16 turns a null cell into 0 but throws on text that is not a whole
                // number in range. ty and ty1 drive the buyer type, the invoice kind and, in kind
                // 1, which of the two headers is sent.
                ty = Convert.ToInt16(GridMasterFactorEbtal.Rows[ii].Cells["HCKharidarTypeCode"].Value);
                ty1 = Convert.ToInt16(GridMasterFactorEbtal.Rows[ii].Cells["HCKharidarType1Code"].Value);
                // BuyType goes into Tob of header1, the kind-1 header used when ty is 1. It starts
                // at 2, becomes 3 when ty is 2, and becomes 1 when ty is 0 and ty1 is 5. For ty 0
                // with ty1 8 it stays 2, but that pair also switches the row to kind 2, whose
                // header sets Tob to 1 itself.
                Int16 BuyType = 2;
                if (ty == 2)
                {
                    BuyType = 3;
                }
                // GlobalStrKindFactorToTax is a shared static field, not a local, so each row
                // overwrites it and the last row's kind remains after the loop. Only the pair ty 0
                // and ty1 8 selects kind 2. Every other combination, unknown codes included,
                // selects kind 1.
                if (ty == 0 && ty1 == 8)
                {
                    BLLMelveto.GlobalParameter.GlobalStrKindFactorToTax = 2;
                }
                else
                {
                    BLLMelveto.GlobalParameter.GlobalStrKindFactorToTax = 1;
                }
                if (ty == 0 && ty1 == 5)
                {
                    BuyType = 1;
                }


                // من نوع اینود را یکی قرار میدهیم چون صورتحساب فروش است 
                // برای توزیعی و سنتی شماره فاکتور را در پرینت فاکتور ذخیره نمیکند در نتیجه یک تابع جدید نوشته شده که برای فاکتور های درگیر با مالیات شماره جدیدی ایجاد میکند 
                long NumberCreateOrEditOrEbtal = 0;
                string NumberPageInvoli = "";
                // NumberCreateOrEditOrEbtal is a new number fetched for each row. It feeds the tax
                // ID generator and is stored in the NumberPageCreateTaxEditOrEbtal column of the
                // log. The invoice number Inno still comes from the row's own NumberPage.
                NumberCreateOrEditOrEbtal = FuncMaxNumberPageCreateTaxEditOrEbtal();
                NumberPageInvoli = StrFactorNumber;
                string Strtime = FuncInsertTime();
                // The timestamp joins the first ten characters of DateSave with the time text from
                // FuncInsertTime, separated by a space. DateSave therefore needs at least ten
                // characters, or Substring throws ArgumentOutOfRangeException. The date portion
                // must be something Convert.ToDateTime can read under the current culture.
                string myDate = GridMasterFactorEbtal.Rows[ii].Cells["DateSave"].Value.ToString().Trim().Substring(0, 10) + " " + Strtime;
                DateTime mysDateS4 = Convert.ToDateTime(myDate);
                // mysDateS4 has an unspecified kind, so the DateTimeOffset constructor takes the
                // local time-zone offset. The Unix milliseconds therefore depend on the machine:
                // 12:00 local on a UTC+03:30 machine becomes 08:30 UTC. This one value fills
                // Indatim and Indati2m in every header and, as text, DateAction in the log.
                DateTimeOffset myDateTimeOffsetS4 = new DateTimeOffset(mysDateS4);
                long UnixDateS4 = myDateTimeOffsetS4.ToUnixTimeMilliseconds();

                if (radioButton16.Checked)
                {
                }
                double valueAvarez;
                double valueTax;
                valueAvarez = ControlZvarez(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString());
                valueTax = ControlTax(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString());
                decimal valueAvarezAndTax;
                valueAvarezAndTax = Convert.ToDecimal(valueTax + valueAvarez);
                // محاسبه و ثبت ارزش افزوده در صحت سنجی شده به صورت ج - م 
                decimal kolPriceWithFrom;
                kolPriceWithFrom = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value);
                decimal SmPrice;
                SmPrice = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value);
                double SahmeNagdi;
                SahmeNagdi = Convert.ToDouble(SmPrice / kolPriceWithFrom);
                decimal PerPriceWithOutTakhfif;
                PerPriceWithOutTakhfif = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value);
                // The new tax ID is built from the fiscal ID, this row's new number and the
                // invoice timestamp. It becomes the header's Taxid, while the row's stored Taxid
                // cell is sent as Irtaxid, so the invoice refers to the earlier one by that older
                // ID.
                string StrTaxID = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, NumberCreateOrEditOrEbtal, mysDateS4);
                // tax holds the new ID for the TaxId column of the SaleTbl_TaxSamaneh insert. The
                // master-table UPDATE does not use it and writes the older Taxid cell instead.
                tax = StrTaxID;

                // The outer split depends on GlobalStrKindOLgoFactorToTax. Any value other than 4
                // takes this block, and 4 takes the block further down, whose headers add Crn from
                // the NumberFixPaymanKari cell. The two tests are separate if statements on a
                // static field that this method never assigns.
                if (BLLMelveto.GlobalParameter.GlobalStrKindOLgoFactorToTax != 4)
                {
                    // Kind 1 builds two headers with the same amounts, dates and IDs. header1 puts
                    // CodeEgtesadi in Tinb and uses BuyType for Tob. header2 moves CodeEgtesadi to
                    // Bid, takes Tinb from NumberEgtesadi, adds CodePost as Bpc and fixes Tob at
                    // 1. In both, Inno is the NumberPage text padded on the left with zeros to ten
                    // characters. Because the argument is a string, the {0:X} specifier has no
                    // effect, so 1234 becomes 0000001234 and a longer value is kept whole.
                    if (BLLMelveto.GlobalParameter.GlobalStrKindFactorToTax == 1)
                    {
                        // هدر تابع در صرت اجرا شدن باید ارسال شود 
                        InvoiceHeaderDto header1 = new()
                        {
                            Inty = 1,
                            Inp = BLLMelveto.GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageInvoli).PadLeft(10, '0'),
                            Ins = 3,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeEgtesadi"].Value),
                            Tob = BuyType,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value),
                            Tadis = (Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value)),
                            Tvam = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEbtal.Rows[ii].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixDateS4,
                            Indati2m = UnixDateS4,
                            Taxid = StrTaxID,
                            Irtaxid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeShbehCoust"].Value),
                            Sbc = BLLMelveto.GlobalParameter.GlobalStrCompanyShobeh,
                        };
                        // هدر تابع در صورت ابطال با فروش شماره اشتباه شده یا ابطال کامل باید ارسال شود 
                        InvoiceHeaderDto header2 = new()
                        {
                            Inty = 1,
                            Inp = BLLMelveto.GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageInvoli).PadLeft(10, '0'),
                            Ins = 3,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value),
                            Tadis = (Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value)),
                            Tvam = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEbtal.Rows[ii].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixDateS4,
                            Indati2m = UnixDateS4,
                            Taxid = StrTaxID,
                            Irtaxid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeShbehCoust"].Value),
                            Sbc = BLLMelveto.GlobalParameter.GlobalStrCompanyShobeh,
                        };
                        // بر اساس انتخاب ابطالی یا تصحیحی یا حذفی هدر را ارسال میکنیم
                        if (ty == 1)
                        {
                            // ابطال  کلی و حذف فاکتور
                            txtHederEbtal.Text = header1.ToString();
                        }
                        else
                        {
                            // ty 1 shows header1, and any other ty, including 0 and 2, shows
                            // header2. The same ty test at the send step decides which header
                            // actually goes out, so the two tests have to stay in step for the
                            // displayed header to match the sent one.
                            txtHederEbtal.Text = header2.ToString();
                        }

                        // آیتم تابع در صرت اجرا شدن باید ارسال شود 
                        GridDetailFactorEbtal.Rows.Clear();
                        // The detail grid acts as a staging area for each invoice. It is cleared
                        // above, filled from the query, and then read back row by row to build the
                        // body. The amounts sent are therefore what was stored in these cells, not
                        // the reader's values.
                        string StrSqlDetail;
                        StrSqlDetail = "";
                        // نحوه فراخوانی بدنه به دو نحو است که بر 
                        // اساس قابلیت تعریف شدن کد مالیاتی در قسمت 
                        // واحد شمارش کالا عمل میکنیم
                        if (StrControlNameKala == 0)
                        {
                            // The join to product_info matches on item and stock, and the join to
                            // Tbl_Unit_Item matches on the unit code. Because both joins are
                            // inner, a sale line with no matching product or unit row drops out of
                            // the invoice without any message. The filter uses the master row's
                            // NumberPage, date_Factore and coustcode plus the current
                            // GlobalDateExe. In this variant the item name comes from Name_Item.
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax " +
                                       "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                      " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                      " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                       "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                            EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                           "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        // Variant 1 differs only in reading Des1Product and aliasing it as
                        // Name_Item, so the reader loop, which reads Name_Item, works the same for
                        // both variants.
                        if (StrControlNameKala == 1)
                        {
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax " +
                                       "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                      " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                      " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                       "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                            EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                           "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        // The reader stays open while the loop fills the grid. It is closed on
                        // every path out of the loop, including the two early returns, before
                        // sqlCon runs the log INSERT.
                        drd = sqlCon.ExecuteReader(StrSqlDetail);
                        Boolean chk = false;
                        int RowDetail = 0;
                        // Every line must carry a nonzero CodeItemTax. The first line that fails
                        // stops the whole handler: a message names the item, the reader is closed
                        // and the method returns. This invoice is not sent, lines already added
                        // stay in the detail grid, and later master rows are not processed.
                        while (drd.Read())
                        {
                            chk = false;
                            // The DBNull test has to come before the numeric test, because
                            // Convert.ToInt32 throws InvalidCastException on DBNull. A text value
                            // that is not a number still throws FormatException in the next test
                            // and ends the handler with an exception rather than the message.
                            if (drd["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (Convert.ToInt32(drd["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            // chk is always false here, because each true case returns first.
                            // The block runs for every line that passes both checks.
                            if (chk == false)
                            {
                                // Rows.Add returns the new row's index, which the following lines
                                // use to fill its cells. The code_product cell gets Barcode3,
                                // which is later sent as Sstid, and FLAG_UNIT gets CodeItemTax,
                                // which is later sent as Mu.
                                RowDetail = GridDetailFactorEbtal.Rows.Add();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["code_product"].Value = drd["Barcode3"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["des_item"].Value = drd["Name_Item"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["qty"].Value = drd["qty"].ToString();
                                // Convert.ToInt64 rounds a fractional rate to the nearest whole
                                // number, taking the even neighbour on an exact .5, so 12.5
                                // becomes 12. That rounded value is what reaches Fee, while the
                                // amount helpers on the next lines still get the unrounded double.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["rate"].Value = Convert.ToInt64(drd["rate"]);
                                // kol_pric is not copied from the line.
                                // MathKol_PriceFormDetailCATERForDetailGrid recomputes it from
                                // page number, rate, quantity, product code and batch, and the
                                // result is stored as text. Later lines parse that text back with
                                // Convert.ToDecimal, so the helper's output must be readable under
                                // the current culture.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTakhfif"].Value = drd["MonyTakhfif"].ToString();
                                // kolMonyWithTakhfif is the recomputed line total minus the stored
                                // discount. For a total of 1,000,000 and a discount of 100,000 it
                                // holds 900,000, and it is sent as Adis.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarez"].Value = drd["MonyAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTax"].Value = drd["MonyTax"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["OtherAvarez"].Value = drd["OtherAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["NerkhArzeshAfzodeh"].Value = drd["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["FLAG_UNIT"].Value = drd["CodeItemTax"].ToString();
                                // MonyAvarezAndTax also comes from a helper rather than from the
                                // line. It is set before MonyPay because the next line reads this
                                // cell back.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                // MonyPay = total − discount + tax amount. With 1,000,000, 100,000
                                // and 81,000 it is 981,000, sent as Tsstam.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value);
                                // The cash share and its tax share come from helpers that also
                                // receive the master row's MonyCashOrLoan and kol_pric.
                                // Convert.ToUInt64 throws OverflowException for a negative master
                                // amount, which ends the handler at this line.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));

                            }
                        }
                        // The reader is closed once every line is in the grid, so the body is
                        // built from grid cells alone.
                        drd.Close();
                        // تابع بدنه تابع در صورت اجرا شدن باید ایجاد شود 
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        // One body item is built for each detail-grid row, in grid order. Kind-1
                        // bodies also carry Cop and Vop from the two cash-share cells. If the
                        // query returned no lines, the body is empty and the invoice is still
                        // sent.
                        for (int i2 = 0; i2 < GridDetailFactorEbtal.Rows.Count; i2++)
                        {
                            InvoiceBodyDto InvoiceBody = new()
                            {
                                Sstid = GridDetailFactorEbtal.Rows[i2].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEbtal.Rows[i2].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEbtal.Rows[i2].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyPay"].Value),
                                Cop = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["sahmeNagdiAsPay"].Value),
                                Vop = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            };
                            ObjBody.Add(InvoiceBody);
                        }
                        // تابع پرداخت تابع در صورت اجرا شدن باید ارسال شود 
                        PaymentDto payments = new PaymentDto()
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };
                        // Every invoice is sent with one payment entry whose four fields are all
                        // null. The ty test picks the header only: ty 1 sends header1 and any
                        // other value sends header2, matching what was shown in txtHederEbtal.
                        List<InvoiceDto> items;
                        if (ty == 1)
                        {
                            items = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = ObjBody,
                                    Header = header1,
                                    Payments = new List<PaymentDto> {payments}
                                },
                            };
                            // SendInvoices gets a list with one invoice. The result is read
                            // through Body.Result, and listP[0] is taken as that invoice's answer.
                            // If the result list is empty, indexing throws and the handler ends
                            // before anything for this row is written to the database.
                            var StrResult = TaxApiService.Instance.TaxApis.SendInvoices(items.ToList());
                            // The thread sleeps ten seconds after each send, before the result is
                            // read and before buttonOkSend_Click runs. Five master rows therefore
                            // take at least fifty seconds, and when this runs as the click handler
                            // the form stops responding for that time.
                            System.Threading.Thread.Sleep(10000);
                            var listP = StrResult.Body.Result.ToList();
                            // txtsendEbtal now holds the reference number. The later steps read it
                            // from the text box for the pending grid and for the RefrencNumber
                            // column of the log.
                            txtsendEbtal.Text = (listP[0].ReferenceNumber.ToString());
                            items.Clear();
                        }
                        else
                        {
                            items = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = ObjBody,
                                    Header = header2,
                                    Payments = new List<PaymentDto> {payments}
                                },
                            };
                            // The header2 path sends, waits and reads the result in the same way
                            // as the header1 path above.
                            var StrResult = TaxApiService.Instance.TaxApis.SendInvoices(items.ToList());
                            System.Threading.Thread.Sleep(10000);
                            var listP = StrResult.Body.Result.ToList();
                            txtsendEbtal.Text = (listP[0].ReferenceNumber.ToString());
                            items.Clear();
                        }
                        ObjBody.Clear();
                        // برگشت سریع اطلاعات و ثبت در بانک اطلاعاتی
                        buttonOkSend_Click(null, null);
                        // FlagStatus is the status flag stored in FlagSuccessOrFailed: 1 success, 2
                        // pending or in progress, 3 failed, 6 not found. It stays 1 when the
                        // status text matches none of them.
                        Int16 FlagStatus = 1;
                        // FlagSendData is 1 on every path, because no branch sets another value.
                        // SendDataToTax is therefore written as 1 whenever the UPDATE runs.
                        Int16 FlagSendData = 1;
                        // RowPending is the index returned by GridPENDINGEbtal.Rows.Add, and Radif
                        // shows that index plus one. The pending grid is never cleared in this
                        // handler, so entries build up across rows and across clicks, and Radif
                        // keeps counting from the grid's current length.
                        int RowPending = 0;
                        // The status text is whatever buttonOkSend_Click left in txtresultEbtal,
                        // which was emptied at the start of the row. Each test compares the
                        // trimmed text, case-sensitively, with one fixed word. The tests are
                        // separate ifs, but because the words differ at most one matches.
                        if (txtresultEbtal.Text.Trim() == "FAILED")
                        {
                            // FAILED shows a message with the page number and reveals the error
                            // and header boxes so the rejected header and error text can be read.
                            // It also sets status 3 and adds the row to the pending grid. The loop
                            // still goes on to the next row, which hides both boxes again when it
                            // starts.
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEbtal.Visible = true;
                            txtHederEbtal.Visible = true;
                            FlagStatus = 3;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        // PENDING and IN_PROGRESS are handled the same way: status 2 and a
                        // pending-grid entry holding the reference number as shown in
                        // txtsendEbtal.
                        if (txtresultEbtal.Text.Trim() == "PENDING")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "IN_PROGRESS")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        // SUCCESS adds nothing to the pending grid. Its status 1 is the same value
                        // an unrecognised status text keeps.
                        if (txtresultEbtal.Text.Trim() == "SUCCESS")
                        {
                            FlagStatus = 1;
                            FlagSendData = 1;
                        }
                        // NOT_FOUND records status 6. Unlike the other pending entries, it stores
                        // the reference number trimmed.
                        if (txtresultEbtal.Text.Trim() == "NOT_FOUND")
                        {
                            FlagStatus = 6;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text.Trim();
                        }
                        // The pending grid becomes visible as soon as it has any row, whether from
                        // this invoice or an earlier one, and this handler never hides it again.
                        if (GridPENDINGEbtal.Rows.Count != 0)
                        {
                            GridPENDINGEbtal.Visible = true;
                        }
                        DateTime mysDateS1;
                        // The server clock from ObjTime.DateTimeserver becomes DateSendDataToTax.
                        // If that call or the date conversion throws, the local clock is used and
                        // the exception text is thrown away, so a clock failure never stops the
                        // loop.
                        try
                        {
                            string serverDate = ObjTime.DateTimeserver();
                            mysDateS1 = Convert.ToDateTime(serverDate);
                        }
                        catch (Exception ex)
                        {
                            string error = ex.ToString();
                            mysDateS1 = DateTime.Now;
                        }
                        // A log row is inserted for every invoice that reaches this point,
                        // whatever its status, FAILED included. KindAction is the fixed '3', TaxId
                        // is the new ID, and DateAction is the invoice timestamp, not the server
                        // time. FlagStatus, the number and the date are written with ToString, so
                        // the text stored in DateAction follows the machine's culture settings.
                        string Strsql1 = "" +
                          "  INSERT INTO [SaleTbl_TaxSamaneh]" +
                          "([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                          "VALUES              ('" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "', '" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "', '3', '" + EscapeSqlEbtal(tax) + "', '" + EscapeSqlEbtal(txtresultEbtal.Text.Trim()) + "', '" + FlagStatus.ToString() + "', '" + mysDateS4.ToString() + "', '" + EscapeSqlEbtal(txtsendEbtal.Text) + "', '" + NumberCreateOrEditOrEbtal.ToString() + "', '" + EscapeSqlEbtal(txtErrorEbtal.Text.Trim()) + "')";
                        // If this insert throws, the UPDATE below does not run and the handler
                        // ends. Rows handled before this one stay sent and recorded.
                        sqlCon.Execute(Strsql1);
                        // Only a status other than FAILED changes SaleTbl_OutSale_Master. A failed
                        // invoice leaves the master row exactly as it was, and the log row above
                        // is its only record.
                        if (FlagStatus == 3)
                        {

                        }
                        else
                        {
                            // TaxIdRefrence gets the row's older Taxid cell, not the newly
                            // generated ID, which is stored only in the log. The WHERE clause
                            // matches on NumberPage and datesysexe alone, so every master row with
                            // that page number in the current GlobalDateExe is updated.
                            Strsql1 = " UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + EscapeSqlEbtal(Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value)) + "',SendDataToTax='" + FlagSendData.ToString() + "',DateSendDataToTax='" + mysDateS1.ToString() + "' where NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                            sqlCon.Execute(Strsql1);

                        }
                    }
                    // Kind 2, chosen for ty 0 with ty1 8, builds a single header with no ty
                    // choice. Inty is 2, Inp is fixed at 1 rather than taken from the global, Setm
                    // is 1, and Cap is the full kol_pric instead of the cash amount. There is no
                    // Insp and no Tinb; the buyer goes in Bid with CodePost as Bpc, and Tob is 1.
                    if (BLLMelveto.GlobalParameter.GlobalStrKindFactorToTax == 2)
                    {
                        // هدر تابع در صرت اجرا شدن باید ارسال شود 
                        InvoiceHeaderDto header1 = new()
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", NumberPageInvoli).PadLeft(10, '0'),
                            Ins = 3,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value),
                            Tadis = (Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value)),
                            Tvam = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyPay"].Value),
                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixDateS4,
                            Indati2m = UnixDateS4,
                            Taxid = StrTaxID,
                            Irtaxid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeShbehCoust"].Value),
                            Sbc = BLLMelveto.GlobalParameter.GlobalStrCompanyShobeh,
                        };
                        // Kind 2 builds only one header, so the header shown here is the one that
                        // is sent.
                        txtHederEbtal.Text = header1.ToString();
                        // آیتم تابع در صرت اجرا شدن باید ارسال شود 
                        GridDetailFactorEbtal.Rows.Clear();
                        // Same query choice as in the kind-1 branch. A StrControlNameKala value
                        // other than 0 or 1 leaves StrSqlDetail empty.
                        string StrSqlDetail = "";
                        if (StrControlNameKala == 0)
                        {
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax " +
                                          "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                         " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                         " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                          "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                               EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                              "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax " +
                                          "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                         " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                         " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                          "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                               EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                              "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        // The reader loop matches kind 1 except for the extra blank-text test
                        // below.
                        drd = sqlCon.ExecuteReader(StrSqlDetail);
                        Boolean chk = false;
                        int RowDetail = 0;
                        while (drd.Read())
                        {
                            chk = false;
                            if (drd["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            // This block alone rejects a CodeItemTax that is blank or only spaces,
                            // before Convert.ToInt32 would throw FormatException on it. The other
                            // three reader loops go straight from the DBNull test to the numeric
                            // test.
                            if (drd["CodeItemTax"].ToString().Trim() == "")
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (Convert.ToInt32(drd["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (!chk)
                            {
                                RowDetail = GridDetailFactorEbtal.Rows.Add();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["code_product"].Value = drd["Barcode3"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["des_item"].Value = drd["Name_Item"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["qty"].Value = drd["qty"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["rate"].Value = Convert.ToInt64(drd["rate"]);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTakhfif"].Value = drd["MonyTakhfif"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarez"].Value = drd["MonyAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTax"].Value = drd["MonyTax"].ToString();
                                // Here MonyAvarezAndTax and MonyPay are filled before OtherAvarez,
                                // NerkhArzeshAfzodeh and FLAG_UNIT. The only order that matters is
                                // that MonyPay reads MonyAvarezAndTax, and that cell is already
                                // set.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["OtherAvarez"].Value = drd["OtherAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["NerkhArzeshAfzodeh"].Value = drd["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["FLAG_UNIT"].Value = drd["CodeItemTax"].ToString();
                                // These cells use the same UInt64 conversions of the master
                                // MonyCashOrLoan and kol_pric as in kind 1, so a negative master
                                // amount throws here as well.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));

                            }
                        }
                        drd.Close();
                        // تابع بدنه تابع در صورت اجرا شدن باید ایجاد شود 
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        // Kind-2 body items carry the same fields as kind 1 except Cop and Vop,
                        // which stay unset.
                        for (int i2 = 0; i2 < GridDetailFactorEbtal.Rows.Count; i2++)
                        {
                            InvoiceBodyDto InvoiceBody = new()
                            {
                                Sstid = GridDetailFactorEbtal.Rows[i2].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEbtal.Rows[i2].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEbtal.Rows[i2].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyPay"].Value)
                            };
                            ObjBody.Add(InvoiceBody);
                        }
                        // تابع پرداخت تابع در صورت اجرا شدن باید ارسال شود 
                        PaymentDto payments = new PaymentDto()
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };
                        // The one-invoice list always pairs the body with header1, the only header
                        // this block builds.
                        List<InvoiceDto> items = new List<InvoiceDto>
                        {
                        new InvoiceDto
                        {
                            Body = ObjBody,
                                Header = header1,
                                Payments = new List<PaymentDto> {payments}
                            },
                        };
                        // The send, the ten-second sleep and the read of the first result's
                        // reference number work as in the kind-1 block.
                        var StrResult = TaxApiService.Instance.TaxApis.SendInvoices(items.ToList());
                        System.Threading.Thread.Sleep(10000);
                        var listP = StrResult.Body.Result.ToList();
                        txtsendEbtal.Text = (listP[0].ReferenceNumber.ToString());
                        items.Clear();
                        ObjBody.Clear();
                        // برگشت سریع اطلاعات و ثبت در بانک اطلاعاتی
                        buttonOkSend_Click(null, null);
                        // From here to the UPDATE the steps match the kind-1 block line for line,
                        // except that the server time is held in mysDateS2. The same status
                        // handling appears in all four send blocks.
                        Int16 FlagStatus = 1;
                        Int16 FlagSendData = 1;
                        int RowPending = 0;
                        // A FAILED result does not end the loop here either. Only the missing
                        // tax-unit-code checks above stop the handler early.
                        if (txtresultEbtal.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEbtal.Visible = true;
                            txtHederEbtal.Visible = true;
                            FlagStatus = 3;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "PENDING")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "IN_PROGRESS")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "SUCCESS")
                        {
                            FlagStatus = 1;
                            FlagSendData = 1;
                        }
                        if (txtresultEbtal.Text.Trim() == "NOT_FOUND")
                        {
                            FlagStatus = 6;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text.Trim();
                        }
                        if (GridPENDINGEbtal.Rows.Count != 0)
                        {
                            GridPENDINGEbtal.Visible = true;
                        }
                        DateTime mysDateS2;
                        try
                        {
                            string serverDate = ObjTime.DateTimeserver();
                            mysDateS2 = Convert.ToDateTime(serverDate);
                        }
                        catch (Exception ex)
                        {
                            string error = ex.ToString();
                            mysDateS2 = DateTime.Now;
                        }
                        // The log takes the invoice timestamp mysDateS4 as DateAction, while the
                        // UPDATE below uses the server time mysDateS2, so the two tables can hold
                        // different times for one send.
                        string Strsql1 = "" +
                          "  INSERT INTO [SaleTbl_TaxSamaneh]" +
                          "([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                          "VALUES              ('" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "', '" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "', '3', '" + EscapeSqlEbtal(tax) + "', '" + EscapeSqlEbtal(txtresultEbtal.Text.Trim()) + "', '" + FlagStatus.ToString() + "', '" + mysDateS4.ToString() + "', '" + EscapeSqlEbtal(txtsendEbtal.Text) + "', '" + NumberCreateOrEditOrEbtal.ToString() + "', '" + EscapeSqlEbtal(txtErrorEbtal.Text.Trim()) + "')";
                        sqlCon.Execute(Strsql1);
                        if (FlagStatus == 3)
                        {

                        }
                        else
                        {
                            // Since FlagSendData stays 1, any result other than FAILED, including
                            // an unrecognised status text, marks the master row with SendDataToTax
                            // 1.
                            Strsql1 = " UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + EscapeSqlEbtal(Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value)) + "',SendDataToTax='" + FlagSendData.ToString() + "',DateSendDataToTax='" + mysDateS2.ToString() + "' where NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                            sqlCon.Execute(Strsql1);
                        }
                    }

                }
                // طرف فروش واسط 
                if (BLLMelveto.GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                {
                    // When GlobalStrKindOLgoFactorToTax is 4, the kind-1 and kind-2 flows run
                    // again with one addition to each header: Crn, taken from the
                    // NumberFixPaymanKari cell. In this kind-1 block Inp is the global itself, so
                    // its value is 4. Apart from Crn, header1 and header2 differ in the same way
                    // as in the block above.
                    if (BLLMelveto.GlobalParameter.GlobalStrKindFactorToTax == 1)
                    {
                        // هدر تابع در صرت اجرا شدن باید ارسال شود 
                        InvoiceHeaderDto header1 = new()
                        {
                            Inty = 1,
                            Inp = BLLMelveto.GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageInvoli).PadLeft(10, '0'),
                            Ins = 3,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeEgtesadi"].Value),
                            Tob = BuyType,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value),
                            Tadis = (Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value)),
                            Tvam = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEbtal.Rows[ii].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixDateS4,
                            Indati2m = UnixDateS4,
                            Taxid = StrTaxID,
                            Irtaxid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeShbehCoust"].Value),
                            Sbc = BLLMelveto.GlobalParameter.GlobalStrCompanyShobeh,
                        };
                        // هدر تابع در صورت ابطال با فروش شماره اشتباه شده یا ابطال کامل باید ارسال شود 
                        InvoiceHeaderDto header2 = new()
                        {
                            Inty = 1,
                            Inp = BLLMelveto.GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", NumberPageInvoli).PadLeft(10, '0'),
                            Ins = 3,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value),
                            Tadis = (Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value)),
                            Tvam = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEbtal.Rows[ii].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixDateS4,
                            Indati2m = UnixDateS4,
                            Taxid = StrTaxID,
                            Irtaxid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeShbehCoust"].Value),
                            Sbc = BLLMelveto.GlobalParameter.GlobalStrCompanyShobeh,
                        };
                        // بر اساس انتخاب ابطالی یا تصحیحی یا حذفی هدر را ارسال میکنیم
                        if (ty == 1)
                        {
                            // ابطال  کلی و حذف فاکتور
                            txtHederEbtal.Text = header1.ToString();
                        }
                        else
                        {
                            // As in the other kind-1 block, ty 1 shows header1 and any other ty
                            // shows header2. The ty test at the send step uses the same rule.
                            txtHederEbtal.Text = header2.ToString();
                        }

                        // آیتم تابع در صرت اجرا شدن باید ارسال شود 
                        GridDetailFactorEbtal.Rows.Clear();
                        string StrSqlDetail;
                        StrSqlDetail = "";
                        // نحوه فراخوانی بدنه به دو نحو است که بر 
                        // اساس قابلیت تعریف شدن کد مالیاتی در قسمت 
                        // واحد شمارش کالا عمل میکنیم
                        if (StrControlNameKala == 0)
                        {
                            // The two detail queries here are the same as in the other blocks,
                            // eight copies in all, so a change to the join or filter has to be
                            // made in each of them.
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax " +
                                       "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                      " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                      " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                       "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                            EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                           "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax " +
                                       "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                      " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                      " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                       "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                            EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                           "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        drd = sqlCon.ExecuteReader(StrSqlDetail);
                        Boolean chk = false;
                        int RowDetail = 0;
                        while (drd.Read())
                        {
                            chk = false;
                            // This block tests only for DBNull and zero. Blank text reaches
                            // Convert.ToInt32, which throws FormatException for it.
                            if (drd["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (Convert.ToInt32(drd["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (chk == false)
                            {
                                RowDetail = GridDetailFactorEbtal.Rows.Add();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["code_product"].Value = drd["Barcode3"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["des_item"].Value = drd["Name_Item"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["qty"].Value = drd["qty"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["rate"].Value = Convert.ToInt64(drd["rate"]);
                                // Amounts go into the cells as text through ToString and are read
                                // back with Convert.ToDecimal when the body is built. Both steps
                                // use the current culture, so the stored text and its parse match
                                // on one machine.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTakhfif"].Value = drd["MonyTakhfif"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarez"].Value = drd["MonyAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTax"].Value = drd["MonyTax"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["OtherAvarez"].Value = drd["OtherAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["NerkhArzeshAfzodeh"].Value = drd["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["FLAG_UNIT"].Value = drd["CodeItemTax"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                // For a helper total of 500,000, no discount and a tax amount of
                                // 45,000, MonyPay is 545,000.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));

                            }
                        }
                        drd.Close();
                        // تابع بدنه تابع در صورت اجرا شدن باید ایجاد شود 
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        // This body includes Cop and Vop, as in the other kind-1 block.
                        for (int i2 = 0; i2 < GridDetailFactorEbtal.Rows.Count; i2++)
                        {
                            InvoiceBodyDto InvoiceBody = new()
                            {
                                Sstid = GridDetailFactorEbtal.Rows[i2].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEbtal.Rows[i2].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEbtal.Rows[i2].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyPay"].Value),
                                Cop = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["sahmeNagdiAsPay"].Value),
                                Vop = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            };
                            ObjBody.Add(InvoiceBody);
                        }
                        // تابع پرداخت تابع در صورت اجرا شدن باید ارسال شود 
                        PaymentDto payments = new PaymentDto()
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };
                        List<InvoiceDto> items;
                        // ty 1 sends header1, with Crn, Tinb from CodeEgtesadi and Tob from
                        // BuyType. Any other value sends header2, with Crn, Bid, Bpc and Tob 1.
                        if (ty == 1)
                        {
                            items = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = ObjBody,
                                    Header = header1,
                                    Payments = new List<PaymentDto> {payments}
                                },
                            };
                            var StrResult = TaxApiService.Instance.TaxApis.SendInvoices(items.ToList());
                            // The sleep again sits between the send and the status read done by
                            // buttonOkSend_Click.
                            System.Threading.Thread.Sleep(10000);
                            var listP = StrResult.Body.Result.ToList();
                            txtsendEbtal.Text = (listP[0].ReferenceNumber.ToString());
                            items.Clear();
                        }
                        else
                        {
                            items = new List<InvoiceDto>
                            {
                                new InvoiceDto
                                {
                                    Body = ObjBody,
                                    Header = header2,
                                    Payments = new List<PaymentDto> {payments}
                                },
                            };
                            var StrResult = TaxApiService.Instance.TaxApis.SendInvoices(items.ToList());
                            System.Threading.Thread.Sleep(10000);
                            var listP = StrResult.Body.Result.ToList();
                            txtsendEbtal.Text = (listP[0].ReferenceNumber.ToString());
                            items.Clear();
                        }
                        ObjBody.Clear();
                        // برگشت سریع اطلاعات و ثبت در بانک اطلاعاتی
                        buttonOkSend_Click(null, null);
                        // The status mapping, pending-grid entries and log insert follow the
                        // kind-1 block above line for line.
                        Int16 FlagStatus = 1;
                        Int16 FlagSendData = 1;
                        int RowPending = 0;
                        // FAILED sets status 3 and still produces a log row. Only the master-table
                        // UPDATE is skipped for it.
                        if (txtresultEbtal.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEbtal.Visible = true;
                            txtHederEbtal.Visible = true;
                            FlagStatus = 3;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "PENDING")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "IN_PROGRESS")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "SUCCESS")
                        {
                            FlagStatus = 1;
                            FlagSendData = 1;
                        }
                        if (txtresultEbtal.Text.Trim() == "NOT_FOUND")
                        {
                            FlagStatus = 6;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text.Trim();
                        }
                        // The pending grid, shared with the other three blocks, is shown once it
                        // holds any entry.
                        if (GridPENDINGEbtal.Rows.Count != 0)
                        {
                            GridPENDINGEbtal.Visible = true;
                        }
                        DateTime mysDateS1;
                        // If reading the server clock fails, the local clock is used here too.
                        try
                        {
                            string serverDate = ObjTime.DateTimeserver();
                            mysDateS1 = Convert.ToDateTime(serverDate);
                        }
                        catch (Exception ex)
                        {
                            string error = ex.ToString();
                            mysDateS1 = DateTime.Now;
                        }
                        // The log row records KindAction '3', the new tax ID and the number
                        // fetched for this row, the same as in the other blocks.
                        string Strsql1 = "" +
                          "  INSERT INTO [SaleTbl_TaxSamaneh]" +
                          "([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                          "VALUES              ('" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "', '" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "', '3', '" + EscapeSqlEbtal(tax) + "', '" + EscapeSqlEbtal(txtresultEbtal.Text.Trim()) + "', '" + FlagStatus.ToString() + "', '" + mysDateS4.ToString() + "', '" + EscapeSqlEbtal(txtsendEbtal.Text) + "', '" + NumberCreateOrEditOrEbtal.ToString() + "', '" + EscapeSqlEbtal(txtErrorEbtal.Text.Trim()) + "')";
                        sqlCon.Execute(Strsql1);
                        if (FlagStatus == 3)
                        {

                        }
                        else
                        {
                            // The UPDATE writes the older Taxid cell as TaxIdRefrence together
                            // with the server time.
                            Strsql1 = " UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + EscapeSqlEbtal(Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value)) + "',SendDataToTax='" + FlagSendData.ToString() + "',DateSendDataToTax='" + mysDateS1.ToString() + "' where NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                            sqlCon.Execute(Strsql1);

                        }
                    }
                    // In kind 2 with the global at 4, Inp is set to 1, not 4, even though this
                    // block runs only when the global is 4. The header still carries Crn from
                    // NumberFixPaymanKari. Setm and Cap follow the other kind-2 block: 1 and the
                    // full kol_pric.
                    if (BLLMelveto.GlobalParameter.GlobalStrKindFactorToTax == 2)
                    {
                        // هدر تابع در صرت اجرا شدن باید ارسال شود 
                        InvoiceHeaderDto header1 = new()
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", NumberPageInvoli).PadLeft(10, '0'),
                            Ins = 3,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeEgtesadi"].Value)
                            ,
                            Bpc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value),
                            Tadis = (Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyTakhfif"].Value)),
                            Tvam = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyAvarezAndTax"].Value),
                            Todam = 0,
                            Tbill = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["MonyPay"].Value),
                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEbtal.Rows[ii].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = UnixDateS4,
                            Indati2m = UnixDateS4,
                            Taxid = StrTaxID,
                            Irtaxid = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["CodeShbehCoust"].Value),
                            Sbc = BLLMelveto.GlobalParameter.GlobalStrCompanyShobeh,
                        };
                        // Kind 2 has a single header, so the displayed header and the sent header
                        // are the same.
                        txtHederEbtal.Text = header1.ToString();
                        // آیتم تابع در صرت اجرا شدن باید ارسال شود 
                        GridDetailFactorEbtal.Rows.Clear();
                        string StrSqlDetail = "";
                        if (StrControlNameKala == 0)
                        {
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax " +
                                          "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                         " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                         " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                          "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                               EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                              "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlDetail = "SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax " +
                                          "FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN" +
                                                         " dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN" +
                                                         " dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  " +
                                                          "WHERE a.NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" +
                                               EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["coustcode"].Value.ToString()) +
                                              "' and a.datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                        }
                        // Like the kind-1 loops, this reader loop tests CodeItemTax only for
                        // DBNull and zero before adding a line.
                        drd = sqlCon.ExecuteReader(StrSqlDetail);
                        Boolean chk = false;
                        int RowDetail = 0;
                        while (drd.Read())
                        {
                            chk = false;
                            // A null CodeItemTax ends the handler here, after any earlier master
                            // rows have already been sent and logged.
                            if (drd["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (Convert.ToInt32(drd["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + drd["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                chk = true;
                                drd.Close();
                                return;
                            }
                            if (!chk)
                            {
                                RowDetail = GridDetailFactorEbtal.Rows.Add();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["code_product"].Value = drd["Barcode3"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["des_item"].Value = drd["Name_Item"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["qty"].Value = drd["qty"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["rate"].Value = Convert.ToInt64(drd["rate"]);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTakhfif"].Value = drd["MonyTakhfif"].ToString();
                                // Discounted total = helper total − stored discount; with 700,000
                                // and 50,000 it is 650,000.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarez"].Value = drd["MonyAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyTax"].Value = drd["MonyTax"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToString(drd["NumberBach"])).ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["kol_pric"].Value) - Convert.ToDecimal(drd["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEbtal.Rows[RowDetail].Cells["MonyAvarezAndTax"].Value);
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["OtherAvarez"].Value = drd["OtherAvarez"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["NerkhArzeshAfzodeh"].Value = drd["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["FLAG_UNIT"].Value = drd["CodeItemTax"].ToString();
                                // These cells need the master amounts to be non-negative, because
                                // of the UInt64 conversion.
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));
                                GridDetailFactorEbtal.Rows[RowDetail].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(drd["NumberPage"]), Convert.ToDouble(drd["rate"]), Convert.ToDouble(drd["qty"]), Convert.ToString(drd["code_product"]), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEbtal.Rows[ii].Cells["kol_pric"].Value), Convert.ToString(drd["NumberBach"]));

                            }
                        }
                        drd.Close();
                        // تابع بدنه تابع در صورت اجرا شدن باید ایجاد شود 
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        // As in the other kind-2 block, the body items have no Cop or Vop.
                        for (int i2 = 0; i2 < GridDetailFactorEbtal.Rows.Count; i2++)
                        {
                            InvoiceBodyDto InvoiceBody = new()
                            {
                                Sstid = GridDetailFactorEbtal.Rows[i2].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEbtal.Rows[i2].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEbtal.Rows[i2].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["qty"].Value),
                                Fee = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["rate"].Value),
                                Prdis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kol_pric"].Value),
                                Dis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyTakhfif"].Value),
                                Adis = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["kolMonyWithTakhfif"].Value),
                                Vra = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["NerkhArzeshAfzodeh"].Value),
                                Vam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyAvarezAndTax"].Value),
                                Tsstam = Convert.ToDecimal(GridDetailFactorEbtal.Rows[i2].Cells["MonyPay"].Value)
                            };
                            ObjBody.Add(InvoiceBody);
                        }
                        // تابع پرداخت تابع در صورت اجرا شدن باید ارسال شود 
                        PaymentDto payments = new PaymentDto()
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };
                        List<InvoiceDto> items = new List<InvoiceDto>
                        {
                        new InvoiceDto
                        {
                            Body = ObjBody,
                                Header = header1,
                                Payments = new List<PaymentDto> {payments}
                            },
                        };
                        // One invoice, a ten-second blocking sleep, then the first result's
                        // reference number, as in the other blocks.
                        var StrResult = TaxApiService.Instance.TaxApis.SendInvoices(items.ToList());
                        System.Threading.Thread.Sleep(10000);
                        var listP = StrResult.Body.Result.ToList();
                        txtsendEbtal.Text = (listP[0].ReferenceNumber.ToString());
                        items.Clear();
                        ObjBody.Clear();
                        // برگشت سریع اطلاعات و ثبت در بانک اطلاعاتی
                        buttonOkSend_Click(null, null);
                        // The status handling matches the other three blocks: FAILED 3, PENDING
                        // and IN_PROGRESS 2, SUCCESS 1, NOT_FOUND 6.
                        Int16 FlagStatus = 1;
                        Int16 FlagSendData = 1;
                        int RowPending = 0;
                        if (txtresultEbtal.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEbtal.Visible = true;
                            txtHederEbtal.Visible = true;
                            FlagStatus = 3;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "PENDING")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "IN_PROGRESS")
                        {
                            FlagStatus = 2;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text;
                        }
                        if (txtresultEbtal.Text.Trim() == "SUCCESS")
                        {
                            FlagStatus = 1;
                            FlagSendData = 1;
                        }
                        if (txtresultEbtal.Text.Trim() == "NOT_FOUND")
                        {
                            FlagStatus = 6;
                            FlagSendData = 1;
                            RowPending = GridPENDINGEbtal.Rows.Add();
                            GridPENDINGEbtal.Rows[RowPending].Cells["Radif"].Value = RowPending + 1;
                            GridPENDINGEbtal.Rows[RowPending].Cells["NumberPage"].Value = GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEbtal.Rows[RowPending].Cells["RefrencNumber"].Value = txtsendEbtal.Text.Trim();
                        }
                        if (GridPENDINGEbtal.Rows.Count != 0)
                        {
                            GridPENDINGEbtal.Visible = true;
                        }
                        DateTime mysDateS2;
                        try
                        {
                            string serverDate = ObjTime.DateTimeserver();
                            mysDateS2 = Convert.ToDateTime(serverDate);
                        }
                        catch (Exception ex)
                        {
                            string error = ex.ToString();
                            mysDateS2 = DateTime.Now;
                        }
                        // The log row is written whatever the status, using the invoice timestamp
                        // as DateAction.
                        string Strsql1 = "" +
                          "  INSERT INTO [SaleTbl_TaxSamaneh]" +
                          "([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) " +
                          "VALUES              ('" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "', '" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "', '3', '" + EscapeSqlEbtal(tax) + "', '" + EscapeSqlEbtal(txtresultEbtal.Text.Trim()) + "', '" + FlagStatus.ToString() + "', '" + mysDateS4.ToString() + "', '" + EscapeSqlEbtal(txtsendEbtal.Text) + "', '" + NumberCreateOrEditOrEbtal.ToString() + "', '" + EscapeSqlEbtal(txtErrorEbtal.Text.Trim()) + "')";
                        sqlCon.Execute(Strsql1);
                        // As elsewhere, a FAILED status leaves the master row untouched.
                        if (FlagStatus == 3)
                        {

                        }
                        else
                        {
                            Strsql1 = " UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + EscapeSqlEbtal(Convert.ToString(GridMasterFactorEbtal.Rows[ii].Cells["Taxid"].Value)) + "',SendDataToTax='" + FlagSendData.ToString() + "',DateSendDataToTax='" + mysDateS2.ToString() + "' where NumberPage='" + EscapeSqlEbtal(GridMasterFactorEbtal.Rows[ii].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + EscapeSqlEbtal(BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";
                            sqlCon.Execute(Strsql1);
                        }

                    }
                }

            }

            // Reached only when the loop finishes without an early return. The message appears
            // even if some rows came back FAILED or NOT_FOUND; those rows are listed in the
            // pending grid, which stays as it is.
            MessageBox.Show("عملیات ارسال انجام شد");
            // Clearing the master grid means a second click sends nothing until rows are loaded
            // again. The detail and pending grids are not cleared.
            GridMasterFactorEbtal.Rows.Clear();
        }
    }
}
