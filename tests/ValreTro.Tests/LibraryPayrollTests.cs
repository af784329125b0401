/*
 * Tests FuncFindTafzillOrMoeen lookups against the payroll database, plus one note-counter lookup
 * against the documents database; both are seeded through LibraryDb with plain SQL. The personnel
 * lookups depend on static GlobalParameter values for the selected company and the display
 * filters. The fields capture those values, the constructor sets known ones, and Dispose restores
 * the captured values after each test. The personnel rows use one person number in two companies
 * and three statuses, so the effect of each filter can be seen.
 */
namespace ValreTro.Tests;

using System;
using BLLMelveto;
using Xunit;

/// <summary>FuncFindTafzillOrMoeen on the payroll database, and the notes counter of the documents database.</summary>
public class LibraryPayrollTests : IDisposable
{
    readonly FuncFindTafzillOrMoeen func = new();
    /// <summary>
    /// Field initializers run before the constructor body, so these hold the values from before any
    /// test changed them.
    /// </summary>
    readonly int showAll = GlobalParameter.GlobalFlagControlShowAllPersNo, company = GlobalParameter.GlobalCodeSelectCompany;
    readonly string showSome = GlobalParameter.GlobalFlagControlShowMhPersNo;

    public LibraryPayrollTests()
    {
        // Empties every table the tests write, so sums and maxima see only the current test's
        // rows.
        LibraryDb.Payroll("delete from personal", "delete from INFO_PARAMETER_BASE", "delete from TbL_Karkard", "delete from OTHERS_CHANGE", "delete from Tbl_Kind_Estekhdam");
        LibraryDb.Doc("delete from Tbl_Cardex");
        GlobalParameter.GlobalCodeSelectCompany = 1;
        GlobalParameter.GlobalFlagControlShowAllPersNo = 0;
        GlobalParameter.GlobalFlagControlShowMhPersNo = "";
        // Person 100 exists in both companies; persons 101 and 102 have statuses 5 and 3, which
        // the filter test relies on.
        LibraryDb.Payroll("insert into personal (Pers_No, code_company, f_name, l_name, flag_vazeyat) values "
            + "('100', 1, N'علی', N'رضایی', 0), ('101', 1, N'مینا', N'کریمی', 5), ('102', 1, N'حسن', N'نوری', 3), ('100', 2, N'دیگر', N'شرکت', 0)");
    }

    public void Dispose()
    {
        GlobalParameter.GlobalFlagControlShowAllPersNo = showAll;
        GlobalParameter.GlobalFlagControlShowMhPersNo = showSome;
        GlobalParameter.GlobalCodeSelectCompany = company;
    }

    [Fact]
    public void PayrollLookupsReadThePayrollDatabase()
    {
        // Parameter 1 maps to moeen 8101; parameter 40 has FLAG_MAZAYA 1, so it counts as fixed
        // pay below.
        LibraryDb.Payroll("insert into INFO_PARAMETER_BASE (CODE_PARAMETR, CODE_MOEEN, FLAG_MAZAYA) values (1, '8101', 0), (40, '8140', 1)",
            "insert into TbL_Karkard values ('100', '1403/05', 1, 28), ('100', '1403/05', 610, 2)",
            "insert into OTHERS_CHANGE values ('100', '1403/05', 40, 2500000), ('100', '1403/05', 40, 500000)",
            "insert into Tbl_Kind_Estekhdam values (3, 45)");
        LibraryDb.Doc("insert into Tbl_Cardex (IdNotes, CodeUserSend, CodeUserRecive, DateSave, TimeSave) values (9, 1, 2, '1403/05/01', '10:20:30')");

        // Padding around the person number is expected to be ignored. Names are joined by a slash
        // here and by a space in the NoSlash variant.
        Assert.Equal("علی/رضایی", func.FindPersNoWithFL_Name(" 100 "));
        Assert.Equal("علی رضایی", func.FindPersNoWithFL_NameNoSlash("100"));
        Assert.Equal("8101", func.FuncFindNumberHesabParameterSalary("1"));
        // Work days add the person's parameter 1 and 610 rows for the month: 28 plus 2 gives 30.
        Assert.Equal(30, func.FindKarkardPersMonth("100", "1403/05"));
        // Both parameter 40 rows are summed: 2500000 plus 500000.
        Assert.Equal(3000000L, func.FindFixMonyPersMonth("100", "1403/05"));
        Assert.Equal(45, func.FindKindEstekhdanForMathDayBazkharid(3));
        Assert.True(func.findSerialCardexCounterLine(1, 9, 2, "1403/05/01", "10:20:30") > 0);
    }

    [Fact]
    public void PersonnelAreShownByTheCompanyAndStatusChosen()
    {
        // Looks up each of the three company-1 people; an empty part means that person was
        // filtered out.
        string Names() => func.FindPersNoWithFL_Name("100") + "|" + func.FindPersNoWithFL_NameNoSlash("101") + "|" + func.FindPersNoWithFL_Name("102");

        Assert.Equal("علی/رضایی|مینا کریمی|حسن/نوری", Names());
        GlobalParameter.GlobalFlagControlShowAllPersNo = 1;
        // Flag 1 keeps only status 0.
        Assert.Equal("علی/رضایی||", Names());
        GlobalParameter.GlobalFlagControlShowAllPersNo = 2;
        // Flag 2 with an empty condition keeps only status 5.
        Assert.Equal("|مینا کریمی|", Names());
        // The condition is SQL text on alias a; with flag 2 it widens the result to statuses 3 and
        // 5.
        GlobalParameter.GlobalFlagControlShowMhPersNo = "a.flag_vazeyat in (3, 5)";
        Assert.Equal("|مینا کریمی|حسن/نوری", Names());
        // In company 2, only the second record of person 100 exists.
        GlobalParameter.GlobalCodeSelectCompany = 2;
        GlobalParameter.GlobalFlagControlShowAllPersNo = 0;
        Assert.Equal("دیگر/شرکت||", Names());
    }

    [Fact]
    public void WorkDaysAndFixedPayCountOnlyTheirParametersForThePersonAndMonth()
    {
        // Parameter 41 sets FLAG_MOSTAMAR, 42 sets FLAG_COMPUT, and 43 lacks FLAG_MAZAYA; other
        // rows change the month or the person.
        LibraryDb.Payroll("insert into INFO_PARAMETER_BASE (CODE_PARAMETR, FLAG_MAZAYA, FLAG_MOSTAMAR, FLAG_COMPUT) values (40, 1, 0, 0), (41, 1, 1, 0), (42, 1, 0, 1), (43, 0, 0, 0)",
            "insert into TbL_Karkard values ('100', '1403/05', 1, 20), ('100', '1403/05', 2, 5), ('100', '1403/06', 1, 31), ('101', '1403/05', 610, 9)",
            "insert into OTHERS_CHANGE values ('100', '1403/05', 40, 1000), ('100', '1403/05', 41, 20000), ('100', '1403/05', 42, 300000), ('100', '1403/05', 43, 4000000), ('100', '1403/06', 40, 7), ('101', '1403/05', 40, 8)");

        // Parameter 2 days, the other month and the other person are excluded, leaving the 20 days
        // of parameter 1.
        Assert.Equal(20, func.FindKarkardPersMonth("100", "1403/05"));
        // Only parameter 40 has FLAG_MAZAYA 1 with both other flags 0, so only its 1000 counts.
        Assert.Equal(1000L, func.FindFixMonyPersMonth("100", "1403/05"));
        Assert.Equal(0, func.FindKarkardPersMonth("102", "1403/05"));
        Assert.Equal(0L, func.FindFixMonyPersMonth("102", "1403/05"));
    }

    [Fact]
    public void UnknownParametersKindsAndNotesGiveEmptyOrZero()
    {
        // Adds two identical note rows for receiver 2 and one for receiver 3.
        LibraryDb.Doc("insert into Tbl_Cardex (IdNotes, CodeUserSend, CodeUserRecive, DateSave, TimeSave) values (9, 1, 2, '1403/05/01', '10:20:30'), (9, 1, 2, '1403/05/01', '10:20:30'), (9, 1, 3, '1403/05/01', '10:20:30')");
        long last = Convert.ToInt64(new BLLMelveto.DAL.DALNextDataBase().ExecuteReaderScalerInt(
            "select max(CounterLine) from Tbl_Cardex where CodeUserRecive=2", GlobalParameter.StrConnctionStringDoc));

        Assert.Equal("", func.FuncFindNumberHesabParameterSalary("77"));
        Assert.Equal(0, func.FindKindEstekhdanForMathDayBazkharid(9));
        Assert.Equal("", func.FindPersNoWithFL_Name("999"));
        // Duplicate rows give the highest matching CounterLine; a time that matches no row gives
        // 0.
        Assert.Equal(last, func.findSerialCardexCounterLine(1, 9, 2, "1403/05/01", "10:20:30"));
        Assert.Equal(0L, func.findSerialCardexCounterLine(1, 9, 2, "1403/05/01", "10:20:31"));
    }
}
