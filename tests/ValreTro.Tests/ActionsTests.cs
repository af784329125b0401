/*
 * Drives the form's hidden maintenance jobs as a user would, with each test run on the UI thread
 * through FormDriver.Ui. Data is seeded through Seed and Db, key combinations go to the form's
 * ProcessCmdKey, and text is typed into a box and committed with Enter. Menu items are clicked
 * after a grid row is made current. Helpers write log and master rows straight to the tables, as a
 * send leaves them, so most tests send nothing. Confirmations are refused by queuing Cancel or No
 * on run.Answers, and results are read back from the grids, tables, messages and settings XML.
 */
namespace ValreTro.Tests;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BLLMelveto;
using Xunit;

/// <summary>The hidden menu's jobs, reached by their keys: the actions panel, renumbering and a new year.</summary>
public class ActionsTests
{

    /// <summary>Presses a key combination on the form: the form's own command-key processing.</summary>
    static void Press(FormDriver run, Keys keys)
    {
        // Builds a key-down message (0x100 is WM_KEYDOWN) whose wParam holds only the key code,
        // while keyData keeps the modifiers, as Windows Forms passes them. ProcessCmdKey is
        // protected, so it is called by reflection, and Invoke dispatches virtually to the form's
        // override. The assert requires the form to report the keys as handled, and names the
        // combination on failure.
        var args = new object[] { Message.Create(run.Form.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero), keys };
        Assert.True((bool)typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(run.Form, args), keys.ToString());
    }

    /// <summary>Types the text into the box and presses Enter there.</summary>
    static void Type(FormDriver run, string box, string text)
    {
        // Setting Text raises TextChanged first. The protected OnKeyDown is then invoked with
        // Enter, which runs the control's KeyDown handlers as a real Enter would. No KeyPress
        // follows, so only KeyDown handlers see the key.
        var control = run.Get<Control>(box);
        control.Text = text;
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(Keys.Enter) });
    }

    /// <summary>
    /// PerformClick raises the item's Click as a mouse click would, without the menu being opened.
    /// </summary>
    static void Menu(FormDriver run, string item) => run.Get<ToolStripMenuItem>(item).PerformClick();


    /// <summary>Ctrl+Shift+F5, then the invoice's number and Enter.</summary>
    static void OpenActions(FormDriver run, long number)
    {
        // Checked before typing, so a failure points at the key combination rather than at the
        // number's lookup.
        Press(run, Keys.Control | Keys.Shift | Keys.F5);
        Assert.True(run.Get<Panel>("panelDetaill").Visible);
        Type(run, "txtNumberpageAction", number.ToString());
    }

    /// <summary>The user clicks the grid's row before opening its menu.</summary>
    static void Pick(FormDriver run, string grid, int row)
    {
        // The menu jobs act on the row holding the current cell, as the tests below check by
        // picking row 0 or 1 and reading back which log row changed. Column 0 only serves to reach
        // the row.
        var view = run.Get<DataGridView>(grid);
        view.CurrentCell = view.Rows[row].Cells[0];
    }

    static object Cell(FormDriver run, string grid, int row, string column) => run.Get<DataGridView>(grid).Rows[row].Cells[column].Value;

    /// <summary>A send-log row as the form writes it; returns its CounterLine.</summary>
    static long Log(long number, int kind, string taxId, string status, int flag, long serial)
    {
        // Values go straight into the SQL text, so the arguments must hold no quotes. DateSysExe
        // is fixed at 1403, DateAction is DateTime.Now in the current culture's text form, and
        // RefrencNumber is built from number and kind, e.g. ref-101-1. serial lands in
        // NumberPageCreateTaxEditOrEbtal, the column whose highest value F9 offers as the last
        // serial.
        Db.Run("insert into SaleTbl_TaxSamaneh (NumberPage, DateSysExe, KindAction, TaxId, DesSuccessOrFailed, FlagSuccessOrFailed, DateAction, RefrencNumber, NumberPageCreateTaxEditOrEbtal, DesErorr) " +
               $"values ('{number}', '1403', '{kind}', '{taxId}', '{status}', '{flag}', '{DateTime.Now}', 'ref-{number}-{kind}', '{serial}', '')");
        // max(CounterLine) is the row just inserted only while CounterLine grows with each insert
        // and nothing else writes between the two statements.
        return Convert.ToInt64(Db.Scalar("select max(CounterLine) from SaleTbl_TaxSamaneh"));
    }

    /// <summary>An invoice as a successful send leaves it: sent, with its tax id.</summary>
    static void MarkSent(long number, string taxId) =>
        Db.Run($"update SaleTbl_OutSale_Master set SendDataToTax=1, TaxId='{taxId}' where NumberPage={number}");

    static void Return(long number, string taxId)
    {
        // One unit of P1 at 150000, marked sent in SaleTbl_InputBackAsSale_Master. That table is
        // separate from the invoices' master table even where numbers match, as the tests on
        // returns rely on.
        Seed.Return(number, "1403/02/20", 101, "1403/02/10", Seed.Customer, ("P1", 1, 150000, 0));
        Db.Run($"update SaleTbl_InputBackAsSale_Master set SendDataToTax=1, TaxId='{taxId}' where NumberPage={number}");
    }

    /// <summary>
    /// column is pasted into the select, so an expression such as Row works as well as a plain
    /// column name.
    /// </summary>
    static string Field(long counterLine, string column) => Convert.ToString(Db.Scalar($"select {column} from SaleTbl_TaxSamaneh where CounterLine={counterLine}"));

    /// <summary>
    /// Joins status, flag and tax id with |, so one assert checks all three, e.g.
    /// FAILED|3|A1B2C304D8200000000655.
    /// </summary>
    const string Row = "concat(DesSuccessOrFailed, '|', FlagSuccessOrFailed, '|', TaxId)";

    /// <summary>
    /// As Field, but for an invoice's master row; column may be an expression, as in the concat
    /// checks below.
    /// </summary>
    static string Master(long number, string column) => Convert.ToString(Db.Scalar($"select {column} from SaleTbl_OutSale_Master where NumberPage={number}"));

    /// <summary>
    /// These only reach the tables through the helpers and the edit boxes; nothing in this file
    /// sends them.
    /// </summary>
    const string Id1 = "A1B2C304D8200000000655", Id2 = "A1B2C304D8300000000668", Id3 = "A1B2C304D8400000000671";

    [Fact]
    public void CtrlShiftF5ListsEachSentInvoiceWithItsSendLogAndCloses() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0), ("P2", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 0));
        Seed.Invoice(103, "1403/02/12", ("P2", 1, 50000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // The asserts below expect 101 and 102 each to carry a 22-character tax id and one SUCCESS
        // log row after this send, while 103 stays unsent.
        run.SendMain("101", "102");

        foreach (long number in new long[] { 101, 102 })
        {
            OpenActions(run, number);
            Assert.Equal(1, run.Get<DataGridView>("GridActionMaster").Rows.Count);
            Assert.Equal(number.ToString(), Cell(run, "GridActionMaster", 0, "NumberPage"));
            Assert.Equal(true, Cell(run, "GridActionMaster", 0, "SendDataToTax"));
            string taxId = Master(number, "TaxId");
            Assert.Equal(22, taxId.Length);
            Assert.Equal(taxId, Cell(run, "GridActionMaster", 0, "TaxId"));
            // Both sides go through Convert.ToInt64, so the grid's value and the query's sum need
            // not share a numeric type.
            Assert.Equal(Convert.ToInt64(Db.Scalar($"select sum(MonyPay) from SaleTbl_OutSale_Detail where NumberPage={number}")), Convert.ToInt64(Cell(run, "GridActionMaster", 0, "MonyPay")));
            Assert.Equal(1, run.Get<DataGridView>("GridActionDetaill").Rows.Count);
            // The log row's kind is shown as its main-invoice label, not as the number 1.
            Assert.Equal("صورتحساب اصلی", Cell(run, "GridActionDetaill", 0, "DesKindAction"));
            Assert.Equal("SUCCESS", Cell(run, "GridActionDetaill", 0, "DesSuccessOrFailed"));
            Assert.Equal(taxId, Cell(run, "GridActionDetaill", 0, "TaxId"));
        }

        // An invoice not yet sent is listed as unsent, with no log rows.
        Type(run, "txtNumberpageAction", "103");
        Assert.Equal(false, Cell(run, "GridActionMaster", 0, "SendDataToTax"));
        Assert.Empty(run.Get<DataGridView>("GridActionDetaill").Rows);

        // Closing hides the panel rather than leaving it open on the last number.
        run.Click("button3Action");
        Assert.False(run.Get<Panel>("panelDetaill").Visible);
    });

    [Fact]
    public void TheActionsPanelListsReturnsFromTheirOwnTablesAndAsksForANumber() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        // Invoice 101 is sent and logged, while returns 201 and 202 are logged with kind 4, one
        // PENDING and one FAILED. Invoice and return numbers don't overlap here.
        MarkSent(101, Id1);
        Log(101, 1, Id1, "SUCCESS", 1, 101);
        Return(201, Id2);
        Return(202, Id3);
        Log(201, 4, Id2, "PENDING", 2, 403100001);
        Log(202, 4, Id3, "FAILED", 3, 403100002);
        using var run = new FormDriver("10101010101", Seed.Registry);

        // Invoices are listed by default, and 201 exists only as a return, so the master list
        // comes back empty.
        OpenActions(run, 201);
        Assert.Empty(run.Get<DataGridView>("GridActionMaster").Rows);

        // radioButton18 switches the panel to returns; the number box keeps working without
        // reopening the panel.
        run.Get<RadioButton>("radioButton18").Checked = true;
        foreach (var (number, taxId, status) in new[] { (201L, Id2, "PENDING"), (202L, Id3, "FAILED") })
        {
            Type(run, "txtNumberpageAction", number.ToString());
            Assert.Equal(taxId, Cell(run, "GridActionMaster", 0, "TaxId"));
            // A return never cancelled shows an empty DateEbtal.
            Assert.Equal("", Cell(run, "GridActionMaster", 0, "DateEbtal"));
            // 165000 is 150000 plus 15000, a tenth more than the single line's price; the grid's
            // MonyPay for the return must show that total.
            Assert.Equal(165000L, Convert.ToInt64(Cell(run, "GridActionMaster", 0, "MonyPay")));
            Assert.Equal("صورتحساب برگشتی", Cell(run, "GridActionDetaill", 0, "DesKindAction"));
            Assert.Equal(status, Cell(run, "GridActionDetaill", 0, "DesSuccessOrFailed"));
        }

        // A number with nothing under it empties both lists; no number asks for one.
        Type(run, "txtNumberpageAction", "999");
        Assert.Empty(run.Get<DataGridView>("GridActionMaster").Rows);
        Assert.Empty(run.Get<DataGridView>("GridActionDetaill").Rows);
        // A lone space counts as no number, so the form asks for one instead of searching.
        Type(run, "txtNumberpageAction", " ");
        Assert.Equal("لطفا شماره فاکتور مورد نظر را مشخص فرمایید", run.Messages.Last());
    });

    [Fact]
    public void TheLogRowMenuDeletesAndEditsTheChosenRow() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(102, "1403/02/11", ("P1", 1, 150000, 0));
        // Three log rows for 101, listed in insert order, and one for 102 that reuses Id1, so an
        // edit matched by tax id instead of by row would also change other.
        long first = Log(101, 1, Id1, "FAILED", 3, 101), second = Log(101, 1, Id2, "SUCCESS", 1, 101), third = Log(101, 2, Id3, "PENDING", 2, 403100001);
        long other = Log(102, 1, Id1, "FAILED", 3, 102);
        using var run = new FormDriver("10101010101", Seed.Registry);
        OpenActions(run, 101);
        Assert.Equal(3, run.Get<DataGridView>("GridActionDetaill").Rows.Count);

        // Row 0 is first. Once it is deleted, second moves to row 0 and third to row 1, which the
        // three edits below rely on.
        Pick(run, "GridActionDetaill", 0);
        Menu(run, "MenuDeleteAction");
        Assert.Equal(0L, Convert.ToInt64(Db.Scalar($"select count(*) from SaleTbl_TaxSamaneh where CounterLine={first}")));
        Assert.Equal(2, run.Get<DataGridView>("GridActionDetaill").Rows.Count);

        Pick(run, "GridActionDetaill", 1);
        Menu(run, "MenuEditDesAction");
        Assert.True(run.Get<TextBox>("textBox20").Visible);
        // Enter in the edit box writes the text to third's row and refreshes the grid, as both
        // asserts check.
        Type(run, "textBox20", "SUCCESS");
        Assert.Equal("SUCCESS", Field(third, "DesSuccessOrFailed"));
        Assert.Equal("SUCCESS", Cell(run, "GridActionDetaill", 1, "DesSuccessOrFailed"));

        Pick(run, "GridActionDetaill", 1);
        Menu(run, "MenuEditCodeAction");
        Assert.True(run.Get<TextBox>("textBox21").Visible);
        Type(run, "textBox21", "1");
        Assert.Equal("1", Field(third, "FlagSuccessOrFailed"));
        Assert.Equal("1", Cell(run, "GridActionDetaill", 1, "FlagSuccessOrFailed"));

        Pick(run, "GridActionDetaill", 0);
        Menu(run, "ChangeActionDetail22Number");
        Assert.True(run.Get<TextBox>("textBox23").Visible);
        // The new tax id goes to second, now at row 0.
        Type(run, "textBox23", "A1B2C304D8200000000999");
        Assert.Equal("A1B2C304D8200000000999", Field(second, "TaxId"));
        Assert.Equal("A1B2C304D8200000000999", Cell(run, "GridActionDetaill", 0, "TaxId"));

        // Only the picked rows changed: third kept its tax id, and 102's row, which shares Id1,
        // kept all three fields.
        Assert.Equal(Id3, Field(third, "TaxId"));
        Assert.Equal("FAILED|3|" + Id1, Field(other, Row));
        // One message starting with the word for operation per change: the delete and the three
        // edits.
        Assert.Equal(4, run.Messages.Count(m => m.StartsWith("عملیات")));
    });

    [Fact]
    public void TheLogRowMenuChangesNothingWhenNotConfirmedOrWithNoRows() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        long first = Log(101, 1, Id1, "FAILED", 3, 101), second = Log(101, 1, Id2, "SUCCESS", 1, 101);
        using var run = new FormDriver("10101010101", Seed.Registry);
        OpenActions(run, 101);

        // Each refusal is queued just before the step whose confirmation it answers. No works as
        // well as Cancel for the tax-id edit further down.
        run.Answers.Enqueue(DialogResult.Cancel);
        Pick(run, "GridActionDetaill", 0);
        Menu(run, "MenuDeleteAction");
        run.Answers.Enqueue(DialogResult.Cancel);
        Pick(run, "GridActionDetaill", 1);
        Menu(run, "MenuEditDesAction");
        Type(run, "textBox20", "PENDING");
        run.Answers.Enqueue(DialogResult.Cancel);
        // No Pick here: the current cell is still on row 1 from the step before.
        Menu(run, "MenuEditCodeAction");
        Type(run, "textBox21", "2");
        run.Answers.Enqueue(DialogResult.No);
        Menu(run, "ChangeActionDetail22Number");
        Type(run, "textBox23", Id3);
        // Both rows keep status, flag and tax id, and no completion message was shown.
        Assert.Equal("FAILED|3|" + Id1, Field(first, Row));
        Assert.Equal("SUCCESS|1|" + Id2, Field(second, Row));
        Assert.DoesNotContain(run.Messages, m => m.StartsWith("عملیات"));

        // With no log rows listed, neither the menu nor Enter asks anything.
        run.Messages.Clear();
        // Invoice 102 was not seeded in this test, so nothing is listed. The count shows both of
        // 101's rows survived.
        Type(run, "txtNumberpageAction", "102");
        Menu(run, "MenuDeleteAction");
        Type(run, "textBox20", "PENDING");
        Type(run, "textBox23", Id3);
        Assert.Empty(run.Messages);
        Assert.Equal(2L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_TaxSamaneh")));
    });

    [Fact]
    public void TheInvoiceMenuMarksItUnsentOrSentAndChangesItsTaxIdAndCancellationDate() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(102, "1403/02/11", ("P1", 1, 150000, 0));
        MarkSent(101, Id1);
        MarkSent(102, Id2);
        using var run = new FormDriver("10101010101", Seed.Registry);
        OpenActions(run, 101);

        Pick(run, "GridActionMaster", 0);
        // Unsending clears the tax id as well as the flag, so the concat gives 0| with nothing
        // after the separator.
        Menu(run, "MenuMasterSetUnSend");
        Assert.Equal("0|", Master(101, "concat(SendDataToTax, '|', TaxId)"));
        Assert.Equal(false, Cell(run, "GridActionMaster", 0, "SendDataToTax"));
        Assert.Equal("", Cell(run, "GridActionMaster", 0, "TaxId"));

        Menu(run, "MenuMasterSetSend");
        Assert.Equal("1", Master(101, "SendDataToTax"));
        Assert.Equal(true, Cell(run, "GridActionMaster", 0, "SendDataToTax"));

        // The tax id is put back through its own box, since marking sent again is only checked for
        // the flag.
        Menu(run, "MenuMasterEditRefrenc");
        Assert.True(run.Get<TextBox>("textBox22").Visible);
        Type(run, "textBox22", Id3);
        Assert.Equal(Id3, Master(101, "TaxId"));
        Assert.Equal(Id3, Cell(run, "GridActionMaster", 0, "TaxId"));

        Menu(run, "MenuMasterDateEbtal");
        Assert.True(run.Get<MaskedTextBox>("maskedTextBox13").Visible);
        // The mask supplies the slashes: the digits 14030305 are stored as 1403/03/05.
        Type(run, "maskedTextBox13", "14030305");
        Assert.Equal("1403/03/05", Master(101, "DateEbtal"));
        Assert.Equal("1403/03/05", Cell(run, "GridActionMaster", 0, "DateEbtal"));

        // Invoice 102 keeps its flag and Id2 and has no cancellation date; ifnull lets an unset
        // DateEbtal compare as empty.
        Assert.Equal("1|" + Id2 + "|", Master(102, "concat(SendDataToTax, '|', TaxId, '|', ifnull(DateEbtal, ''))"));
    });

    [Fact]
    public void TheInvoiceMenuChangesOnlySentInvoicesTheChosenTableAndOnlyWhenConfirmed() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(201, "1403/02/11", ("P1", 1, 150000, 0));
        Seed.Invoice(202, "1403/02/11", ("P1", 1, 150000, 0));
        MarkSent(201, Id1);
        Return(201, Id2);
        using var run = new FormDriver("10101010101", Seed.Registry);

        // Tax id and cancellation date stay unset on an invoice not sent.
        OpenActions(run, 101);
        // No menu item is chosen first: Enter in the two boxes alone must write nothing to an
        // unsent invoice, which 0|| confirms with both columns unset.
        Pick(run, "GridActionMaster", 0);
        Type(run, "textBox22", Id3);
        Type(run, "maskedTextBox13", "14030305");
        Assert.Equal("0||", Master(101, "concat(SendDataToTax, '|', ifnull(TaxId, ''), '|', ifnull(DateEbtal, ''))"));

        // A return's tax id is written to the return, not to the invoice of the same number.
        run.Get<RadioButton>("radioButton18").Checked = true;
        Type(run, "txtNumberpageAction", "201");
        Pick(run, "GridActionMaster", 0);
        Type(run, "textBox22", Id3);
        Assert.Equal(Id3, Db.Scalar("select TaxId from SaleTbl_InputBackAsSale_Master where NumberPage=201"));
        // Invoice 201 keeps the Id1 that MarkSent gave it.
        Assert.Equal(Id1, Master(201, "TaxId"));

        // So is a return marked unsent, then sent.
        Pick(run, "GridActionMaster", 0);
        Menu(run, "MenuMasterSetUnSend");
        Assert.Equal("0|", Db.Scalar("select concat(SendDataToTax, '|', TaxId) from SaleTbl_InputBackAsSale_Master where NumberPage=201"));
        Pick(run, "GridActionMaster", 0);
        Menu(run, "MenuMasterSetSend");
        Assert.Equal("1", Convert.ToString(Db.Scalar("select SendDataToTax from SaleTbl_InputBackAsSale_Master where NumberPage=201")));
        Assert.Equal("1|" + Id1, Master(201, "concat(SendDataToTax, '|', TaxId)"));

        // Not confirmed: nothing changes.
        run.Get<RadioButton>("radioButton17").Checked = true;
        Type(run, "txtNumberpageAction", "201");
        // Back on invoices, each of the four changes to 201 is refused in turn, with one queued
        // Cancel each.
        foreach (string item in new[] { "MenuMasterSetUnSend", "MenuMasterSetSend" })
        {
            run.Answers.Enqueue(DialogResult.Cancel);
            Pick(run, "GridActionMaster", 0);
            Menu(run, item);
        }
        run.Answers.Enqueue(DialogResult.Cancel);
        Type(run, "textBox22", Id3);
        run.Answers.Enqueue(DialogResult.Cancel);
        Type(run, "maskedTextBox13", "14030305");
        // Invoice 201 is as MarkSent left it, so the return's unsend and send above didn't touch
        // it either. Invoice 202 never got a tax id.
        Assert.Equal("1|" + Id1 + "|", Master(201, "concat(SendDataToTax, '|', TaxId, '|', ifnull(DateEbtal, ''))"));
        Assert.Equal("", Master(202, "ifnull(TaxId, '')"));
    });

    [Fact]
    public void F9SetsTheLastSerialAndTheNextCancellationContinuesFromIt() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // Sends only invoice 101. The main send logs the invoice number as its serial, which is
        // why F9 below offers 101.
        run.SendMain("101", "101");
        Assert.Equal("1", Master(101, "SendDataToTax"));

        Press(run, Keys.F9);
        Assert.True(run.Get<GroupBox>("groupBox2").Visible);
        Assert.Equal("101", run.Get<TextBox>("textBox11").Text);
        // 403100500 becomes the last used serial, from which the next cancellation continues.
        run.Get<TextBox>("textBox12").Text = "403100500";
        run.Click("button17");
        Assert.Equal("اطلاعات ثبت شده", run.Messages.Last());
        Assert.False(run.Get<GroupBox>("groupBox2").Visible);

        // The sales program cancels the invoice; tab 3 sends its cancellation.
        Db.Run("update SaleTbl_OutSale_Master set FLAG_EBTAL=1, DateEbtal='1403/02/20' where NumberPage=101");
        run.Get<TabControl>("tabControl1").SelectedTab = run.Get<TabPage>("tabPage3");
        run.Get<RadioButton>("radioButton6").Checked = true;
        run.Get<TextBox>("textBox5").Text = "101";
        run.Get<TextBox>("textBox6").Text = "101";
        run.Click("button12");
        run.Click("BootSendOkEbtal");
        run.Click("BootSendDataEbtal");
        // The cancellation is logged with KindAction 3, and its serial is one past the 403100500
        // set above: 403100501.
        string[] row = Convert.ToString(Db.Scalar("select concat(NumberPageCreateTaxEditOrEbtal, '|', TaxId, '|', DesSuccessOrFailed) from SaleTbl_TaxSamaneh where KindAction=3")).Split('|');
        Assert.Equal("403100501", row[0]);
        // A tax id starts with the 6-character memory id and 5 hex digits of the day, so
        // characters 11 to 20 are the serial as 10 hex digits, here 403100501.
        Assert.Equal(403100501L.ToString("X10"), row[1].Substring(11, 10));
        Assert.Equal("SUCCESS", row[2]);

        Press(run, Keys.F9);
        // F9 now offers the cancellation's serial, the highest value in the log.
        Assert.Equal("403100501", run.Get<TextBox>("textBox11").Text);
        run.Click("button18");
        Assert.False(run.Get<GroupBox>("groupBox2").Visible);
    });

    [Fact]
    public void RenumberingRefusesANumberNotAboveTheLastAndStartsFromTheYearWhenNoneWasUsed() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        using var run = new FormDriver("10101010101", Seed.Registry);
        Press(run, Keys.F9);
        // With an empty log, the offer is 403100000, the starting value for the year.
        Assert.Equal("403100000", run.Get<TextBox>("textBox11").Text);

        // Logged after the form opened, so F9 must read the log again on each press. The main
        // row's 101 is lower, so 403100007 is the last serial.
        long main = Log(101, 1, Id1, "SUCCESS", 1, 101), last = Log(101, 3, Id2, "SUCCESS", 1, 403100007);
        Press(run, Keys.F9);
        Assert.Equal("403100007", run.Get<TextBox>("textBox11").Text);
        // A number equal to the last one and a number below it are both refused: the message asks
        // for the suggested number and the box stays open.
        foreach (string number in new[] { "403100007", "403100006" })
        {
            run.Get<TextBox>("textBox12").Text = number;
            run.Click("button17");
            Assert.StartsWith("لطفا شماره پیشنهادی", run.Messages.Last());
            Assert.True(run.Get<GroupBox>("groupBox2").Visible);
        }
        // Neither refusal wrote anything: both rows keep their serials.
        Assert.Equal("101|403100007", Field(main, "NumberPageCreateTaxEditOrEbtal") + "|" + Field(last, "NumberPageCreateTaxEditOrEbtal"));
    });

    /// <summary>
    /// Adds a DateExe entry per database and year to the run's loginMelveto.xml. Each is a copy of
    /// the first DateExe element with its two fields replaced, so every other field is kept. With
    /// no pairs, the file is only loaded and saved again; either way its path is returned.
    /// </summary>
    static string WriteSettings(FormDriver run, params (string Database, string Year)[] more)
    {
        string path = Path.Combine(run.Folder, "loginMelveto.xml");
        var xml = new XmlDocument();
        xml.Load(path);
        foreach (var (database, year) in more)
        {
            var entry = (XmlElement)xml.DocumentElement["DateExe"].CloneNode(true);
            entry["NameDatabase"].InnerText = database;
            entry["DateNew"].InnerText = year;
            xml.DocumentElement.AppendChild(entry);
        }
        xml.Save(path);
        return path;
    }

    static string[] Years(string path, string database)
    {
        var xml = new XmlDocument();
        xml.Load(path);
        // Every year listed for the database, in file order; entries for other databases are
        // skipped.
        return xml.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "DateExe" && e["NameDatabase"].InnerText == database).Select(e => e["DateNew"].InnerText).ToArray();
    }

    [Fact]
    public void CtrlF1AddsTheNextYearWhichTheNextStartWorksIn() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // An entry for another database with 1404 must not count as this company already having
        // 1404.
        string path = WriteSettings(run, ("OtherCompany", "1404"));

        Press(run, Keys.Control | Keys.F1);
        Application.DoEvents(); // the job ends with Application.Exit: its quit message is taken off the shared UI thread
        // The success message is the second one recorded.
        Assert.Equal("عملیات ایجاد سال جدید با موفقیت انجام شد", run.Messages[1]);
        Assert.True(run.Form.IsDisposed);
        // The new year is appended after 1403 for this database only.
        Assert.Equal(new[] { "1403", "1404" }, Years(path, Db.Name));

        // Loading the rewritten settings selects 1404, with the payroll and document database
        // names derived from the database's name.
        Program.LoadSettings(path);
        try
        {
            Assert.Equal("1404", GlobalParameter.GlobalDateExe);
            Assert.Equal(Db.Name + "Payroll", GlobalParameter.GlobalNameDataBasePayroll);
            Assert.Equal(Db.Name + "Doc", GlobalParameter.GlobalNameDataBaseDoc);
            Assert.Equal("melveto", GlobalParameter.StrUserSa);
            // The new year starts with no invoices: none carry DateSysExe 1404.
            var reader = new BLLMelveto.DAL.DAL().ExecuteReader("select count(*) from SaleTbl_OutSale_Master where DateSysExe='" + GlobalParameter.GlobalDateExe + "'");
            Assert.True(reader.Read());
            Assert.Equal(0L, Convert.ToInt64(reader[0]));
            reader.Close();
        }
        finally { Db.Use(); }
    });

    [Fact]
    public void CtrlF1AddsNothingWhenNotConfirmedOrWhenTheYearExists() => FormDriver.Ui(() =>
    {
        using var run = new FormDriver("10101010101", Seed.Registry);
        // With nothing to add, this only fetches the settings path; the file lists 1403 for this
        // database.
        string path = WriteSettings(run);

        // Refusing the question leaves 1403 as the only year.
        run.Answers.Enqueue(DialogResult.No);
        Press(run, Keys.Control | Keys.F1);
        Assert.Equal(new[] { "1403" }, Years(path, Db.Name));

        // Listing 1404, the year Ctrl+F1 adds, for this database makes it exist already. The form
        // refuses with a message, leaves the file unchanged byte for byte and stays open.
        WriteSettings(run, (Db.Name, "1404"));
        string before = File.ReadAllText(path);
        Press(run, Keys.Control | Keys.F1);
        Assert.Equal("قبلا سال فعالیت برای این شرکت تعریف شده امکان تعریف مجدد نمی باشد", run.Messages.Last());
        Assert.Equal(before, File.ReadAllText(path));
        Assert.False(run.Form.IsDisposed);
    });
}
