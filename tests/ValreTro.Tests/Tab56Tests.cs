/*
 * Drives the tax-sending form through FormDriver against a freshly seeded database and checks two
 * of its tabs: tabPage5, which lists queued sends and checks them again, and tabPage6, which lists
 * all invoices with totals, exports them to Excel and returns an invoice for sending again. Each
 * test rebuilds the data with Seed, opens a FormDriver and then selects a tab, fills controls and
 * clicks buttons by name. It reads results from grid columns, text boxes and database rows. Log
 * and Master read the send log and the invoice master directly, so the tests can check what the
 * screen shows against what was stored. Most tests run inside FormDriver.Ui; the last one runs its
 * form on a thread of its own.
 */
namespace ValreTro.Tests;

using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class Tab56Tests
{


    /// <summary>
    /// Sets SelectedTab on tabControl1 as a user switching tabs would; tests call it before using
    /// that page's controls.
    /// </summary>
    static void Tab(FormDriver run, string page) => run.Get<TabControl>("tabControl1").SelectedTab = run.Get<TabPage>(page);

    /// <summary>
    /// Convert.ToString turns null and DBNull cells into "", which is why the assertions expect ""
    /// for empty cells.
    /// </summary>
    static string[] Column(DataGridView grid, string name) =>
        grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();

    /// <summary>
    /// Ordering by CounterLine descending puts the newest log line for the invoice first, so a
    /// later recheck's line wins over the original send.
    /// </summary>
    static object Log(long number, string column) =>
        Db.Scalar($"select {column} from SaleTbl_TaxSamaneh where NumberPage={number} order by CounterLine desc");

    /// <summary>101 and 102 sent on tab 1 and left queued by the server's delay; 102's goods id is
    /// spoilt after the check, so the server fails it once the delay is over.</summary>
    static FormDriver SendTwoToTheQueue()
    {
        Seed.Reset();
        // The fourth tuple value acts as a discount in the totals below: 101 comes to 2×150000 +
        // 99999 = 399999, less 1000.
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0), ("P1", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P2", 3, 120000, 0));
        var run = new FormDriver("10101010101", Seed.Registry);
        // BootSendData inquires each invoice at most ~32 s after receiving it and ends ~43 s after
        // the first send: 35 s keeps both PENDING through it and ready after it.
        Environment.SetEnvironmentVariable("TAXLIB_DELAY_SECONDS", "35");
        run.SendMain("101", "102", () => Db.Run("update product_info set Barcode3='272000000000' where ItemId='P2'"));
        Tab(run, "tabPage5");
        run.Click("button15");
        var grid = run.Get<DataGridView>("GridMasterFactorPENDING");
        Assert.Equal(new[] { "101", "102" }, Column(grid, "NumberPage"));
        Assert.Equal(new[] { "PENDING", "PENDING" }, Column(grid, "DesSuccessOrFailed"));
        // Every queued row must carry a 36-character reference, the value the later rechecks look
        // the send up by.
        Assert.All(Column(grid, "RefrencNumber"), r => Assert.Equal(36, r.Length));
        Assert.All(Column(grid, "StrErorr"), r => Assert.Contains("PENDING", r));
        return run;
    }

    /// <summary>
    /// Joining the two columns with '|' lets one string show both; "0|" means the invoice is marked
    /// unsent and has no tax id.
    /// </summary>
    static string Master(long number) => (string)Db.Scalar($"select concat(SendDataToTax, '|', TaxId) from SaleTbl_OutSale_Master where NumberPage={number}");

    [Fact]
    public void QueueIsShownAndCheckedAgain() => FormDriver.Ui(() =>
    {
        using var run = SendTwoToTheQueue();
        // Captured before the recheck so the test can show that an accepted invoice keeps its tax
        // id.
        string taxId101 = Master(101);

        // Both queued sends are resolved, so the queue list empties; the flags follow LogRow's use
        // below: 1 is SUCCESS, 2 PENDING, 3 FAILED and 6 NOT_FOUND.
        run.Click("button16");
        var grid = run.Get<DataGridView>("GridMasterFactorPENDING");
        Assert.Empty(grid.Rows);
        Assert.Equal(1L, Convert.ToInt64(Log(101, "FlagSuccessOrFailed")));
        Assert.Contains("SUCCESS", Convert.ToString(Log(101, "DesErorr")));
        Assert.Equal(taxId101, Master(101));
        Assert.Equal(3L, Convert.ToInt64(Log(102, "FlagSuccessOrFailed")));
        Assert.Contains("SSTID", Convert.ToString(Log(102, "DesErorr")));
        // The failed invoice is reset to unsent with its tax id cleared, so tab 1 can offer it
        // again.
        Assert.Equal("0|", Master(102));

        // radioButton12 widens the list beyond queued sends, so the resolved results now show.
        run.Get<RadioButton>("radioButton12").Checked = true;
        run.Click("button15");
        Assert.Equal(new[] { "SUCCESS", "FAILED" }, Column(grid, "DesSuccessOrFailed"));
    });

    [Fact]
    public void QueueIsCheckedAgainByUidRecordingAcceptancesAndFailures() => FormDriver.Ui(() =>
    {
        using var run = SendTwoToTheQueue();
        string taxId101 = Master(101);

        // button2 reaches the same outcome as button16 by a different route, so the asserts repeat
        // those of the previous test.
        run.Click("button2");
        Assert.Empty(run.Get<DataGridView>("GridMasterFactorPENDING").Rows);
        Assert.Equal(1L, Convert.ToInt64(Log(101, "FlagSuccessOrFailed")));
        Assert.Equal(taxId101, Master(101));
        // The failure is recorded with the tax system's errors, and the invoice can be sent again.
        Assert.Equal(3L, Convert.ToInt64(Log(102, "FlagSuccessOrFailed")));
        Assert.Contains("SSTID", Convert.ToString(Log(102, "DesErorr")));
        Assert.Equal("0|", Master(102));
    });

    [Fact]
    public void AllInvoicesAreShownReportedAndReturnedForSending() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0), ("P1", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P2", 3, 120000, 0));
        Seed.Invoice(103, "1403/03/01", ("P2", 1, 50000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        // Only 101 and 102 are sent, so 103 has no log and its status, kind, tax id and reference
        // cells stay empty.
        run.SendMain("101", "102");
        // 101 stays cash, 102 becomes credit and 103 part cash, part credit.
        Db.Run("update SaleTbl_OutSale_Master set KindSettlement=2, LoanPay=360000 where NumberPage=102");
        Db.Run("update SaleTbl_OutSale_Master set KindSettlement=3, CashPay=30000, LoanPay=20000 where NumberPage=103");

        var grid = run.Get<DataGridView>("GridAllFactor");
        Tab(run, "tabPage6");
        ShowAll(run, "101", "103");
        Assert.Equal(new[] { "101", "102", "103" }, Column(grid, "NumberPage"));
        // Radif numbers the shown rows from 1 in grid order.
        Assert.Equal(new[] { "1", "2", "3" }, Column(grid, "Radif"));
        Assert.Equal(new[] { "SUCCESS", "SUCCESS", "" }, Column(grid, "DesSuccessOrFailed"));
        // AsliAndBargashti follows the log's KindAction: 1 for these sends and empty without a log
        // (compare the "4" for the return in the last test).
        Assert.Equal(new[] { "1", "1", "" }, Column(grid, "AsliAndBargashti"));
        // The cash part follows the settlement kind: 101 is cash, 399999 - 1000 = 398999; 102 is
        // credit, 0; 103 is split, with only its CashPay of 30000 counted.
        Assert.Equal(new[] { "398999", "0", "30000" }, Column(grid, "MonyCashOrLoan"));
        // 10% of each cash amount with the fraction dropped: 398999 gives 39899.9, shown as 39899;
        // 30000 gives 3000.
        Assert.Equal(new[] { "39899", "0", "3000" }, Column(grid, "sahmeArzeshAfzodehAsNagdi"));
        Assert.Equal(new[] { 22, 22, 0 }, Column(grid, "TaxId").Select(t => t.Length));
        Assert.Equal(new[] { 36, 36, 0 }, Column(grid, "RefrencNumber").Select(t => t.Length));
        // Sums across all three: 399999 + 360000 + 50000 = 809999 gross, with the single 1000
        // discount, and tax 39899 + 36000 + 5000 = 80899. 809999 - 1000 + 80899 = 889898 to pay.
        Assert.Equal("809,999", run.Get<TextBox>("txtSumkol_pric").Text);
        Assert.Equal("1,000", run.Get<TextBox>("txtSumMonyTakhfif").Text);
        Assert.Equal("80,899", run.Get<TextBox>("txtMonyAvarezAndTax").Text);
        Assert.Equal("889,898", run.Get<TextBox>("txtMonyPay").Text);

        grid.CurrentCell = grid.Rows[1].Cells["NumberPage"];
        // Raises the grid's protected OnClick so its click handler fills txtErroeAllFactor from
        // the selected row's newest log line.
        Raise(grid, "OnClick");
        Assert.Equal(Log(102, "DesErorr"), run.Get<TextBox>("txtErroeAllFactor").Text);
        Assert.Contains("SUCCESS", run.Get<TextBox>("txtErroeAllFactor").Text);

        // radioButton13 switches to a date range. Both ends are inclusive, so 102 (02/11) and 103
        // (03/01) are kept and 101 (02/10) is dropped.
        run.Get<RadioButton>("radioButton13").Checked = true;
        run.Get<MaskedTextBox>("maskedTextBox11").Text = "1403/02/11";
        run.Get<MaskedTextBox>("maskedTextBox12").Text = "1403/03/01";
        run.Click("button19");
        Assert.Equal(new[] { "102", "103" }, Column(grid, "NumberPage"));

        // Returned for sending again: a cancelled confirmation changes nothing.
        grid.CurrentCell = grid.Rows[0].Cells["NumberPage"];
        // Answers feeds the form's next confirmation dialog; Cancel must leave SendDataToTax at 1.
        run.Answers.Enqueue(DialogResult.Cancel);
        run.Get<ToolStripMenuItem>("UnDoEdit").PerformClick();
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select SendDataToTax from SaleTbl_OutSale_Master where NumberPage=102")));
        grid.CurrentCell = grid.Rows[0].Cells["NumberPage"];
        // With no answer queued, the second attempt goes through, as the asserts below show.
        run.Get<ToolStripMenuItem>("UnDoEdit").PerformClick();
        Assert.Equal("0|", Db.Scalar("select concat(SendDataToTax, '|', TaxId) from SaleTbl_OutSale_Master where NumberPage=102"));
        // Only the selected invoice is returned; 101 keeps its sent flag.
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select SendDataToTax from SaleTbl_OutSale_Master where NumberPage=101")));
        Assert.Equal(new[] { "102", "103" }, Column(grid, "NumberPage"));
        Assert.Equal(new[] { "", "" }, Column(grid, "TaxId"));

        // Tab 1 works out the same cash amounts for the invoices it now lists again; 102, which
        // the tax system accepted, only while its send is logged as still queued.
        Tab(run, "tabPage1");
        run.Get<RadioButton>("radioButton2").Checked = true;
        run.Get<TextBox>("textBox1").Text = "101";
        run.Get<TextBox>("textBox2").Text = "103";
        run.Click("buttonOk");
        var master = run.Get<DataGridView>("GridMasterFactor");
        // Tab 1 offers 103, which was never sent, but not 102, whose newest log line is still
        // SUCCESS.
        Assert.Equal(new[] { "103" }, Column(master, "NumberPage"));
        // Setting the log to 2 (PENDING) is enough for tab 1 to list 102 again.
        Db.Run("update SaleTbl_TaxSamaneh set FlagSuccessOrFailed=2 where NumberPage=102");
        run.Click("buttonOk");
        Assert.Equal(new[] { "102", "103" }, Column(master, "NumberPage"));
        // Both tabs must compute the same cash and cash-tax amounts for the same invoices.
        Assert.Equal(Column(grid, "MonyCashOrLoan"), Column(master, "MonyCashOrLoan"));
        Assert.Equal(Column(grid, "sahmeArzeshAfzodehAsNagdi"), Column(master, "sahmeArzeshAfzodehAsNagdi"));
    });

    /// <summary>
    /// radioButton14 selects filtering by invoice number before button19 fills GridAllFactor.
    /// </summary>
    static void ShowAll(FormDriver run, string from, string to)
    {
        run.Get<RadioButton>("radioButton14").Checked = true;
        run.Get<TextBox>("textBox13").Text = from;
        run.Get<TextBox>("textBox14").Text = to;
        run.Click("button19");
    }

    /// <summary>
    /// Finds a non-public instance method whose single parameter has the runtime type of the event
    /// args, so a KeyEventArgs reaches ProcessDataGridViewKey. A null argument becomes
    /// EventArgs.Empty. If no method matches, GetMethod returns null and Invoke throws.
    /// </summary>
    static void Raise(Control control, string method, EventArgs e = null) =>
        control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
            new[] { (e ?? EventArgs.Empty).GetType() }, null).Invoke(control, new object[] { e ?? EventArgs.Empty });

    [Fact]
    public void AllInvoicesGoToExcel() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(102, "1403/02/11", ("P2", 3, 120000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        Tab(run, "tabPage6");
        string file = System.IO.Path.Combine(run.Folder, "all.xls");

        // With the grid still empty, the export shows one message and no save answer is used.
        run.Click("butExcel");
        Assert.Single(run.Messages);
        Assert.Empty(run.Files);

        ShowAll(run, "101", "102");
        // A null answer stands for a cancelled save dialog: no file may be written.
        run.Files.Enqueue(null);
        run.Click("butExcel");
        Assert.False(System.IO.File.Exists(file));

        run.Files.Enqueue(file);
        run.Click("butExcel");
        // The export is XML with Row and Data elements. Matching on LocalName ignores their
        // namespace.
        var rows = System.Xml.Linq.XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "Row")
            .Select(r => r.Descendants().Where(e => e.Name.LocalName == "Data").Select(d => d.Value).ToArray()).ToArray();
        var grid = run.Get<DataGridView>("GridAllFactor");
        // One header row with the grid's column titles, then one row per invoice.
        Assert.Equal(3, rows.Length);
        Assert.Equal(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText), rows[0]);
        Assert.Equal(new[] { "1", "101", "1403/02/10" }, rows[1].Take(3));
        Assert.Equal(new[] { "2", "102", "1403/02/11" }, rows[2].Take(3));
        // 2 × 150000 = 300000 with no discount, so gross and cash amounts agree.
        Assert.Equal("300000", rows[1][grid.Columns["kol_pric"].Index]);
        Assert.Equal("300000", rows[1][grid.Columns["MonyCashOrLoan"].Index]);
        // The successful export adds the second message; the cancelled save added none.
        Assert.Equal(2, run.Messages.Count);
    });

    [Fact]
    public void DeletedRowsAreRenumberedAndTotalled() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(102, "1403/02/11", ("P2", 3, 120000, 1000));
        Seed.Invoice(103, "1403/02/12", ("P2", 1, 50000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);

        // Selects the row the way a user would before pressing Delete, then replays the key
        // through the grid's key processing.
        void Delete(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells["NumberPage"];
            grid.Rows[row].Selected = true;
            var deleted = grid.Rows[row];
            Raise(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
            // Mono removes the row but never raises UserDeletedRow; .NET raises it after removing.
            Raise(grid, "OnUserDeletedRow", new DataGridViewRowEventArgs(deleted));
        }

        run.Get<RadioButton>("radioButton2").Checked = true;
        run.Get<TextBox>("textBox1").Text = "101";
        run.Get<TextBox>("textBox2").Text = "103";
        run.Click("buttonOk");
        var master = run.Get<DataGridView>("GridMasterFactor");
        // Removes 102; the remaining rows are renumbered 1 and 2. 300000 + 50000 = 350000 gross,
        // plus 10% tax, gives 385000.
        Delete(master, 1);
        Assert.Equal(new[] { "101", "103" }, Column(master, "NumberPage"));
        Assert.Equal(new[] { "1", "2" }, Column(master, "Radif"));
        Assert.Equal("350,000", run.Get<TextBox>("txtSumkol_pricMaster").Text);
        Assert.Equal("385,000", run.Get<TextBox>("txtMonyPayMaster").Text);

        Tab(run, "tabPage6");
        ShowAll(run, "101", "103");
        var all = run.Get<DataGridView>("GridAllFactor");
        // Removes 101, leaving 360000 + 50000 = 410000 gross, 1000 discount, and tax (359000 +
        // 50000) × 10% = 40900. 410000 - 1000 + 40900 = 449900.
        Delete(all, 0);
        Assert.Equal(new[] { "102", "103" }, Column(all, "NumberPage"));
        Assert.Equal(new[] { "1", "2" }, Column(all, "Radif"));
        Assert.Equal("410,000", run.Get<TextBox>("txtSumkol_pric").Text);
        Assert.Equal("1,000", run.Get<TextBox>("txtSumMonyTakhfif").Text);
        Assert.Equal("40,900", run.Get<TextBox>("txtMonyAvarezAndTax").Text);
        Assert.Equal("449,900", run.Get<TextBox>("txtMonyPay").Text);
    });

    /// <summary>
    /// Writes one send-log line with a fixed tax id and action date. The year goes into DateSysExe,
    /// and a null reference or error is stored as SQL NULL.
    /// </summary>
    static void LogRow(long number, int kind, int flag, string status, string reference, string error, string year = "1403") =>
        Db.Run("insert into SaleTbl_TaxSamaneh (NumberPage, DateSysExe, KindAction, TaxId, DesSuccessOrFailed, FlagSuccessOrFailed, DateAction, RefrencNumber, DesErorr) " +
               $"values ({number}, '{year}', {kind}, 'A1B2C3', '{status}', {flag}, '2024-05-01', {(reference == null ? "NULL" : "'" + reference + "'")}, {(error == null ? "NULL" : "'" + error + "'")})");

    [Fact]
    public void ListsKeepToTheRangeTheYearTheKindAndTheNewestSend() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        // Even with an economic code set on C1, the list's CodeEgtesadi column is expected to show
        // the customer's national id.
        Db.Run("update Sale_Customer set CodeEgtesadi='411111111111' where coustcode='C1'");
        Seed.Invoice(201, "1403/02/10", ("P1", 1, 100000, 0));
        Seed.Invoice(202, "1403/02/20", ("P2", 2, 100000, 0));
        Seed.Invoice(203, "1403/03/05", ("P2", 1, 50000, 0));
        // A return numbered 201 against sale 201, marked as sent; its log is the kind-4 line
        // below.
        Seed.Return(201, "1403/02/25", 201, "1403/02/10", Seed.Customer, ("P1", 1, 50000, 0));
        Db.Run("update SaleTbl_InputBackAsSale_Master set SendDataToTax=1 where NumberPage=201");
        // 201 has two kind-1 lines. The newer PENDING one, with reference r2, is what the default
        // list shows.
        LogRow(201, 1, 3, "FAILED", "r1", "bad");
        LogRow(201, 1, 2, "PENDING", "r2", "Status: PENDING");
        LogRow(202, 1, 6, "NOT_FOUND", "r3", null);
        LogRow(203, 1, 1, "SUCCESS", "r4", "ok");
        LogRow(201, 4, 2, "PENDING", null, null);
        // A 1402 line newer than 203's SUCCESS; the lists keep to 1403, so r4 still stands for
        // 203.
        LogRow(203, 1, 2, "PENDING", "r5", "last year", "1402");
        using var run = new FormDriver("10101010101", Seed.Registry);
        var grid = run.Get<DataGridView>("GridMasterFactorPENDING");
        Tab(run, "tabPage5");

        run.Get<TextBox>("textBox9").Text = "201";
        run.Get<TextBox>("textBox10").Text = "203";
        run.Click("button15");
        // 203 is left out because its newest 1403 send succeeded; the kind-4 line belongs to the
        // return, not the sale.
        Assert.Equal(new[] { "201", "202" }, Column(grid, "NumberPage"));
        Assert.Equal(new[] { "PENDING", "NOT_FOUND" }, Column(grid, "DesSuccessOrFailed"));
        Assert.Equal(new[] { "r2", "r3" }, Column(grid, "RefrencNumber"));
        Assert.Equal(new[] { "Status: PENDING", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["StrErorr"].Value));
        Assert.Equal(new[] { "", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DesSuccessOrFailedNew"].Value));
        Assert.Equal(new[] { Seed.CustomerNationalId, Seed.CustomerNationalId }, Column(grid, "CodeEgtesadi"));
        // Each amount plus 10% tax: 100000 gives 110000; 2 × 100000 gives 220000.
        Assert.Equal(new[] { "110000", "220000" }, Column(grid, "MonyPay"));

        run.Get<RadioButton>("radioButton12").Checked = true;
        run.Click("button15");
        // Showing every status lists each log line of the year and kind, so 201 appears with both
        // its FAILED and PENDING sends.
        Assert.Equal(new[] { "FAILED", "PENDING", "NOT_FOUND", "SUCCESS" }, Column(grid, "DesSuccessOrFailed"));

        run.Get<RadioButton>("radioButton11").Checked = true;
        run.Get<RadioButton>("radioButton9").Checked = true;
        run.Get<MaskedTextBox>("maskedTextBox9").Text = "1403/02/15";
        run.Get<MaskedTextBox>("maskedTextBox10").Text = "1403/03/31";
        run.Click("button15");
        // The date range 02/15 to 03/31 drops 201. 203 falls inside it but is left out again
        // because its send succeeded.
        Assert.Equal(new[] { "202" }, Column(grid, "NumberPage"));

        // radioButton15 lists returns by number; the return's kind-4 line has no reference, and
        // 50000 plus 10% gives 55000.
        run.Get<RadioButton>("radioButton15").Checked = true;
        run.Get<TextBox>("textBox16").Text = "201";
        run.Get<TextBox>("textBox17").Text = "201";
        run.Click("button15");
        Assert.Equal(new[] { "201" }, Column(grid, "NumberPage"));
        Assert.Equal(new[] { "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RefrencNumber"].Value));
        Assert.Equal(new[] { "4" }, Column(grid, "AsliAndBargashti"));
        Assert.Equal(new[] { "55000" }, Column(grid, "MonyPay"));

        Tab(run, "tabPage6");
        ShowAll(run, "201", "203");
        var all = run.Get<DataGridView>("GridAllFactor");
        // The all-invoices tab also shows only the newest 1403 line per invoice.
        Assert.Equal(new[] { "PENDING", "NOT_FOUND", "SUCCESS" }, Column(all, "DesSuccessOrFailed"));
        Assert.Equal(new[] { "r2", "r3", "r4" }, Column(all, "RefrencNumber"));
    });

    [Fact]
    public void BackClosesTheProgram()
    {
        // Application.Exit closes every form and posts a quit to the message loop: on the shared UI
        // thread that quit would end every later MessageBox at once, so the form runs here on a
        // thread of its own, in Application.Run as Program runs it. Mono's X11 driver is started
        // on the shared thread first, not on this short-lived one.
        FormDriver.Ui(() => new Control().Dispose());
        // Written on the worker thread and read only after Join has returned.
        Exception error = null;
        bool closed = false;
        var thread = new Thread(() =>
        {
            try
            {
                Seed.Reset();
                using var run = new FormDriver("10101010101", Seed.Registry);
                Tab(run, "tabPage5");
                // The click waits for a timer tick, so it happens inside the message loop that
                // Application.Run starts.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => { timer.Stop(); run.Click("button14"); };
                timer.Start();
                Application.Run(run.Form);
                closed = run.Form.IsDisposed;
            }
            catch (Exception e) { error = e; }
        });
        // WinForms forms need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // The 30-second limit turns a form that never closes into a test failure instead of a
        // hang.
        Assert.True(thread.Join(30000), "button14 did not end the program");
        Assert.Null(error);
        Assert.True(closed);
    }
}
