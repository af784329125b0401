namespace ValreTro.Tests;

using System;
using System.Linq;
using System.Windows.Forms;
using BLLMelveto;
using Xunit;

/// <summary>Tab 4: showing, confirming and sending return invoices.</summary>
public class Tab4Tests
{

    /// <summary>Invoices 101 (two lines, discounts) and 102 (one line), and 103 that is never sent.</summary>
    static void SeedInvoices()
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 2000), ("P2", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 0));
        Seed.Invoice(103, "1403/02/12", ("P2", 2, 50000, 0));
    }

    /// <summary>Returns 201 (part of 101's first line), 202 (all of 102) and 203 (part of 103).</summary>
    static void SeedReturns()
    {
        Seed.Return(201, "1403/03/01", 101, "1403/02/10", Seed.Customer, ("P1", 1, 150000, 1000));
        Seed.Return(202, "1403/03/02", 102, "1403/02/11", Seed.Customer, ("P1", 3, 120000, 0));
        Seed.Return(203, "1403/03/03", 103, "1403/02/12", Seed.Customer, ("P2", 1, 50000, 0));
    }

    /// <summary>Sends the main invoices from..to through tab 1 as Tab1Tests does.</summary>
    static void SendMain(FormDriver run, string from, string to)
    {
        run.SendMain(from, to);
        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);
    }

    static void ShowReturn(FormDriver run, long number)
    {
        run.Messages.Clear();
        run.Get<TabControl>("tabControl1").SelectedTab = run.Get<TabPage>("tabPage4");
        run.Get<RadioButton>("radioButton8").Checked = true;
        run.Get<TextBox>("textBox7").Text = number.ToString();
        run.Click("buttonOkBargashti");
    }

    static void ConfirmAndSend(FormDriver run)
    {
        run.Messages.Clear();
        run.Click("BootSendOkBargasht");
        run.Click("BootSendDataBargasht");
    }

    /// <summary>The grid's rows, each as its columns' values joined by commas.</summary>
    static string[] Rows(FormDriver run, string grid, params string[] columns) =>
        run.Get<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
            .Select(r => string.Join(",", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();

    static string MainTaxId(long number) => Convert.ToString(Db.Scalar($"select TaxId from SaleTbl_OutSale_Master where NumberPage={number}"));

    static readonly string[] Money = { "code_product", "qty", "kol_pric", "MonyTakhfif", "MonyAvarezAndTax", "MonyPay" };

    [Fact]
    public void ShowReturnsWithTheOriginalsLines() => FormDriver.Ui(() =>
    {
        SeedInvoices();
        using var run = new FormDriver("10101010101", Seed.Registry);
        SendMain(run, "101", "102");
        SeedReturns();

        // A partial return: the original's two lines, the returned line, and what is left to send:
        // the first line's remaining quantity and money, the second line untouched.
        ShowReturn(run, 201);
        Assert.Empty(run.Messages);
        Assert.Equal(new[] { "201,101," + MainTaxId(101) + ",150000,1000,14900,163900" },
            Rows(run, "GridMasterFactorBargashti", "NumberPage", "NumberPage_Backing", "TaxId", "kol_pric", "MonyTakhfif", "MonyAvarezAndTax", "MonyPay"));
        Assert.Equal(22, MainTaxId(101).Length);
        Assert.Equal(new[] { "2720000000001,2.0000,300000,2000,29800,327800", "2720000000002,1.0000,99999,1000,9899,108898" },
            Rows(run, "GridDetailFactorBargashtiMaster", Money));
        Assert.Equal(new[] { "2720000000001,1.0000,150000,1000,14900,163900" }, Rows(run, "GridDetailFactorBargashtiBargashti", Money));
        Assert.Equal(new[] { "2720000000001,1,150000,1000,14900,163900", "2720000000002,1.0000,99999,1000,9899,108898" },
            Rows(run, "GridDetailFactorBargashti", Money));
        Assert.True(run.Get<Button>("BootSendOkBargasht").Enabled);

        // A whole return: nothing is left to send.
        ShowReturn(run, 202);
        Assert.Equal(new[] { "202,102," + MainTaxId(102) }, Rows(run, "GridMasterFactorBargashti", "NumberPage", "NumberPage_Backing", "TaxId"));
        Assert.Single(Rows(run, "GridDetailFactorBargashtiMaster", Money));
        Assert.Single(Rows(run, "GridDetailFactorBargashtiBargashti", Money));
        Assert.Empty(Rows(run, "GridDetailFactorBargashti", Money));

        // Under the contract pattern (4) a return carries its original's contract number.
        Db.Run("update SaleTbl_OutSale_Master set NumberFixPaymanKari='4455' where NumberPage=101");
        GlobalParameter.GlobalStrKindOLgoFactorToTax = 4;
        ShowReturn(run, 201);
        Assert.Empty(run.Messages);
        Assert.Equal(new[] { "201,4455" }, Rows(run, "GridMasterFactorBargashti", "NumberPage", "NumberFixPaymanKari"));
        GlobalParameter.GlobalStrKindOLgoFactorToTax = 1;

        // Under the Persian culture, whose decimal separator is not a point, a fractional VAT is
        // still cut: 10 % of 2 × 1,003 is 200.6.
        Seed.Invoice(105, "1403/02/14", ("P1", 3, 1003, 0));
        Seed.Return(205, "1403/03/05", 105, "1403/02/14", Seed.Customer, ("P1", 1, 1003, 0));
        FormDriver.InCulture("fa-IR", () => ShowReturn(run, 205));
        Assert.Equal(new[] { "2720000000001,2,2006,0,200,2206" }, Rows(run, "GridDetailFactorBargashti", Money));
    });

    [Fact]
    public void ShowRefusesQueuedReturnsBadCustomersAndRepeatedGoods() => FormDriver.Ui(() =>
    {
        SeedInvoices();
        Seed.AddCustomer("C2", "1086200000");
        Seed.Invoice(104, "1403/02/13", ("P1", 1, 1000, 0), ("P1", 2, 1000, 0));
        SeedReturns();
        Seed.Return(204, "1403/03/04", 102, "1403/02/11", "C2", ("P1", 1, 120000, 0));
        Seed.Return(205, "1403/03/05", 104, "1403/02/13", Seed.Customer, ("P1", 1, 1000, 0));
        // 201 is still queued at the tax system.
        Db.Run("insert into SaleTbl_TaxSamaneh (NumberPage, DateSysExe, KindAction, TaxId, FlagSuccessOrFailed) values (201, '1403', 4, 'T201', 2)");
        using var run = new FormDriver("10101010101", Seed.Registry);

        ShowReturn(run, 201);
        Assert.Contains(run.Messages, m => m.Contains("برگشتی صورتحساب شماره 201 قبلا از سیستم تندیس ارسال شده یا در صف ارسال میباشد"));
        Assert.Empty(Rows(run, "GridMasterFactorBargashti", "NumberPage"));
        Assert.False(run.Get<Button>("BootSendOkBargasht").Enabled);

        // A legal person whose national id is not 11 digits.
        ShowReturn(run, 204);
        Assert.Equal(new[] { "مشتری با نام C2 حقوقی تعریف شده اما طول شناسه ملی آن صحیح نمی باشد امکان ارسال صورتحساب این مشتری نمی باشد " }, run.Messages);
        Assert.Empty(Rows(run, "GridMasterFactorBargashti", "NumberPage"));
        Assert.False(run.Get<Button>("BootSendOkBargasht").Enabled);

        // The original holds the same goods twice: its lines cannot be matched.
        ShowReturn(run, 205);
        Assert.Single(run.Messages, m => m.StartsWith("کد کالای تکراری در فاکتور تعیین شده وجود دارد"));
        Assert.Empty(Rows(run, "GridDetailFactorBargashti", "code_product"));
        Assert.False(run.Get<Button>("BootSendOkBargasht").Enabled);
    });

    [Fact]
    public void ConfirmEnablesSending() => FormDriver.Ui(() =>
    {
        SeedInvoices();
        SeedReturns();
        using var run = new FormDriver("10101010101", Seed.Registry);
        Assert.False(run.Get<Button>("BootSendDataBargasht").Enabled);

        foreach (long number in new long[] { 201, 202 })
        {
            ShowReturn(run, number);
            Assert.True(run.Get<Button>("BootSendOkBargasht").Enabled);
            run.Click("BootSendOkBargasht");
            Assert.Empty(run.Messages);
            Assert.True(run.Get<Button>("BootSendDataBargasht").Enabled);
        }
    });

    [Fact]
    public void SendReturns() => FormDriver.Ui(() =>
    {
        SeedInvoices();
        using var run = new FormDriver("10101010101", Seed.Registry);
        SendMain(run, "101", "102");
        SeedReturns();
        long serial = Convert.ToInt64(Db.Scalar("select max(NumberPageCreateTaxEditOrEbtal) from SaleTbl_TaxSamaneh"));

        // The partial return is accepted under a new serial and tax id that refers to 101's.
        ShowReturn(run, 201);
        ConfirmAndSend(run);
        Assert.Equal("SUCCESS", run.Get<Label>("txtresultBargasht").Text);
        Assert.Equal(new[] { "عملیات ارسال انجام شد" }, run.Messages);
        string taxId = Convert.ToString(Db.Scalar("select TaxId from SaleTbl_TaxSamaneh where NumberPage=201 and KindAction=4 and FlagSuccessOrFailed=1 and DesSuccessOrFailed='SUCCESS' and NumberPageCreateTaxEditOrEbtal=" + (serial + 1)));
        Assert.Equal((serial + 1).ToString("X10"), taxId.Substring(11, 10));
        Assert.Equal(taxId + "," + MainTaxId(101) + ",1", Db.Scalar("select concat(TaxId, ',', TaxIdRefrence, ',', SendDataToTax) from SaleTbl_InputBackAsSale_Master where NumberPage=201"));
        Assert.Empty(Rows(run, "GridMasterFactorBargashti", "NumberPage"));

        // With the list sent and cleared, confirming asks for returns first.
        run.Messages.Clear();
        run.Click("BootSendOkBargasht");
        Assert.Equal(new[] { "لطفا ابتدا فاکتور های برگشتی درخواستی را تعیین کنید" }, run.Messages);

        // The whole return has no lines left and the tax system refuses it; so it does the return
        // of 103, which it never accepted. Each is logged as failed under its own serial, its
        // return is left unsent, and the error shows.
        foreach (var (number, error) in new[] { (203L, "IRTAXID"), (202L, "no lines") })
        {
            ShowReturn(run, number);
            ConfirmAndSend(run);
            Assert.Equal("FAILED", run.Get<Label>("txtresultBargasht").Text);
            Assert.True(run.Get<TextBox>("txtErrorBargasht").Visible);
            Assert.Contains(error, run.Get<TextBox>("txtErrorBargasht").Text);
            Assert.Equal(" صورتحساب شماره" + number + " جهت ارسال دارای اشکال میباشد امکان ادامه نمی باشد لطفا کنترل فرمایید ", run.Messages[0]);
            Assert.Contains(error, Convert.ToString(Db.Scalar($"select DesErorr from SaleTbl_TaxSamaneh where NumberPage={number} and KindAction=4 and FlagSuccessOrFailed=3")));
            Assert.Equal(DBNull.Value, Db.Scalar($"select TaxId from SaleTbl_InputBackAsSale_Master where NumberPage={number}"));
            Assert.Equal(new[] { number.ToString() }, Rows(run, "GridPENDINGBargashti", "NumberPage"));
        }
        Assert.Equal(serial + 3, Convert.ToInt64(Db.Scalar("select max(NumberPageCreateTaxEditOrEbtal) from SaleTbl_TaxSamaneh")));

        // The sent return is refused from now on; the failed one can be shown and sent again.
        ShowReturn(run, 201);
        Assert.Single(run.Messages, m => m.Contains(" برگشتی صورتحساب شماره 201 "));
        Assert.Empty(Rows(run, "GridMasterFactorBargashti", "NumberPage"));
        ShowReturn(run, 202);
        Assert.Empty(run.Messages);
        Assert.Single(Rows(run, "GridMasterFactorBargashti", "NumberPage"));
    });
}
