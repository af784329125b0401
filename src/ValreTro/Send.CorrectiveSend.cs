/*
 * Sends corrective invoices to the tax service, one for each row of GridMasterFactorEdit, and
 * records each outcome in the local database. For every master row, button9_Click works out the
 * invoice kind from the buyer type codes and builds a date, an epoch and a new tax id. It reads
 * the invoice's detail lines through one BLLMelveto.DAL instance into GridDetailFactorEdit, maps
 * them to InvoiceBodyDto items and submits one InvoiceDto through TaxApiService. After a fixed
 * wait it calls button8_Click, reads the status word left in txtresultEdit, inserts a row into
 * SaleTbl_TaxSamaneh and, unless the status is FAILED, updates SaleTbl_OutSale_Master. Four
 * near-identical branches cover the two values of GlobalParameter.GlobalStrKindFactorToTax, with
 * Crn filled only when GlobalStrKindOLgoFactorToTax is 4. QuoteSqlText escapes the free-text
 * values put into those SQL strings.
 */
using System;
using System.Linq;
using BLLMelveto;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each apostrophe, so
        /// it's becomes it''s. A null value becomes an empty string, which the INSERT statements
        /// then write as ''. It is applied only to the three text-box values of the log INSERT;
        /// every other value is concatenated as it stands.
        /// </summary>
        private static string QuoteSqlText(string value)
        {
            // Replace doubles every apostrophe, so two adjacent apostrophes become four and the
            // literal still ends only at its closing quote.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Handles the corrective-send button. It processes the rows of GridMasterFactorEdit in
        /// grid order, with one network call and two database writes per row. Several paths return
        /// early, for an export sale flag or a missing unit tax code. Rows processed before such a
        /// return stay sent and logged, and later rows are not touched. All of this runs inside a
        /// Form click handler, so the form is unresponsive for at least ten seconds per invoice.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            txtresultEdit.Text = "";
            // GridPENDINGEdit is cleared only here, once per click, so the pending and failed rows
            // it collects accumulate across every invoice handled in this click.
            GridPENDINGEdit.Rows.Clear();
            GridPENDINGEdit.Visible = false;
            // This single DAL instance serves every query and command in the loop. The reader
            // obtained from it is closed explicitly after each detail query, including on the
            // early-return paths.
            BLLMelveto.DAL.DAL ObjDAL = new BLLMelveto.DAL.DAL();
            SqlDataReader MyDataReader;
            string StrRefrence = "";
            // Buyer type codes of the current master row. Together they decide StrKindFactor and
            // the global invoice kind, and the first code alone chooses which header variant a
            // normal-kind invoice sends.
            Int16 StrHCKharidarTypeCodeEdit = 0, StrHCKharidarType1CodeEdit = 0;

            // timeobjEdit provides the server clock twice per row: for the invoice date when the
            // working year is current, and for the DateAction value written to the database.
            BLLMelveto.Time timeobjEdit = new BLLMelveto.Time();
            List<InvoiceBodyDto> ObjBodyList = new List<InvoiceBodyDto>();

            // Each pass handles one master row completely before the next begins: detail read,
            // send, status read, log insert and master update. A failure partway through therefore
            // leaves earlier invoices both sent and recorded.
            for (int i = 0; i < GridMasterFactorEdit.Rows.Count; i++)
            {
                // The per-invoice outputs are cleared so that the status, error and header text
                // read later belong to this row and not to the previous one.
                StrRefrence = "";
                txtresultEdit.Text = "";
                txtErrorEdit.Text = "";
                txtHederEdit.Text = "";

                // NumberPage identifies the invoice. Its trimmed text becomes Inno, and the raw
                // value filters the detail query and keys the log row and the master update. A
                // null cell makes ToString throw here.
                string StrNumberPageEdit = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                // Convert.ToInt16 turns a null cell into 0 but throws on DBNull or on text that is
                // not a number in Int16 range.
                StrHCKharidarTypeCodeEdit = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["HCKharidarTypeCode"].Value);
                StrHCKharidarType1CodeEdit = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["HCKharidarType1Code"].Value);
                // StrKindFactor is used only as Tob of the HederFactorEdit header variant. It
                // starts at 2, becomes 3 when the first code is 2, and becomes 1 when the codes
                // are 0 and 5. These two tests cannot both hold, so their order does not matter.
                // Example: codes 2 and 8 give 3.
                Int16 StrKindFactor = 2;
                if (StrHCKharidarTypeCodeEdit == 2)
                {
                    StrKindFactor = 3;
                }
                // This shared global selects the invoice-kind branch further down. Codes 0 and 8
                // give 2, the Inty 2 branch, and every other pair gives 1. It is rewritten for
                // every row, so the branch taken always follows the current row's codes. Example:
                // codes 0 and 5 give 1, with StrKindFactor 1.
                if (StrHCKharidarTypeCodeEdit == 0 && StrHCKharidarType1CodeEdit == 8)
                {
                    GlobalParameter.GlobalStrKindFactorToTax = 2;
                }
                else
                {
                    GlobalParameter.GlobalStrKindFactorToTax = 1;
                }
                if (StrHCKharidarTypeCodeEdit == 0 && StrHCKharidarType1CodeEdit == 5)
                {
                    StrKindFactor = 1;
                }
                // A FlagKindSaleInOrOut value of 2 ends the whole click with a message before
                // anything is built or sent for this row. Rows earlier in the grid have already
                // been sent and logged, and later rows are never reached.
                Int16 StrKindInOutIdar = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["FlagKindSaleInOrOut"].Value);
                if (StrKindInOutIdar == 2)
                {
                    MessageBox.Show("امکان صدور صورت حساب اصلاحی برای فاکتور صادراتی تمی باشد لطفا ابطال و مجددا ارسال نمایید");
                    return;
                }

                //تولید شماره سریال فاکتور و یونیک کد فاکتور

                BLLMelveto.Time ObjTime = new BLLMelveto.Time();
                // ObjFind converts a Persian date string into a DateTime for the past-working-year
                // case below.
                BLLMelveto.FuncFindTafzillOrMoeen ObjFind = new BLLMelveto.FuncFindTafzillOrMoeen();
                // The current Persian year is compared, as a string, with the working year held in
                // GlobalParameter.StrDateExe to choose the invoice date.
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
                int year = pc.GetYear(DateTime.Now);
                string StrDesclear = "";
                Int64 StrMaxNumberPageCreateTaxEditOrEbtal = 0;
                string StrNumberPageConvert = "";
                // One serial is fetched per invoice, before any sending. The same number goes into
                // the tax id generator and into the NumberPageCreateTaxEditOrEbtal column of the
                // log row, so the log records the serial behind StrTaxid.
                StrMaxNumberPageCreateTaxEditOrEbtal = FuncMaxNumberPageCreateTaxEditOrEbtal();
                // The trimmed page number becomes Inno in every header. string.Format with {0:X}
                // leaves a string argument unchanged, because format specifiers only act on
                // formattable types such as numbers. PadLeft then fills it to ten characters, so
                // 4521 becomes 0000004521, and a value already ten or more characters long is kept
                // whole.
                StrNumberPageConvert = StrNumberPageEdit.Trim();
                string StrDateExe = "";
                string StrTimeExe = "";
                string StrDateShmsiExe = "";
                // With checkBox1 clear, the invoice date is either a year-end value for a past
                // working year or the server clock. With checkBox1 set, it is the row's saved date
                // combined with a time from FuncInsertTime.
                if (checkBox1.Checked == false)
                {
                    // When the working year differs from the current Persian year, the date is
                    // fixed at day 28 of month 12 of that working year. It is converted to a
                    // Gregorian DateTime and then formatted as yyyy-MM-dd HH:mm:ss, so
                    // Convert.ToDateTime below can read it back.
                    if (GlobalParameter.StrDateExe != year.ToString())
                    {
                        DateTime DateShamsi1 = Convert.ToDateTime(ObjFind.PersianDateStringToDateTime(GlobalParameter.StrDateExe + "/12/28").ToString());
                        StrDateShmsiExe = DateShamsi1.ToString("yyyy-MM-dd HH:mm:ss");
                        StrDateExe = StrDateShmsiExe;
                    }
                    else
                    {
                        // For the current working year, the server date-time string is used
                        // unchanged. Convert.ToDateTime below must be able to parse it under the
                        // machine's culture, otherwise the click throws.
                        StrDateExe = timeobjEdit.DateTimeserver();
                    }
                }
                else
                {
                    StrTimeExe = FuncInsertTime();
                    // Takes the first ten characters of DateSave, which are expected to be a full
                    // date such as yyyy/MM/dd, and appends the generated time. A cell shorter than
                    // ten characters makes Substring throw.
                    StrDateExe = GridMasterFactorEdit.Rows[i].Cells["DateSave"].Value.ToString().Trim().Substring(0, 10) + " " + StrTimeExe;
                }
                // Parsed under the current culture. This single value feeds both the tax id and
                // Indatim, so the two always describe the same moment.
                DateTime DateShamsi = Convert.ToDateTime(StrDateExe);
                // Converts the date to milliseconds since the Unix epoch for Indatim. Unless the
                // parsed string carried an offset, the DateTimeOffset constructor applies the
                // machine's local offset, so the same wall-clock time gives different epochs on
                // machines in different time zones.
                long epoch = new DateTimeOffset(DateShamsi).ToUnixTimeMilliseconds();

                // Generates a new tax id for this corrective invoice from the fiscal id, the
                // serial above and the same date used for Indatim. It goes into each header's
                // Taxid field, while the master row's existing Taxid cell goes into Irtaxid.
                string StrTaxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, StrMaxNumberPageCreateTaxEditOrEbtal, DateShamsi);
                // StrRefrence keeps the new tax id for the TaxId column of the log row written
                // after the send.
                StrRefrence = StrTaxid;

                double StrMonyzvarezEdit = 0.0;
                double StrMonyTaxEdit = 0.0;
                decimal StrMonyAvarezAndTaxEdit = 0;

                StrMonyzvarezEdit = ControlZvarez(GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString());
                StrMonyTaxEdit = ControlTax(GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString());
                StrMonyAvarezAndTaxEdit = Convert.ToDecimal(StrMonyTaxEdit + StrMonyzvarezEdit);



                //فروشنده فاکتور                           
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax != 4)
                {
                    // The enclosing block handles every GlobalStrKindOLgoFactorToTax value except
                    // 4, and the block further down handles 4; they differ only in that the second
                    // fills Crn. Inside each block, GlobalStrKindFactorToTax, set to 1 or 2 above,
                    // picks the branch. This one is kind 1: Inty 1, with Inp taken from the
                    // global.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 1)//فاکتور فروش معمولی
                    {
                        //فروشنده فاکتور
                        InvoiceHeaderDto HederFactorEdit = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", StrNumberPageConvert).PadLeft(10, '0'),
                            Ins = 2,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tob = StrKindFactor,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = epoch,
                            Taxid = StrTaxid,
                            Irtaxid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeShbehCoust"].Value),
                            Bpc = GridMasterFactorEdit.Rows[i].Cells["CodePost"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // Two header variants are built and only one is sent. HederFactorEdit,
                        // just above, puts CodeEgtesadi in Tinb, has no Bid, and takes Tob from
                        // StrKindFactor. HederFactor puts CodeEgtesadi in Bid, NumberEgtesadi in
                        // Tinb, and fixes Tob at 1. Both carry Ins 2, the new Taxid, the master
                        // Taxid as Irtaxid, the same epoch, and Tadis as kol_pric minus
                        // MonyTakhfif, for example 1,000,000 − 50,000 = 950,000.
                        InvoiceHeaderDto HederFactor = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", StrNumberPageConvert).PadLeft(10, '0'),
                            Ins = 2,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = epoch,
                            Taxid = StrTaxid,
                            Irtaxid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // A first buyer code of 1 selects HederFactorEdit, and any other code
                        // selects HederFactor. The same test is repeated at send time below, so
                        // the header shown in txtHederEdit matches the one that is sent only while
                        // the two tests stay alike.
                        if (StrHCKharidarTypeCodeEdit == 1)
                        {
                            txtHederEdit.Text = HederFactorEdit.ToString();
                        }
                        else
                        {
                            txtHederEdit.Text = HederFactor.ToString();
                        }

                        //سبد خریدی و تعداد قلم

                        GridDetailFactorEdit.Rows.Clear();
                        string StrSqlS = "";
                        bool StrControl = false;
                        // StrControlNameKala chooses the item text. Value 0 reads
                        // product_info.Name_Item, and value 1 reads Des1Product under the same
                        // alias, so the loop can always read Name_Item. Any other value leaves the
                        // query text empty.
                        if (StrControlNameKala == 0)
                        {
                            // The inner joins omit, without any message, a detail line whose
                            // product (matched on code and stock) or unit row is missing. The
                            // WHERE clause ties lines to the master row through NumberPage,
                            // date_Factore, coustcode and GlobalDateExe.
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        // The reader is closed on every exit from the loop below: after the loop
                        // ends normally, and before each of the two early returns.
                        MyDataReader = ObjDAL.ExecuteReader(StrSqlS);
                        int k = 0;
                        // Each detail line is copied into GridDetailFactorEdit, which serves as
                        // the staging area the body list is built from afterwards. Cells hold text
                        // or numbers and are read back later with Convert.
                        while (MyDataReader.Read())
                        {
                            StrControl = false;
                            // A line whose unit has no CodeItemTax, whether NULL here or zero in
                            // the next test, ends the whole click. A message names the item, the
                            // reader is closed and the method returns before this invoice is sent.
                            // No log row is written for it, while earlier rows remain sent.
                            if (MyDataReader["CodeItemTax"]==DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای"+ MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            // This test comes after the NULL test because Convert.ToInt32 throws
                            // on DBNull.
                            if (Convert.ToInt32(MyDataReader["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (StrControl == false)
                            {
                                // Rows.Add returns the index of the new row, and that index is
                                // used to address its cells.
                                k = GridDetailFactorEdit.Rows.Add();
                                // Barcode3, not code_product, is what the body sends as Sstid.
                                // code_product is still passed to the calculation helpers as the
                                // line key.
                                GridDetailFactorEdit.Rows[k].Cells["code_product"].Value = MyDataReader["Barcode3"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["des_item"].Value = MyDataReader["Name_Item"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["qty"].Value = MyDataReader["qty"].ToString();
                                // The rate is rounded to a whole number for the grid and for Fee;
                                // Convert rounds halves to even, so 12.5 becomes 12. The helpers
                                // below, however, receive the unrounded rate as a double.
                                GridDetailFactorEdit.Rows[k].Cells["rate"].Value = Convert.ToInt64(MyDataReader["rate"]);
                                // The line's gross amount comes from
                                // MathKol_PriceFormDetailCATERForDetailGrid, keyed by page number,
                                // code_product and NumberBach as well as rate and qty, and is
                                // stored as text. kolMonyWithTakhfif and MonyPay read it back, so
                                // it has to be filled first.
                                GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                   Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTakhfif"].Value = MyDataReader["MonyTakhfif"].ToString();
                                // Net amount after discount, for example 1,000,000 − 50,000 =
                                // 950,000. It becomes Adis in the body.
                                GridDetailFactorEdit.Rows[k].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]);

                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarez"].Value = MyDataReader["MonyAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTax"].Value = MyDataReader["MonyTax"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                // ZaribArzshAfzodeh becomes Vra, the value-added rate. The
                                // value-added amount Vam comes from the helper two steps below
                                // rather than from this rate.
                                GridDetailFactorEdit.Rows[k].Cells["NerkhArzeshAfzodeh"].Value = MyDataReader["ZaribArzshAfzodeh"].ToString();
                                // The unit's CodeItemTax is stored in the FLAG_UNIT cell and sent
                                // as Mu. This is why a NULL or zero code had to stop the send
                                // above.
                                GridDetailFactorEdit.Rows[k].Cells["FLAG_UNIT"].Value = MyDataReader["CodeItemTax"].ToString();
                                // The value-added amount is recalculated by
                                // MathArzeshAfzodehFormDetailCATERForDetailGrid from the same line
                                // key, instead of being read from the row's MonyAvarez or MonyTax.
                                // It becomes Vam.
                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                // A NULL other-tax rate is stored as "0", so the later
                                // Convert.ToDecimal for Odr always gets a number.
                                if (MyDataReader["ZaribOtherAvarez"] == DBNull.Value)
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = "0";
                                }
                                else
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = MyDataReader["ZaribOtherAvarez"].ToString();
                                }

                                // DesOtherAvarez shows the same StaticVariable text that the body
                                // sends as Odt.
                                GridDetailFactorEdit.Rows[k].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                // Line total = gross − discount + value-added amount + other
                                // taxes, for example 1,000,000 − 50,000 + 95,000 + 0 = 1,045,000.
                                // It becomes Tsstam and reads the three cells filled above, so it
                                // must come after them.
                                GridDetailFactorEdit.Rows[k].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value);
                                // FuncSahmeNagdiAsPayDetail derives this line's cash share from
                                // the line key plus the invoice-level MonyCashOrLoan and kol_pric,
                                // so each line's share depends on totals of the whole invoice.
                                // Convert.ToUInt64 throws on a negative cell and rounds fractions
                                // to the nearest even whole number.
                                GridDetailFactorEdit.Rows[k].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));

                                // The value-added part of the cash share is computed from the same
                                // inputs and becomes Vop.
                                GridDetailFactorEdit.Rows[k].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));

                            }

                        }
                        // The reader is closed once all lines are staged. If the query returned no
                        // rows, the body list below is empty and the invoice is still sent without
                        // items.
                        MyDataReader.Close();

                        // One InvoiceBodyDto is built per staged grid row, in the order the lines
                        // were read. Every numeric cell is converted back to decimal here.
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        for (int h = 0; h < GridDetailFactorEdit.Rows.Count; h++)
                        {
                            InvoiceBodyDto InvoiceBody = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorEdit.Rows[h].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEdit.Rows[h].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEdit.Rows[h].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["qty"].Value),//تعداد
                                Fee = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["rate"].Value),//قیمت واحد
                                Prdis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kol_pric"].Value),//قیمت کل فروش
                                Dis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyTakhfif"].Value),//مبلغ تخفیف
                                Adis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kolMonyWithTakhfif"].Value),//مبلغ بعدازتخفیف
                                Vra = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkhArzeshAfzodeh"].Value),//نرخ ارزش افزوده
                                Vam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyAvarezAndTax"].Value),//مبلغ ارزش افزوده
                                Tsstam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyPay"].Value),//مبلغ کل
                                Cop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeNagdiAsPay"].Value),//سهم نقدی از پرداخت 
                                Vop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeArzeshAfzodehAsNagdi"].Value),//سهم ارزش افزوده دیگر پرداخت
                                Odam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["OtherAvarez"].Value),//سایر مالیات
                                Odr = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkheOtherAvarez"].Value),//نرخ سایر مالیات
                                Odt = StaticVariable.StrDesOtherAvarez//شرخ سایر مالیات
                            };
                            ObjBody.Add(InvoiceBody);
                        }

                        txtBody.Text = ObjBody.ToString();

                        // A single payment entry with every field null goes with each invoice.
                        PaymentDto ObjPayment = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };
                        // Repeats the buyer-code test of the display step, so the header sent is
                        // the one shown in txtHederEdit.
                        if (StrHCKharidarTypeCodeEdit == 1)
                        {

                            var invoices = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = ObjBody, Header = HederFactorEdit, Payments = new List<PaymentDto> { ObjPayment } }
                        };
                            // SendInvoices receives a one-item list. The status is read only after
                            // a fixed ten-second sleep, which blocks the form thread for that time
                            // on every invoice.
                            var response = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList());
                            System.Threading.Thread.Sleep(10000);
                            // Only the first result is read. Its ReferenceNumber goes into
                            // txtsendEdit, which is then logged as RefrencNumber and shown in
                            // GridPENDINGEdit. An empty result list makes the index throw.
                            var resultAsync = response.Body.Result.ToList();
                            txtsendEdit.Text = resultAsync[0].ReferenceNumber.ToString();
                            invoices.Clear();

                        }
                        else
                        {
                            var invoices = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = ObjBody, Header = HederFactor, Payments = new List<PaymentDto> { ObjPayment } }
                        };
                            var response = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList());
                            System.Threading.Thread.Sleep(10000);
                            var resultAsync = response.Body.Result.ToList();
                            txtsendEdit.Text = resultAsync[0].ReferenceNumber.ToString();
                            invoices.Clear();
                        }
                        ObjBody.Clear();
                        // button8_Click is called with null arguments. The status tests below read
                        // txtresultEdit and the log reads txtErrorEdit; both were cleared at the
                        // start of this row, so any text in them now comes from this call.
                        button8_Click(null, null);

                        // These defaults mean status 1 and action kind 2. If txtresultEdit holds
                        // none of the four words tested below, empty text included, the defaults
                        // stay, and the master row is updated just as for SUCCESS.
                        int IntStatusTaxEdit = 1, IntkindofactionEdit = 2;
                        int p3 = 0;
                        // FAILED sets status 3, shows a message naming the invoice, makes the
                        // error and header boxes visible and adds a GridPENDINGEdit row. The loop
                        // does not stop here and goes on to the next master row.
                        if (txtresultEdit.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEdit.Visible = true;
                            txtHederEdit.Visible = true;

                            IntStatusTaxEdit = 3;
                            p3 = GridPENDINGEdit.Rows.Add();
                            // Radif numbers GridPENDINGEdit rows from 1 across the whole click,
                            // since the grid is cleared only at the start.
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;

                        }
                        // PENDING and IN_PROGRESS are handled alike: status 2 and a
                        // GridPENDINGEdit row carrying the reference number. Unlike FAILED, these
                        // statuses still lead to the master-row update.
                        if (txtresultEdit.Text.Trim() == "PENDING")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        if (txtresultEdit.Text.Trim() == "IN_PROGRESS")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // SUCCESS keeps status 1 and action kind 2 and adds no row to
                        // GridPENDINGEdit.
                        if (txtresultEdit.Text.Trim() == "SUCCESS")
                        {
                            IntStatusTaxEdit = 1;
                            IntkindofactionEdit = 2;
                        }
                        // The grid becomes visible once it holds any row, whether from this
                        // invoice or from an earlier one in the same click.
                        if (GridPENDINGEdit.Rows.Count != 0)
                        {
                            GridPENDINGEdit.Visible = true;
                        }

                        DateTime DateSYS;
                        // DateAction comes from the server clock. If reading or parsing it throws,
                        // the local clock is used instead, so the log row is always written.
                        try
                        {
                            string StrDateServerEdit = timeobjEdit.DateTimeserver();
                            DateSYS = Convert.ToDateTime(StrDateServerEdit);
                        }
                        catch (Exception ex)
                        {
                            string StrErrorEdit = ex.ToString();
                            DateSYS = DateTime.Now;
                        }

                        // Every outcome is logged, FAILED included, with these values: page
                        // number, GlobalDateExe, action kind, new tax id, status word, status
                        // code, DateAction, reference number, serial and error text. DateAction is
                        // written with DateTime.ToString(), so its text format follows the machine
                        // culture.
                        string SqlStrEdit = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) VALUES
              ('" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"', '" + GlobalParameter.GlobalDateExe + @"', '"
                   + IntkindofactionEdit + @"', '"
                   + StrRefrence + @"', '"
                   + QuoteSqlText(txtresultEdit.Text.Trim()) + @"', '"
                   + IntStatusTaxEdit + @"', '"
                   + DateSYS.ToString() + @"', '"
                   + QuoteSqlText(txtsendEdit.Text) + @"', '"
                   + StrMaxNumberPageCreateTaxEditOrEbtal.ToString() + @"', '"
                   + QuoteSqlText(txtErrorEdit.Text.Trim()) + @"')";
                        ObjDAL.Execute(SqlStrEdit);
                        // For FAILED (status 3) only the log row exists. For status 1 or 2 the
                        // master row is also marked as sent.
                        if (IntStatusTaxEdit == 3)
                        {

                        }
                        else
                        {
                            // Marks the master row found by NumberPage and GlobalDateExe.
                            // TaxIdRefrence gets the grid row's Taxid, the value sent as Irtaxid
                            // rather than the new StrTaxid. SendDataToTax gets the action kind 2,
                            // and DateSendDataToTax gets the DateAction value.
                            SqlStrEdit = @" UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value) + @"',SendDataToTax='" + IntkindofactionEdit + @"',DateSendDataToTax='" + DateSYS.ToString() + @"' where NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"' and datesysexe='" + GlobalParameter.GlobalDateExe + @"' ";
                            ObjDAL.Execute(SqlStrEdit);
                        }
                    }
                    //فاکتور صادراتی
                    if (GlobalParameter.GlobalStrKindFactorToTax == 2)
                    {
                        // Kind 2 branch, reached with buyer codes 0 and 8. A single header is
                        // always sent: Inty 2, Inp fixed at 1, CodeEgtesadi as Bid, Tob 1, Setm 1,
                        // and Cap equal to the whole kol_pric instead of MonyCashOrLoan. Tinb and
                        // Insp are left unset, and neither the first buyer code nor StrKindFactor
                        // affects this header.
                        InvoiceHeaderDto HederFactorEdit = new InvoiceHeaderDto
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", StrNumberPageConvert).PadLeft(10, '0'),
                            Ins = 2,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyPay"].Value),
                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = epoch,
                            Taxid = StrTaxid,
                            Irtaxid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Bbc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // This branch shows its header in txtHeder. txtHederEdit keeps the empty
                        // text it was given at the start of the row.
                        txtHeder.Text = HederFactorEdit.ToString();
                        //سبد خریدی و تعداد قلم
                        GridDetailFactorEdit.Rows.Clear();
                        string StrSqlS = "";
                        bool StrControl = false;
                        // The item-text choice and the detail query are the same as in the kind 1
                        // branch, so the same lines are staged for this invoice.
                        if (StrControlNameKala == 0)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        // The reader is handled as in the kind 1 branch: closed after the loop and
                        // before each early return.
                        MyDataReader = ObjDAL.ExecuteReader(StrSqlS);
                        int k = 0;
                        while (MyDataReader.Read())
                        {
                            StrControl = false;
                            // A NULL or zero CodeItemTax again ends the whole click before this
                            // invoice is sent, and leaves no log row for it.
                            if (MyDataReader["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (Convert.ToInt32(MyDataReader["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (StrControl == false)
                            {
                                // Staging matches the kind 1 branch except for order. OtherAvarez
                                // is filled before MonyPay reads it, while NerkhArzeshAfzodeh and
                                // FLAG_UNIT are filled after MonyPay, which does not use them.
                                k = GridDetailFactorEdit.Rows.Add();
                                GridDetailFactorEdit.Rows[k].Cells["code_product"].Value = MyDataReader["Barcode3"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["des_item"].Value = MyDataReader["Name_Item"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["qty"].Value = MyDataReader["qty"].ToString();
                                // Fee again uses the rate rounded half-to-even, while the
                                // calculation helpers get the unrounded double.
                                GridDetailFactorEdit.Rows[k].Cells["rate"].Value = Convert.ToInt64(MyDataReader["rate"]);
                                GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTakhfif"].Value = MyDataReader["MonyTakhfif"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]);
                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarez"].Value = MyDataReader["MonyAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTax"].Value = MyDataReader["MonyTax"].ToString();
                                // The value-added amount is recalculated by the helper from the
                                // line key, as in the kind 1 branch, and becomes Vam.
                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                if (MyDataReader["ZaribOtherAvarez"] == DBNull.Value)
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = "0";
                                }
                                else
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = MyDataReader["ZaribOtherAvarez"].ToString();
                                }

                                GridDetailFactorEdit.Rows[k].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                // Line total = gross − discount + value-added + other taxes; with
                                // 2,000,000, 0, 180,000 and 20,000 that gives 2,200,000.
                                GridDetailFactorEdit.Rows[k].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value);

                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["NerkhArzeshAfzodeh"].Value = MyDataReader["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["FLAG_UNIT"].Value = MyDataReader["CodeItemTax"].ToString();
                                // The line cash shares still use the master row's MonyCashOrLoan,
                                // while this header's Cap uses kol_pric.
                                GridDetailFactorEdit.Rows[k].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                   Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));
                                GridDetailFactorEdit.Rows[k].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                               Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));
                            }

                        }
                        // Closing the reader here releases it before the body list is built and
                        // the send call is made.
                        MyDataReader.Close();

                        // One InvoiceBodyDto is built per staged grid row, with the same field
                        // mapping as the kind 1 branch.
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        for (int h = 0; h < GridDetailFactorEdit.Rows.Count; h++)
                        {
                            InvoiceBodyDto InvoiceBody = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorEdit.Rows[h].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEdit.Rows[h].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEdit.Rows[h].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["qty"].Value),//تعداد
                                Fee = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["rate"].Value),//قیمت واحد
                                Prdis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kol_pric"].Value),//قیمت کل فروش
                                Dis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyTakhfif"].Value),//مبلغ تخفیف
                                Adis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kolMonyWithTakhfif"].Value),//مبلغ بعدازتخفیف
                                Vra = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkhArzeshAfzodeh"].Value),//نرخ ارزش افزوده
                                Vam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyAvarezAndTax"].Value),//مبلغ ارزش افزوده
                                Tsstam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyPay"].Value),//مبلغ کل
                                Cop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeNagdiAsPay"].Value),//سهم نقدی از پرداخت 
                                Vop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeArzeshAfzodehAsNagdi"].Value),//سهم ارزش افزوده دیگر پرداخت
                                Odam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["OtherAvarez"].Value),//سایر مالیات
                                Odr = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkheOtherAvarez"].Value),//نرخ سایر مالیات
                                Odt = StaticVariable.StrDesOtherAvarez//شرخ سایر مالیات
                            };
                            ObjBody.Add(InvoiceBody);
                        }

                        txtBody.Text = ObjBody.ToString();

                        // As in every branch, a single payment entry with null fields goes with
                        // the invoice.
                        PaymentDto ObjPayment = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };

                        // Only one header exists in this branch, so no buyer-code test is made
                        // before sending.
                        var invoices = new List<InvoiceDto> {
                            new InvoiceDto { Body = ObjBody, Header = HederFactorEdit, Payments = new List<PaymentDto> { ObjPayment } }
                        };
                        var response = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList());
                        // The same fixed ten-second sleep blocks the form before the result is
                        // read.
                        System.Threading.Thread.Sleep(10000);
                        var resultAsync = response.Body.Result.ToList();
                        // The first result's ReferenceNumber goes to txtsendEdit, and an empty
                        // result list throws here.
                        txtsendEdit.Text = resultAsync[0].ReferenceNumber.ToString();
                        invoices.Clear();

                        ObjBody.Clear();
                        // button8_Click fills the status text that the tests below read, as in the
                        // kind 1 branch.
                        button8_Click(null, null);

                        // Without a recognised status word, the defaults 1 and 2 stay, and the
                        // master row is updated.
                        int IntStatusTaxEdit = 1, IntkindofactionEdit = 2;
                        int p3 = 0;
                        // FAILED sets status 3 and adds a pending row. It makes txtHederEdit
                        // visible, although this branch wrote its header to txtHeder.
                        if (txtresultEdit.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEdit.Visible = true;
                            txtHederEdit.Visible = true;

                            IntStatusTaxEdit = 3;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;

                        }
                        // PENDING gives status 2 and a pending-grid row holding the reference
                        // number.
                        if (txtresultEdit.Text.Trim() == "PENDING")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // IN_PROGRESS is treated exactly like PENDING.
                        if (txtresultEdit.Text.Trim() == "IN_PROGRESS")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // SUCCESS keeps status 1 and adds no pending row.
                        if (txtresultEdit.Text.Trim() == "SUCCESS")
                        {
                            IntStatusTaxEdit = 1;
                            IntkindofactionEdit = 2;
                        }
                        if (GridPENDINGEdit.Rows.Count != 0)
                        {
                            GridPENDINGEdit.Visible = true;
                        }


                        DateTime DateSYS;


                        // Server time is used for DateAction, with the local clock as the fallback
                        // when that call or the parse throws.
                        try
                        {
                            string StrDateServerEdit = timeobjEdit.DateTimeserver();
                            DateSYS = Convert.ToDateTime(StrDateServerEdit);
                        }
                        catch (Exception ex)
                        {
                            string StrErrorEdit = ex.ToString();
                            DateSYS = DateTime.Now;
                        }




                        // The log row has the same columns and values as in the kind 1 branch,
                        // with status word, reference number and error text escaped.
                        string SqlStrEdit = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) VALUES
              ('" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"', '" + GlobalParameter.GlobalDateExe + @"', '"
                   + IntkindofactionEdit + @"', '"
                   + StrRefrence + @"', '"
                   + QuoteSqlText(txtresultEdit.Text.Trim()) + @"', '"
                   + IntStatusTaxEdit + @"', '"
                   + DateSYS.ToString() + @"', '"
                   + QuoteSqlText(txtsendEdit.Text) + @"', '"
                   + StrMaxNumberPageCreateTaxEditOrEbtal.ToString() + @"', '"
                   + QuoteSqlText(txtErrorEdit.Text.Trim()) + @"')";
                        ObjDAL.Execute(SqlStrEdit);
                        // Only status 3 skips the master update; statuses 1 and 2 reach it.
                        if (IntStatusTaxEdit == 3)
                        {

                        }
                        else
                        {
                            // The master row gets the existing Taxid, action kind 2 and
                            // DateAction, filtered by NumberPage and GlobalDateExe.
                            SqlStrEdit = @" UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value) + @"',SendDataToTax='" + IntkindofactionEdit + @"',DateSendDataToTax='" + DateSYS.ToString() + @"' where NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"' and datesysexe='" + GlobalParameter.GlobalDateExe + @"' ";
                            ObjDAL.Execute(SqlStrEdit);
                        }

                    }
                }


                //فروشنده فاکتور
                if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                {
                    // Block for GlobalStrKindOLgoFactorToTax equal to 4, kind 1. The flow matches
                    // the kind 1 branch above, but Inp carries 4 and both header variants add Crn
                    // from NumberFixPaymanKari.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 1)//فاکتور فروش معمولی
                    {
                        //فروشنده فاکتور
                        InvoiceHeaderDto HederFactorEdit = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", StrNumberPageConvert).PadLeft(10, '0'),
                            Ins = 2,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tob = StrKindFactor,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = epoch,
                            Taxid = StrTaxid,
                            Irtaxid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeShbehCoust"].Value),
                            Bpc = GridMasterFactorEdit.Rows[i].Cells["CodePost"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // As before, HederFactor puts CodeEgtesadi in Bid, NumberEgtesadi in Tinb
                        // and fixes Tob at 1, while HederFactorEdit uses CodeEgtesadi as Tinb with
                        // Tob from StrKindFactor. Both carry Crn here.
                        InvoiceHeaderDto HederFactor = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalParameter.GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", StrNumberPageConvert).PadLeft(10, '0'),
                            Ins = 2,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactorEdit.Rows[i].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = epoch,
                            Taxid = StrTaxid,
                            Irtaxid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // A first buyer code of 1 shows HederFactorEdit and any other code shows
                        // HederFactor. The send step repeats this test.
                        if (StrHCKharidarTypeCodeEdit == 1)
                        {
                            txtHederEdit.Text = HederFactorEdit.ToString();
                        }
                        else
                        {
                            txtHederEdit.Text = HederFactor.ToString();
                        }


                        //سبد خریدی و تعداد قلم

                        GridDetailFactorEdit.Rows.Clear();
                        string StrSqlS = "";
                        bool StrControl = false;
                        // Value 0 reads Name_Item and value 1 reads Des1Product under that alias.
                        // Any other value leaves the query text empty.
                        if (StrControlNameKala == 0)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        // The detail lines of this master row are read, again without the lines
                        // whose product or unit row is missing.
                        MyDataReader = ObjDAL.ExecuteReader(StrSqlS);
                        int k = 0;
                        while (MyDataReader.Read())
                        {
                            StrControl = false;
                            // A NULL or zero CodeItemTax ends the click and closes the reader
                            // before returning.
                            if (MyDataReader["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (Convert.ToInt32(MyDataReader["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (StrControl == false)
                            {
                                // The staging order is the same as in the kind 1 branch: gross,
                                // net, taxes, rate, unit code, value-added amount, then MonyPay
                                // and the cash shares.
                                k = GridDetailFactorEdit.Rows.Add();
                                GridDetailFactorEdit.Rows[k].Cells["code_product"].Value = MyDataReader["Barcode3"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["des_item"].Value = MyDataReader["Name_Item"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["qty"].Value = MyDataReader["qty"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["rate"].Value = Convert.ToInt64(MyDataReader["rate"]);
                                GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                   Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTakhfif"].Value = MyDataReader["MonyTakhfif"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]);

                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarez"].Value = MyDataReader["MonyAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTax"].Value = MyDataReader["MonyTax"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["NerkhArzeshAfzodeh"].Value = MyDataReader["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["FLAG_UNIT"].Value = MyDataReader["CodeItemTax"].ToString();
                                // The value-added amount is recalculated from the line key, not
                                // read from the row.
                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                if (MyDataReader["ZaribOtherAvarez"] == DBNull.Value)
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = "0";
                                }
                                else
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = MyDataReader["ZaribOtherAvarez"].ToString();
                                }

                                GridDetailFactorEdit.Rows[k].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                // Line total = gross − discount + value-added + other taxes; it
                                // needs the three cells filled above.
                                GridDetailFactorEdit.Rows[k].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value);
                                // Cash shares are derived from the invoice-level MonyCashOrLoan
                                // and kol_pric, and a negative value in either cell throws.
                                GridDetailFactorEdit.Rows[k].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));

                                GridDetailFactorEdit.Rows[k].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));

                            }

                        }
                        // The reader is closed before the body list is built. An empty result set
                        // still leads to an invoice with no items.
                        MyDataReader.Close();

                        // One InvoiceBodyDto is built per staged grid row, with the same mapping
                        // as the other branches.
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        for (int h = 0; h < GridDetailFactorEdit.Rows.Count; h++)
                        {
                            InvoiceBodyDto InvoiceBody = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorEdit.Rows[h].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEdit.Rows[h].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEdit.Rows[h].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["qty"].Value),//تعداد
                                Fee = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["rate"].Value),//قیمت واحد
                                Prdis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kol_pric"].Value),//قیمت کل فروش
                                Dis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyTakhfif"].Value),//مبلغ تخفیف
                                Adis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kolMonyWithTakhfif"].Value),//مبلغ بعدازتخفیف
                                Vra = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkhArzeshAfzodeh"].Value),//نرخ ارزش افزوده
                                Vam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyAvarezAndTax"].Value),//مبلغ ارزش افزوده
                                Tsstam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyPay"].Value),//مبلغ کل
                                Cop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeNagdiAsPay"].Value),//سهم نقدی از پرداخت 
                                Vop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeArzeshAfzodehAsNagdi"].Value),//سهم ارزش افزوده دیگر پرداخت
                                Odam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["OtherAvarez"].Value),//سایر مالیات
                                Odr = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkheOtherAvarez"].Value),//نرخ سایر مالیات
                                Odt = StaticVariable.StrDesOtherAvarez//شرخ سایر مالیات
                            };
                            ObjBody.Add(InvoiceBody);
                        }

                        txtBody.Text = ObjBody.ToString();

                        // One payment entry with all fields null goes with the invoice.
                        PaymentDto ObjPayment = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };
                        // The same buyer-code test as the display step chooses which header is
                        // sent.
                        if (StrHCKharidarTypeCodeEdit == 1)
                        {

                            var invoices = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = ObjBody, Header = HederFactorEdit, Payments = new List<PaymentDto> { ObjPayment } }
                        };
                            // The send is followed by the fixed ten-second sleep before the result
                            // is read.
                            var response = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList());
                            System.Threading.Thread.Sleep(10000);
                            var resultAsync = response.Body.Result.ToList();
                            // Only the first result's reference number is kept, in txtsendEdit.
                            txtsendEdit.Text = resultAsync[0].ReferenceNumber.ToString();
                            invoices.Clear();

                        }
                        else
                        {
                            var invoices = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = ObjBody, Header = HederFactor, Payments = new List<PaymentDto> { ObjPayment } }
                        };
                            var response = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList());
                            System.Threading.Thread.Sleep(10000);
                            var resultAsync = response.Body.Result.ToList();
                            txtsendEdit.Text = resultAsync[0].ReferenceNumber.ToString();
                            invoices.Clear();
                        }
                        ObjBody.Clear();
                        // The status is fetched through button8_Click into the text boxes that
                        // were cleared for this row.
                        button8_Click(null, null);

                        // Without a recognised status word, the defaults 1 and 2 stay.
                        int IntStatusTaxEdit = 1, IntkindofactionEdit = 2;
                        int p3 = 0;
                        // FAILED sets status 3, shows a message and adds a pending row, but the
                        // loop continues with the next row.
                        if (txtresultEdit.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEdit.Visible = true;
                            txtHederEdit.Visible = true;

                            IntStatusTaxEdit = 3;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;

                        }
                        // PENDING gives status 2 with a pending-grid row.
                        if (txtresultEdit.Text.Trim() == "PENDING")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // IN_PROGRESS gives status 2 with a pending-grid row, like PENDING.
                        if (txtresultEdit.Text.Trim() == "IN_PROGRESS")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // SUCCESS keeps status 1 and adds no pending row.
                        if (txtresultEdit.Text.Trim() == "SUCCESS")
                        {
                            IntStatusTaxEdit = 1;
                            IntkindofactionEdit = 2;
                        }
                        // The pending grid is shown once it holds any row.
                        if (GridPENDINGEdit.Rows.Count != 0)
                        {
                            GridPENDINGEdit.Visible = true;
                        }

                        DateTime DateSYS;
                        // The local clock replaces server time if that call or the parse throws.
                        try
                        {
                            string StrDateServerEdit = timeobjEdit.DateTimeserver();
                            DateSYS = Convert.ToDateTime(StrDateServerEdit);
                        }
                        catch (Exception ex)
                        {
                            string StrErrorEdit = ex.ToString();
                            DateSYS = DateTime.Now;
                        }

                        // Every outcome is logged, with DateAction formatted by the machine
                        // culture and the three text values escaped.
                        string SqlStrEdit = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) VALUES
              ('" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"', '" + GlobalParameter.GlobalDateExe + @"', '"
                   + IntkindofactionEdit + @"', '"
                   + StrRefrence + @"', '"
                   + QuoteSqlText(txtresultEdit.Text.Trim()) + @"', '"
                   + IntStatusTaxEdit + @"', '"
                   + DateSYS.ToString() + @"', '"
                   + QuoteSqlText(txtsendEdit.Text) + @"', '"
                   + StrMaxNumberPageCreateTaxEditOrEbtal.ToString() + @"', '"
                   + QuoteSqlText(txtErrorEdit.Text.Trim()) + @"')";
                        ObjDAL.Execute(SqlStrEdit);
                        // Only status 3 skips the master update.
                        if (IntStatusTaxEdit == 3)
                        {

                        }
                        else
                        {
                            // The master row gets the existing Taxid as TaxIdRefrence, plus
                            // SendDataToTax 2 and the DateAction value.
                            SqlStrEdit = @" UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value) + @"',SendDataToTax='" + IntkindofactionEdit + @"',DateSendDataToTax='" + DateSYS.ToString() + @"' where NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"' and datesysexe='" + GlobalParameter.GlobalDateExe + @"' ";
                            ObjDAL.Execute(SqlStrEdit);
                        }
                    }
                    //فاکتور صادراتی
                    if (GlobalParameter.GlobalStrKindFactorToTax == 2)
                    {
                        // Kind 2 under value 4. The header is the same as in the earlier kind 2
                        // branch (Inp fixed at 1, Tob 1, Setm 1, Cap from kol_pric), plus Crn from
                        // NumberFixPaymanKari.
                        InvoiceHeaderDto HederFactorEdit = new InvoiceHeaderDto
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", StrNumberPageConvert).PadLeft(10, '0'),
                            Ins = 2,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["MonyPay"].Value),
                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactorEdit.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = 0,
                            Indatim = epoch,
                            Taxid = StrTaxid,
                            Irtaxid = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value),
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["NumberFixPaymanKari"].Value),
                            Bbc = Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // The header is shown in txtHeder, as in the other kind 2 branch.
                        txtHeder.Text = HederFactorEdit.ToString();
                        //سبد خریدی و تعداد قلم
                        GridDetailFactorEdit.Rows.Clear();
                        string StrSqlS = "";
                        bool StrControl = false;
                        // Same item-text choice as the other branches; a value other than 0 or 1
                        // leaves the query text empty.
                        if (StrControlNameKala == 0)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        if (StrControlNameKala == 1)
                        {
                            StrSqlS = @"
                            SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN
                                                                 dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN
                                                                 dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + "' and a.date_Factore='" + GridMasterFactorEdit.Rows[i].Cells["date_Factore"].Value.ToString() + "' and a.coustcode='" + GridMasterFactorEdit.Rows[i].Cells["coustcode"].Value.ToString() + "' and a.datesysexe='" + GlobalParameter.GlobalDateExe + "' ";
                        }
                        // The detail read is keyed by NumberPage, date_Factore, coustcode and
                        // GlobalDateExe.
                        MyDataReader = ObjDAL.ExecuteReader(StrSqlS);
                        int k = 0;
                        while (MyDataReader.Read())
                        {
                            StrControl = false;
                            // A NULL or zero CodeItemTax closes the reader and ends the whole
                            // click unsent.
                            if (MyDataReader["CodeItemTax"] == DBNull.Value)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (Convert.ToInt32(MyDataReader["CodeItemTax"]) == 0)
                            {
                                MessageBox.Show(" برای کالای" + MyDataReader["Name_Item"].ToString() + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                StrControl = true;
                                MyDataReader.Close();
                                return;
                            }
                            if (StrControl == false)
                            {
                                // As in the other kind 2 branch, OtherAvarez precedes MonyPay,
                                // while the rate and unit cells follow it.
                                k = GridDetailFactorEdit.Rows.Add();
                                GridDetailFactorEdit.Rows[k].Cells["code_product"].Value = MyDataReader["Barcode3"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["des_item"].Value = MyDataReader["Name_Item"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["qty"].Value = MyDataReader["qty"].ToString();
                                // The rounded rate is shown and sent as Fee, while the helpers get
                                // the unrounded double.
                                GridDetailFactorEdit.Rows[k].Cells["rate"].Value = Convert.ToInt64(MyDataReader["rate"]);
                                GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTakhfif"].Value = MyDataReader["MonyTakhfif"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]);
                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarez"].Value = MyDataReader["MonyAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["MonyTax"].Value = MyDataReader["MonyTax"].ToString();
                                // The value-added amount comes from the helper and becomes Vam.
                                GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                    Convert.ToString(MyDataReader["code_product"]), Convert.ToString(MyDataReader["NumberBach"])).ToString();
                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                if (MyDataReader["ZaribOtherAvarez"] == DBNull.Value)
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = "0";
                                }
                                else
                                {
                                    GridDetailFactorEdit.Rows[k].Cells["NerkheOtherAvarez"].Value = MyDataReader["ZaribOtherAvarez"].ToString();
                                }

                                GridDetailFactorEdit.Rows[k].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                // Line total = gross − discount + value-added + other taxes.
                                GridDetailFactorEdit.Rows[k].Cells["MonyPay"].Value = Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["kol_pric"].Value) - Convert.ToDecimal(MyDataReader["MonyTakhfif"]) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value);

                                GridDetailFactorEdit.Rows[k].Cells["OtherAvarez"].Value = MyDataReader["OtherAvarez"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["NerkhArzeshAfzodeh"].Value = MyDataReader["ZaribArzshAfzodeh"].ToString();
                                GridDetailFactorEdit.Rows[k].Cells["FLAG_UNIT"].Value = MyDataReader["CodeItemTax"].ToString();
                                // The cash share uses the invoice-level MonyCashOrLoan even though
                                // this header's Cap is kol_pric.
                                GridDetailFactorEdit.Rows[k].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                                   Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));
                                GridDetailFactorEdit.Rows[k].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(MyDataReader["NumberPage"]), Convert.ToDouble(MyDataReader["rate"]), Convert.ToDouble(MyDataReader["qty"]),
                               Convert.ToString(MyDataReader["code_product"]), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactorEdit.Rows[i].Cells["kol_pric"].Value), Convert.ToString(MyDataReader["NumberBach"]));
                            }

                        }
                        // The reader is closed once staging ends.
                        MyDataReader.Close();

                        // One InvoiceBodyDto is built per staged grid row.
                        List<InvoiceBodyDto> ObjBody = new List<InvoiceBodyDto>();
                        for (int h = 0; h < GridDetailFactorEdit.Rows.Count; h++)
                        {
                            InvoiceBodyDto InvoiceBody = new InvoiceBodyDto
                            {
                                Sstid = GridDetailFactorEdit.Rows[h].Cells["code_product"].Value.ToString().Trim(),
                                Sstt = GridDetailFactorEdit.Rows[h].Cells["des_item"].Value.ToString().Trim(),
                                Mu = Convert.ToString(GridDetailFactorEdit.Rows[h].Cells["FLAG_UNIT"].Value),
                                Am = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["qty"].Value),//تعداد
                                Fee = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["rate"].Value),//قیمت واحد
                                Prdis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kol_pric"].Value),//قیمت کل فروش
                                Dis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyTakhfif"].Value),//مبلغ تخفیف
                                Adis = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["kolMonyWithTakhfif"].Value),//مبلغ بعدازتخفیف
                                Vra = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkhArzeshAfzodeh"].Value),//نرخ ارزش افزوده
                                Vam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyAvarezAndTax"].Value),//مبلغ ارزش افزوده
                                Tsstam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["MonyPay"].Value),//مبلغ کل
                                Cop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeNagdiAsPay"].Value),//سهم نقدی از پرداخت 
                                Vop = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["sahmeArzeshAfzodehAsNagdi"].Value),//سهم ارزش افزوده دیگر پرداخت
                                Odam = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["OtherAvarez"].Value),//سایر مالیات
                                Odr = Convert.ToDecimal(GridDetailFactorEdit.Rows[h].Cells["NerkheOtherAvarez"].Value),//نرخ سایر مالیات
                                Odt = StaticVariable.StrDesOtherAvarez//شرخ سایر مالیات
                            };
                            ObjBody.Add(InvoiceBody);
                        }

                        txtBody.Text = ObjBody.ToString();

                        // A single payment entry with null fields goes with the invoice.
                        PaymentDto ObjPayment = new PaymentDto
                        {
                            Iinn = null,
                            Acn = null,
                            Trmn = null,
                            Trn = null
                        };

                        // A one-item list with the single header is sent without any buyer-code
                        // test.
                        var invoices = new List<InvoiceDto> {
                            new InvoiceDto { Body = ObjBody, Header = HederFactorEdit, Payments = new List<PaymentDto> { ObjPayment } }
                        };
                        // Ten-second blocking sleep before the result is read.
                        var response = TaxApiService.Instance.TaxApis.SendInvoices(invoices.ToList());
                        System.Threading.Thread.Sleep(10000);
                        var resultAsync = response.Body.Result.ToList();
                        // The first result's reference number is kept, and an empty result list
                        // throws.
                        txtsendEdit.Text = resultAsync[0].ReferenceNumber.ToString();
                        invoices.Clear();
                        ObjBody.Clear();
                        // button8_Click supplies the status text read below.
                        button8_Click(null, null);

                        // The defaults 1 and 2 stay when no known status word is present.
                        int IntStatusTaxEdit = 1, IntkindofactionEdit = 2;
                        int p3 = 0;
                        // FAILED sets status 3, shows a message and adds a pending row, and
                        // processing continues.
                        if (txtresultEdit.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            txtErrorEdit.Visible = true;
                            txtHederEdit.Visible = true;

                            IntStatusTaxEdit = 3;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;

                        }
                        // PENDING gives status 2 with a pending-grid row.
                        if (txtresultEdit.Text.Trim() == "PENDING")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // IN_PROGRESS gives status 2 with a pending-grid row.
                        if (txtresultEdit.Text.Trim() == "IN_PROGRESS")
                        {
                            IntStatusTaxEdit = 2;
                            IntkindofactionEdit = 2;
                            p3 = GridPENDINGEdit.Rows.Add();
                            GridPENDINGEdit.Rows[p3].Cells["Radif"].Value = p3 + 1;
                            GridPENDINGEdit.Rows[p3].Cells["NumberPage"].Value = GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString();
                            GridPENDINGEdit.Rows[p3].Cells["RefrencNumber"].Value = txtsendEdit.Text;
                        }
                        // SUCCESS keeps status 1.
                        if (txtresultEdit.Text.Trim() == "SUCCESS")
                        {
                            IntStatusTaxEdit = 1;
                            IntkindofactionEdit = 2;
                        }
                        // The pending grid is shown once it holds any row.
                        if (GridPENDINGEdit.Rows.Count != 0)
                        {
                            GridPENDINGEdit.Visible = true;
                        }


                        DateTime DateSYS;


                        // Server time with a local fallback, as in every branch.
                        try
                        {
                            string StrDateServerEdit = timeobjEdit.DateTimeserver();
                            DateSYS = Convert.ToDateTime(StrDateServerEdit);
                        }
                        catch (Exception ex)
                        {
                            string StrErrorEdit = ex.ToString();
                            DateSYS = DateTime.Now;
                        }




                        // The log row is written for every outcome of this invoice.
                        string SqlStrEdit = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) VALUES
              ('" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"', '" + GlobalParameter.GlobalDateExe + @"', '"
                   + IntkindofactionEdit + @"', '"
                   + StrRefrence + @"', '"
                   + QuoteSqlText(txtresultEdit.Text.Trim()) + @"', '"
                   + IntStatusTaxEdit + @"', '"
                   + DateSYS.ToString() + @"', '"
                   + QuoteSqlText(txtsendEdit.Text) + @"', '"
                   + StrMaxNumberPageCreateTaxEditOrEbtal.ToString() + @"', '"
                   + QuoteSqlText(txtErrorEdit.Text.Trim()) + @"')";
                        ObjDAL.Execute(SqlStrEdit);
                        // For status 3, only the log row is written.
                        if (IntStatusTaxEdit == 3)
                        {

                        }
                        else
                        {
                            // The master row is marked with the existing Taxid, action kind 2 and
                            // DateAction.
                            SqlStrEdit = @" UPDATE SaleTbl_OutSale_Master SET TaxIdRefrence='" + Convert.ToString(GridMasterFactorEdit.Rows[i].Cells["Taxid"].Value) + @"',SendDataToTax='" + IntkindofactionEdit + @"',DateSendDataToTax='" + DateSYS.ToString() + @"' where NumberPage='" + GridMasterFactorEdit.Rows[i].Cells["NumberPage"].Value.ToString() + @"' and datesysexe='" + GlobalParameter.GlobalDateExe + @"' ";
                            ObjDAL.Execute(SqlStrEdit);
                        }
                    }
                }
            }
        }
    }
}
