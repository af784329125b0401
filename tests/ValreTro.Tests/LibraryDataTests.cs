/*
 * Tests DALNextDataBase, which takes the connection string with each call, and FillCompoBox's
 * combo-box binding, masked-date checks and depreciation lookups over GanjTbl_Cardex. Each test
 * starts with Pass_Info and GanjTbl_Cardex emptied in the main database and personal emptied in
 * the payroll one. Rows are written directly through Db.Run, LibraryDb.Payroll or the Ganj helper,
 * then read back through the library. Combo-box tests run on FormDriver's shared UI thread.
 */
namespace ValreTro.Tests;

using System.Data;
using System.Windows.Forms;
using BLLMelveto;
using BLLMelveto.DAL;
using Xunit;

/// <summary>DALNextDataBase, and FillCompoBox's combo boxes, masked dates and depreciation lookups.</summary>
public class LibraryDataTests
{
    public LibraryDataTests()
    {
        // Db.Clear also calls Db.Use, which sets GlobalParameter.StrConnctionStringPayroll, the
        // string these tests pass to DALNextDataBase.
        Db.Clear("Pass_Info", "GanjTbl_Cardex");
        LibraryDb.Payroll("delete from personal");
    }

    /// <summary>
    /// A combo box outside any form has no BindingContext of its own; supplying one lets DataSource
    /// binding fill its items.
    /// </summary>
    static ComboBox Combo() => new ComboBox { BindingContext = new BindingContext() };

    [Fact]
    public void NextDataBaseExecutesReadsAndFillsOnTheDatabaseItIsGiven()
    {
        var dal = new DALNextDataBase();
        string payroll = GlobalParameter.StrConnctionStringPayroll;
        // Every call names its database, so these rows go to the payroll database regardless of
        // GlobalParameter.StrConnctionString.
        dal.Execute("insert into personal (Pers_No, code_company, f_name, l_name) values ('12', 1, N'علی', N'رضایی'), ('13', 1, 'b', 'c')", payroll);

        var reader = dal.ExecuteReader("select l_name from personal where Pers_No='12'", payroll);
        Assert.True(reader.Read());
        Assert.Equal("رضایی", reader["L_NAME"]);
        reader.Close();
        Assert.Equal(2L, dal.ExecuteReaderScalerInt("select count(*) from personal", payroll));
        var set = new DataSet();
        dal.ExecuteDataadapter("select Pers_No from personal order by Pers_No", payroll).Fill(set);
        Assert.Equal("13", set.Tables[0].Rows[1]["Pers_No"]);
    }

    [Fact]
    public void NextDataBaseScalarReadsALongGivesZeroOnFailureAndABlankConnectionExecutesNothing()
    {
        var dal = new DALNextDataBase();

        // The value exceeds the int range, so the scalar must come back as a long without
        // truncation.
        Assert.Equal(5000000000L, dal.ExecuteReaderScalerInt("select 5000000000", GlobalParameter.StrConnctionStringPayroll));
        Assert.Equal(0L, dal.ExecuteReaderScalerInt("select max(x) from NoSuchTable", GlobalParameter.StrConnctionStringPayroll));
        long open = Db.Connections();
        for (int i = 0; i < 3; i++) dal.ExecuteReaderScalerInt("select 1", GlobalParameter.StrConnctionStringPayroll);
        Assert.True(Db.Connections() - open < 2);
        // A blank connection string must run nothing and not throw; the count on the payroll
        // database then confirms no row was added.
        dal.Execute("insert into personal (Pers_No, code_company) values ('1', 1)", "");
        Assert.Equal(0L, dal.ExecuteReaderScalerInt("select count(*) from personal", GlobalParameter.StrConnctionStringPayroll));
    }

    [Fact]
    public void ComboBoxesAreBoundToTheRowsOfEitherDatabase() => FormDriver.Ui(() =>
    {
        Db.Run("insert into Pass_Info (code_user, fname_lname) values (4, N'مریم'), (2, N'رضا')");
        LibraryDb.Payroll("insert into personal (Pers_No, code_company, f_name) values ('77', 1, N'سارا')");

        ComboBox users = Combo(), people = Combo();
        // The arguments are the query, the display column and the value column.
        new FillCompoBox().FillDataComboBox(users, "select code_user, fname_lname from Pass_Info order by code_user", "fname_lname", "code_user");
        new FillCompoBox().FillDataComboBoxNextDatabase(people, "select Pers_No, f_name from personal", "f_name", "Pers_No", GlobalParameter.StrConnctionStringPayroll);

        Assert.Equal(2, users.Items.Count);
        // Binding selects the first row, here code_user 2 because of the order by, so Text and
        // SelectedValue follow that row.
        Assert.Equal(0, users.SelectedIndex);
        Assert.Equal("رضا", users.Text);
        Assert.Equal(2, System.Convert.ToInt32(users.SelectedValue));
        Assert.Equal("مریم", users.GetItemText(users.Items[1]));
        Assert.Equal("سارا", people.Text);
        Assert.Equal("77", people.SelectedValue);
    });

    [Fact]
    public void AnEmptyResultSelectsNothingAndABlankConnectionLeavesTheComboBoxAlone() => FormDriver.Ui(() =>
    {
        ComboBox users = Combo(), people = Combo();
        people.Items.Add("kept");

        new FillCompoBox().FillDataComboBox(users, "select code_user, fname_lname from Pass_Info", "fname_lname", "code_user");
        // A single space counts as a blank connection, like the empty string earlier, so the box
        // keeps its own item and gets no DataSource.
        new FillCompoBox().FillDataComboBoxNextDatabase(people, "select Pers_No, f_name from personal", "f_name", "Pers_No", " ");

        Assert.Empty(users.Items);
        Assert.Equal(-1, users.SelectedIndex);
        Assert.Null(people.DataSource);
        Assert.Equal("kept", people.Items[0]);
    });

    [Fact]
    public void MaskedDatesMustBeFilledCompletely()
    {
        var fill = new FillCompoBox();

        // Only a full four/two/two-digit shape passes; a space in any place or a one-digit month
        // fails.
        Assert.True(fill.FuncControllFillMaskTextBox("1403/05/17"));
        Assert.False(fill.FuncControllFillMaskTextBox("    /  /"));
        Assert.False(fill.FuncControllFillMaskTextBox("1403/05/1 "));
        Assert.False(fill.FuncControllFillMaskTextBox("1403/ 5/17"));
        Assert.False(fill.FuncControllFillMaskTextBox(" 403/05/17"));
        Assert.False(fill.FuncControllFillMaskTextBox("1403/5/17"));
        // The month-day check wants the shorter year/month shape and rejects a full date.
        Assert.True(fill.FuncControllFillMaskTextMonthDay("1403/05"));
        Assert.False(fill.FuncControllFillMaskTextMonthDay("1403/ 5"));
        Assert.False(fill.FuncControllFillMaskTextMonthDay("1403/05/17"));
    }

    /// <summary>
    /// Inserts one asset row. Only the label has its quotes doubled, so the label B'7 used below
    /// stays a valid literal.
    /// </summary>
    static void Ganj(string label, string sub, int kind, string month, string end, long estehlak, int kindNew = 0, int counter = 0) =>
        Db.Run("insert into GanjTbl_Cardex (LabeIid, SubLabelId, FlagKindDocument, MonthMath, DateEndMath, EstehlakState, FlagKindDocumentNew, ConterDocument) values ('"
            + label.Replace("'", "''") + "', '" + sub + "', " + kind + ", '" + month + "', '" + end + "', " + estehlak + ", " + kindNew + ", " + counter + ")");

    [Fact]
    public void DepreciationLookupsReadTheAssetsRows()
    {
        Ganj("A1", "1", 22, "1403/01/31", "1403/01/31", 100, kindNew: 5, counter: 17);
        Ganj("A1", "1", 22, "1403/02/31", "1403/02/31", 150, kindNew: 5, counter: 3);
        var fill = new FillCompoBox();

        // Of the two rows, the later one's 150 is expected, not 100.
        Assert.Equal(150.0, fill.FuncEstehlakLastCourentYears("A1", "1"));
        Assert.Equal("1403/02/31", fill.FuncDayLastMathCourentYears("A1", "1"));
        // Two rows for A1/1 give 3, so this counter is the number of rows plus one.
        Assert.Equal(3, fill.FuncConterCycleCardexGanj("A1", "1"));
        // The 100 and 150 of both rows, up to and including the given date, sum to 250.
        Assert.Equal(250.0, fill.FuncReternEstehlakCorentYearsFormDocument("A1", "1", "1403/02/31"));
        // The highest ConterDocument among rows with FlagKindDocumentNew 5 is 17, so the next
        // counter is 18.
        Assert.Equal(18, fill.FuncConterCycleCardexStrDocumentGanj(5));
    }

    [Fact]
    public void DepreciationLookupsKeepToTheAssetTheKindAndTheDates()
    {
        Ganj("A1", "1", 22, "1403/03/31", "1403/03/31", 70);
        Ganj("A1", "1", 20, "1403/04/31", "1403/04/31", 900, kindNew: 6, counter: 4);
        Ganj("A1", "2", 22, "1403/05/31", "1403/05/31", 800);
        Ganj("B'7", "1", 22, "1403/01/31", "1403/01/31", 5);
        var fill = new FillCompoBox();

        // Only the kind-22 row of A1/1 counts, so the kind-20 row's 900 and sub 2's 800 are left
        // out.
        Assert.Equal(70.0, fill.FuncEstehlakLastCourentYears("A1", "1"));
        // The last date does include the kind-20 row.
        Assert.Equal("1403/04/31", fill.FuncDayLastMathCourentYears("A1", "1"));
        // The padded label still matches, so it is trimmed; both A1/1 rows plus one give 3.
        Assert.Equal(3, fill.FuncConterCycleCardexGanj(" A1 ", "1"));
        Assert.Equal(70.0, fill.FuncReternEstehlakCorentYearsFormDocument("A1", "1", "1403/04/30"));
        Assert.Equal(5.0, fill.FuncEstehlakLastCourentYears("B'7", "1"));
        // Expected true for a date a row holds and false for one that no row holds.
        Assert.True(fill.FuncControlSaveItemToDatePardazesh("1403/04/31"));
        Assert.False(fill.FuncControlSaveItemToDatePardazesh("1403/05/01"));
    }

    [Fact]
    public void DepreciationLookupsOfAnAssetWithoutRowsStartAtTheBeginning()
    {
        var fill = new FillCompoBox();

        // With no rows the lookups start fresh: zero depreciation, an empty date, and counters at
        // 1.
        Assert.Equal(0.0, fill.FuncEstehlakLastCourentYears("A1", "1"));
        Assert.Equal("", fill.FuncDayLastMathCourentYears("A1", "1"));
        Assert.Equal(1, fill.FuncConterCycleCardexGanj("A1", "1"));
        Assert.Equal(0.0, fill.FuncReternEstehlakCorentYearsFormDocument("A1", "1", "1403/12/29"));
        Assert.Equal(1, fill.FuncConterCycleCardexStrDocumentGanj(5));
    }
}
