namespace ValreTro.Tests;

using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Tab 2: corrective invoices of main invoices that tab 1 sent and the server accepted.</summary>
public class Tab2Tests
{

    /// <summary>Sends the invoices through tab 1 as Tab1Tests does.</summary>
    static void SendMain(FormDriver run, string from, string to)
    {
        run.SendMain(from, to);
        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);
        run.Get<TabControl>("tabControl1").SelectedTab = run.Get<TabPage>("tabPage2");
    }

    static DataGridView ShowByNumber(FormDriver run, string from, string to)
    {
        run.Get<RadioButton>("radioButton4").Checked = true;
        run.Get<TextBox>("textBox3").Text = from;
        run.Get<TextBox>("textBox4").Text = to;
        run.Click("button7");
        return run.Get<DataGridView>("GridMasterFactorEdit");
    }

    static DataGridView ShowByDate(FormDriver run, string from, string to, string correctionDate)
    {
        run.Get<RadioButton>("radioButton3").Checked = true;
        run.Get<MaskedTextBox>("maskedTextBox3").Text = from;
        run.Get<MaskedTextBox>("maskedTextBox4").Text = to;
        run.Get<CheckBox>("checkBox1").Checked = correctionDate != null;
        run.Get<MaskedTextBox>("maskedTextBox15").Text = correctionDate ?? "";
        run.Click("button7");
        return run.Get<DataGridView>("GridMasterFactorEdit");
    }

    static void SendCorrections(FormDriver run)
    {
        run.Click("button10");
        run.Click("button9");
    }

    /// <summary>Last year's invoice of the same number, with the same lines, marked sent.</summary>
    static void CopyToLastYear(long number)
    {
        Db.Run("insert into SaleTbl_OutSale_Master (NumberPage, DateSysExe, date_Factore, coustcode, code_user, date_Save, Time_Save, DateSave, KindSettlement, CashPay, LoanPay, FlagKindSaleInOrOut, SendDataToTax) " +
               $"select NumberPage, '1402', '1402/11/11', coustcode, code_user, date_Save, Time_Save, DateSave, KindSettlement, CashPay, LoanPay, FlagKindSaleInOrOut, 1 from SaleTbl_OutSale_Master where NumberPage={number}");
        Db.Run("insert into SaleTbl_OutSale_Detail (NumberPage, DateSysExe, date_Factore, coustcode, code_product, Code_Stock, qty, rate, kol_pric, MonyTakhfif, MonyAvarez, MonyTax, MonyAvarezAndTax, MonyPay, OtherAvarez, ZaribArzshAfzodeh, FLAG_MONY, FlagKindSaleInOrOut) " +
               $"select NumberPage, '1402', '1402/11/11', coustcode, code_product, Code_Stock, qty, rate, kol_pric, MonyTakhfif, MonyAvarez, MonyTax, MonyAvarezAndTax, MonyPay, OtherAvarez, ZaribArzshAfzodeh, FLAG_MONY, FlagKindSaleInOrOut from SaleTbl_OutSale_Detail where NumberPage={number}");
    }

    static string Log(long number, int kind, string column) =>
        Convert.ToString(Db.Scalar($"select {column} from SaleTbl_TaxSamaneh where NumberPage={number} and KindAction={kind} order by CounterLine desc"));

    static string Master(long number, string column) =>
        Convert.ToString(Db.Scalar($"select {column} from SaleTbl_OutSale_Master where NumberPage={number} and DateSysExe='1403'"));

    /// <summary>The 5 hex digits of the day in a tax id.</summary>
    static string Day(DateTime date) => ((int)(date - new DateTime(1970, 1, 1)).TotalDays).ToString("X5");

    [Fact]
    public void ShowSentInvoicesByNumberAndByDate() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 5000));
        Seed.Invoice(103, "1403/02/11", ("P2", 1, 99999, 0));
        CopyToLastYear(101);
        using var run = new FormDriver("10101010101", Seed.Registry);
        SendMain(run, "101", "102");

        // This year's sent invoices only (103 is unsent, 101 of 1402 is last year's), each with the
        // tax id it was accepted under and the date of that send.
        var grid = ShowByNumber(run, "101", "103");
        Assert.Equal(new[] { "101", "102" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NumberPage"].Value.ToString()));
        foreach (DataGridViewRow row in grid.Rows)
        {
            long number = Convert.ToInt64(row.Cells["NumberPage"].Value);
            Assert.Equal(Master(number, "TaxId"), row.Cells["Taxid"].Value);
            Assert.Equal(Log(number, 1, "DateAction"), row.Cells["DateSave"].Value);
        }
        Assert.Equal("390500", grid.Rows[1].Cells["MonyPay"].Value.ToString());

        // By date, with the correction date of maskedTextBox15 for every row.
        grid = ShowByDate(run, "1403/02/11", "1403/02/31", "1403/05/01");
        Assert.Equal("102", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["NumberPage"].Value);
        Assert.Equal("2024-07-22 00:00:00", grid.Rows[0].Cells["DateSave"].Value);

        // A correction date left blank: a message, and the grid is not refilled.
        ShowByDate(run, "1403/02/01", "1403/02/31", "");
        Assert.Equal("لطفا تاریخ اصلاح فاکتور را صحیح وارد نمایید", run.Messages.Last());
        Assert.Single(grid.Rows);
    });

    [Fact]
    public void SendCorrectionsWithCurrentLines() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0), ("P2", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 0));
        CopyToLastYear(101);
        using var run = new FormDriver("10101010101", Seed.Registry);
        SendMain(run, "101", "102");
        long serial = Convert.ToInt64(Db.Scalar("select max(NumberPageCreateTaxEditOrEbtal) from SaleTbl_TaxSamaneh"));
        // The user changes invoice 102 after it was accepted: four pieces instead of three.
        Db.Run("update SaleTbl_OutSale_Detail set qty=4, kol_pric=480000, MonyAvarez=4800, MonyTax=43200, MonyAvarezAndTax=48000, MonyPay=528000 where NumberPage=102");

        ShowByDate(run, "1403/02/01", "1403/02/31", "1403/05/01");
        SendCorrections(run);

        Assert.Equal("SUCCESS", run.Get<Label>("txtresultEdit").Text);
        Assert.False(run.Get<DataGridView>("GridPENDINGEdit").Visible);
        foreach (long number in new long[] { 101, 102 })
        {
            serial++;
            string taxId = Log(number, 2, "TaxId"), original = Master(number, "TaxId");
            // A new serial and tax id dated by maskedTextBox15, referring to the original.
            Assert.Equal(serial.ToString(), Log(number, 2, "NumberPageCreateTaxEditOrEbtal"));
            Assert.Equal(22, taxId.Length);
            Assert.Equal("A1B2C3" + Day(new DateTime(2024, 7, 22)) + serial.ToString("X10"), taxId.Substring(0, 21));
            Assert.Equal("1", Log(number, 2, "FlagSuccessOrFailed"));
            Assert.Equal("SUCCESS", Log(number, 2, "DesSuccessOrFailed"));
            Assert.Equal(original, Master(number, "TaxIdRefrence"));
            Assert.Equal("1", Master(number, "SendDataToTax"));
            Assert.Equal(Log(number, 2, "DateAction"), Master(number, "DateSendDataToTax"));
        }
        // Sent with the invoice's current lines.
        string sent = System.IO.File.ReadLines(System.IO.Path.Combine(run.TaxData, "invoices.jsonl")).Single(l => l.Contains("\"Taxid\":\"" + Log(102, 2, "TaxId")));
        Assert.Contains("\"Am\":4.0", sent);
        Assert.Contains("\"Tbill\":528000", sent);
    });

    [Fact]
    public void CorrectionOfUnacceptedOriginalFailsAndPendingIsKept() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(103, "1403/02/12", ("P2", 3, 120000, 0));
        Seed.Invoice(104, "1403/02/12", ("P2", 1, 120000, 0));
        using var run = new FormDriver("10101010101", Seed.Registry);
        SendMain(run, "101", "101");
        // 103 is marked sent, but no original of it was ever accepted.
        Db.Run("update SaleTbl_OutSale_Master set SendDataToTax=1 where NumberPage in (103, 104)");
        Db.Run("update SaleTbl_OutSale_Master set FlagKindSaleInOrOut=2 where NumberPage=104");

        // An export invoice cannot be corrected: a message, and nothing of it is sent.
        ShowByNumber(run, "104", "104");
        SendCorrections(run);
        Assert.Equal("امکان صدور صورت حساب اصلاحی برای فاکتور صادراتی تمی باشد لطفا ابطال و مجددا ارسال نمایید", run.Messages.Last());
        Assert.Equal("", Log(104, 2, "TaxId"));

        var grid = ShowByNumber(run, "101", "103");
        Assert.Equal("", grid.Rows[1].Cells["Taxid"].Value);
        SendCorrections(run);

        // 101 is accepted; 103 fails at the server: a message, its errors shown, its reference
        // listed, a failed log row, and its master row left as it was.
        Assert.Equal("FAILED", run.Get<Label>("txtresultEdit").Text);
        Assert.Contains("صورتحساب شماره103 جهت ارسال دارای اشکال", run.Messages.Last());
        Assert.True(run.Get<TextBox>("txtErrorEdit").Visible);
        Assert.Contains("IRTAXID", run.Get<TextBox>("txtErrorEdit").Text);
        var pending = run.Get<DataGridView>("GridPENDINGEdit");
        Assert.True(pending.Visible);
        Assert.Equal("103", Assert.Single(pending.Rows.Cast<DataGridViewRow>()).Cells["NumberPage"].Value);
        Assert.Equal(Log(103, 2, "RefrencNumber"), pending.Rows[0].Cells["RefrencNumber"].Value);
        Assert.Equal("3", Log(103, 2, "FlagSuccessOrFailed"));
        Assert.Contains("IRTAXID", Log(103, 2, "DesErorr"));
        Assert.Equal("", Master(103, "TaxIdRefrence"));
        Assert.Equal("1", Log(101, 2, "FlagSuccessOrFailed"));
        // Dated 1403/12/28: the working year is not this year.
        Assert.Equal(Day(new DateTime(2025, 3, 18)), Log(101, 2, "TaxId").Substring(6, 5));

        // A second correction of 101 refers to the first one; while the server still works on it,
        // it is logged as queued and listed, and the master row is updated.
        string first = Log(101, 2, "TaxId");
        Environment.SetEnvironmentVariable("TAXLIB_DELAY_SECONDS", "3600");
        grid = ShowByNumber(run, "101", "101");
        Assert.Equal(first, grid.Rows[0].Cells["Taxid"].Value);
        SendCorrections(run);
        Assert.Equal("PENDING", run.Get<Label>("txtresultEdit").Text);
        Assert.Equal("2", Log(101, 2, "FlagSuccessOrFailed"));
        Assert.Equal("101", Assert.Single(pending.Rows.Cast<DataGridViewRow>()).Cells["NumberPage"].Value);
        Assert.Equal(first, Master(101, "TaxIdRefrence"));
    });

    [Fact]
    public void ConnectionTestEnablesSendingOnlyForListedInvoices() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 0));
        Db.Run("update SaleTbl_OutSale_Master set SendDataToTax=1");
        using var run = new FormDriver("10101010101", Seed.Registry);
        run.Get<TabControl>("tabControl1").SelectedTab = run.Get<TabPage>("tabPage2");
        var send = run.Get<Button>("button9");

        ShowByNumber(run, "201", "202");
        run.Click("button10");
        Assert.Equal("لطفا ابتدا فاکتور های درخواستی را تعیین کنید", Assert.Single(run.Messages));
        Assert.False(send.Enabled);

        Assert.Equal(2, ShowByNumber(run, "101", "102").Rows.Count);
        run.Click("button10");
        Assert.True(send.Enabled);
        Assert.Single(run.Messages);
        // Showing again asks for the test again.
        ShowByNumber(run, "101", "102");
        Assert.False(send.Enabled);
    });
}
