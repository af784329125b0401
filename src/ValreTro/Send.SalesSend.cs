/*
 * Sends sales invoices from the master grid to the tax service, one grid row at a time, inside the
 * BootSendData_Click handler of the partial Send form. For each row it derives classification
 * codes and a millisecond timestamp, and generates a tax id. It then builds one or two
 * InvoiceHeaderDto objects and loads the invoice's detail lines from SQL Server into
 * GridDetailFactor. Only when that grid is hidden does it turn the lines into InvoiceBodyDto
 * items, submit them, read back a reference number, log the outcome in SaleTbl_TaxSamaneh and mark
 * the master record. The layout used depends on GlobalStrKindFactorToTax, set here per row, and
 * GlobalStrKindOLgoFactorToTax, which is read here but set elsewhere. After the loop it switches
 * radio buttons, calls two other click handlers, clears the master grid and may turn on system
 * parameter 99.
 */
using BLLMelveto;
using BLLMelveto.DAL;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static BLLMelveto.GlobalParameter;
using static System.Collections.Specialized.BitVector32;
using TaxCollectData.Library;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;
using Microsoft.Win32;
using System.Transactions;
using static System.Net.Mime.MediaTypeNames;
using System.Security.Cryptography;
using System.Runtime.ConstrainedExecution;
using System.Text.Json;
using Newtonsoft.Json.Linq;
using System.Text.Json.Nodes;
using System.Diagnostics.Metrics;
using Newtonsoft.Json;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
namespace ValreTro
{
    public partial class Send : Form
    {
        /// <summary>
        /// Processes every row of GridMasterFactor in index order and pauses one second after each.
        /// With the flag values fixed, at most one of the six branches below matches a row; a row
        /// that matches none sends nothing but still waits. An item with a missing or zero
        /// CodeItemTax returns from the whole handler at once. In that case the later rows and the
        /// steps below the loop do not run. Exceptions from conversions, the database or the tax
        /// call are not caught here, and they also end the click part-way.
        /// </summary>
        private void BootSendData_Click(object sender, EventArgs e)
        { 
            // One DAL instance serves the detail readers and every INSERT and UPDATE for all rows.
            // Each reader it returns is closed before the next statement runs on the same
            // instance, so only one reader is ever open at a time.
            DAL dp = new DAL();
           
            // Cleared once before the loop as well as at the start of every row. With an empty
            // master grid, the status test after the loop sees empty text unless the handlers
            // called after the loop write to it, so parameter 99 is then left alone.
            txtresult.Text = "";
            // ti supplies the server date and time stored as DateAction for each logged invoice.
            // If that call or its parse throws, local time is used instead.
            Time ti = new Time();
            // A single reader variable is reassigned for each invoice's detail query and again for
            // the parameter-99 lookup after the loop. Each use closes it before the next
            // statement.
            SqlDataReader dr;
            // Holds the tax id generated for the current row. It is written to the log row's TaxId
            // in every case and, for outcomes other than FAILED, to the master record as well.
            string fact = "";
            List <InvoiceBodyDto> test = new List<InvoiceBodyDto> ();
                // Each master row is one invoice, identified in the detail query by its
                // NumberPage, date_Factore and coustcode cells together with GlobalDateExe.
                for (int o = 0; o < GridMasterFactor.Rows.Count; o++)
                {
                     
                        // kindtoProdact comes from HCKharidarTypeCode and kindtoask from
                        // HCKharidarType1Code. Together they decide RefrencYeTax and
                        // GlobalStrKindFactorToTax. kindtoProdact == 1 alone decides which header
                        // is shown and sent.
                        short  kindtoProdact = 0 ;
                        short  kindtoask = 0 ;
                    fact = "";

                    // The result, error, header and body boxes are emptied and hidden for every
                    // row. This way the status words tested later in the row come only from text
                    // written while this row is processed, not from the previous invoice.
                    txtresult.Text = "";
                    this.txtError.Text = "";
                    this.txtHeder.Text = "";
                    this.txtBody.Text = "";
                    txtError.Visible = false;
                    txtHeder.Visible = false;
                    txtBody.Visible = false;
                    // pid is the invoice NumberPage as text. It must parse as an Int64 a few lines
                    // below, or Convert.ToInt64 throws and the click ends.
                    string pid = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberPage"].Value);
                    kindtoProdact = Convert .ToInt16 (GridMasterFactor.Rows[o].Cells["HCKharidarTypeCode"].Value);
                    kindtoask = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["HCKharidarType1Code"].Value);
                    // RefrencYeTax defaults to 2. It becomes 3 when kindtoProdact is 2, and 1 when
                    // kindtoProdact is 0 and kindtoask is 5. It is used only as Tob in the dataEx
                    // headers, which are sent when kindtoProdact is 1. For that value neither
                    // override applies, so any dataEx header that is actually sent carries Tob =
                    // 2.
                    short RefrencYeTax = 2;
                    if (kindtoProdact == 2)
                    {
                        RefrencYeTax = 3;
                    }
                    // Sets the shared invoice kind to 2 when kindtoProdact is 0 and kindtoask is
                    // 8, and to 1 otherwise. For example, kindtoProdact 0 with kindtoask 8 gives
                    // 2, while kindtoProdact 0 with kindtoask 5 gives 1 and also sets RefrencYeTax
                    // to 1. The field is static, so the last row's value remains after the handler
                    // ends.
                    if (kindtoProdact ==0 && kindtoask==8 )
                    {
                        GlobalParameter.GlobalStrKindFactorToTax = 2;
                    }
                    else
                    {
                        GlobalParameter.GlobalStrKindFactorToTax = 1;
                    }
                if (kindtoProdact == 0 && kindtoask == 5)
                {
                    RefrencYeTax = 1;
                }
                // A FlagKindSaleInOrOut of 2 overrides the kind with 7 after the test above.
                // Neither the kind-1 nor the kind-2 branches below can then match, so such a row
                // is sent only through the GlobalStrKindOLgoFactorToTax 3 or 7 branches.
                short FlagKindSaleInOrOut = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["FlagKindSaleInOrOut"].Value);
                if (FlagKindSaleInOrOut == 2)
                    {
                        GlobalParameter.GlobalStrKindFactorToTax = 7;
                    }

                    // PidOfsoftWare is the numeric invoice number. It feeds the tax-id generator
                    // and is logged as NumberPageCreateTaxEditOrEbtal. pidReport keeps the text
                    // form that every header turns into Inno.
                    Int64 PidOfsoftWare = 0;
                    string pidReport = "";

                    PidOfsoftWare = Convert.ToInt64(pid);
                    pidReport = pid;
                    // FuncInsertTime supplies the time of day that is appended to the date part of
                    // DateSave. The same strtime is reused for the export document date in branch
                    // 7.
                    string strtime = FuncInsertTime();
                    // Takes the first 10 characters of DateSave's text and appends a space and
                    // strtime. A DateSave text shorter than 10 characters makes Substring throw.
                    // Convert.ToDateTime then parses the joined string with the current culture,
                    // so the grid text must match that culture's date order.
                    string straddtime = GridMasterFactor.Rows[o].Cells["DateSave"].Value.ToString().Trim().Substring(0 , 10) + " " + strtime;
                    DateTime tk = Convert.ToDateTime(straddtime);
                    // tk comes from a parse without a zone, so its Kind is Unspecified. The
                    // DateTimeOffset constructor therefore applies the local zone offset, and
                    // ToUnixTimeMilliseconds counts from the epoch in UTC. For example, 10:00
                    // local at +03:30 is counted as 06:30 UTC. The same number fills Indatim and
                    // Indati2m in every header built for this row.
                    var dateTimeOffsettk = new DateTimeOffset(tk);
                    Int64 timestamptk = dateTimeOffsettk.ToUnixTimeMilliseconds();

                    decimal PriceKol = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value); 
                    decimal MonyCashOrLoan = Convert.ToDecimal (GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value);
                    // Everything that reads master-row cells goes through Convert, so a DBNull in
                    // a required money cell throws InvalidCastException and ends the whole click,
                    // not just this invoice. A zero total gives a ratio of 0 instead of dividing by zero.
                    double ZaribMonyCashOrLoan = PriceKol == 0 ? 0 : Convert.ToDouble(MonyCashOrLoan / PriceKol);
                    decimal kolMonyWithTakhfif = Convert.ToDecimal (GridMasterFactor.Rows[o].Cells["kol_pric"].Value)- Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value); 
                    // Generates the tax id from StaticVariable.fiscalid, the numeric invoice
                    // number and the invoice date-time. That id becomes the header Taxid, the log
                    // row's TaxId and, unless the result is FAILED, the master record's TaxId.
                    string fiscalidd = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, PidOfsoftWare, tk);
                    fact = fiscalidd;

                    // Branch for GlobalStrKindOLgoFactorToTax 3, whatever the invoice kind. Its
                    // lines are priced with the Tala helpers. They add MonyOjrat, MonyHagalaml and
                    // MonySood into MonyPay, Adis and Tcpbs, and send Ayar as Cui. The header
                    // Tadis also includes SumOjratSoodHagolamalTala.
                    if (GlobalStrKindOLgoFactorToTax == 3)
                    {
                        // Both headers are always built here, and kindtoProdact picks one of them
                        // later. dataEx puts CodeEgtesadi in Tinb, uses RefrencYeTax for Tob, and
                        // adds Bbc and Bpc through Value.ToString(). Because both objects are
                        // created first, a null CodeShbehCoust or CodePost cell throws even when
                        // data is the header that would be sent.
                        var dataEx = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Tob = RefrencYeTax,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) + Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["SumOjratSoodHagolamalTala"].Value) - Convert .ToDecimal (GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Bbc = GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value.ToString(),
                            Bpc = GridMasterFactor.Rows[o].Cells["CodePost"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // data moves CodeEgtesadi to Bid, takes Tinb from NumberEgtesadi and fixes
                        // Tob at 1. For Inno, pidReport is a string, so string.Format inserts it
                        // unchanged because X applies only to formattable values; PadLeft then
                        // fills to 10 characters, so 1234 becomes 0000001234. Tadis here is
                        // kol_pric + SumOjratSoodHagolamalTala − MonyTakhfif, e.g. 1,000,000 +
                        // 200,000 − 50,000 = 1,150,000.
                        var data = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodePost"].Value),
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberEgtesadi"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) + Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["SumOjratSoodHagolamalTala"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // kindtoProdact 1 selects dataEx, both for this display and for the send
                        // further down; every other value uses data. The two choices are made by
                        // separate tests on the same local, so they always agree.
                        if (kindtoProdact == 1)
                        {
                            this.txtHeder.Text = dataEx.ToString();
                        }
                        else
                        {
                            this.txtHeder.Text = data.ToString();
                        }
                        // The detail grid is rebuilt for every invoice. When the body is
                        // assembled, it holds only the current invoice's lines.
                        this.GridDetailFactor.Rows.Clear();
                        string command = "";
                        // StrControlNameKala picks the product caption. 0 reads
                        // product_info.Name_Item, and 1 reads Des1Product aliased as Name_Item, so
                        // the code below always reads a column called Name_Item. The inner joins
                        // leave out any detail line whose product or unit row is missing, and such
                        // lines are never checked or sent.
                        if (StrControlNameKala == 0)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        if (StrControlNameKala == 1)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        // Reads every detail line of this invoice that matches NumberPage,
                        // date_Factore, coustcode and GlobalDateExe. The SELECT has no ORDER BY,
                        // so line order is whatever SQL Server returns.
                        dr = dp.ExecuteReader(command);
                        bool anycol = false;

                        int n = 0;
                        // Lines are checked and copied one at a time. If a line is rejected,
                        // earlier lines of the same invoice are already in the grid, but nothing
                        // of this invoice is sent, logged or marked.
                        while (dr.Read())
                        {
                            {
                                anycol = false;
                                // CodeItemTax is the unit code from Tbl_Unit_Item that becomes Mu.
                                // A NULL shows a message naming the item, closes the reader and
                                // returns from the whole click handler. That skips every later
                                // master row and all the steps after the loop.
                                if ((dr["CodeItemTax"] == DBNull.Value))
                                {
                                    MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                    anycol = true;

                                    dr.Close();
                                    return;
                                }
                                else
                                {
                                    // A CodeItemTax of 0 is rejected the same way as NULL. A value
                                    // that cannot convert to Int32 makes Convert.ToInt32 throw
                                    // instead of showing the message.
                                    if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                                    {
                                        MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                        anycol = true;

                                        dr.Close();
                                        return;
                                    }

                                }

                                // Reaching this block means CodeItemTax passed both checks. Most
                                // values are stored as strings and parsed back with
                                // Convert.ToDecimal later, so they round-trip through the current
                                // culture's number format.
                                if (anycol == false)
                                {
                                    n = this.GridDetailFactor.Rows.Add();
                                    // The code_product cell shows Barcode3 rather than the detail
                                    // table's own code_product, and Barcode3 is what is sent as
                                    // Sstid. The real code_product is still what the pricing
                                    // helpers below receive.
                                    this.GridDetailFactor.Rows[n].Cells["code_product"].Value = dr["Barcode3"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["des_item"].Value = dr["Name_Item"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["qty"].Value = dr["qty"].ToString();
                                    // rate is stored as an Int64. Convert.ToInt64 rounds a
                                    // fractional rate to the nearest whole number, with halves
                                    // going to the even neighbour, so 12.5 gives 12 and 13.5 gives
                                    // 14. Fee is later parsed from this rounded cell, while the
                                    // helpers still receive the unrounded rate as a double.
                                    this.GridDetailFactor.Rows[n].Cells["rate"].Value = Convert.ToInt64(dr["rate"]);
                                    // kol_pric is not read from a stored column. It comes from the
                                    // Tala helper, keyed by invoice number, rate, quantity,
                                    // product code and batch number, and its string form is parsed
                                    // again on the following lines.
                                    this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGridTala(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                                    // kolMonyWithTakhfif is the line's kol_pric minus its
                                    // MonyTakhfif, e.g. 500,000 − 20,000 = 480,000. In this branch
                                    // the body computes Adis from other cells and does not read
                                    // this one.
                                    this.GridDetailFactor.Rows[n].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]);
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value = dr["OtherAvarez"].ToString();
                                    // A NULL ZaribOtherAvarez becomes "0". Without it the empty
                                    // text of DBNull would make Convert.ToDecimal throw when Odr
                                    // is parsed.
                                    if ((dr["ZaribOtherAvarez"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = dr["ZaribOtherAvarez"].ToString();
                                    }


                                    // Every line gets the same StrDesOtherAvarez text, which is
                                    // also sent unchanged as Odt.
                                    this.GridDetailFactor.Rows[n].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                    this.GridDetailFactor.Rows[n].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                                    // The FLAG_UNIT cell holds CodeItemTax, the unit code checked
                                    // above, not product_info.FLAG_UNIT. This is what Mu receives.
                                    this.GridDetailFactor.Rows[n].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();
                                    // MonyAvarezAndTax comes from the Tala tax helper and is sent
                                    // as Vam. It is also one of the terms added into MonyPay
                                    // below.
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERTalaItem(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    // Both share helpers receive the master row's MonyCashOrLoan
                                    // and kol_pric through Convert.ToUInt64. That call throws
                                    // OverflowException on a negative amount and rounds fractions
                                    // to even, so both master values must be non-negative.
                                    this.GridDetailFactor.Rows[n].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    // The Arzesh share in this branch uses the Tala variant of the
                                    // helper; the other branches call
                                    // FuncSahmeArzeshAfzodehNagdiAsPayDetail.
                                    this.GridDetailFactor.Rows[n].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetailTala(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    // A missing Ayar defaults to 0.01 and is sent as Cui. It is
                                    // written in the current culture, which the later parse reads.
                                    if ((dr["Ayar"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["Ayar"].Value = 0.01m.ToString();

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["Ayar"].Value = dr["Ayar"].ToString();
                                    }
                                    // MonyOjrat, MonyHagalaml and MonySood each default to "0"
                                    // when NULL. That lets MonyPay, Adis, Tcpbs, Consfee, Bros and
                                    // Spro parse them without a FormatException.
                                    if ((dr["MonyOjrat"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["MonyOjrat"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["MonyOjrat"].Value = dr["MonyOjrat"].ToString();
                                    }
                                    if ((dr["MonyHagalaml"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["MonyHagalaml"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["MonyHagalaml"].Value = dr["MonyHagalaml"].ToString();
                                    }


                                    if ((dr["MonySood"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["MonySood"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["MonySood"].Value = dr["MonySood"].ToString();
                                    }
                                    // MonyPay is kol_pric − MonyTakhfif + MonyAvarezAndTax +
                                    // OtherAvarez + MonyOjrat + MonyHagalaml + MonySood. For
                                    // example, 1,000,000 − 50,000 + 90,000 + 0 + 100,000 + 20,000
                                    // + 30,000 = 1,190,000, which is later sent as Tsstam.
                                    // OtherAvarez has no NULL default here, so a NULL in it fails
                                    // to parse.
                                    this.GridDetailFactor.Rows[n].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"])
                                        + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value) +
                                        Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyOjrat"].Value) +
                                        Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyHagalaml"].Value)+
                                        Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonySood"].Value); 
                                }
                            }
                        }
                        // The reader is closed before dp runs any other statement for this
                        // invoice.
                        dr.Close();
                        // Building the body, sending, logging and marking happen only while
                        // GridDetailFactor is hidden. With the grid visible, the lines are only
                        // loaded into it, and the invoice is neither sent nor recorded in either
                        // table.
                        if (GridDetailFactor.Visible  == false)
                        {
                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();



                            for (int i = 0; i < GridDetailFactor.Rows.Count; i++)
                            {
                                // A share that converts to 0 is cleared from its grid cell.
                                // Convert.ToDecimal(null) returns 0, so Cop and Vop still carry 0
                                // for such lines.
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value = null;
                                }
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = null;
                                }
                                // Each grid row becomes one InvoiceBodyDto with trimmed Sstid and
                                // Sstt. Adis is kol_pric + MonyOjrat + MonyHagalaml + MonySood −
                                // MonyTakhfif, e.g. 1,000,000 + 100,000 + 20,000 + 30,000 − 50,000
                                // = 1,100,000. Tcpbs is the 150,000 sum of the three added
                                // amounts, which are also sent separately as Consfee, Bros and
                                // Spro. Cui takes Ayar.
                                var sarApi = new InvoiceBodyDto
                                {
                                    Sstid = GridDetailFactor.Rows[i].Cells["code_product"].Value.ToString().Trim(),
                                    Sstt = GridDetailFactor.Rows[i].Cells["des_item"].Value.ToString().Trim(),
                                    Mu = Convert.ToString(GridDetailFactor.Rows[i].Cells["FLAG_UNIT"].Value),
                                    Am = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Fee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["rate"].Value),
                                    Prdis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//نریخ قبل تخفیف
                                    Dis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value),
                                    Adis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value)+ Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyOjrat"].Value)+ Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyHagalaml"].Value)+ Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonySood"].Value)
                                    - Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value), //مبلغ بعد تخفیف
                                    Vra = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkhArzeshAfzodeh"].Value), // نرخ ارزش افزوده
                                    Vam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyAvarezAndTax"].Value), //مبلغ کل مالیات و عوارض و سود این ردیف(مالیات+عوارض+سود)
                                    Tsstam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyPay"].Value),//مبلغ کل پس از اعمال تخفیف, مالیات, عوارض و سود
                                    Cop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value),
                                    Vop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                                    Odam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["OtherAvarez"].Value),
                                    Odr = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkheOtherAvarez"].Value),
                                    Odt = StaticVariable.StrDesOtherAvarez,
                                    Tcpbs = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyOjrat"].Value) + Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyHagalaml"].Value) + Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonySood"].Value),
                                    Consfee  = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyOjrat"].Value),
                                    Bros  = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyHagalaml"].Value),
                                    Spro  = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonySood"].Value), 
                                    Cui  = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["Ayar"].Value) 

                                };



                                // Lines are added in grid order, which is the order the reader
                                // returned them.
                                body.Add(sarApi);

                            }

                            this.txtBody.Text = body.ToString();

                            // A single PaymentDto with all four fields null is attached to the
                            // invoice, and each send in this handler builds the same payment
                            // shape.
                            var payment1 = new PaymentDto
                            {
                                Iinn = null,
                                Acn = null,
                                Trmn = null,
                                Trn = null
                            };

                            // kindtoProdact 1 sends dataEx and any other value sends data. In both
                            // cases the list holds exactly one InvoiceDto.
                            if (kindtoProdact == 1)
                            {
                                var inv = new List<InvoiceDto>
                                {
                                    new InvoiceDto { Body = body, Header = dataEx, Payments = new List<PaymentDto> { payment1 } }
                                };
                                // SendInvoices is called with a one-element list and null as its
                                // second argument. Any exception it throws is not caught here and
                                // ends the whole click before this invoice is logged.
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);

                                // Blocks the calling thread, here the form's own thread, for 10
                                // seconds before the result is read. Together with the 1-second
                                // pause at the end of each row, sending 6 invoices takes at least
                                // 6 × 11 = 66 seconds.
                                System.Threading.Thread.Sleep(10000);

                                // Only the first result's ReferenceNumber is used. It is shown in
                                // txtsend and later stored as RefrencNumber; an empty result list
                                // makes Response[0] throw.
                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }
                            else
                            {
                                var inv = new List<InvoiceDto>
                                {
                                    new InvoiceDto { Body = body, Header = data, Payments = new List<PaymentDto> { payment1 } }
                                };
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);
                                System.Threading.Thread.Sleep(10000);

                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }

                            // The body list is emptied after its invoice is sent. The next row
                            // starts a new list in any case.
                            body.Clear();
                 
                            // txtresult was emptied when this row began. After this call, the code
                            // below compares its trimmed text to fixed status words to choose the
                            // log flag and whether the invoice is listed in GridPENDING.
                            FindErorrMaster(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString());
                        // FlagSuccessOrFailed starts at 1 and keeps that value for SUCCESS and for
                        // any text the checks do not list, including empty text. KindAction is 1
                        // in every case in this handler.
                        short FlagSuccessOrFailed = 1;
                        short KindAction = 1;
                        int N = 0;

                        // FAILED maps to flag 3. It shows a blocking message naming the invoice,
                        // makes txtError and txtHeder visible and adds a GridPENDING row. Once the
                        // message is closed, the invoice is still logged and the loop moves on to
                        // the next master row.
                        if (this.txtresult.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            this.txtError.Visible = true;
                            this.txtHeder.Visible = true;
                            FlagSuccessOrFailed = 3;
                            // Radif is the new row's index plus 1, so the first listed invoice
                            // shows 1. RefrencNumber joins the reference number and the status
                            // with a space, for example a reference R followed by " FAILED".
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        // PENDING maps to flag 2 and is listed in GridPENDING like FAILED, but
                        // without a message box.
                        if (this.txtresult.Text.Trim() == "PENDING")
                        {

                            FlagSuccessOrFailed = 2;
                            KindAction = 1;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        // IN_PROGRESS is handled exactly like PENDING: flag 2 and a GridPENDING
                        // row.
                        if (this.txtresult.Text.Trim() == "IN_PROGRESS")
                        {
                            FlagSuccessOrFailed = 2;
                            KindAction = 1;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        // SUCCESS keeps flag 1 and adds no GridPENDING row.
                        if (this.txtresult.Text.Trim() == "SUCCESS")
                        {
                            FlagSuccessOrFailed = 1;
                            KindAction = 1;
                        }
                        // NOT_FOUND maps to flag 6 and is listed in GridPENDING.
                        if (this.txtresult.Text.Trim() == "NOT_FOUND")
                        {
                            FlagSuccessOrFailed = 6;
                            KindAction = 1;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        // GridPENDING is only ever shown here, never hidden or cleared. Rows from
                        // earlier invoices in the same click therefore stay listed.
                        if (GridPENDING.Rows.Count > 0)
                        {
                            GridPENDING.Visible = true;
                        }
                        // DateAction comes from the server clock through ti.DateTimeserver. If
                        // fetching or parsing it throws, the exception text is discarded and local
                        // DateTime.Now is used, so the log row always gets a time.
                        DateTime dateAction;
                        try { string dt = ti.DateTimeserver();
                            dateAction = Convert.ToDateTime(dt); }
                        catch (Exception ex) { string StrError = ex.ToString(); dateAction = DateTime .Now; }
                            // Writes one log row for each sent invoice, whatever its status. The
                            // row holds the tax id as TaxId, the status text as
                            // DesSuccessOrFailed, the mapped flag, the reference number, and the
                            // numeric invoice number as NumberPageCreateTaxEditOrEbtal. DesErorr
                            // takes txtError with single quotes doubled. dateAction goes in
                            // through DateTime.ToString(), in the current culture's format.
                            string command1 = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr])  VALUES             ('" +
                            SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "', '" + BLLMelveto.GlobalParameter.GlobalDateExe + "', '" + KindAction + "', '" + SqlLiteral(fact) + "', '" + SqlLiteral(this.txtresult.Text.Trim()) +
                            "', '" + FlagSuccessOrFailed.ToString() + "', '" + dateAction .ToString()+ "', '" + SqlLiteral(this.txtsend.Text) + "', '" + PidOfsoftWare  + "', '" + this.txtError.Text.Trim().Replace("'", "''") + "')";
                            // The insert runs before the master update. If it throws, the master
                            // record stays unmarked and the click ends.
                            dp.Execute(command1);

                        // A FAILED invoice (flag 3) only gets SendDataToTax and DateSendDataToTax
                        // and keeps its previous TaxId. Every other outcome, including an
                        // unrecognised status, also stores the new tax id in TaxId.
                        if (FlagSuccessOrFailed == 3)
                        {
                            command1 = " UPDATE SaleTbl_OutSale_Master SET SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                 " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                            dp.Execute(command1);
                        }
                        else
                        {
                            // SendDataToTax is set to KindAction, which is 1 for every outcome
                            // here, and DateSendDataToTax is written through the DateTime's
                            // default string conversion.
                            command1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + SqlLiteral(fact) + "',SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                 " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                            dp.Execute(command1);
                        }
                    }
                    }
                    // Branch for GlobalStrKindOLgoFactorToTax 7, whatever the invoice kind. Its
                    // headers add document fields from DateDocGomrokiMiladi, CodeDocGomroki,
                    // CodeInvoic and NameCarSender, plus two per-invoice totals. Its lines carry
                    // currency amounts and net weight instead of the other-charge fields.
                    if (GlobalParameter.GlobalStrKindOLgoFactorToTax == 7)
                    {

                        // Uses the same 10-character date slice and the same strtime as the
                        // invoice date. A DateDocGomrokiMiladi text that is shorter than 10
                        // characters, or that does not parse, throws here and ends the click.
                        string straddtimeEx = GridMasterFactor.Rows[o].Cells["DateDocGomrokiMiladi"].Value.ToString().Trim().Substring(0 , 10) + " " + strtime;
                        DateTime tkEx = Convert.ToDateTime(straddtimeEx);
                        var dateTimeOffsettkEx = new DateTimeOffset(tkEx);
                        //=================داده های اضافه شده برای صادرات

                        Int32 datedocex = UnixTimeStampUTC(tkEx);
                        // fqty and fprice are totals fetched for this NumberPage and are sent as
                        // Tonw and Tocv. Both headers use the Int32 from UnixTimeStampUTC(tkEx) as
                        // Cdcd, which is a different helper from the millisecond timestamp used
                        // for Indatim.
                        decimal fqty = FuncSumQtyTonw(Convert.ToInt64(GridMasterFactor.Rows[o].Cells["NumberPage"].Value));
                        decimal fprice = FuncSumAllMonyArzi(Convert.ToInt64(GridMasterFactor.Rows[o].Cells["NumberPage"].Value));



                        // dataEx here keeps Tvam and Tvop from the master row. It sets Torv equal
                        // to Tadis, both kol_pric − MonyTakhfif, e.g. 2,000,000 − 100,000 =
                        // 1,900,000. Scln carries CodeInvoic instead of "0". Cdcn, Scln, Scc, Bbc
                        // and Bpc all use Value.ToString(), so none of those cells may be null.
                        var dataEx = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Tob = RefrencYeTax,
                            Cdcd = datedocex,
                            Cdcn = GridMasterFactor.Rows[o].Cells["CodeDocGomroki"].Value.ToString(),
                            Scln = GridMasterFactor.Rows[o].Cells["CodeInvoic"].Value.ToString(),
                            Scc = GridMasterFactor.Rows[o].Cells["NameCarSender"].Value.ToString(),
                            Tocv = fprice,
                            Tonw = fqty,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value)- Convert .ToDecimal (GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Torv = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value)- Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Bbc = GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value.ToString(),
                            Bpc = GridMasterFactor.Rows[o].Cells["CodePost"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // data here sets Tvam and Tvop to 0 and Bid to an empty string, and fixes
                        // Tob at 1. Its Bbc uses Convert.ToString, which turns a null cell into an
                        // empty string, but dataEx above is built first and reads the same cell
                        // with Value.ToString().
                        var data = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Cdcd = datedocex,//تاریخ سند گمرکی
                            Cdcn = GridMasterFactor.Rows[o].Cells["CodeDocGomroki"].Value.ToString(),//کد سند گمرکی
                            Scln = GridMasterFactor.Rows[o].Cells["CodeInvoic"].Value.ToString(),//شماره پروانه صادرات
                            Scc = GridMasterFactor.Rows[o].Cells["NameCarSender"].Value.ToString(),//نام عامل ترابری
                            Tocv = fprice,//مبلغ کل ارزی فاکتور
                            Tonw = fqty, //وزن خالص کل صورتحساب
                            Bid = "",
                            //BID-شماره اقتصادی مغصد
                            Bpc = GridMasterFactor.Rows[o].Cells["CodePost"].Value.ToString(),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value)- Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Torv = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value)- Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = default(decimal),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = default(decimal),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Bbc = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // The header shown here matches the one sent below: dataEx for
                        // kindtoProdact 1, data otherwise.
                        if (kindtoProdact == 1)
                        {
                            this.txtHeder.Text = dataEx.ToString();
                        }
                        else
                        {
                            this.txtHeder.Text = data.ToString();
                        }
                        // Cleared so that only this invoice's lines are loaded. The query, the
                        // caption choice and the CodeItemTax checks are the same as in branch 3.
                        this.GridDetailFactor.Rows.Clear();
                        string command = "";
                        if (StrControlNameKala == 0)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        if (StrControlNameKala == 1)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        // Runs the same detail query as the other branches, keyed by the master
                        // row's NumberPage, date_Factore, coustcode and GlobalDateExe.
                        dr = dp.ExecuteReader(command);
                        bool anycol = false;

                        int n = 0;
                        // As in every branch, a NULL or 0 CodeItemTax on any line ends the whole
                        // handler before this invoice is sent.
                        while (dr.Read())
                        {
                            {
                                anycol = false;
                                if ((dr["CodeItemTax"] == DBNull.Value))
                                {
                                    MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                    anycol = true;

                                    dr.Close();
                                    return;
                                }
                                else
                                {
                                    if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                                    {
                                        MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                        anycol = true;

                                        dr.Close();
                                        return;
                                    }

                                }

                                if (anycol == false)
                                {
                                    // This branch stores no other-charge rate, description, Ayar
                                    // or protocol cells, because its body does not send those
                                    // fields.
                                    n = this.GridDetailFactor.Rows.Add();
                                    this.GridDetailFactor.Rows[n].Cells["code_product"].Value = dr["Barcode3"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["des_item"].Value = dr["Name_Item"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["qty"].Value = dr["qty"].ToString();
                                    // rate is kept as the reader's text instead of an Int64, so a
                                    // fractional unit price survives into Fee unrounded, unlike
                                    // the other branches.
                                    this.GridDetailFactor.Rows[n].Cells["rate"].Value = dr["rate"].ToString();
                                    // Pricing uses the non-Tala kol_pric helper, the same one the
                                    // plain sales branches use.
                                    this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]);
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value = dr["OtherAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();



                                    // MonyAvarezAndTax comes from the non-Tala helper and is sent
                                    // as each line's Vam, even though data sets the header Tvam to
                                    // 0.
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    // MonyPay is kol_pric − MonyTakhfif + MonyAvarezAndTax, with
                                    // OtherAvarez stored but not added. For example, 1,000,000 − 0
                                    // + 0 = 1,000,000, which is sent as Tsstam.
                                    this.GridDetailFactor.Rows[n].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value);

                                    // Both share helpers still take the master amounts through
                                    // Convert.ToUInt64, so negative master values throw here as
                                    // well.
                                    this.GridDetailFactor.Rows[n].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    this.GridDetailFactor.Rows[n].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    // MonyArzi and MonyBaseArzi are copied as text and later
                                    // parsed into Cfee, Sscv and Exr.
                                    this.GridDetailFactor.Rows[n].Cells["MonyArzi"].Value = dr["MonyArzi"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyBaseArzi"].Value = dr["MonyBaseArzi"].ToString();
                                    // FLAG_MONY must convert to Int16; a NULL there throws
                                    // InvalidCastException. FuncFindISOUtilMony turns it into the
                                    // currency code sent as Cut.
                                    this.GridDetailFactor.Rows[n].Cells["ISOUtilMony"].Value = FuncFindISOUtilMony(Convert.ToInt16(dr["FLAG_MONY"]));
                                }
                            }
                        }
                        // The reader is closed before any other statement runs on dp.
                        dr.Close();

                        // The same visibility gate applies as in the other branches: nothing is
                        // sent, logged or marked while the detail grid is shown.
                        if (GridDetailFactor.Visible == false)
                        {
                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();



                            // Zero shares are cleared from the grid exactly as in branch 3 before
                            // each line object is built.
                            for (int i = 0; i < GridDetailFactor.Rows.Count; i++)
                            {
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value = null;
                                }
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = null;
                                }
                                // Export lines send qty as both Am and Nw, and kol_pric as both
                                // Ssrv and Prdis. Vra is sent as 0, and Adis is read from
                                // kolMonyWithTakhfif. The currency fields come from MonyArzi,
                                // MonyBaseArzi and ISOUtilMony, and Cut uses Value.ToString(), so
                                // its cell must not be null.
                                var sarApi = new InvoiceBodyDto
                                {
                                    Sstid = GridDetailFactor.Rows[i].Cells["code_product"].Value.ToString().Trim(),
                                    Sstt = GridDetailFactor.Rows[i].Cells["des_item"].Value.ToString().Trim(),
                                    Mu = Convert.ToString(GridDetailFactor.Rows[i].Cells["FLAG_UNIT"].Value),
                                    Am = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Nw = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Fee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["rate"].Value),
                                    Ssrv = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//ارزشی نرخ قبل تخفیف کالا
                                    Prdis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//نرخ قبل تخفیف
                                    Dis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value),
                                    Adis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kolMonyWithTakhfif"].Value), //مبلغ بعد تخفیف
                                    Vra = default(decimal),//نرخ ارزش افزوده
                                    Vam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyAvarezAndTax"].Value),//مبلغ کل مالیات و عوارض و سود این ردیف(مالیات+عوارض+سود)
                                    Tsstam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyPay"].Value),//مبلغ کل پس از اعمال تخفیف, مالیات, عوارض و سود
                                    Cop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value),//مبلغ سهم نقدی از پرداخت این کالا
                                    Vop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value), // ارزش افزوده ناشی از سهم نقدی از پرداخت این کالا        
                                    Cfee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyArzi"].Value),
                                    Cut  = GridDetailFactor.Rows[i].Cells["ISOUtilMony"].Value.ToString(),
                                    Exr  = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyBaseArzi"].Value),
                                    Sscv = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyArzi"].Value)//بهای هر واحد ارزی


                                };



                                body.Add(sarApi);
                            }
                            this.txtBody.Text = body.ToString();

                            var payment1 = new PaymentDto
                            {
                                Iinn = null,
                                Acn = null,
                                Trmn = null,
                                Trn = null
                            };

                            // kindtoProdact 1 sends dataEx here too, and everything else sends
                            // data with zero header Vam and Vop.
                            if (kindtoProdact == 1)
                            {
                                var inv = new List<InvoiceDto>
                                {
                                    new InvoiceDto { Body = body, Header = dataEx, Payments = new List<PaymentDto> { payment1 } }
                                };
                                // The export invoice goes through the same single-invoice
                                // SendInvoices call, with the 10-second wait and the first
                                // reference number read afterwards.
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);

                                System.Threading.Thread.Sleep(10000);

                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }
                            else
                            {
                                var inv = new List<InvoiceDto>
                                {
                                    new InvoiceDto { Body = body, Header = data, Payments = new List<PaymentDto> { payment1 } }
                                };
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);
                                System.Threading.Thread.Sleep(10000);

                                // Reads only the first result, so with one invoice per call each
                                // row gets exactly one reference number.
                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }

                            body.Clear();
                            // The status words map to the same flags as in branch 3: FAILED 3,
                            // PENDING and IN_PROGRESS 2, SUCCESS 1, NOT_FOUND 6, and anything else
                            // keeps 1.
                            FindErorrMaster(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString());
                        short FlagSuccessOrFailed = 1;
                        short KindAction = 1;
                        int N = 0;

                        // The FAILED handling here also shows the message and lists the invoice,
                        // then continues to logging and to the next row.
                        if (this.txtresult.Text.Trim() == "FAILED")
                        {
                            MessageBox.Show(" صورتحساب شماره" + GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                            this.txtError.Visible = true;
                            this.txtHeder.Visible = true;
                            FlagSuccessOrFailed = 3;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        if (this.txtresult.Text.Trim() == "PENDING")
                        {

                            FlagSuccessOrFailed = 2;
                            KindAction = 1;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        if (this.txtresult.Text.Trim() == "IN_PROGRESS")
                        {
                            FlagSuccessOrFailed = 2;
                            KindAction = 1;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        // SUCCESS is the only listed status that adds no GridPENDING row.
                        if (this.txtresult.Text.Trim() == "SUCCESS")
                        {
                            FlagSuccessOrFailed = 1;
                            KindAction = 1;
                        }
                        if (this.txtresult.Text.Trim() == "NOT_FOUND")
                        {
                            FlagSuccessOrFailed = 6;
                            KindAction = 1;
                            N = GridPENDING.Rows.Add();
                            GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                            GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                            GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                        }
                        if (GridPENDING.Rows.Count > 0)
                        {
                            GridPENDING.Visible = true;
                        }
                        // Same server-time lookup with a local-time fallback as in branch 3.
                        DateTime dateAction;
                        try
                        {
                            string dt = ti.DateTimeserver();
                            dateAction = Convert.ToDateTime(dt);
                        }
                        catch (Exception ex) { string StrError = ex.ToString(); dateAction = DateTime.Now; }
                        // The log row layout is identical across all branches, so the export
                        // fields themselves are not stored in SaleTbl_TaxSamaneh.
                        string command1 = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr])  VALUES             ('" +
                        SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "', '" + BLLMelveto.GlobalParameter.GlobalDateExe + "', '" + KindAction + "', '" + SqlLiteral(fact) + "', '" + SqlLiteral(this.txtresult.Text.Trim()) +
                        "', '" + FlagSuccessOrFailed.ToString() + "', '" + dateAction.ToString() + "', '" + SqlLiteral(this.txtsend.Text) + "', '" + PidOfsoftWare + "', '" + this.txtError.Text.Trim().Replace("'", "''") + "')";
                        dp.Execute(command1);

                        // Same split as elsewhere: a FAILED export invoice does not get the new
                        // TaxId on its master record.
                        if (FlagSuccessOrFailed == 3)
                        {
                            command1 = " UPDATE SaleTbl_OutSale_Master SET SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                 " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                            dp.Execute(command1);
                        }
                        else
                        {
                            command1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + SqlLiteral(fact) + "',SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                 " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                            dp.Execute(command1);
                        }
                    }
                    }
                    // Plain sales branch: kind 1 with GlobalStrKindOLgoFactorToTax 1. Lines use
                    // the non-Tala helpers, OtherAvarez is added into MonyPay, and
                    // NumberProtocolHagAlamalKari is passed through as Bsrn.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 1 && GlobalParameter.GlobalStrKindOLgoFactorToTax == 1)
                    {
                        // Tadis here is kol_pric − MonyTakhfif, without the
                        // SumOjratSoodHagolamalTala term that branch 3 adds. For example,
                        // 1,000,000 − 50,000 = 950,000.
                        var dataEx = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Tob = RefrencYeTax,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Bbc = GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value.ToString(),
                            Bpc = GridMasterFactor.Rows[o].Cells["CodePost"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // data takes Bid from CodeEgtesadi and Tinb from NumberEgtesadi, with Tob
                        // 1 and Scln "0". It reads Bpc through Convert.ToString and has no Bbc.
                        var data = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };

                        // The header choice by kindtoProdact is the same as in branches 3 and 7.
                        if (kindtoProdact == 1)
                        {
                            this.txtHeder.Text = dataEx.ToString();
                        }
                        else
                        {
                            this.txtHeder.Text = data.ToString();
                        }
                        // The grid is cleared so only this invoice's lines are present when the
                        // body loop runs.
                        this.GridDetailFactor.Rows.Clear();
                        string command = "";
                        if (StrControlNameKala == 0)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        if (StrControlNameKala == 1)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        // The detail query and the two caption variants match the other branches
                        // exactly.
                        dr = dp.ExecuteReader(command);
                        bool anycol = false;

                        int n = 0;
                        while (dr.Read())
                        {
                            {
                                anycol = false;
                                // A NULL or 0 CodeItemTax ends the handler here too, before
                                // anything of this invoice is sent.
                                if ((dr["CodeItemTax"] == DBNull.Value))
                                {
                                    MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                    anycol = true;

                                    dr.Close();
                                    return;
                                }
                                else
                                {
                                    if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                                    {
                                        MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                        anycol = true;

                                        dr.Close();
                                        return;
                                    }

                                }

                                if (anycol == false)
                                {
                                    // Reaching this point means the line's unit code is usable.
                                    // Every column read below must exist in the joined result,
                                    // including NumberProtocolHagAlamalKari from the detail table.
                                    n = this.GridDetailFactor.Rows.Add();
                                    this.GridDetailFactor.Rows[n].Cells["code_product"].Value = dr["Barcode3"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["des_item"].Value = dr["Name_Item"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["qty"].Value = dr["qty"].ToString();
                                    // rate is rounded to an Int64 here as in branch 3, so Fee is
                                    // sent as a whole number.
                                    this.GridDetailFactor.Rows[n].Cells["rate"].Value = Convert.ToInt64(dr["rate"]);
                                    // kol_pric uses the non-Tala helper with the line's invoice
                                    // number, rate, quantity, product code and batch number.
                                    this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]);
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value = dr["OtherAvarez"].ToString();
                                    if ((dr["ZaribOtherAvarez"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = dr["ZaribOtherAvarez"].ToString();
                                    }


                                    // The same StrDesOtherAvarez text is stored for display and
                                    // later sent as Odt on every line.
                                    this.GridDetailFactor.Rows[n].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                    this.GridDetailFactor.Rows[n].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();
                                    // MonyAvarezAndTax comes from the non-Tala tax helper and
                                    // becomes Vam.
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    // MonyPay is kol_pric − MonyTakhfif + MonyAvarezAndTax +
                                    // OtherAvarez. For example, 1,000,000 − 50,000 + 85,500 +
                                    // 10,000 = 1,045,500, which is sent as Tsstam. OtherAvarez
                                    // comes straight from the reader's text, so a NULL there fails
                                    // to parse.
                                    this.GridDetailFactor.Rows[n].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value);
                                    this.GridDetailFactor.Rows[n].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    this.GridDetailFactor.Rows[n].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));

                                    // A NULL NumberProtocolHagAlamalKari is stored as an empty
                                    // string, so the body loop can Trim the cell without a null
                                    // check.
                                    if ((dr["NumberProtocolHagAlamalKari"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NumberProtocolHagAlamalKari"].Value = "";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NumberProtocolHagAlamalKari"].Value = dr["NumberProtocolHagAlamalKari"].ToString();
                                    }
                                }
                            }
                        }
                        // The reader is closed before the body is built and any statement runs on
                        // dp.
                        dr.Close();
                        // Only a hidden detail grid leads to sending, logging and marking.
                        if (GridDetailFactor.Visible == false)
                        {
                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();



                            for (int i = 0; i < GridDetailFactor.Rows.Count; i++)
                            {
                                // Zero shares are cleared from the grid; Convert.ToDecimal(null)
                                // still yields 0 for Cop and Vop.
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value = null;
                                }
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = null;
                                }
                                // A blank protocol number is sent as a null Bsrn rather than an
                                // empty string; otherwise the trimmed text is sent.
                                string NumberProtocolHagAlamalKari = null;
                                if (GridDetailFactor.Rows[i].Cells["NumberProtocolHagAlamalKari"].Value.ToString().Trim() == "")
                                {
                                    NumberProtocolHagAlamalKari = null;
                                }
                                else
                                {
                                    NumberProtocolHagAlamalKari = GridDetailFactor.Rows[i].Cells["NumberProtocolHagAlamalKari"].Value.ToString().Trim();
                                }
                                // Adis is read from kolMonyWithTakhfif, i.e. kol_pric −
                                // MonyTakhfif, e.g. 1,000,000 − 50,000 = 950,000. Odam and Odr
                                // carry OtherAvarez and its rate, and Vra the ZaribArzshAfzodeh
                                // value.
                                var sarApi = new InvoiceBodyDto
                                {
                                    Sstid = GridDetailFactor.Rows[i].Cells["code_product"].Value.ToString().Trim(),
                                    Sstt = GridDetailFactor.Rows[i].Cells["des_item"].Value.ToString().Trim(),
                                    Mu = Convert.ToString(GridDetailFactor.Rows[i].Cells["FLAG_UNIT"].Value),
                                    Am = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Fee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["rate"].Value),
                                    Prdis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//نریخ قبل تخفیف
                                    Dis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value),
                                    Adis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kolMonyWithTakhfif"].Value), //مبلغ بعد تخفیف
                                    Vra = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkhArzeshAfzodeh"].Value), // نرخ ارزش افزوده
                                    Vam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyAvarezAndTax"].Value), //مبلغ کل مالیات و عوارض و سود این ردیف(مالیات+عوارض+سود)
                                    Tsstam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyPay"].Value),//مبلغ کل پس از اعمال تخفیف, مالیات, عوارض و سود
                                    Cop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value),
                                    Vop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                                    Odam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["OtherAvarez"].Value),
                                    Odr = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkheOtherAvarez"].Value),
                                    Odt = StaticVariable.StrDesOtherAvarez,
                                    Bsrn = NumberProtocolHagAlamalKari
                                };



                                // One body entry per grid row, in reader order.
                                body.Add(sarApi);

                            }



                            this.txtBody.Text = body.ToString();

                            var payment1 = new PaymentDto
                            {
                                Iinn = null,
                                Acn = null,
                                Trmn = null,
                                Trn = null
                            };

                            // kindtoProdact 1 again selects dataEx for the send.
                            if (kindtoProdact == 1)
                            {
                                var inv = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = body, Header = dataEx, Payments = new List<PaymentDto> { payment1 } }
                        };
                                // Same single-invoice send followed by a 10-second wait.
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);

                                System.Threading.Thread.Sleep(10000);

                                // The first result's reference number is shown in txtsend and
                                // later logged.
                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }
                            else
                            {
                                var inv = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = body, Header = data, Payments = new List<PaymentDto> { payment1 } }
                        };
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);
                                System.Threading.Thread.Sleep(10000);

                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }

                            body.Clear();
                            // After this call, txtresult's trimmed text decides the flag, the
                            // GridPENDING row and which master columns are updated.
                            FindErorrMaster(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString());
                            short FlagSuccessOrFailed = 1;
                            short KindAction = 1;
                            int N = 0;

                            // FAILED gives flag 3, a message box and a GridPENDING row; the loop
                            // still carries on afterwards.
                            if (this.txtresult.Text.Trim() == "FAILED")
                            {
                                MessageBox.Show(" صورتحساب شماره" + GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                                this.txtError.Visible = true;
                                this.txtHeder.Visible = true;
                                FlagSuccessOrFailed = 3;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "PENDING")
                            {

                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "IN_PROGRESS")
                            {
                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "SUCCESS")
                            {
                                FlagSuccessOrFailed = 1;
                                KindAction = 1;
                            }
                            if (this.txtresult.Text.Trim() == "NOT_FOUND")
                            {
                                FlagSuccessOrFailed = 6;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            // Shown once any invoice has been listed; it is not cleared between
                            // rows.
                            if (GridPENDING.Rows.Count > 0)
                            {
                                GridPENDING.Visible = true;
                            }
                            // DateAction again falls back to local time when the server time
                            // cannot be fetched or parsed.
                            DateTime dateAction;
                            try
                            {
                                string dt = ti.DateTimeserver();
                                dateAction = Convert.ToDateTime(dt);
                            }
                            catch (Exception ex) { string StrError = ex.ToString(); dateAction = DateTime.Now; }
                            // Logs the outcome with the tax id, the status, the mapped flag, the
                            // reference number and the error text with its quotes doubled.
                            string command1 = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr])  VALUES             ('" +
                            SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "', '" + BLLMelveto.GlobalParameter.GlobalDateExe + "', '" + KindAction + "', '" + SqlLiteral(fact) + "', '" + SqlLiteral(this.txtresult.Text.Trim()) +
                            "', '" + FlagSuccessOrFailed.ToString() + "', '" + dateAction .ToString()+ "', '" + SqlLiteral(this.txtsend.Text) + "', '" + PidOfsoftWare  + "', '" + this.txtError.Text.Trim().Replace("'", "''") + "')";
                            dp.Execute(command1);

                            // Flag 3 leaves TaxId untouched on the master record, and every other
                            // flag writes it.
                            if (FlagSuccessOrFailed == 3)
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                            else
                            {
                                // Non-FAILED outcomes store the new tax id and the send marker
                                // together in one UPDATE.
                                command1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + SqlLiteral(fact) + "',SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                        }
                    }
                    // Kind 2 with GlobalStrKindOLgoFactorToTax 1 builds a single header with Inty
                    // 2 and Inp 1, and sends it whatever kindtoProdact is. Setm is fixed at 1 and
                    // Cap is the full kol_pric instead of MonyCashOrLoan. Insp and Tinb are not
                    // set.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 2 && GlobalParameter.GlobalStrKindOLgoFactorToTax == 1)
                    {
                        // Tadis is kol_pric − MonyTakhfif, e.g. 800,000 − 0 = 800,000, and with
                        // those values Cap would also be 800,000. Bbc uses Value.ToString(), so
                        // CodeShbehCoust must not be null.
                        var data = new InvoiceHeaderDto
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Bbc = GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };


                        // With a single header there is no kindtoProdact choice, either for this
                        // display or for the send.
                        this.txtHeder.Text = data.ToString();


                        // The grid is cleared so that only this invoice's lines are loaded.
                        this.GridDetailFactor.Rows.Clear();
                        string command = "";
                        if (StrControlNameKala == 0)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        if (StrControlNameKala == 1)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item,k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        // The same detail query and CodeItemTax checks as the other branches.
                        dr = dp.ExecuteReader(command);
                        bool anycol = false;

                        int n = 0;
                        while (dr.Read())
                        {
                            {
                                anycol = false;
                                if ((dr["CodeItemTax"] == DBNull.Value))
                                {
                                    MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                    anycol = true;

                                    dr.Close();
                                    return;
                                }
                                else
                                {
                                    if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                                    {
                                        MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                        anycol = true;

                                        dr.Close();
                                        return;
                                    }

                                }

                                if (anycol == false)
                                {
                                    n = this.GridDetailFactor.Rows.Add();
                                    this.GridDetailFactor.Rows[n].Cells["code_product"].Value = dr["Barcode3"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["des_item"].Value = dr["Name_Item"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["qty"].Value = dr["qty"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["rate"].Value = Convert.ToInt64(dr["rate"]);
                                    this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]);
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                                    // In this branch MonyAvarezAndTax is computed before
                                    // OtherAvarez is read. The order does not affect MonyPay,
                                    // which is computed after both.
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value = dr["OtherAvarez"].ToString();
                                    if ((dr["ZaribOtherAvarez"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = dr["ZaribOtherAvarez"].ToString();
                                    }


                                    this.GridDetailFactor.Rows[n].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                    // MonyPay is kol_pric − MonyTakhfif + MonyAvarezAndTax +
                                    // OtherAvarez, the same formula as the kind-1 plain sales
                                    // branch.
                                    this.GridDetailFactor.Rows[n].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value);

                                    // The VAT rate and unit cells are filled after MonyPay here,
                                    // but nothing above reads them, so the order has no effect on
                                    // the totals.
                                    this.GridDetailFactor.Rows[n].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();





                                    // The shares still take the master MonyCashOrLoan and kol_pric
                                    // through Convert.ToUInt64, even though this header reports
                                    // Cap as kol_pric.
                                    this.GridDetailFactor.Rows[n].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    this.GridDetailFactor.Rows[n].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    // A NULL protocol number is stored as an empty string for the
                                    // Trim in the body loop.
                                    if ((dr["NumberProtocolHagAlamalKari"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NumberProtocolHagAlamalKari"].Value = "";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NumberProtocolHagAlamalKari"].Value = dr["NumberProtocolHagAlamalKari"].ToString();
                                    }
                                }
                            }
                        }
                        // The reader is closed before the body is built.
                        dr.Close();
                        // Sending, logging and marking happen only with the detail grid hidden.
                        if (GridDetailFactor.Visible == false)
                        {
                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();



                            // This loop does not clear zero shares. Cop and Vop are parsed from
                            // the cells exactly as the helpers left them.
                            for (int i = 0; i < GridDetailFactor.Rows.Count; i++)
                            {
                                string NumberProtocolHagAlamalKari = null;
                                if (GridDetailFactor.Rows[i].Cells["NumberProtocolHagAlamalKari"].Value.ToString().Trim() == "")
                                {
                                    NumberProtocolHagAlamalKari = null;
                                }
                                else
                                {
                                    NumberProtocolHagAlamalKari = GridDetailFactor.Rows[i].Cells["NumberProtocolHagAlamalKari"].Value.ToString().Trim();
                                }
                                // The line fields match the plain sales branch, including Bsrn.
                                // Adis comes from kolMonyWithTakhfif.
                                var sarApi = new InvoiceBodyDto
                                {
                                    Sstid = GridDetailFactor.Rows[i].Cells["code_product"].Value.ToString().Trim(),
                                    Sstt = GridDetailFactor.Rows[i].Cells["des_item"].Value.ToString().Trim(),
                                    Mu = Convert.ToString(GridDetailFactor.Rows[i].Cells["FLAG_UNIT"].Value),
                                    Am = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Fee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["rate"].Value),
                                    Prdis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//نریخ قبل تخفیف
                                    Dis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value),
                                    Adis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kolMonyWithTakhfif"].Value), //مبلغ بعد تخفیف
                                    Vra = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkhArzeshAfzodeh"].Value), // نرخ ارزش افزوده
                                    Vam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyAvarezAndTax"].Value), //مبلغ کل مالیات و عوارض و سود این ردیف(مالیات+عوارض+سود)
                                    Tsstam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyPay"].Value),//مبلغ کل پس از اعمال تخفیف, مالیات, عوارض و سود

                                    Cop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value),
                                    Vop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                                    Odam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["OtherAvarez"].Value),
                                    Odr = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkheOtherAvarez"].Value),
                                    Odt = StaticVariable.StrDesOtherAvarez,
                                    Bsrn = NumberProtocolHagAlamalKari
                                };



                                body.Add(sarApi);

                            }



                            this.txtBody.Text = body.ToString();

                            var payment1 = new PaymentDto
                            {
                                Iinn = null,
                                Acn = null,
                                Trmn = null,
                                Trn = null
                            };


                            // One InvoiceDto carries the single data header and the fixed null
                            // payment.
                            var inv = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = body, Header = data, Payments = new List<PaymentDto> { payment1 } }
                        };
                            // The send, the 10-second wait and the reading of the first reference
                            // number follow the same pattern as the other branches.
                            var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);
                            System.Threading.Thread.Sleep(10000);

                            // An empty result list throws at Response[0] and ends the click before
                            // this invoice is logged.
                            var Response = res.Body.Result.ToList();
                            this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                            inv.Clear();

                            body.Clear();
                            // txtresult is tested after this call to map the status to a flag.
                            FindErorrMaster(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString());
                            short FlagSuccessOrFailed = 1;
                            short KindAction = 1;
                            int N = 0;

                            if (this.txtresult.Text.Trim() == "FAILED")
                            {
                                MessageBox.Show(" صورتحساب شماره" + GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                                this.txtError.Visible = true;
                                this.txtHeder.Visible = true;
                                FlagSuccessOrFailed = 3;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "PENDING")
                            {

                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "IN_PROGRESS")
                            {
                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "SUCCESS")
                            {
                                FlagSuccessOrFailed = 1;
                                KindAction = 1;
                            }
                            if (this.txtresult.Text.Trim() == "NOT_FOUND")
                            {
                                FlagSuccessOrFailed = 6;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (GridPENDING.Rows.Count > 0)
                            {
                                GridPENDING.Visible = true;
                            }
                            DateTime dateAction;
                            try
                            {
                                string dt = ti.DateTimeserver();
                                dateAction = Convert.ToDateTime(dt);
                            }
                            catch (Exception ex) { string StrError = ex.ToString(); dateAction = DateTime.Now; }
                            // Same log row layout as in the other branches.
                            string command1 = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) VALUES              ('" +
                            SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "', '" + BLLMelveto.GlobalParameter.GlobalDateExe + "', '" + KindAction + "', '" + SqlLiteral(fact) + "', '" + SqlLiteral(this.txtresult.Text.Trim()) +
                            "', '" + FlagSuccessOrFailed.ToString() + "', '" + dateAction .ToString()+ "', '" + SqlLiteral(this.txtsend.Text) + "', '" + PidOfsoftWare  + "', '" + this.txtError.Text.Trim().Replace("'", "''") + "')";
                            dp.Execute(command1);

                            // A FAILED result keeps the previous TaxId on the master record.
                            if (FlagSuccessOrFailed == 3)
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                            else
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + SqlLiteral(fact) + "',SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                        }
                    }
                    // Kind 1 with GlobalStrKindOLgoFactorToTax 4 follows the plain sales branch
                    // but adds Crn from NumberFixPaymanKari to both headers. It also leaves Bsrn
                    // out of the lines and never reads NumberProtocolHagAlamalKari.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 1 && GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                    {
                        // dataEx carries Crn through Convert.ToString, so a null
                        // NumberFixPaymanKari cell is sent as an empty string. Tob comes from
                        // RefrencYeTax as in the other dataEx headers.
                        var dataEx = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Tob = RefrencYeTax,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Crn = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberFixPaymanKari"].Value),
                            Bbc = GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value.ToString(),
                            Bpc = GridMasterFactor.Rows[o].Cells["CodePost"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // data carries the same Crn, with Bid from CodeEgtesadi, Tinb from
                        // NumberEgtesadi and Tob fixed at 1.
                        var data = new InvoiceHeaderDto
                        {
                            Inty = 1,
                            Inp = GlobalStrKindOLgoFactorToTax,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Tinb = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = Convert.ToInt16(GridMasterFactor.Rows[o].Cells["KindSettlement"].Value),
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value),
                            Insp = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["LoanPay"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Indati2m = timestamptk,
                            Crn = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberFixPaymanKari"].Value),
                            Taxid = fiscalidd,
                            Scln = "0",
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // The choice of header for display and for sending depends only on
                        // kindtoProdact, as elsewhere.
                        if (kindtoProdact == 1)
                        {
                            this.txtHeder.Text = dataEx.ToString();
                        }
                        else
                        {
                            this.txtHeder.Text = data.ToString();
                        }
                        this.GridDetailFactor.Rows.Clear();
                        string command = "";
                        if (StrControlNameKala == 0)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        if (StrControlNameKala == 1)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        // The detail query is the same as in the other branches.
                        dr = dp.ExecuteReader(command);
                        bool anycol = false;

                        int n = 0;
                        while (dr.Read())
                        {
                            {
                                anycol = false;
                                if ((dr["CodeItemTax"] == DBNull.Value))
                                {
                                    MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                    anycol = true;

                                    dr.Close();
                                    return;
                                }
                                else
                                {
                                    if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                                    {
                                        MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                        anycol = true;

                                        dr.Close();
                                        return;
                                    }

                                }

                                if (anycol == false)
                                {
                                    // The line is accepted only after its CodeItemTax passed both
                                    // checks.
                                    n = this.GridDetailFactor.Rows.Add();
                                    this.GridDetailFactor.Rows[n].Cells["code_product"].Value = dr["Barcode3"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["des_item"].Value = dr["Name_Item"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["qty"].Value = dr["qty"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["rate"].Value = Convert.ToInt64(dr["rate"]);
                                    this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]);
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value = dr["OtherAvarez"].ToString();
                                    if ((dr["ZaribOtherAvarez"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = dr["ZaribOtherAvarez"].ToString();
                                    }


                                    this.GridDetailFactor.Rows[n].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                    this.GridDetailFactor.Rows[n].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    // MonyPay is kol_pric − MonyTakhfif + MonyAvarezAndTax +
                                    // OtherAvarez, e.g. 600,000 − 0 + 54,000 + 0 = 654,000.
                                    this.GridDetailFactor.Rows[n].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value);
                                    // The share helpers and their Convert.ToUInt64 preconditions
                                    // are the same as in the plain sales branch.
                                    this.GridDetailFactor.Rows[n].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    this.GridDetailFactor.Rows[n].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                }

                            }
                        }
                        // The reader is closed before the body is built.
                        dr.Close();
                        if (GridDetailFactor.Visible == false)
                        {
                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();



                            // Zero shares are cleared from the grid before the line objects are
                            // built, as in the other kind-1 branches.
                            for (int i = 0; i < GridDetailFactor.Rows.Count; i++)
                            {
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value = null;
                                }
                                if (Convert.ToInt64(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value) == 0)
                                {
                                    GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value = null;
                                }
                                // The body matches the plain sales branch without Bsrn.
                                var sarApi = new InvoiceBodyDto
                                {
                                    Sstid = GridDetailFactor.Rows[i].Cells["code_product"].Value.ToString().Trim(),
                                    Sstt = GridDetailFactor.Rows[i].Cells["des_item"].Value.ToString().Trim(),
                                    Mu = Convert.ToString(GridDetailFactor.Rows[i].Cells["FLAG_UNIT"].Value),
                                    Am = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Fee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["rate"].Value),
                                    Prdis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//نریخ قبل تخفیف
                                    Dis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value),
                                    Adis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kolMonyWithTakhfif"].Value), //مبلغ بعد تخفیف
                                    Vra = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkhArzeshAfzodeh"].Value), // نرخ ارزش افزوده
                                    Vam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyAvarezAndTax"].Value), //مبلغ کل مالیات و عوارض و سود این ردیف(مالیات+عوارض+سود)
                                    Tsstam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyPay"].Value),//مبلغ کل پس از اعمال تخفیف, مالیات, عوارض و سود
                                    Cop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value),
                                    Vop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                                    Odam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["OtherAvarez"].Value),
                                    Odr = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkheOtherAvarez"].Value),
                                    Odt = StaticVariable.StrDesOtherAvarez
                                };



                                body.Add(sarApi);

                            }



                            this.txtBody.Text = body.ToString();

                            var payment1 = new PaymentDto
                            {
                                Iinn = null,
                                Acn = null,
                                Trmn = null,
                                Trn = null
                            };

                            // kindtoProdact 1 sends dataEx, and any other value sends data.
                            if (kindtoProdact == 1)
                            {
                                var inv = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = body, Header = dataEx, Payments = new List<PaymentDto> { payment1 } }
                        };
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);

                                System.Threading.Thread.Sleep(10000);

                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }
                            else
                            {
                                var inv = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = body, Header = data, Payments = new List<PaymentDto> { payment1 } }
                        };
                                var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);
                                System.Threading.Thread.Sleep(10000);

                                var Response = res.Body.Result.ToList();
                                this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                                inv.Clear();
                            }

                            body.Clear();
                            // txtresult is compared after this call to set the flag and the
                            // GridPENDING row.
                            FindErorrMaster(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString());
                            short FlagSuccessOrFailed = 1;
                            short KindAction = 1;
                            int N = 0;

                            if (this.txtresult.Text.Trim() == "FAILED")
                            {
                                MessageBox.Show(" صورتحساب شماره" + GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                                this.txtError.Visible = true;
                                this.txtHeder.Visible = true;
                                FlagSuccessOrFailed = 3;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "PENDING")
                            {

                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "IN_PROGRESS")
                            {
                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "SUCCESS")
                            {
                                FlagSuccessOrFailed = 1;
                                KindAction = 1;
                            }
                            if (this.txtresult.Text.Trim() == "NOT_FOUND")
                            {
                                FlagSuccessOrFailed = 6;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (GridPENDING.Rows.Count > 0)
                            {
                                GridPENDING.Visible = true;
                            }
                            DateTime dateAction;
                            try
                            {
                                string dt = ti.DateTimeserver();
                                dateAction = Convert.ToDateTime(dt);
                            }
                            catch (Exception ex) { string StrError = ex.ToString(); dateAction = DateTime.Now; }
                            // Same log row layout as in the other branches.
                            string command1 = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr])  VALUES             ('" +
                            SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "', '" + BLLMelveto.GlobalParameter.GlobalDateExe + "', '" + KindAction + "', '" + SqlLiteral(fact) + "', '" + SqlLiteral(this.txtresult.Text.Trim()) +
                            "', '" + FlagSuccessOrFailed.ToString() + "', '" + dateAction .ToString()+ "', '" + SqlLiteral(this.txtsend.Text) + "', '" + PidOfsoftWare  + "', '" + this.txtError.Text.Trim().Replace("'", "''") + "')";
                            dp.Execute(command1);

                            // Flag 3 updates only the send marker and its date.
                            if (FlagSuccessOrFailed == 3)
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                            else
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + SqlLiteral(fact) + "',SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                        }
                    }
                    // Kind 2 with GlobalStrKindOLgoFactorToTax 4 builds a single header with Inty
                    // 2, Inp 1 (not 4), Setm 1, Cap set to kol_pric and Crn from
                    // NumberFixPaymanKari. It is sent whatever kindtoProdact is.
                    if (GlobalParameter.GlobalStrKindFactorToTax == 2 && GlobalParameter.GlobalStrKindOLgoFactorToTax == 4)
                    {
                        // Tadis is kol_pric − MonyTakhfif, and Tvop comes from the master
                        // sahmeArzeshAfzodehAsNagdi cell.
                        var data = new InvoiceHeaderDto
                        {
                            Inty = 2,
                            Inp = 1,
                            Inno = string.Format("{0:X}", pidReport).PadLeft(10, '0'),
                            Ins = 1,
                            Tins = StaticVariable.taxpayeid,
                            Bid = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodeEgtesadi"].Value),
                            Bpc = Convert.ToString(GridMasterFactor.Rows[o].Cells["CodePost"].Value),
                            Tob = 1,
                            Tprdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tdis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tadis = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value) - Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyTakhfif"].Value),
                            Tvam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyAvarezAndTax"].Value),
                            Todam = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["OtherAvarez"].Value),
                            Tbill = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["MonyPay"].Value),
                            Setm = 1,
                            Cap = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["kol_pric"].Value),
                            Tvop = Convert.ToDecimal(GridMasterFactor.Rows[o].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                            Tax17 = default(decimal),
                            Indatim = timestamptk,
                            Crn = Convert.ToString(GridMasterFactor.Rows[o].Cells["NumberFixPaymanKari"].Value),
                            Indati2m = timestamptk,
                            Taxid = fiscalidd,
                            Scln = "0",
                            Bbc = GridMasterFactor.Rows[o].Cells["CodeShbehCoust"].Value.ToString(),
                            Sbc = GlobalParameter.GlobalStrCompanyShobeh
                        };
                        // With a single header, this display shows exactly what is sent.
                        this.txtHeder.Text = data.ToString();
                        this.GridDetailFactor.Rows.Clear();
                        string command = "";
                        if (StrControlNameKala == 0)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Name_Item, k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        if (StrControlNameKala == 1)
                        {
                            command = @"SELECT   a.*,b.FLAG_UNIT,b.Barcode3,b.Des1Product as Name_Item,k.CodeItemTax FROM         dbo.SaleTbl_OutSale_Detail AS a INNER JOIN                       dbo.product_info AS b ON a.code_product = b.ItemId AND a.Code_Stock = b.Code_Stock INNER JOIN                       dbo.Tbl_Unit_Item AS k ON b.FLAG_UNIT = k.CODE_UNIT  WHERE a.NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and a.date_Factore='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["date_Factore"].Value.ToString()) + "' and a.coustcode='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["coustcode"].Value.ToString()) + "' and a.datesysexe='" + BLLMelveto.GlobalParameter.GlobalDateExe + "' ";

                        }
                        // The same detail query and unit-code checks are used here.
                        dr = dp.ExecuteReader(command);
                        bool anycol = false;

                        int n = 0;
                        while (dr.Read())
                        {
                            {
                                anycol = false;
                                if ((dr["CodeItemTax"] == DBNull.Value))
                                {
                                    MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                    anycol = true;

                                    dr.Close();
                                    return;
                                }
                                else
                                {
                                    if (Convert.ToInt32(dr["CodeItemTax"]) == 0)
                                    {
                                        MessageBox.Show(" برای کالای" + dr["Name_Item"].ToString()  + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد ");
                                        anycol = true;

                                        dr.Close();
                                        return;
                                    }

                                }

                                if (anycol == false)
                                {
                                    n = this.GridDetailFactor.Rows.Add();
                                    this.GridDetailFactor.Rows[n].Cells["code_product"].Value = dr["Barcode3"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["des_item"].Value = dr["Name_Item"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["qty"].Value = dr["qty"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["rate"].Value = Convert.ToInt64(dr["rate"]);
                                    this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value = MathKol_PriceFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTakhfif"].Value = dr["MonyTakhfif"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["kolMonyWithTakhfif"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]);
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarez"].Value = dr["MonyAvarez"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["MonyTax"].Value = dr["MonyTax"].ToString();
                                    // MonyAvarezAndTax is computed before OtherAvarez is read, as
                                    // in the other kind-2 branch.
                                    this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value = MathArzeshAfzodehFormDetailCATERForDetailGrid(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToString(dr["NumberBach"])).ToString();
                                    this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value = dr["OtherAvarez"].ToString();
                                    if ((dr["ZaribOtherAvarez"] == DBNull.Value))
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = "0";

                                    }
                                    else
                                    {
                                        this.GridDetailFactor.Rows[n].Cells["NerkheOtherAvarez"].Value = dr["ZaribOtherAvarez"].ToString();
                                    }


                                    this.GridDetailFactor.Rows[n].Cells["DesOtherAvarez"].Value = StaticVariable.StrDesOtherAvarez;
                                    // MonyPay is kol_pric − MonyTakhfif + MonyAvarezAndTax +
                                    // OtherAvarez.
                                    this.GridDetailFactor.Rows[n].Cells["MonyPay"].Value = Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["kol_pric"].Value) - Convert.ToDecimal(dr["MonyTakhfif"]) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["MonyAvarezAndTax"].Value) + Convert.ToDecimal(this.GridDetailFactor.Rows[n].Cells["OtherAvarez"].Value);
                                    this.GridDetailFactor.Rows[n].Cells["NerkhArzeshAfzodeh"].Value = dr["ZaribArzshAfzodeh"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["FLAG_UNIT"].Value = dr["CodeItemTax"].ToString();
                                    this.GridDetailFactor.Rows[n].Cells["sahmeNagdiAsPay"].Value = FuncSahmeNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                    this.GridDetailFactor.Rows[n].Cells["sahmeArzeshAfzodehAsNagdi"].Value = FuncSahmeArzeshAfzodehNagdiAsPayDetail(Convert.ToInt64(dr["NumberPage"]), Convert.ToDouble(dr["rate"]), Convert.ToDouble(dr["qty"]), Convert.ToString(dr["code_product"]), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["MonyCashOrLoan"].Value), Convert.ToUInt64(GridMasterFactor.Rows[o].Cells["kol_pric"].Value), Convert.ToString(dr["NumberBach"]));
                                }


                            }
                        }
                        // The reader is closed before the body is built.
                        dr.Close();
                        if (GridDetailFactor.Visible == false)
                        {
                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();



                            // This branch neither clears zero shares nor sets Bsrn on its lines.
                            for (int i = 0; i < GridDetailFactor.Rows.Count; i++)
                            {

                                // Adis is read from kolMonyWithTakhfif and Odam from OtherAvarez,
                                // as in the other kind-2 branch.
                                var sarApi = new InvoiceBodyDto
                                {
                                    Sstid = GridDetailFactor.Rows[i].Cells["code_product"].Value.ToString().Trim(),
                                    Sstt = GridDetailFactor.Rows[i].Cells["des_item"].Value.ToString().Trim(),
                                    Mu = Convert.ToString(GridDetailFactor.Rows[i].Cells["FLAG_UNIT"].Value),
                                    Am = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["qty"].Value),
                                    Fee = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["rate"].Value),
                                    Prdis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kol_pric"].Value),//نریخ قبل تخفیف
                                    Dis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyTakhfif"].Value),
                                    Adis = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["kolMonyWithTakhfif"].Value), //مبلغ بعد تخفیف
                                    Vra = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkhArzeshAfzodeh"].Value), // نرخ ارزش افزوده
                                    Vam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyAvarezAndTax"].Value), //مبلغ کل مالیات و عوارض و سود این ردیف(مالیات+عوارض+سود)
                                    Tsstam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["MonyPay"].Value),//مبلغ کل پس از اعمال تخفیف, مالیات, عوارض و سود

                                    Cop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeNagdiAsPay"].Value),
                                    Vop = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["sahmeArzeshAfzodehAsNagdi"].Value),
                                    Odam = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["OtherAvarez"].Value),
                                    Odr = Convert.ToDecimal(GridDetailFactor.Rows[i].Cells["NerkheOtherAvarez"].Value),
                                    Odt = StaticVariable.StrDesOtherAvarez
                                };



                                body.Add(sarApi);

                            }



                            this.txtBody.Text = body.ToString();

                            var payment1 = new PaymentDto
                            {
                                Iinn = null,
                                Acn = null,
                                Trmn = null,
                                Trn = null
                            };


                            // One InvoiceDto with the single data header is sent.
                            var inv = new List<InvoiceDto>
                        {
                            new InvoiceDto { Body = body, Header = data, Payments = new List<PaymentDto> { payment1 } }
                        };
                            var res = TaxApiService.Instance.TaxApis.SendInvoices(inv.ToList(), null);
                            System.Threading.Thread.Sleep(10000);

                            var Response = res.Body.Result.ToList();
                            this.txtsend.Text = Response[0].ReferenceNumber.ToString();
                            inv.Clear();

                            body.Clear();
                            // The status text read after this call decides the flag, as in every
                            // branch.
                            FindErorrMaster(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString());
                            short FlagSuccessOrFailed = 1;
                            short KindAction = 1;
                            int N = 0;

                            if (this.txtresult.Text.Trim() == "FAILED")
                            {
                                MessageBox.Show(" صورتحساب شماره" + GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString() + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ");
                                this.txtError.Visible = true;
                                this.txtHeder.Visible = true;
                                FlagSuccessOrFailed = 3;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "PENDING")
                            {

                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "IN_PROGRESS")
                            {
                                FlagSuccessOrFailed = 2;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (this.txtresult.Text.Trim() == "SUCCESS")
                            {
                                FlagSuccessOrFailed = 1;
                                KindAction = 1;
                            }
                            if (this.txtresult.Text.Trim() == "NOT_FOUND")
                            {
                                FlagSuccessOrFailed = 6;
                                KindAction = 1;
                                N = GridPENDING.Rows.Add();
                                GridPENDING.Rows[N].Cells["Radif"].Value = N + 1;
                                GridPENDING.Rows[N].Cells["NumberPage"].Value = GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString();
                                GridPENDING.Rows[N].Cells["RefrencNumber"].Value = this.txtsend.Text + " " + this.txtresult.Text.Trim();
                            }
                            if (GridPENDING.Rows.Count > 0)
                            {
                                GridPENDING.Visible = true;
                            }
                            DateTime dateAction;
                            try
                            {
                                string dt = ti.DateTimeserver();
                                dateAction = Convert.ToDateTime(dt);
                            }
                            catch (Exception ex) { string StrError = ex.ToString(); dateAction = DateTime.Now; }
                            // Same log row layout as in the other branches.
                            string command1 = @" INSERT INTO [SaleTbl_TaxSamaneh]([NumberPage],[DateSysExe],[KindAction],[TaxId],[DesSuccessOrFailed],[FlagSuccessOrFailed],[DateAction],[RefrencNumber],[NumberPageCreateTaxEditOrEbtal],[DesErorr]) VALUES              ('" +
                            SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "', '" + BLLMelveto.GlobalParameter.GlobalDateExe + "', '" + KindAction + "', '" + SqlLiteral(fact) + "', '" + SqlLiteral(this.txtresult.Text.Trim()) +
                            "', '" + FlagSuccessOrFailed.ToString() + "', '" + dateAction .ToString()+ "', '" + SqlLiteral(this.txtsend.Text) + "', '" + PidOfsoftWare  + "', '" + this.txtError.Text.Trim().Replace("'", "''") + "')";
                            dp.Execute(command1);

                            if (FlagSuccessOrFailed == 3)
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                            else
                            {
                                command1 = " UPDATE SaleTbl_OutSale_Master SET TaxId='" + SqlLiteral(fact) + "',SendDataToTax='" + KindAction + "',DateSendDataToTax='" + dateAction + "'" +
                                     " where NumberPage='" + SqlLiteral(GridMasterFactor.Rows[o].Cells["NumberPage"].Value.ToString()) + "' and datesysexe='" + (BLLMelveto.GlobalParameter.GlobalDateExe) + "' ";

                                dp.Execute(command1);
                            }
                        }
                    }





                    // Waits one second after every master row, including rows that matched no
                    // branch and rows whose detail grid was visible.
                    System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));
                }
       
          
            // After the loop, radioButton1 being checked switches the selection to radioButton9
            // before button15_Click runs.
            if (radioButton1.Checked == true)
            {
                radioButton9.Checked = true;

            }
            // radioButton2 being checked likewise switches the selection to radioButton10.
            if (radioButton2.Checked == true)
            {
                radioButton10.Checked = true;

            }
            // Both click handlers are invoked directly with a null sender and null event
            // arguments.
            button15_Click(null, null);

            // The completion message appears only when the loop finished without an early return
            // or an exception.
            MessageBox.Show("عملیات ارسال انجام شد");
            // The master grid is emptied after the message, so processed rows disappear from it
            // even if some failed; failures stay listed in GridPENDING.
            GridMasterFactor.Rows.Clear();
            button16_Click(null, null);
            // As far as this method goes, txtresult holds the status left by the last row
            // processed. Only a final SUCCESS or IN_PROGRESS therefore leads to the parameter-99
            // check.
            if (this.txtresult.Text.Trim() == "SUCCESS" || this.txtresult.Text.Trim() == "IN_PROGRESS")
            {
                // Starts as off, and is turned on only when parameter 99 exists with an Action of
                // 1.
                bool FlagParametr99On = false;

                // Reads parameter 99 from Tbl_ParametrSystemNew.
                string command = "select * from Tbl_ParametrSystemNew where CodeParametr='99'  ";
                dr = dp.ExecuteReader(command);
                if (dr.HasRows)
                {
                    // Only the first returned row is read, and the reader is closed on both paths
                    // before dp runs the updates.
                    dr.Read();
                    // Action must convert to Int16; a NULL there throws before the reader is
                    // closed.
                    short ActionParametr99 = Convert.ToInt16(dr["Action"]);
                    if (ActionParametr99 == 1)
                        FlagParametr99On = true;
                    else FlagParametr99On = false;
                    dr.Close();
                }
                else
                {
                    // No row for parameter 99 counts as off.
                    FlagParametr99On = false;
                    dr.Close();
                }

                // When parameter 99 is off, its Action is set to '1' and parameter 122's Action
                // receives StaticVariable.taxpayeid. Once 99 reads 1, later clicks leave 122
                // alone. If no row for 99 exists, the UPDATE changes nothing, so the next
                // qualifying click rewrites 122 again.
                if (FlagParametr99On == false)
                {
                    string command1 = " UPDATE " +
                     " Tbl_ParametrSystemNew " +
                     " SET Action='1'  where CodeParametr=99 ";
                    dp.Execute(command1);

                    // Parameter 122 is updated only together with turning 99 on, never on its own.
                    command1 = " UPDATE " +
                 " Tbl_ParametrSystemNew " +
                 " SET Action='" + StaticVariable.taxpayeid + "'  where CodeParametr=122 ";
                    dp.Execute(command1);
                }

            }
        }
    }
}
