/*
 * Tests for tab 3 of the form, each run inside FormDriver.Ui with the database rebuilt by
 * Seed.Reset. Every test follows the same order. It sends the main invoices through tab 1, and
 * sometimes a corrective through tab 2 or a return through tab 4. It then sets FLAG_EBTAL and
 * DateEbtal on the master rows, lists them on tab 3 with button12, confirms with BootSendOkEbtal
 * and sends with BootSendDataEbtal. The outcome is read back from SaleTbl_TaxSamaneh rows with
 * KindAction 3, from the master row, from the grids and messages, and from invoices.jsonl under
 * run.TaxData.
 */
namespace ValreTro.Tests;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using Xunit;

/// <summary>Tab 3: cancellation invoices of main, corrective and return invoices.</summary>
public class Tab3Tests
{
    /// <summary>
    /// Expected after " ابطالی صورتحساب شماره " and the number whenever an invoice whose
    /// cancellation was already sent or is still queued is listed again.
    /// </summary>
    const string Refused = " قبلا از سیستم تندیس ارسال شده و یا در صف ارسال میباشد امکان ارسال مجدد صورتحساب نمی باشد ";
    /// <summary>
    /// Expected when a return is listed on its own without a valid cancellation date in
    /// maskedTextBox14.
    /// </summary>
    const string NoDate = "لطفا تاریخ ابطال برگشتی را صحیح وارد نمایید";

    /// <summary>
    /// Keeps the first two entries of Seed.Registry and adds two entries, each an id and a name
    /// separated by a tab. The ids match the national ids given to customers C2 and C3 in
    /// SendCancellationsWithNewTaxIdsAndLogThem.
    /// </summary>
    static string[] Registry => new[] { Seed.Registry[0], Seed.Registry[1], "0012345678\tمشتری حقیقی", "0087654321\tمشتری ۸" };

    /// <summary>Sends main invoices through tab 1 as Tab1Tests does.</summary>
    static void SendMain(FormDriver run, string from, string to)
    {
        // Cancellations are only listed for invoices that already have an accepted main send, so
        // every test that expects rows sends first.
        run.SendMain(from, to);
        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);
    }

    /// <summary>Marks a main invoice cancelled as the sales program does.</summary>
    static void MarkCancelled(long number, string date) =>
        Db.Run($"update SaleTbl_OutSale_Master set FLAG_EBTAL=1, DateEbtal='{date}' where NumberPage={number}");

    /// <summary>
    /// Tab 3 is selected by index because the tests reach tab 2 and tab 4 the same way.
    /// </summary>
    static void Tab3(FormDriver run) => run.Get<TabControl>("tabControl1").SelectedIndex = 2;

    /// <summary>
    /// Selects the by-number mode (radioButton6) before filling textBox5 and textBox6, so button12
    /// reads this range and not the date boxes.
    /// </summary>
    static void ShowByNumber(FormDriver run, string from, string to)
    {
        run.Get<RadioButton>("radioButton6").Checked = true;
        run.Get<TextBox>("textBox5").Text = from;
        run.Get<TextBox>("textBox6").Text = to;
        run.Click("button12");
    }

    /// <summary>
    /// OnKeyDown is protected, so reflection calls it to raise the box's KeyDown handlers as a real
    /// key press would, without needing focus or a message loop.
    /// </summary>
    static void Key(Control box, Keys key) =>
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(key) });

    /// <summary>
    /// Convert.ToString turns every cell value into a string, so whole columns can be compared
    /// against string arrays.
    /// </summary>
    static string[] Column(FormDriver run, string name) =>
        run.Get<DataGridView>("GridMasterFactorEbtal").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();

    /// <summary>
    /// Returns the first column of the first row as a string; Convert.ToString gives "" when there
    /// is no row, which several asserts rely on.
    /// </summary>
    static string Text(string sql) => Convert.ToString(Db.Scalar(sql));

    [Fact]
    public void ShowInvoicesToCancelInEachMode() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(201, "1403/03/10", ("P1", 2, 150000, 0), ("P2", 1, 99999, 1000));
        Seed.Invoice(202, "1403/03/11", ("P1", 3, 120000, 0));
        Seed.Invoice(203, "1403/03/12", ("P2", 4, 50000, 0));
        Seed.Invoice(204, "1403/03/11", ("P1", 1, 10000, 0));
        Seed.Return(51, "1403/03/15", 201, "1403/03/10", Seed.Customer, ("P1", 1, 150000, 0));
        using var run = new FormDriver("10101010101", Registry);
        // Only 201 to 203 are sent, so 204 stays unsent and must never be listed for cancellation.
        SendMain(run, "201", "203");
        // a corrective of 203 through tab 2, a return of 201 through tab 4
        run.Get<TabControl>("tabControl1").SelectedIndex = 1;
        run.Get<RadioButton>("radioButton4").Checked = true;
        run.Get<TextBox>("textBox3").Text = run.Get<TextBox>("textBox4").Text = "203";
        run.Click("button7");
        run.Click("button10");
        run.Click("button9");
        Assert.Equal("SUCCESS", run.Get<Label>("txtresultEdit").Text);
        run.Get<TabControl>("tabControl1").SelectedIndex = 3;
        run.Get<RadioButton>("radioButton8").Checked = true;
        run.Get<TextBox>("textBox7").Text = "51";
        run.Click("buttonOkBargashti");
        run.Click("BootSendOkBargasht");
        run.Click("BootSendDataBargasht");
        Assert.Equal("SUCCESS", run.Get<Label>("txtresultBargasht").Text);
        string main201 = Text("select TaxId from SaleTbl_OutSale_Master where NumberPage=201");
        string corrective203 = Text("select TaxId from SaleTbl_TaxSamaneh where NumberPage=203 and KindAction=2 and FlagSuccessOrFailed=1");
        string return51 = Text("select TaxId from SaleTbl_TaxSamaneh where NumberPage=51 and KindAction=4 and FlagSuccessOrFailed=1");
        // The corrective gets its own tax id and the master row keeps the main one. The listing
        // below therefore shows which of the two tab 3 picks.
        Assert.NotEqual(corrective203, Text("select TaxId from SaleTbl_OutSale_Master where NumberPage=203"));
        // 202 is not cancelled, 204 is cancelled but was never sent
        MarkCancelled(201, "1403/03/20");
        MarkCancelled(203, "1403/03/21");
        MarkCancelled(204, "1403/03/21");
        // Tab 3 is entered only after the cancellation flags are set, so any loading tab 3 does on
        // entry already sees them.
        Tab3(run);
        var grid = run.Get<DataGridView>("GridMasterFactorEbtal");

        // by date: the "to" box takes the "from" date with Down
        run.Get<RadioButton>("radioButton5").Checked = true;
        run.Get<MaskedTextBox>("maskedTextBox5").Text = "1403/03/10";
        Key(run.Get<MaskedTextBox>("maskedTextBox6"), Keys.Down);
        Assert.Equal("1403/03/10", run.Get<MaskedTextBox>("maskedTextBox6").Text);
        run.Get<MaskedTextBox>("maskedTextBox6").Text = "1403/03/12";
        run.Click("button12");
        // Of the invoices dated 1403/03/10 to 1403/03/12, 202 is not cancelled and 204 was never
        // sent, leaving 201 and 203.
        Assert.Equal(new[] { "201", "203" }, Column(run, "NumberPage"));
        // 203 is listed with its corrective's tax id, not the main one on its master row.
        Assert.Equal(new[] { main201, corrective203 }, Column(run, "Taxid"));
        // 201 was cancelled on 1403/03/20. Day 81 after 1403/01/01 (2024-03-20) is 2024-06-09, so
        // DateSave carries the Gregorian form of the cancellation date.
        Assert.StartsWith("2024-06-09", Column(run, "DateSave")[0]);
        // Listing at least one row is what enables the confirm button.
        Assert.True(run.Get<Button>("BootSendOkEbtal").Enabled);

        // by number
        ShowByNumber(run, "201", "204");
        // The by-number range 201 to 204 gives the same two rows as the date range, because the
        // listing filters on sent and cancelled status.
        Assert.Equal(new[] { "201", "203" }, Column(run, "NumberPage"));
        Assert.Equal(new[] { main201, corrective203 }, Column(run, "Taxid"));

        // one corrective by number: the corrective's tax id
        run.Get<RadioButton>("radioButton19").Checked = true;
        run.Get<TextBox>("textBox19").Text = "203";
        run.Click("button12");
        Assert.Equal(new[] { "203" }, Column(run, "NumberPage"));
        Assert.Equal(new[] { corrective203 }, Column(run, "Taxid"));

        // one return with its cancellation date; the shared key handlers leave the return's boxes alone
        run.Get<RadioButton>("radioButton16").Checked = true;
        run.Get<TextBox>("textBox18").Text = "51";
        // Down in textBox18 and in maskedTextBox14 must not copy any value over, unlike Down in
        // maskedTextBox6, which took the "from" date.
        Key(run.Get<TextBox>("textBox18"), Keys.Down);
        Key(run.Get<MaskedTextBox>("maskedTextBox14"), Keys.Down);
        Assert.Equal("51", run.Get<TextBox>("textBox18").Text);
        run.Messages.Clear();
        run.Click("button12");
        // With no cancellation date, only NoDate is shown and the grid keeps the corrective 203
        // from the previous listing.
        Assert.Equal(new[] { NoDate }, run.Messages);
        Assert.Equal(new[] { "203" }, Column(run, "NumberPage"));
        run.Get<MaskedTextBox>("maskedTextBox14").Text = "1403/03/25";
        run.Get<TextBox>("textBox18").Text = "";
        run.Click("button12");
        // The number is checked after the date, so the date is set first for this message to be
        // reached.
        Assert.Equal("لطفا شماره فاکتور برگشتی جهت ابطال را صحیح وارد نمایید", run.Messages.Last());
        run.Get<TextBox>("textBox18").Text = "51";
        run.Click("button12");
        Assert.Equal(new[] { "51" }, Column(run, "NumberPage"));
        Assert.Equal(new[] { return51 }, Column(run, "Taxid"));
        // The return's date_Factore is the cancellation date typed in maskedTextBox14, not the
        // return's own 1403/03/15.
        Assert.Equal(new[] { "1403/03/25" }, Column(run, "date_Factore"));
        // 1403/03/25 is five days after 1403/03/20, hence 2024-06-14.
        Assert.StartsWith("2024-06-14", Column(run, "DateSave")[0]);
        // The grid fetched before the first listing is the same control, so this also shows each
        // listing replaces the rows instead of adding to them.
        Assert.Equal(1, grid.Rows.Count);
    });

    [Fact]
    public void ConfirmEnablesSendingOnlyForListedInvoices() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(211, "1403/04/01", ("P1", 1, 200000, 0));
        Seed.Invoice(212, "1403/04/02", ("P2", 2, 80000, 500));
        using var run = new FormDriver("10101010101", Registry);
        SendMain(run, "211", "212");
        MarkCancelled(211, "1403/04/05");
        MarkCancelled(212, "1403/04/05");
        Tab3(run);

        // the customer's national id was later cut short: refused, nothing to confirm
        Db.Run("update Sale_Customer set NationalCodeCust='1086200' where coustcode='C1'");
        run.Messages.Clear();
        ShowByNumber(run, "211", "212");
        // One message per invoice, because both invoices belong to C1, whose national id now has 7
        // digits.
        Assert.Equal(2, run.Messages.Count(m => m.Contains("حقوقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد")));
        Assert.Empty(run.Get<DataGridView>("GridMasterFactorEbtal").Rows);
        // With nothing listed, confirming stays disabled.
        Assert.False(run.Get<Button>("BootSendOkEbtal").Enabled);

        Db.Run($"update Sale_Customer set NationalCodeCust='{Seed.CustomerNationalId}' where coustcode='C1'");
        ShowByNumber(run, "211", "212");
        Assert.Equal(new[] { "211", "212" }, Column(run, "NumberPage"));
        // Listing enables confirm only; sending waits for the confirm click.
        Assert.False(run.Get<Button>("BootSendDataEbtal").Enabled);
        run.Messages.Clear();
        run.Click("BootSendOkEbtal");
        // A successful confirm shows no message and enables sending.
        Assert.Empty(run.Messages);
        Assert.True(run.Get<Button>("BootSendDataEbtal").Enabled);
    });

    [Fact]
    public void SendCancellationsWithNewTaxIdsAndLogThem() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.AddCustomer("C2", "0012345678", type: 0, type1: 5);
        Seed.AddCustomer("C3", "0087654321", type: 0, type1: 8);
        Seed.Invoice(221, "1403/05/01", ("P1", 2, 150000, 0), ("P2", 1, 99999, 1000));
        Seed.Invoice(222, "1403/05/02", "C2", ("P1", 1, 120000, 0));
        Seed.Invoice(223, "1403/05/03", "C3", ("P2", 3, 70000, 0));
        using var run = new FormDriver("10101010101", Registry);
        SendMain(run, "221", "223");
        MarkCancelled(221, "1403/05/10");
        MarkCancelled(222, "1403/05/10");
        MarkCancelled(223, "1403/05/11");
        // Each cancellation takes the next serial after the largest one already logged, in invoice
        // order: 221 gets serial+1, 222 serial+2, 223 serial+3.
        long serial = Convert.ToInt64(Db.Scalar("select max(NumberPageCreateTaxEditOrEbtal) from SaleTbl_TaxSamaneh"));
        Tab3(run);
        ShowByNumber(run, "221", "223");
        run.Click("BootSendOkEbtal");
        run.Messages.Clear();
        // The label belongs to tab 1; the send must succeed regardless of its text.
        run.Get<Label>("txtresult").Text = "NOT_FOUND"; // tab 1's status has no say in a cancellation's
        run.Click("BootSendDataEbtal");

        Assert.Equal(new[] { "عملیات ارسال انجام شد" }, run.Messages);
        Assert.Equal("SUCCESS", run.Get<Label>("txtresultEbtal").Text);
        // After a successful send the list is emptied, which the confirm check further down relies
        // on.
        Assert.Empty(run.Get<DataGridView>("GridMasterFactorEbtal").Rows);
        string[] sent = File.ReadAllLines(Path.Combine(run.TaxData, "invoices.jsonl"));
        // The cancellation dates 1403/05/10, 1403/05/10 and 1403/05/11 in Gregorian form.
        // 1403/05/01 is 2024-07-22, so these are July 31, July 31 and August 1. They date the new
        // tax ids.
        var cancelDays = new[] { new DateTime(2024, 7, 31), new DateTime(2024, 7, 31), new DateTime(2024, 8, 1) };
        for (int i = 0; i < 3; i++)
        {
            long number = 221 + i;
            string main = Text($"select TaxId from SaleTbl_OutSale_Master where NumberPage={number}");
            Assert.Equal($"3|{serial + 1 + i}|1|SUCCESS", Text($"select concat(KindAction,'|',NumberPageCreateTaxEditOrEbtal,'|',FlagSuccessOrFailed,'|',DesSuccessOrFailed) from SaleTbl_TaxSamaneh where NumberPage={number} and KindAction=3"));
            string tax = Text($"select TaxId from SaleTbl_TaxSamaneh where NumberPage={number} and KindAction=3");
            // The expected id is built by the library's own generator from the same prefix, serial
            // and day that the form used.
            Assert.Equal(TaxApiService.Instance.TaxIdGenerator.GenerateTaxId("A1B2C3", serial + 1 + i, cancelDays[i]), tax);
            // Each sent line must carry the new tax id, the main invoice's id as Irtaxid, Ins 3
            // and a SUCCESS status.
            Assert.Contains(sent, l => l.Contains("\"taxid\":\"" + tax + "\"") && l.Contains("\"Irtaxid\":\"" + main + "\"") && l.Contains("\"Ins\":3") && l.Contains("\"status\":\"SUCCESS\""));
            // The DateSendDataToTax filter makes Text return "" when that column was left empty,
            // so this also checks the send date was stored.
            Assert.Equal($"{main}|1", Text($"select concat(TaxIdRefrence,'|',SendDataToTax) from SaleTbl_OutSale_Master where NumberPage={number} and DateSendDataToTax<>''"));
        }

        // confirming the emptied list asks for invoices; sent ones are refused
        run.Messages.Clear();
        run.Click("BootSendOkEbtal");
        Assert.Equal(new[] { "لطفا ابتدا فاکتور های ابطالی درخواستی را تعیین کنید" }, run.Messages);
        run.Messages.Clear();
        ShowByNumber(run, "221", "223");
        // Once a cancellation is logged as sent, the listing refuses each invoice with its own
        // message and lists nothing.
        Assert.Equal(new[] { 221, 222, 223 }.Select(n => " ابطالی صورتحساب شماره " + n + Refused), run.Messages.Where(m => m.Contains("ابطالی")));
        Assert.Empty(run.Get<DataGridView>("GridMasterFactorEbtal").Rows);
    });

    [Fact]
    public void FailedStoppedAndQueuedCancellations() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(231, "1403/06/01", ("P1", 1, 100000, 0));
        Seed.Invoice(232, "1403/06/02", ("P2", 1, 90000, 0));
        // sent from another installation: this tax server never accepted them
        Db.Run("update SaleTbl_OutSale_Master set SendDataToTax=1, TaxId=concat('A1B2C304DF00000000', NumberPage, '0')");
        // A successful kind-1 log row per invoice, so the listing treats both as sent main
        // invoices.
        Db.Run("insert into SaleTbl_TaxSamaneh (NumberPage, DateSysExe, KindAction, TaxId, DesSuccessOrFailed, FlagSuccessOrFailed, DateAction, RefrencNumber, NumberPageCreateTaxEditOrEbtal, DesErorr) " +
               "select NumberPage, '1403', 1, TaxId, 'SUCCESS', 1, '', 'r', NumberPage, '' from SaleTbl_OutSale_Master");
        MarkCancelled(231, "1403/06/10");
        MarkCancelled(232, "1403/06/10");
        // 232's goods lost their unit's tax code
        Db.Run("update product_info set FLAG_UNIT=2 where ItemId='P2'");
        using var run = new FormDriver("10101010101", Registry);
        Tab3(run);
        ShowByNumber(run, "231", "232");
        run.Click("BootSendOkEbtal");
        run.Messages.Clear();
        run.Click("BootSendDataEbtal");
        // 231 reaches the server and fails on its reference; 232 is stopped locally because of its
        // product's unit.
        Assert.Equal(new[] { " صورتحساب شماره231 جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ",
                             " برای کالای" + "صندلی" + " قبلا در سیستم تندیس واحد سنجش وزارت سمت تعریف نشده امکان ارسال صورتحساب نمی باشد " }, run.Messages);
        Assert.Equal("3|FAILED", Text("select concat(FlagSuccessOrFailed,'|',DesSuccessOrFailed) from SaleTbl_TaxSamaneh where NumberPage=231 and KindAction=3"));
        Assert.Contains("IRTAXID", Text("select DesErorr from SaleTbl_TaxSamaneh where NumberPage=231 and KindAction=3"));
        // A failed cancellation leaves the master row's reference empty.
        Assert.Equal("", Text("select TaxIdRefrence from SaleTbl_OutSale_Master where NumberPage=231"));
        // No log row at all for 232 shows it never reached the server.
        Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_TaxSamaneh where NumberPage=232 and KindAction=3")));
        // Only invoices that reached the server and did not succeed are listed as pending.
        Assert.Equal(new[] { "231" }, run.Get<DataGridView>("GridPENDINGEbtal").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["NumberPage"].Value)));
        // Unlike a successful send, a failure keeps both rows in the list.
        Assert.Equal(2, run.Get<DataGridView>("GridMasterFactorEbtal").Rows.Count);

        // a failed cancellation may be sent again; while the server still works on it, it is queued
        Environment.SetEnvironmentVariable("TAXLIB_DELAY_SECONDS", "120");
        try
        {
            // A failed cancellation (flag 3) is not refused, so 231 can be listed again.
            ShowByNumber(run, "231", "231");
            Assert.Equal(new[] { "231" }, Column(run, "NumberPage"));
            run.Click("BootSendOkEbtal");
            run.Click("BootSendDataEbtal");
        }
        finally { Environment.SetEnvironmentVariable("TAXLIB_DELAY_SECONDS", "0"); }
        Assert.Equal("PENDING", run.Get<Label>("txtresultEbtal").Text);
        // The newest log row for 231 is the queued one, flag 2; the failed row stays below it.
        Assert.Equal("2", Text("select FlagSuccessOrFailed from SaleTbl_TaxSamaneh where NumberPage=231 and KindAction=3 order by CounterLine desc"));
        // A queued send still writes the main tax id as the reference and marks the master row
        // sent.
        Assert.Equal("A1B2C304DF000000002310|1", Text("select concat(TaxIdRefrence,'|',SendDataToTax) from SaleTbl_OutSale_Master where NumberPage=231"));
        run.Messages.Clear();
        ShowByNumber(run, "231", "231");
        // A queued cancellation is refused exactly like a sent one.
        Assert.Equal(" ابطالی صورتحساب شماره 231" + Refused, run.Messages.Last());
        Assert.Empty(run.Get<DataGridView>("GridMasterFactorEbtal").Rows);
    });
}
