/*
 * Opens the sending form through FormDriver and checks its start-up. The company's trade name must
 * appear in a label, a private field must follow system parameter 63, and the grids must get their
 * columns at load. With a seller id absent from the registry, the form reports it as unconfirmed
 * and still builds its grids.
 */
namespace ValreTro.Tests;

using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheFormLoadsWithTheCompanysTradeNameAndItsGridsColumns() => FormDriver.Ui(() =>
    {
        // Parameter 63 is turned on before the form loads and off again at the end; with it on,
        // the private field read by reflection must hold 1.
        Db.Run("update Tbl_ParametrSystemNew set Action='1' where CodeParametr=63");
        using var run = new FormDriver();

        Assert.Empty(run.Messages);
        Assert.Contains("شرکت آزمون", run.Get<Label>("label43").Text);
        Assert.Equal((short)1, typeof(Send).GetField("StrControlNameKala", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(run.Form));
        Assert.True(run.Get<DataGridView>("GridMasterFactor").Columns.Contains("MonyPay"));
        Assert.True(run.Get<DataGridView>("GridAllFactor").Columns.Contains("DesErorr"));
        Db.Run("update Tbl_ParametrSystemNew set Action='0' where CodeParametr=63");
    });

    [Fact]
    public void ACompanyMissingFromTheRegistryIsNotConfirmedAndTheGridsAreStillBuilt() => FormDriver.Ui(() =>
    {
        // This id is not in the registry FormDriver is given.
        using var run = new FormDriver("14000000000");

        Assert.Contains(run.Messages, m => m.Contains("14000000000") && m.Contains("تایید نشده"));
        Assert.DoesNotContain("شرکت آزمون", run.Get<Label>("label43").Text);
        Assert.True(run.Get<DataGridView>("GridMasterFactorPENDING").Columns.Contains("RefrencNumber"));
    });
}
