/*
 * Drives the first tab of the Send form from database to tax log. Seed writes sales invoices,
 * FormDriver opens the form with a seller id and a registry, and the helpers pick a range by
 * number or by date and press show (buttonOk), check (button1) and send (BootSendData) in that
 * order. Results are read from the grids, the total boxes, the messages FormDriver collects, the
 * master table, the SaleTbl_TaxSamaneh log and the invoices.jsonl file under run.TaxData. Each
 * test starts with Seed.Reset so that invoice numbers and totals come from a known database, and
 * some tests set the static pattern GlobalParameter.GlobalStrKindOLgoFactorToTax before showing or
 * sending.
 */
namespace ValreTro.Tests;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BLLMelveto;
using Xunit;

/// <summary>Tab 1, "ارسال صورتحسابهای اصلی": show, check and send main invoices.</summary>
public class Tab1Tests
{

    /// <summary>
    /// Picks the number range with radioButton2 and the two range boxes, then presses show; the
    /// range includes both ends, as a single number like "501" to "501" lists one invoice.
    /// </summary>
    static void ShowByNumber(FormDriver run, string from, string to)
    {
        run.Get<RadioButton>("radioButton2").Checked = true;
        run.Get<TextBox>("textBox1").Text = from;
        run.Get<TextBox>("textBox2").Text = to;
        run.Click("buttonOk");
    }

    /// <summary>
    /// Picks a Persian date range through radioButton1 and the two masked boxes, then presses show.
    /// </summary>
    static void ShowByDate(FormDriver run, string from, string to)
    {
        run.Get<RadioButton>("radioButton1").Checked = true;
        run.Get<MaskedTextBox>("maskedTextBox1").Text = from;
        run.Get<MaskedTextBox>("maskedTextBox2").Text = to;
        run.Click("buttonOk");
    }

    /// <summary>
    /// The NumberPage of every shown master row, in grid order, as strings for array comparison.
    /// </summary>
    static string[] Listed(FormDriver run) =>
        run.Get<DataGridView>("GridMasterFactor").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NumberPage"].Value.ToString()).ToArray();

    static bool SendEnabled(FormDriver run) => run.Get<Button>("BootSendData").Enabled;

    /// <summary>
    /// OnDoubleClick is protected, so it is invoked by reflection to raise the control's
    /// DoubleClick as a user would.
    /// </summary>
    static void DoubleClick(Control control) =>
        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

    /// <summary>
    /// The newest log row for an invoice, by the highest CounterLine, so a later send's entry wins
    /// over earlier ones.
    /// </summary>
    static object Log(long number, string column) =>
        Db.Scalar($"select {column} from SaleTbl_TaxSamaneh where NumberPage={number} order by CounterLine desc limit 1");

    static object Master(long number, string column) => Db.Scalar($"select {column} from SaleTbl_OutSale_Master where NumberPage={number}");

    /// <summary>Gold lines: no VAT on the gold itself, 10 % on the wage, commission and profit.</summary>
    static void MakeGold(long number, long wage, long commission, long profit) =>
        Db.Run($"update SaleTbl_OutSale_Detail set ZaribArzshAfzodeh=0, MonyTax=0, MonyAvarez=0, MonyOjrat={wage}, MonyHagalaml={commission}, MonySood={profit}, " +
               $"Ayar=750, MonyAvarezAndTax={(wage + commission + profit) / 10} where NumberPage={number}");

    /// <summary>
    /// Marks both the master and its lines as an export sale (flag 2) with customs data. Seed gives
    /// currencies 1 and 2 an ISO code and currency 3 none, and an empty customs date leaves that
    /// date unset.
    /// </summary>
    static void MakeExport(long number, int currency, string customsDate) =>
        Db.Run($"update SaleTbl_OutSale_Master set FlagKindSaleInOrOut=2, CodeDocGomroki='12345', DateDocGomroki='{customsDate}', CodeInvoic='EX1', NameCarSender='50100' where NumberPage={number}; " +
               $"update SaleTbl_OutSale_Detail set FlagKindSaleInOrOut=2, FLAG_MONY={currency}, MonyArzi=3, MonyBaseArzi=50000 where NumberPage={number}");

    [Fact]
    public void ShowCheckAndSendMainInvoices() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        // Invoice 101 has two lines, the second with a 1,000 discount; 102 has one line.
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0), ("P2", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);

        ShowByNumber(run, "101", "102");
        var grid = run.Get<DataGridView>("GridMasterFactor");
        Assert.Equal(2, grid.Rows.Count);
        // Line totals before discount: 2 × 150,000 + 99,999 + 3 × 120,000 = 759,999.
        Assert.Equal("759,999", run.Get<TextBox>("txtSumkol_pricMaster").Text);
        // The shown numbers are copied into four more range boxes.
        Assert.Equal(new[] { "101", "102", "101", "102" }, new[] { "textBox9", "textBox10", "textBox13", "textBox14" }.Select(b => run.Get<TextBox>(b).Text));

        // The check must enable sending; if it does not, the collected messages become the
        // assertion text.
        run.Click("button1");
        Assert.True(SendEnabled(run), string.Join("|", run.Messages));

        run.Click("BootSendData");
        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);
        // One SUCCESS row per invoice, logged as action kind 1.
        Assert.Equal(2L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_TaxSamaneh where KindAction=1 and FlagSuccessOrFailed=1 and DesSuccessOrFailed='SUCCESS'")));
        // Each sent master is flagged and keeps a 22-character TaxId, the same one the log holds.
        Assert.Equal(2L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_OutSale_Master where SendDataToTax=1 and length(TaxId)=22")));
        foreach (long number in new[] { 101L, 102L })
        {
            Assert.Equal(Master(number, "TaxId"), Log(number, "TaxId"));
            Assert.Contains("SUCCESS", Log(number, "DesErorr").ToString());
        }
        // The reference label ends up with the reference logged for the last invoice sent, 102.
        Assert.Equal(run.Get<Label>("txtsend").Text, Log(102, "RefrencNumber"));
        // After the send, parameter 122 holds the seller id the form was opened with.
        Assert.Equal("10101010101", Db.Scalar("select Action from Tbl_ParametrSystemNew where CodeParametr=122"));
        // Sent invoices leave the grid, and the completion message is shown.
        Assert.Empty(grid.Rows);
        Assert.Contains("عملیات ارسال انجام شد", run.Messages);
    });

    [Fact]
    public void ShowByDateListsThisYearsUnsentInvoicesWithTheFourTotals() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(201, "1403/05/01", ("P1", 2, 150000, 5000));
        Seed.Invoice(202, "1403/05/03", ("P2", 4, 25000, 0), ("P1", 1.5m, 100001, 0));
        foreach (long number in new[] { 203L, 204L, 205L, 206L }) Seed.Invoice(number, "1403/05/02", ("P1", 1, 70000, 0));
        Seed.Invoice(207, "1403/06/01", ("P1", 1, 90000, 0));
        // 203 is already sent, 204 is flagged FLAG_EBTAL and 205 belongs to year 1402, so none of
        // them is listed; 206, set explicitly to unsent, is.
        Db.Run("update SaleTbl_OutSale_Master set SendDataToTax=1 where NumberPage=203");
        Db.Run("update SaleTbl_OutSale_Master set FLAG_EBTAL=1 where NumberPage=204");
        Db.Run("update SaleTbl_OutSale_Master set DateSysExe='1402' where NumberPage=205; update SaleTbl_OutSale_Detail set DateSysExe='1402' where NumberPage=205");
        Db.Run("update SaleTbl_OutSale_Master set SendDataToTax=0 where NumberPage=206");
        using var run = new FormDriver("10101010101", Seed.Registry);

        ShowByDate(run, "1403/05/01", "1403/05/31");
        Assert.Equal(new[] { "201", "202", "206" }, Listed(run));
        // 300,000 + 100,000 + 150,001 (1.5 × 100,001, the fraction cut) + 70,000; VAT 10 % of each line after discount, cut.
        Assert.Equal("620,001", run.Get<TextBox>("txtSumkol_pricMaster").Text);
        // Only invoice 201 has a discount.
        Assert.Equal("5,000", run.Get<TextBox>("txtSumMonyTakhfifMaster").Text);
        // VAT per line: (300,000 − 5,000) / 10 = 29,500, then 10,000, then 15,000 from 15,000.1
        // cut, then 7,000, for a sum of 61,500.
        Assert.Equal("61,500", run.Get<TextBox>("txtMonyAvarezAndTaxMaster").Text);
        // Payable is 620,001 − 5,000 + 61,500 = 676,501.
        Assert.Equal("676,501", run.Get<TextBox>("txtMonyPayMaster").Text);
        // The date range is echoed into four more masked boxes.
        Assert.Equal(new[] { "1403/05/01", "1403/05/31", "1403/05/01", "1403/05/31" },
            new[] { "maskedTextBox9", "maskedTextBox10", "maskedTextBox11", "maskedTextBox12" }.Select(b => run.Get<MaskedTextBox>(b).Text));
        Assert.Empty(run.Messages);
        Assert.True(run.Get<Button>("button1").Enabled);

        // The same under the Persian culture, whose decimal separator is not a point.
        FormDriver.InCulture("fa-IR", () => ShowByDate(run, "1403/05/01", "1403/05/31"));
        // The same list and sums show the 1.5 quantity is read identically under fa-IR.
        Assert.Equal(new[] { "201", "202", "206" }, Listed(run));
        Assert.Equal("620,001", run.Get<TextBox>("txtSumkol_pricMaster").Text);
        Assert.Equal("61,500", run.Get<TextBox>("txtMonyAvarezAndTaxMaster").Text);

        // A unit price with a fraction: listed, but the check is refused with the code's message.
        Seed.Invoice(208, "1403/05/20", ("P1", 2, 1250.5m, 0));
        ShowByDate(run, "1403/05/01", "1403/05/31");
        Assert.Equal(new[] { "201", "202", "206", "208" }, Listed(run));
        // The refusal names invoice 208 and is the only message.
        Assert.Equal(new[] { " مبلغ واحد یکی از کالاها بصورت اعشاری ثبت شده و این بمنزله اشکال میباشد مربوط به فاکتور شماره 208" }, run.Messages);
        // The check button is disabled after this show.
        Assert.False(run.Get<Button>("button1").Enabled);
    });

    [Fact]
    public void ShowLeavesOutInvoicesWhoseCustomerOrSettlementTheCodeRejects() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        // C2 to C7 break the id or postal code rules in turn, and C4 shares the seller's id; C8,
        // type 8 with a 10-digit id, is not reported.
        Seed.AddCustomer("C2", "");
        Seed.AddCustomer("C3", "123");
        Seed.AddCustomer("C4", "10101010101");
        Seed.AddCustomer("C5", "12345", 0, 5, "123");
        Seed.AddCustomer("C6", "12345678901", 0, 8);
        Seed.AddCustomer("C7", "10862000002", 1, 1, "12345");
        Seed.AddCustomer("C8", "1234567890", 0, 8);
        string[] customers = { "C2", "C3", "C4", "C5", "C6", "C7", "C8" };
        for (int i = 0; i < customers.Length; i++) Seed.Invoice(301 + i, "1403/05/01", customers[i], ("P1", 1, 1000, 0));
        // Credit (2) must match the total before tax (1,000) within 20 rials; cash and credit (3) exactly.
        (long Number, int Kind, long Cash, long Loan)[] settlements = { (311, 2, 0, 1020), (312, 2, 0, 1021), (313, 2, 0, 979), (314, 3, 600, 400), (315, 3, 600, 500) };
        foreach (var s in settlements)
        {
            Seed.Invoice(s.Number, "1403/05/01", ("P1", 1, 1000, 0));
            Db.Run($"update SaleTbl_OutSale_Master set KindSettlement={s.Kind}, CashPay={s.Cash}, LoanPay={s.Loan} where NumberPage={s.Number}");
        }
        // 0.57 × 100,000 less 56,990 is 10, though in double arithmetic it falls just short of 10.
        Seed.Invoice(316, "1403/05/01", ("P1", 0.57m, 100000, 56990));
        // Cash 4 plus credit 6 must equal that 10 exactly for 316 to be listed.
        Db.Run("update SaleTbl_OutSale_Master set KindSettlement=3, CashPay=4, LoanPay=6 where NumberPage=316");
        using var run = new FormDriver("10101010101", Seed.Registry);

        ShowByNumber(run, "301", "316");
        // 306 and 307 stay listed although their customers are still reported; 301 to 305 and 308
        // are left out.
        Assert.Equal(new[] { "306", "307", "311", "314", "316" }, Listed(run));
        // Each expected message is matched as a substring of some collected message.
        string[] refusals =
        {
            "شماره 301 شناسه ملی یا کد ملی", "C2 حقوقی/مشارکت تعریف شده اما طول شناسه ملی", "C3 حقوقی/مشارکت تعریف شده اما طول شناسه ملی",
            "C4 حقوقی تعریف شده اما شناسه ملی آن با شناسه ملی فروشنده", "C5 حقیقی تعریف شده اما طول شناسه ملی", "C5 حقیقی تعریف شده اما طول کد پستی",
            "C6 حقیقی تعریف شده اما طول شناسه ملی", "کد پستی صحیح تعریف نشده لطفا کنترل فرمایید مشتری C7", "بیشتر تعیین  شده امکان ارسال صورتحساب شماره 312",
            "کمتر تعیین  شده امکان ارسال صورتحساب شماره 313", "1100تعیین شده از کل مبلغ صورتحساب 1000",
        };
        foreach (string refusal in refusals) Assert.Contains(run.Messages, m => m.Contains(refusal));
        Assert.DoesNotContain(run.Messages, m => m.Contains("C8"));

        // The contract pattern (4) also needs the contract's number.
        run.Messages.Clear();
        Db.Run("update SaleTbl_OutSale_Master set NumberFixPaymanKari='4455' where NumberPage=306");
        // A contract number of '0' counts as unset, so 314 is refused alongside 307 and 311.
        Db.Run("update SaleTbl_OutSale_Master set NumberFixPaymanKari='0' where NumberPage=314");
        GlobalParameter.GlobalStrKindOLgoFactorToTax = 4;
        ShowByNumber(run, "306", "314");
        Assert.Equal(new[] { "306" }, Listed(run));
        // The contract number reaches the grid as a long.
        Assert.Equal(4455L, run.Get<DataGridView>("GridMasterFactor").Rows[0].Cells["NumberFixPaymanKari"].Value);
        foreach (long number in new[] { 307L, 311L, 314L })
            Assert.Contains(run.Messages, m => m.Contains("شماره " + number + " شماره یکتای قرارداد پیمانکاری مشخص نشده"));
    });

    [Fact]
    public void CheckRefusesGoodsUnitsAndExportsTheAuthorityWouldNotTake() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        // P3's barcode has 12 digits, one short of the 13-character tax id; P4 uses unit 2, whose
        // CodeItemTax is NULL.
        Db.Run("insert into product_info (ItemId, Code_Stock, Name_Item, Des1Product, Barcode3, FLAG_UNIT) values " +
               "('P3', 'S1', N'کالای سه', N'P3', '272000000003', 1), ('P4', 'S1', N'کالای چهار', N'P4', '2720000000004', 2)");
        Seed.AddCustomer("C2", "10862000009");
        Seed.AddCustomer("C5", "12345678901234", 0, 5);
        Seed.Invoice(401, "1403/05/01", ("P1", 1, 1000, 0));
        Seed.Invoice(402, "1403/05/01", "C2", ("P2", 1, 1000, 0));
        Seed.Invoice(403, "1403/05/01", "C5", ("P1", 1, 1000, 0));
        Seed.Invoice(404, "1403/05/01", ("P1", 1, 1000, 0), ("P3", 1, 1000, 0));
        Seed.Invoice(405, "1403/05/01", ("P4", 1, 1000, 0));
        Seed.Invoice(406, "1403/05/01", ("P1", 1, 1000, 0));
        MakeExport(406, 3, "1403/05/05");
        Seed.Invoice(407, "1403/05/01", ("P1", 1, 1000, 0));
        MakeExport(407, 2, "");
        using var run = new FormDriver("10101010101", Seed.Registry);

        // Checking before anything is shown gives only the prompt to pick invoices.
        run.Click("button1");
        Assert.Equal(new[] { "لطفا ابتدا فاکتور های درخواستی را تعیین کنید" }, run.Messages);

        // Buyers the registry does not know are only reported.
        run.Messages.Clear();
        // 401 belongs to C1, which is in the registry; 402's and 403's buyers are not.
        ShowByNumber(run, "401", "403");
        run.Click("button1");
        Assert.True(SendEnabled(run));
        // Exactly two messages, one per unknown buyer, each ending with its grid row.
        Assert.Equal(2, run.Messages.Count);
        Assert.Matches("^شناسه ملی 10862000009توسط سازمان امور مالیاتی تایید نشده.*ردیف 2$", run.Messages[0]);
        Assert.Matches("^شناسه ملی 12345678901234توسط .*ردیف 3$", run.Messages[1]);

        (string Number, string Message)[] refused =
        {
            ("404", "کالای سه قبلا در سیستم تندیس کد کالای وزارت سمت صحیح تعریف نشده"), ("405", "کالای چهار قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده"),
            ("406", "کد مخفف واحد ارز انتخاب شده در فاکتورهای صادرتی صحیح تعیین نشده"), ("407", "لطفا تاریخ کوتاز صورتحساب را تعیین بفرمایید"),
        };
        // Each invoice is shown alone and checked; the newest message must give its reason, and
        // sending stays disabled.
        foreach (var r in refused)
        {
            run.Messages.Clear();
            ShowByNumber(run, r.Number, r.Number);
            run.Click("button1");
            Assert.Contains(r.Message, run.Messages.Last());
            Assert.False(SendEnabled(run), r.Number);
        }
    });

    [Fact]
    public void AnAcceptedInvoiceIsRefusedAtTheCheckAndAFractionalPriceCannotBeSentAfterwards() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(501, "1403/05/01", ("P1", 1, 1000, 0));
        Seed.Invoice(502, "1403/05/02", ("P1", 1, 1000, 0));
        // A unit price of 999.5 is fractional.
        Seed.Invoice(503, "1403/05/02", ("P2", 3, 999.5m, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // Sends 501 first so that the log holds a SUCCESS row for it.
        ShowByNumber(run, "501", "501");
        run.Click("button1");
        run.Click("BootSendData");
        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);

        // Sending stays enabled after a send: showing a fractional price must still refuse it.
        Assert.True(SendEnabled(run));
        ShowByNumber(run, "503", "503");
        Assert.False(run.Get<Button>("button1").Enabled);
        Assert.False(SendEnabled(run));

        // The master set back to unsent (as the action tab's menu does): refused when shown, the rest can be sent.
        Db.Run("update SaleTbl_OutSale_Master set SendDataToTax=0, TaxId='' where NumberPage=501");
        run.Messages.Clear();
        ShowByNumber(run, "501", "502");
        // 501 is refused at show because its log records a success, even though the master says
        // unsent.
        Assert.Equal(new[] { "502" }, Listed(run));
        Assert.Equal(new[] { " صورتحساب شماره 501 قبلا از سیستم تندیس ارسال شده امکان ارسال مجدد صورتحساب نمی باشد " }, run.Messages);
        // Checking the remaining 502 enables sending again.
        run.Click("button1");
        Assert.True(SendEnabled(run));

        // Logged as still queued, it is listed, and the check finds it accepted by the tax system.
        Db.Run("update SaleTbl_TaxSamaneh set FlagSuccessOrFailed=2 where NumberPage=501");
        ShowByNumber(run, "501", "502");
        Assert.Equal(new[] { "501", "502" }, Listed(run));
        run.Click("button1");
        // The check message names 501 and its grid row 1, and sending is disabled.
        Assert.Matches("^صورتحساب شماره 501توسط سازمان امور مالیاتی ارسال و ثبت شده .*ردیف 1$", run.Messages.Last());
        Assert.False(SendEnabled(run));
    });

    [Fact]
    public void GoldInvoicesAreSentWithTheirWageCommissionAndProfit() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        // 601's line totals are 2.5 × 40,000,000 + 30,000,000 = 130,000,000; 602's is 1.25 ×
        // 40,000,000 with a 100,000 discount.
        Seed.Invoice(601, "1403/05/01", ("P1", 2.5m, 40000000, 0), ("P2", 1, 30000000, 0));
        Seed.Invoice(602, "1403/05/02", ("P1", 1.25m, 40000000, 100000));
        Seed.Invoice(600, "1403/05/01", ("P1", 1, 1000000, 0), ("P1", 1, 1000000, 0));
        // MakeGold updates every line of the invoice, so each of 601's two lines gets 1,500,000 of
        // extras and 150,000 VAT.
        MakeGold(601, 1000000, 200000, 300000);
        MakeGold(602, 500000, 0, 250000);
        MakeGold(600, 100000, 0, 0);
        using var run = new FormDriver("10101010101", Seed.Registry);
        // Pattern 3 is set after the form opens and before anything is sent.
        GlobalParameter.GlobalStrKindOLgoFactorToTax = 3;

        // The same gold line twice: each line's VAT share counts each line's 10,000 once, scaled
        // by the cash 2,200,000 over the total 2,000,000.
        run.SendMain("600", "600");
        // Picks the sent entry whose Taxid matches the one logged for invoice 600.
        string sent = File.ReadLines(Path.Combine(run.TaxData, "invoices.jsonl")).Single(l => l.Contains("\"Taxid\":\"" + Log(600, "TaxId")));
        // Two matches mean both item entries carry Vop 22000; the character class accepts the
        // value ending there or followed by a decimal point.
        Assert.Equal(2, Regex.Matches(sent, "\"Vop\":22000[.,}]").Count);

        ShowByNumber(run, "601", "602");
        var grid = run.Get<DataGridView>("GridMasterFactor");
        // Wage, commission and profit over 601's two lines: 2 × 1,500,000.
        Assert.Equal("3000000", grid.Rows[0].Cells["SumOjratSoodHagolamalTala"].Value);
        // 130,000,000 + 50,000,000 − 100,000 discount + 300,000 + 75,000 (10 % of the extras) + 3,750,000 extras.
        Assert.Equal("184,025,000", run.Get<TextBox>("txtMonyPayMaster").Text);
        run.Click("button1");
        // Both invoices are sent together after one check.
        run.Click("BootSendData");

        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);
        foreach (long number in new[] { 601L, 602L })
        {
            Assert.Equal("1", Log(number, "FlagSuccessOrFailed").ToString());
            Assert.Equal(Master(number, "TaxId"), Log(number, "TaxId"));
        }
        // The last invoice's lines: the gold line's amount after discount carries its extras.
        var line = run.Get<DataGridView>("GridDetailFactor").Rows[0];
        // 1.25 × 40,000,000 = 50,000,000, before discount and extras.
        Assert.Equal("50000000", line.Cells["kol_pric"].Value);
        // 50,000,000 less the 100,000 discount, plus 75,000 VAT and 750,000 of extras.
        Assert.Equal(50000000m - 100000 + 75000 + 750000, Convert.ToDecimal(line.Cells["MonyPay"].Value));
    });

    [Fact]
    public void ExportPatternInvoicesAreSentUnderThatPatternWhateverTheBuyerAndSale() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.AddCustomer("C5", "1234567890", 0, 5);
        Seed.Invoice(901, "1403/05/01", "C5", ("P1", 1, 1000, 0));
        MakeExport(901, 1, "1403/05/05");
        // The flags are reset to 1, so only the pattern marks the invoice as an export.
        Db.Run("update SaleTbl_OutSale_Master set FlagKindSaleInOrOut=1 where NumberPage=901; update SaleTbl_OutSale_Detail set FlagKindSaleInOrOut=1 where NumberPage=901");
        using var run = new FormDriver("10101010101", Seed.Registry);
        GlobalParameter.GlobalStrKindOLgoFactorToTax = 7;

        // A natural person's invoice not marked as an export sale still goes out under pattern 7.
        run.SendMain("901", "901");
        // The file holds one sent invoice, and its Inp field is 7.
        Assert.Contains("\"Inp\":7,", File.ReadLines(Path.Combine(run.TaxData, "invoices.jsonl")).Single());
    });

    [Fact]
    public void AFailedSendShowsTheAuthoritysErrorsAndIsLoggedWithoutItsTaxId() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        // The same goods twice at the same price and quantity: each line's figures are summed over both.
        Seed.Invoice(701, "1403/05/01", ("P1", 1, 1000, 0), ("P1", 1, 1000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        ShowByNumber(run, "701", "701");
        run.Click("button1");
        run.Click("BootSendData");

        // The send result is FAILED and the form shows its invoice-level message.
        Assert.Equal("FAILED", run.Get<Label>("txtresult").Text);
        Assert.Contains(" صورتحساب شماره701 جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ", run.Messages);
        var error = run.Get<TextBox>("txtError");
        Assert.True(error.Visible);
        // The authority's TOTAL error compares the invoice's 2,000 with the 4,000 that the two
        // identical lines sum to when each is counted twice.
        Assert.Contains("code: TOTAL", error.Text);
        Assert.Contains("tprdis: 2000, lines: 4000", error.Text);
        // Each line's cash share counts each line's amount and VAT once: (1,000 + 100) × 2.
        Assert.All(run.Get<DataGridView>("GridDetailFactor").Rows.Cast<DataGridViewRow>(), r => Assert.Equal("2200", Convert.ToString(r.Cells["sahmeNagdiAsPay"].Value)));
        // The error text is also tied to invoice 701 at its end.
        Assert.EndsWith("مربوط به صورتحساب شماره 701", error.Text);
        // Flag 3 marks a failure; the log keeps the shown error text, and the master gets no
        // TaxId.
        Assert.Equal("3", Log(701, "FlagSuccessOrFailed").ToString());
        Assert.Equal(error.Text, Log(701, "DesErorr"));
        Assert.Equal(DBNull.Value, Master(701, "TaxId"));
        // The pending grid shows the reference with " FAILED" appended.
        Assert.Equal(run.Get<Label>("txtsend").Text + " FAILED", run.Get<DataGridView>("GridPENDING").Rows[0].Cells["RefrencNumber"].Value);
    });

    [Fact]
    public void AnInvoiceStillPendingIsLoggedAndListedAsQueued() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(801, "1403/05/01", ("P1", 1, 1000, 0));
        Seed.Invoice(802, "1403/06/01", ("P1", 1, 1000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // Sending waits on a 300-second delay so that the result is still PENDING when the form
        // reports it.
        Environment.SetEnvironmentVariable("TAXLIB_DELAY_SECONDS", "300");
        // Only 801 falls inside the May range; 802 is dated in month 6.
        ShowByDate(run, "1403/05/01", "1403/05/31");
        run.Click("button1");
        run.Click("BootSendData");

        Assert.Equal("PENDING", run.Get<Label>("txtresult").Text);
        string reference = run.Get<Label>("txtsend").Text;
        Assert.Equal(reference + " PENDING", run.Get<DataGridView>("GridPENDING").Rows[0].Cells["RefrencNumber"].Value);
        // Flag 2 marks the invoice as queued, and it is already logged with its TaxId and flagged
        // as sent on the master.
        Assert.Equal("2", Log(801, "FlagSuccessOrFailed").ToString());
        Assert.Equal(Master(801, "TaxId"), Log(801, "TaxId"));
        Assert.Equal("1", Master(801, "SendDataToTax").ToString());
        // The queue tab is refreshed for the same dates.
        Assert.True(run.Get<RadioButton>("radioButton9").Checked);
        var queued = run.Get<DataGridView>("GridMasterFactorPENDING");
        // The queue grid lists the one invoice under the same reference.
        Assert.Equal(1, queued.Rows.Count);
        Assert.Equal(reference, queued.Rows[0].Cells["RefrencNumber"].Value);
    });

    [Fact]
    public void TheCustomersNationalIdIsCheckedWithTheRegistry() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.AddCustomer("C2", "10862000009");
        Seed.AddCustomer("C5", "12345678901234", 0, 5);
        Seed.AddCustomer("C8", "1234567890", 0, 8);
        Seed.Invoice(901, "1403/05/01", ("P1", 1, 1000, 0));
        Seed.Invoice(902, "1403/05/01", "C2", ("P1", 1, 1000, 0));
        Seed.Invoice(903, "1403/05/01", "C5", ("P1", 1, 1000, 0));
        Seed.Invoice(904, "1403/05/01", "C8", ("P1", 1, 1000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // The national id menu with nothing shown gives only the prompt.
        var menu = run.Get<ToolStripMenuItem>("ControlCodeMeli");
        menu.PerformClick();
        Assert.Equal(new[] { "لطفا ابتدا فاکتور های درخواستی را تعیین کنید" }, run.Messages);

        ShowByNumber(run, "901", "904");
        var grid = run.Get<DataGridView>("GridMasterFactor");
        const string Unknown = "توسط سازمان امور مالیاتی تایید نشده لطفا کنترل فرمایید  ";
        // Row by row: C1 is found and shown with its registry name, C2 and C5 are unknown, and C8
        // gives no message.
        string[] answers = { "Economic code 10862000001: مشتری", "شناسه ملی 10862000009" + Unknown, "شناسه ملی 12345678901234" + Unknown, null };
        for (int row = 0; row < answers.Length; row++)
        {
            run.Messages.Clear();
            // The menu acts on the grid's current row.
            grid.CurrentCell = grid.Rows[row].Cells["NumberPage"];
            menu.PerformClick();
            Assert.Equal(answers[row] == null ? new string[0] : new[] { answers[row] }, run.Messages);
        }
    });

    [Fact]
    public void TheDetailLinesShowOnDoubleClickAndWhileShownNothingIsSent() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(951, "1403/05/01", ("P1", 2, 150000, 0));
        Seed.Invoice(952, "1403/05/02", ("P1", 3, 120000, 0), ("P2", 1, 99999, 1000));
        using var run = new FormDriver("10101010101", Seed.Registry);
        var detail = run.Get<DataGridView>("GridDetailFactor");
        ShowByNumber(run, "951", "952");
        run.Click("button1");

        // Double-clicking the payable total box shows the detail grid.
        DoubleClick(run.Get<TextBox>("txtMonyPayMaster"));
        Assert.True(detail.Visible);
        // Pressing send while the lines are shown writes no log row and marks no invoice as sent.
        run.Click("BootSendData");
        Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_TaxSamaneh")));
        Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_OutSale_Master where SendDataToTax=1")));
        // The grid holds the last invoice's lines.
        Assert.Equal(new[] { "2720000000001", "2720000000002" }, detail.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["code_product"].Value.ToString()));
        // 99,999 − 1,000 = 98,999 after discount, and its VAT is 9,899 from 9,899.9 cut.
        Assert.Equal("98999", detail.Rows[1].Cells["kolMonyWithTakhfif"].Value.ToString());
        Assert.Equal(98999m + 9899, Convert.ToDecimal(detail.Rows[1].Cells["MonyPay"].Value));

        // Double-clicking the grid itself hides it again.
        DoubleClick(detail);
        Assert.False(detail.Visible);
    });
}
