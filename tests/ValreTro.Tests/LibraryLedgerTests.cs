/*
 * Tests FuncFindTafzillOrMoeen by seeding tables with SQL text and asserting the values it
 * returns. The first class covers ledger codes and descriptions of items, stocks, banks and gold
 * groups. The second covers document, fiscal-date, balance-nature, period and exchange-rate
 * checks. xUnit builds a new instance for every test, so each constructor runs before every test
 * and each test gets its own FuncFindTafzillOrMoeen. Message boxes the library raises are captured
 * and read through LibraryDb.Dialogs.
 */
namespace ValreTro.Tests;

using BLLMelveto;
using Xunit;

/// <summary>FuncFindTafzillOrMoeen: the ledger codes of items, stocks, banks and gold groups, and their descriptions.</summary>
public class LibraryLedgerTests
{
    readonly FuncFindTafzillOrMoeen func = new();

    /// <summary>
    /// xUnit creates a new instance for each test, so this constructor runs before every test; it
    /// lists every table the tests below write to.
    /// </summary>
    public LibraryLedgerTests() => Db.Clear("product_info", "Tbl_RelationTafzillMoeen", "CashTbl_Bank_Detail", "InvTbl_Info_Stock",
        "GanjTbl_group_ganj", "tafzzil_hesab", "tafzilSecond_hesab", "tafzilThree_hesab", "moeen_hesab", "kol_hesab", "Sale_Customer");

    /// <summary>
    /// Builds a product_info insert with the values concatenated into the SQL text. The item name
    /// is a fixed word plus the stock code, and the tafzil code is T plus the stock code, which is
    /// why TS1 and TS2 appear below. Only the debit moeen varies, through bed.
    /// </summary>
    static void Product(string item, string stock, string bed = "1301") =>
        Db.Run("insert into product_info (ItemId, Code_Stock, Name_Item, CodeTafzill, flag_moeen_bes, flag_moeen_bed, flag_moeen_besSadrati, flag_moeen_bedSadrati, CodeMoeenFineshItemBed) "
            + "values ('" + item + "', '" + stock + "', N'پیچ " + stock + "', 'T" + stock + "', '4101', '" + bed + "', '4102', '1302', '5101')");

    [Fact]
    public void LedgerCodesAndDescriptionsAreFound()
    {
        Product("P1", "S1");
        Db.Run("insert into CashTbl_Bank_Detail (RADIF, MOEEN, MoeenEntezami, TAFZILL) values (3, '1102', '7101', '20003')");
        Db.Run("insert into InvTbl_Info_Stock (CODE_STOCK, CodeTafzill, CodeMoeen) values ('S1', '30001', '1401')");
        Db.Run("insert into GanjTbl_group_ganj (flag_group, CodeMoeenEsAnbasht, CodeMoeenHazEs) values (2, '1501', '8201')");
        Db.Run("insert into kol_hesab values ('11', N'دارایی جاری'); insert into moeen_hesab values ('1101', N'صندوق');"
            + "insert into tafzzil_hesab (flag_tafzzil, des_tafzzil) values ('TS1', N'فروشگاه'); insert into tafzilSecond_hesab values ('21', N'پروژه');"
            + "insert into tafzilThree_hesab values ('31', N'شعبه'); insert into Sale_Customer (coustcode, CustName) values ('C1', N'شرکت الف')");

        // The stock comes first and the item second, and the padding spaces around both are
        // expected to be ignored.
        Assert.Equal("TS1", func.FuncFindTafzilSaleItem(" S1 ", "P1 "));
        Assert.Equal("TS1", func.FuncFindTafzilSaleItemMelvetoB("P1"));
        Assert.Equal("4101", func.FuncFindMoeenBestanSaleItem("P1", "S1"));
        Assert.Equal("4101", func.FuncFindMoeenBestanSaleItemMelvetoB("P1"));
        // With no Tbl_RelationTafzillMoeen rows, the debit moeen falls back to the item's own 1301
        // for stock S1.
        Assert.Equal("1301", func.FuncFindMoeenBedehSaleItem("P1", "TS1", "S1"));
        Assert.Equal("1301", func.FuncFindMoeenBedehSaleItemMelvetoB("P1", "TS1"));
        Assert.Equal("4102", func.FuncFindMoeenBestanSaleItemSaderati("P1", "S1"));
        Assert.Equal("1302", func.FuncFindMoeenBedehSaleItemSaderati("P1", "S1"));
        Assert.Equal("5101", func.FuncFindMoeenfinishMonySaleItem("P1"));
        Assert.Equal("1102", func.FuncFindMoeenHesabBank(3));
        Assert.Equal("7101", func.FuncFindMoeenEntezamiHesabBank(3));
        Assert.Equal("20003", func.FuncFindTafzillHesabBank(3));
        Assert.Equal("30001", func.FuncFindTafzillStock("S1"));
        Assert.Equal("1401", func.FindCodeMoeenStock("S1"));
        Assert.Equal("1501", func.FuncFindMoeenGroupZakherehAnbashtGanj(2));
        Assert.Equal("8201", func.FuncFindMoeenGroupHazenehEstehlakGanj(2));
        Assert.Equal("دارایی جاری", func.FuncFindDesKol("11"));
        // Description lookups return the name column of their table for the code; the trailing
        // space on the moeen code is expected to be ignored.
        Assert.Equal("صندوق", func.FuncFindDesMoeen("1101 "));
        Assert.Equal("فروشگاه", func.FuncFindDesTafzil("TS1"));
        Assert.Equal("پروژه", func.FuncFindDesTafzil2("21"));
        Assert.Equal("شعبه", func.FuncFindDesTafzil3("31"));
        Assert.Equal("شرکت الف", func.FuncFindNameCoustomer("C1"));
        // Takes the stock, then the item, and returns the product_info name: the fixed word
        // followed by S1.
        Assert.Equal("پیچ S1", func.FuncFindDesItemStock("S1", "P1"));
    }

    [Fact]
    public void TheDebitAccountOfASaleIsTheTafzilsDefaultMoeenElseTheItemsOwnForItsStock()
    {
        // P1 is held in two stocks with different debit moeens, so the stock argument decides
        // which value the fallback gives.
        Product("P1", "S1", bed: "1301");
        Product("P1", "S2", bed: "1309");
        // C9 has a row flagged as default; C8 has only a non-default row.
        Db.Run("insert into Tbl_RelationTafzillMoeen (CodeTafzill, flag_moeen, FlagDefult) values ('C9', '1305', 1), ('C8', '1306', 0)");

        // A tafzil with a default moeen gives that moeen instead of the item's own, in both
        // variants.
        Assert.Equal("1305", func.FuncFindMoeenBedehSaleItem("P1", "C9", "S1"));
        Assert.Equal("1305", func.FuncFindMoeenBedehSaleItemMelvetoB("P1", "C9"));
        // C8's non-default row is passed over, so the item's own debit moeen for the given stock
        // is returned: 1301 in S1, 1309 in S2.
        Assert.Equal("1301", func.FuncFindMoeenBedehSaleItem("P1", "C8", "S1"));
        Assert.Equal("1309", func.FuncFindMoeenBedehSaleItem("P1", "C8", "S2"));
        // An unknown item gives empty text even though C8 has a relation row.
        Assert.Equal("", func.FuncFindMoeenBedehSaleItem("P9", "C8", "S1"));
        Assert.Equal("TS2", func.FuncFindTafzilSaleItem("S2", "P1"));
        // A stock where the item is not held gives empty text.
        Assert.Equal("", func.FuncFindTafzilSaleItem("S3", "P1"));
    }

    [Fact]
    public void MissingOrBlankCodesGiveEmptyText()
    {
        // The gold group row leaves both moeen columns unset, so both group lookups below are
        // expected to return empty text.
        Db.Run("insert into GanjTbl_group_ganj (flag_group) values (4)");

        Assert.Equal("", func.FuncFindMoeenBestanSaleItem("P1", "S1"));
        Assert.Equal("", func.FuncFindMoeenHesabBank(3));
        Assert.Equal("", func.FuncFindTafzillStock("S1"));
        Assert.Equal("", func.FuncFindMoeenGroupZakherehAnbashtGanj(4));
        Assert.Equal("", func.FuncFindMoeenGroupHazenehEstehlakGanj(4));
        Assert.Equal("", func.FuncFindDesKol("11"));
        // A code containing a quote is expected to come back empty, without an exception escaping
        // the call.
        Assert.Equal("", func.FuncFindNameCoustomer("O'Neil"));
        Assert.Equal("", func.FuncFindDesItemStock("S1", "P1"));
    }

    [Fact]
    public void TheStocksMoeenIsRequiredAndItsAbsenceIsReported()
    {
        // Stock S2 exists, but its moeen is a single space, which counts as blank.
        Db.Run("insert into InvTbl_Info_Stock (CODE_STOCK, CodeMoeen) values ('S2', ' ')");
        string found = null, missing = null, blank = null;

        // Both calls return before any message: one passes the text System.Data.DataRowView, which
        // is what ToString gives for a DataRowView, and the other passes a blank code. No box is
        // expected.
        Assert.Empty(LibraryDb.Dialogs(() => found = func.FindCodeMoeenStock("System.Data.DataRowView") + func.FindCodeMoeenStock(" ")));
        // An unknown stock raises exactly one message box and returns empty text.
        Assert.Equal(new[] { "انبار مورد نظر پیدا نشد" }, LibraryDb.Dialogs(() => missing = func.FindCodeMoeenStock("S1")));
        // A stock with a blank moeen raises a different single message and also returns empty
        // text.
        Assert.Equal(new[] { "تعریف حسابهای معین  برای این انبار ثبت نشده امکان ادامه نمی باشد" }, LibraryDb.Dialogs(() => blank = func.FindCodeMoeenStock("S2")));
        // Null concatenates as empty, so this one assertion checks that each of the three results
        // is null or empty.
        Assert.Equal("", found + missing + blank);
    }
}

/// <summary>FuncFindTafzillOrMoeen: accounting documents, dates of the fiscal year and exchange rates.</summary>
public class LibraryAccountingTests
{
    readonly FuncFindTafzillOrMoeen func = new();

    public LibraryAccountingTests() => Db.Clear("t_sanad_m", "t_sanad", "Tbl_DateExeSystem", "Tbl_RelationTafzzil1_2", "tafzzil_hesab",
        "group_hesab", "AccManagerTbl_DefileCycleMath", "CashTbl_MonyChangeArze");

    /// <summary>
    /// Builds a t_sanad insert for one ledger row. The serial is the document, radif is the row
    /// within it, the moeen goes to number_hesab, and the year defaults to 1403, the year the other
    /// seeded rows use.
    /// </summary>
    static void Row(long serial, int radif, string date, string moeen, long bedeh, long bestan, string year = "1403") =>
        Db.Run("insert into t_sanad (serial_no, DateSysExe, radif, date_sanad, number_hesab, bedeh, bestan) values ("
            + serial + ", '" + year + "', " + radif + ", '" + date + "', '" + moeen + "', " + bedeh + ", " + bestan + ")");

    [Fact]
    public void DocumentChecksReadTheLedger()
    {
        // Seeds one row in each table the checks read: a header for serial 10 with flag 1, the
        // fiscal year's range, a tafzil pair whose relation flag is 1, group 1 with nature 0,
        // period 2, and a rate for currency 2.
        Db.Run("insert into t_sanad_m values (10, '1403', 1); insert into Tbl_DateExeSystem values ('1403', '1403/01/01', '1403/12/30');"
            + "insert into Tbl_RelationTafzzil1_2 values ('T1', '21'); insert into tafzzil_hesab (flag_tafzzil, FlagRelationTafzzilTafzzil2) values ('T1', 1);"
            + "insert into group_hesab values ('1', 0); insert into AccManagerTbl_DefileCycleMath values (2, '1403/04/01', '1403/06/31');"
            + "insert into CashTbl_MonyChangeArze values (2, '1403/01/01', '1403/06/31', 580000)");
        // Serial 10 nets 1000 debit against 300 credit, a debit balance of 700 on moeen 1101.
        Row(10, 1, "1403/02/01", "1101", 1000, 0);
        Row(10, 2, "1403/02/01", "1101", 0, 300);

        Assert.True(func.FuncFindSeriallSanadToAccFirstOk(10, "1403"));
        Assert.True(func.ControlDateSystem("1403/05/20"));
        Assert.True(func.FuncControlRelationTafzill2_tafzill1("T1", "21"));
        Assert.True(func.FuncControlFindRelationTafzil1_2("T1"));
        // The second argument adds debit and the third adds credit. Adding 701 credit to the 700
        // debit balance leaves 1 on the credit side of a nature-0 group, so the test expects true.
        Assert.True(func.FuncControlCycleMaheyatMoeen("1101", 0, 701, "1403/02/01"));
        Assert.Equal(2, func.FuncFindLastRowToSanad(10));
        // The start and end dates of period 2 are expected to be joined with no separator.
        Assert.Equal("1403/04/011403/06/31", func.FuncFindCycleDatePriodMathSanati(2));
        // Returns the rate of currency 2 whose date range holds the given date; the end of the
        // range counts as inside it.
        Assert.Equal(580000.0, func.CashControlZaribMonyArzi("1403/06/31", 2));
    }

    [Fact]
    public void ADocumentMayBeEditedWhenItIsNewOrStillOpen()
    {
        // Serial 10 has flag 0 in 1403, serial 11 has flag 1 in 1403, and serial 12 has a row only
        // for 1402.
        Db.Run("insert into t_sanad_m values (10, '1403', 0), (11, '1403', 1), (12, '1402', 0)");

        // A header in the asked year with flag 0 gives false.
        Assert.False(func.FuncFindSeriallSanadToAccFirstOk(10, "1403"));
        Assert.True(func.FuncFindSeriallSanadToAccFirstOk(11, "1403"));
        // A header that exists only in another year gives true, the same result as flag 1.
        Assert.True(func.FuncFindSeriallSanadToAccFirstOk(12, "1403"));
    }

    [Fact]
    public void ADateMustLieInTheFiscalYearAndExistInTheMonth()
    {
        // Two fiscal years are defined, so the checks below show whether the other year's range is
        // accepted.
        Db.Run("insert into Tbl_DateExeSystem values ('1403', '1403/01/01', '1403/12/30'), ('1402', '1402/01/01', '1402/12/29')");

        // The 31st of the sixth month is accepted and the 31st of the seventh is not, so month
        // length is checked, not only the range.
        Assert.True(func.ControlDateSystem("1403/06/31"));
        Assert.False(func.ControlDateSystem("1403/07/31"));
        // Day zero is rejected.
        Assert.False(func.ControlDateSystem("1403/05/00"));
        // A date inside the other year's range is rejected, and so is a date past every range.
        Assert.False(func.ControlDateSystem("1402/05/01"));
        Assert.False(func.ControlDateSystem("1404/01/01"));
    }

    [Fact]
    public void AMoeenMayNotTurnAgainstItsNature()
    {
        // Each moeen below has a group row for its leading digit, except 7: group 1 has nature 0,
        // group 4 nature 1 and group 9 nature 2.
        Db.Run("insert into group_hesab values ('1', 0), ('4', 1), ('9', 2)");
        // At the check date, 1101 stands at 1000 debit against 300 credit. The results below show
        // that neither the later credit of serial 11 nor the 1402 row is counted.
        Row(10, 1, "1403/02/01", "1101", 1000, 0);
        Row(10, 2, "1403/03/01", "1101", 0, 300);
        Row(11, 1, "1403/05/01", "1101", 0, 5000);
        Row(12, 1, "1402/02/01", "1101", 0, 9000, year: "1402");
        Row(10, 3, "1403/02/01", "4101", 0, 500);

        // 700 debit less 700 new credit leaves zero, which is expected to give false.
        Assert.False(func.FuncControlCycleMaheyatMoeen("1101", 0, 700, "1403/03/01"));
        // 700 plus 100 new debit, less 801 credit, leaves 1 on the credit side, so the result is
        // true.
        Assert.True(func.FuncControlCycleMaheyatMoeen("1101", 100, 801, "1403/03/01"));
        // Moeen 4101 has nature 1 and a 500 credit. A new debit of 500 brings it to zero and gives
        // false; a debit of 501 tips it to the debit side and gives true.
        Assert.False(func.FuncControlCycleMaheyatMoeen("4101", 500, 0, "1403/03/01"));
        Assert.True(func.FuncControlCycleMaheyatMoeen("4101", 501, 0, "1403/03/01"));
        // Nature 2 gives false even for a large credit. So do a moeen with no group row and the
        // one-character code 1.
        Assert.False(func.FuncControlCycleMaheyatMoeen("9101", 0, 1000000, "1403/03/01"));
        Assert.False(func.FuncControlCycleMaheyatMoeen("7101", 0, 1000000, "1403/03/01"));
        Assert.False(func.FuncControlCycleMaheyatMoeen("1", 0, 1000000, "1403/03/01"));
    }

    [Fact]
    public void TafzilRelationsMustBeRecorded()
    {
        // T1 is paired with 21 but has relation flag 0; T2 has flag NULL; T3 has no row at all.
        Db.Run("insert into Tbl_RelationTafzzil1_2 values ('T1', '21'); insert into tafzzil_hesab (flag_tafzzil, FlagRelationTafzzilTafzzil2) values ('T1', 0), ('T2', NULL)");

        // Only the recorded pair passes; T1 with 22 and T2 with 21 both fail.
        Assert.False(func.FuncControlRelationTafzill2_tafzill1("T1", "22"));
        Assert.False(func.FuncControlRelationTafzill2_tafzill1("T2", "21"));
        // This check needs the tafzil's relation flag set to 1, as in the document test. A flag of
        // 0, a NULL flag and a missing tafzil all give false.
        Assert.False(func.FuncControlFindRelationTafzil1_2("T1"));
        Assert.False(func.FuncControlFindRelationTafzil1_2("T2"));
        Assert.False(func.FuncControlFindRelationTafzil1_2("T3"));
    }

    [Fact]
    public void RowsPeriodsAndRatesKeepToTheirYearSerialAndDates()
    {
        // Serial 10 has radif 4 in 1403 and radif 7 in 1402.
        Row(10, 4, "1403/02/01", "1101", 1, 0);
        Row(11, 9, "1403/02/01", "1101", 1, 0);
        Row(10, 7, "1402/02/01", "1101", 1, 0, year: "1402");
        Db.Run("insert into CashTbl_MonyChangeArze values (2, '1403/01/01', '1403/06/31', 580000), (2, '1403/07/01', '1403/12/30', 600000), (3, '1403/01/01', '1403/12/30', 9)");

        // The result is the highest radif in the year, 4. It is not the row count, and it is not
        // the 1402 radif 7. A serial with no rows gives 0.
        Assert.Equal(4, func.FuncFindLastRowToSanad(10));
        Assert.Equal(0, func.FuncFindLastRowToSanad(12));
        // No period rows exist here, so the result is empty text.
        Assert.Equal("", func.FuncFindCycleDatePriodMathSanati(2));
        // Currency 2 has two consecutive ranges. A date that opens the second range picks 600000,
        // and a date in no range gives 0.
        Assert.Equal(600000.0, func.CashControlZaribMonyArzi("1403/07/01", 2));
        Assert.Equal(0.0, func.CashControlZaribMonyArzi("1402/12/29", 2));
    }
}
