namespace ValreTro.Tests;

using System;
using System.Windows.Forms;
using Xunit;

public class Tab1Tests
{
    static string[] Registry => new[] { "10101010101\tشرکت آزمون", Seed.CustomerNationalId + "\tمشتری" };

    static void ShowByNumber(FormDriver run, string from, string to)
    {
        run.Get<RadioButton>("radioButton2").Checked = true;
        run.Get<TextBox>("textBox1").Text = from;
        run.Get<TextBox>("textBox2").Text = to;
        run.Click("buttonOk");
    }

    [Fact]
    public void ShowCheckAndSendMainInvoices() => FormDriver.Ui(() =>
    {
        Seed.Reset();
        Seed.Invoice(101, "1403/02/10", ("P1", 2, 150000, 0), ("P2", 1, 99999, 1000));
        Seed.Invoice(102, "1403/02/11", ("P1", 3, 120000, 0));
        using var run = new FormDriver("10101010101", Registry);

        ShowByNumber(run, "101", "102");
        var grid = run.Get<DataGridView>("GridMasterFactor");
        Assert.Equal(2, grid.Rows.Count);
        Assert.Equal("759,999", run.Get<TextBox>("txtSumkol_pricMaster").Text);

        run.Click("button1");
        Assert.True(run.Get<Button>("BootSendData").Enabled, string.Join("|", run.Messages));

        run.Click("BootSendData");
        Assert.Equal("SUCCESS", run.Get<Label>("txtresult").Text);
        Assert.Equal(2L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_TaxSamaneh where KindAction=1 and FlagSuccessOrFailed=1")));
        Assert.Equal(2L, Convert.ToInt64(Db.Scalar("select count(*) from SaleTbl_OutSale_Master where SendDataToTax=1 and length(TaxId)=22")));
        Assert.Empty(grid.Rows);
    });
}
