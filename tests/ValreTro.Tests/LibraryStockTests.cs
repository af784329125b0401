/*
 * Tests the FuncFindTafzillOrMoeen stock functions against Tbl_Cardex movements, sale detail rows,
 * stock settings and the document master table of each kind. Masters pairs a three-digit document
 * kind with its master table. The constructor passes the table part to Db.Clear with the other
 * tables, and the last test uses both parts. Card and Sale build insert statements with defaults,
 * so each test states only the columns it varies. The global user id is captured per instance and
 * restored by Dispose, because two tests change it.
 */
namespace ValreTro.Tests;

using System;
using BLLMelveto;
using Xunit;

/// <summary>FuncFindTafzillOrMoeen: stock on hand, prices, document numbers and the stock checks.</summary>
public class LibraryStockTests : IDisposable
{
    /// <summary>
    /// Each entry is the kind code, one space, then the table name, so Substring(0, 3) gives the
    /// code and Substring(4) gives the table.
    /// </summary>
    static readonly string[] Masters =
    {
        "110 InvTbl_InputAppeal_Master", "111 InvTbl_InputProduct_Master", "113 InvTbl_InputBackAsSale_Master", "114 InvTbl_InputBarrow_Master",
        "115 InvTbl_InputBackAsOutItem_Master", "116 InvTbl_InputGift_Master", "117 InvTbl_InputZayeat_Master", "220 InvTbl_OutItem_Master",
        "222 InvTbl_OutSale_Master", "223 InvTbl_OutBarrow_Master", "225 InvTbl_OutBackAsBuy_Master", "226 InvTbl_OutZayeat_Master",
        "228 InvTbl_OutKasreEzafe_Master", "230 InvTbl_OutChangeInvItem_Master",
    };

    readonly FuncFindTafzillOrMoeen func = new();
    readonly int user = GlobalParameter.GlobalUserId;

    public LibraryStockTests()
    {
        Db.Clear("product_info", "Tbl_Cardex", "SaleTbl_OutSale_Detail", "InvTbl_Info_Stock", "InvTbl_DefineInputOutputFormDesinePrint");
        foreach (string master in Masters) Db.Clear(master.Substring(4));
        // P1 is held in S1 and S2 with a unit factor of 12; P2 in S1 has none.
        Db.Run("insert into product_info (ItemId, Code_Stock, Operation1_2) values ('P1', 'S1', 12), ('P1', 'S2', 12), ('P2', 'S1', NULL)");
    }

    public void Dispose() => GlobalParameter.GlobalUserId = user;

    /// <summary>
    /// Flag 1 is an entry into stock and 0 is an exit, as the remainders show. Update sets
    /// FlagUpdate, ebtal sets FlagEbtall, and year sets DateSysExe.
    /// </summary>
    static void Card(string stock, string item, int flag, decimal qty, string date, long page = 1, int type = 1, long price = 0,
        long total = 0, int update = 0, int ebtal = 0, string year = "1403") =>
        Db.Run("insert into Tbl_Cardex (Code_Stock, ItemId, FlagDocument, QTY1, DateSave, NumberPage, TypeDocument, UnitPrice, MonyFixTotalItem, FlagUpdate, FlagEbtall, DateSysExe) values ('"
            + stock + "', '" + item + "', " + flag + ", " + qty + ", '" + date + "', " + page + ", " + type + ", " + price + ", " + total + ", " + update + ", " + ebtal + ", '" + year + "')");

    static void Sale(long page, string date, decimal rate, string year = "1403") =>
        Db.Run("insert into SaleTbl_OutSale_Detail (NumberPage, DateSysExe, date_Factore, code_product, rate) values (" + page + ", '" + year + "', '" + date + "', 'P1', " + rate + ")");

    [Fact]
    public void StockLookupsReadTheCardex()
    {
        // An entry of 10.5 at 100 each, totalling 1050 on page 7, then an exit of 3 on page 4.
        Card("S1", "P1", 1, 10.5m, "1403/01/05", page: 7, price: 100, total: 1050);
        Card("S1", "P1", 0, 3, "1403/02/01", page: 4, type: 222, update: 2);
        Sale(5, "1403/02/01", 130);
        Db.Run("insert into InvTbl_Info_Stock (CODE_STOCK, FlagAnbarGardani) values ('S1', 1)");
        Db.Run("insert into InvTbl_DefineInputOutputFormDesinePrint values ('S1', 110, 'InBuy.mrt')");
        Db.Run("insert into InvTbl_InputAppeal_Master (NumberPage, Code_Stock, DateSysExe, Code_User) values (7, 'S1', '1403', 1)");
        GlobalParameter.GlobalUserId = 42;

        // 10.5 in minus 3 out leaves 7.5 in all three remainder variants while only current,
        // uncancelled rows exist.
        Assert.Equal(7.5m, func.FuncFindRemaindItem("S1", "P1", "1403/02/01"));
        Assert.Equal(7.5m, func.FuncFindRemaindItemMelvetoB("S1", "P1", "1403/02/01"));
        Assert.Equal(7.5m, func.FuncFindRemaindItemBronz("S1", "P1", "1403/02/01"));
        Assert.Equal(12m, func.FindChangZaribItem("P1"));
        // 1050 over 10.5 units gives an average of 100.
        Assert.Equal(100.0, func.FuncAverageMony("S1", "P1", "1403/02/01"));
        Assert.Equal(130L, func.FuncControlLastSaleFromFactor("P1"));
        Assert.Equal(100L, func.FuncControlLastBuyFromInv("P1"));
        // The next page numbers are one above the highest entry page, 7, and one above the highest
        // exit page, 4.
        Assert.Equal(8, func.FuncMaxNumberPageIn("S1"));
        Assert.Equal(5, func.FuncMaxNumberPageOut("S1"));
        Assert.Equal("InBuy.mrt", func.FuncFindFormPrintInOrOut("S1", 110));
        Assert.True(func.FuncControlAnbarGardani("S1"));
        Assert.True(func.FuncControlBehengamResani("S1", "1403/02/01"));
        // An exit dated after the given date exists, and with direction 0 the check is expected to
        // be true.
        Assert.True(func.FuncControlSaveDate("S1", "1403/01/31", 0));
        // Sets Code_User on the kind-110 document for page 7 of S1 to the global user id, 42.
        func.FuncUpdateUserBuyInv(7, "S1", "110");
        Assert.Equal(42L, Convert.ToInt64(Db.Scalar("select Code_User from InvTbl_InputAppeal_Master")));
    }

    [Fact]
    public void TheThreeRemaindersDifferInTheYearsAndCancelledRowsTheyCount()
    {
        // Stock S1 and item P1 get an entry of 10, an exit of 3, an entry of 5 after the check
        // date, a cancelled entry of 4, and an entry of 20 in 1402.
        Card("S1", "P1", 1, 10, "1403/01/05");
        Card("S1", "P1", 0, 3, "1403/02/01");
        Card("S1", "P1", 1, 5, "1403/02/02");
        Card("S1", "P1", 1, 4, "1403/01/06", ebtal: 1);
        Card("S1", "P1", 1, 20, "1402/03/01", year: "1402");
        Card("S2", "P1", 1, 6, "1403/01/05");
        Card("S1", "P2", 0, 2, "1403/01/05");

        // Only the current year's uncancelled rows up to the date count: 10 minus 3 gives 7.
        Assert.Equal(7m, func.FuncFindRemaindItem("S1", "P1", "1403/02/01"));
        // This variant also adds the cancelled 4, giving 11.
        Assert.Equal(11m, func.FuncFindRemaindItemMelvetoB("S1", "P1", "1403/02/01"));
        // This variant adds both the cancelled 4 and the 1402 entry of 20, giving 31. All three
        // variants leave out the later entry of 5.
        Assert.Equal(31m, func.FuncFindRemaindItemBronz("S1", "P1", "1403/02/01"));
        Assert.Equal(6m, func.FuncFindRemaindItem("S2", "P1", "1403/12/29"));
        // An item with only exits goes negative rather than stopping at zero; an item with no rows
        // gives 0.
        Assert.Equal(-2m, func.FuncFindRemaindItem("S1", "P2", "1403/12/29"));
        Assert.Equal(0m, func.FuncFindRemaindItem("S1", "P9", "1403/12/29"));
        Assert.Equal(0m, func.FuncFindRemaindItemBronz("S1", "P9", "1403/12/29"));
    }

    [Fact]
    public void PricesComeFromTheLatestDocumentOfTheYear()
    {
        // Two sales share the latest date, and the higher page wins at 135. The earlier sale and
        // the 1402 sale are passed over.
        Sale(5, "1403/02/01", 130);
        Sale(6, "1403/02/01", 135);
        Sale(9, "1403/01/20", 110);
        Sale(1, "1402/12/29", 999, year: "1402");
        Card("S1", "P1", 1, 10, "1403/02/01", page: 3, price: 200, total: 2000);
        Card("S1", "P1", 1, 30, "1403/01/10", page: 8, type: 110, price: 80, total: 2400);
        Card("S1", "P1", 1, 1, "1403/03/01", page: 9, type: 111, price: 5000, total: 5000);
        Card("S1", "P1", 0, 10, "1403/03/05", page: 9, type: 222, price: 7000, total: 70000);

        Assert.Equal(135L, func.FuncControlLastSaleFromFactor("P1"));
        // The last buy is the type-1 entry priced 200; the later type-111 entry and the exit are
        // expected not to count.
        Assert.Equal(200L, func.FuncControlLastBuyFromInv("P1"));
        // The entries up to the date give 2000 plus 2400 over 10 plus 30 units, which is 110;
        // later rows are ignored.
        Assert.Equal(110.0, func.FuncAverageMony("S1", "P1", "1403/02/01"));
        Assert.Equal(0L, func.FuncControlLastSaleFromFactor("P2"));
        Assert.Equal(0L, func.FuncControlLastBuyFromInv("P2"));
    }

    [Fact]
    public void AZeroAveragePriceIsReported()
    {
        double price = -1;

        // With no cardex rows, exactly one message box appears and the average is 0.
        Assert.Single(LibraryDb.Dialogs(() => price = func.FuncAverageMony("S1", "P1", "1403/02/01")));
        Assert.Equal(0.0, price);
    }

    [Fact]
    public void UnitChangeIsZeroWhenUnsetOrTheItemIsUnknown()
    {
        Assert.Equal(0m, func.FindChangZaribItem("P2"));
        Assert.Equal(0m, func.FindChangZaribItem("P9"));
    }

    [Fact]
    public void DocumentNumbersFollowTheStockAndDirection()
    {
        Card("S1", "P1", 1, 1, "1403/01/05", page: 7);
        Card("S1", "P1", 0, 1, "1403/01/05", page: 12);
        Card("S2", "P1", 1, 1, "1403/01/05", page: 40);
        Db.Run("insert into InvTbl_DefineInputOutputFormDesinePrint values ('S1', 110, 'InBuy.mrt'), ('S1', 222, 'OutSale.mrt')");

        // S1's highest entry page, 7, gives 8, and its highest exit page, 12, gives 13. S2 has no
        // exits, so its exit numbering starts at 1; S3's entry numbering also starts at 1.
        Assert.Equal(8, func.FuncMaxNumberPageIn("S1"));
        Assert.Equal(13, func.FuncMaxNumberPageOut("S1"));
        Assert.Equal(1, func.FuncMaxNumberPageOut("S2"));
        Assert.Equal(1, func.FuncMaxNumberPageIn("S3"));
        Assert.Equal("OutSale.mrt", func.FuncFindFormPrintInOrOut("S1", 222));
        // A stock with no form for that kind gives empty text.
        Assert.Equal("", func.FuncFindFormPrintInOrOut("S2", 110));
    }

    [Fact]
    public void StockChecksFindCountsLateEntriesAndLaterDocuments()
    {
        // S1's flag is 0 and S2 has no row, so both checks below give false.
        Db.Run("insert into InvTbl_Info_Stock (CODE_STOCK, FlagAnbarGardani) values ('S1', 0)");
        // S1 has an entry with FlagUpdate 1 after the checked dates, a cancelled entry with
        // FlagUpdate 2 later still, and an exit with FlagUpdate 3 before them.
        Card("S1", "P1", 1, 1, "1403/03/01", update: 1);
        Card("S1", "P1", 1, 1, "1403/04/01", update: 2, ebtal: 1);
        Card("S1", "P1", 0, 1, "1403/02/01", update: 3);

        Assert.False(func.FuncControlAnbarGardani("S1"));
        Assert.False(func.FuncControlAnbarGardani("S2"));
        // The only FlagUpdate 2 row is cancelled and dated after the given date, and the result is
        // false.
        Assert.False(func.FuncControlBehengamResani("S1", "1403/02/02"));
        Assert.False(func.FuncControlBehengamResani("S2", "1403/01/01"));
        // With direction 1, an entry lies after the date, so the result is true. With direction 0,
        // the only exit is earlier, so the result is false. At the cancelled entry's date,
        // direction 1 gives false.
        Assert.True(func.FuncControlSaveDate("S1", "1403/02/29", 1));
        Assert.False(func.FuncControlSaveDate("S1", "1403/02/29", 0));
        Assert.False(func.FuncControlSaveDate("S1", "1403/04/01", 1));
    }

    [Fact]
    public void TheUserIsRecordedOnTheDocumentOfEachKind()
    {
        // Each master gets four rows: the target page 7 in S1 for 1403, plus three rows that
        // differ from it only in stock, page or year.
        foreach (string master in Masters)
            Db.Run("insert into " + master.Substring(4) + " (NumberPage, Code_Stock, DateSysExe, Code_User) values (7, 'S1', '1403', 1), (7, 'S2', '1403', 1), (8, 'S1', '1403', 1), (7, 'S1', '1402', 1)");
        GlobalParameter.GlobalUserId = 42;

        // Kind 112 is not in Masters, so this call is expected to change none of these tables.
        func.FuncUpdateUserBuyInv(7, "S1", "112");
        foreach (string master in Masters) func.FuncUpdateUserBuyInv(7, "S1", master.Substring(0, 3));

        // Rows are ordered newest year first, then by page, then by stock. The expected 42 1 1 1
        // therefore means only the 1403 row for page 7 in S1 took the user id.
        foreach (string master in Masters)
            Assert.Equal(master + " 42 1 1 1", master + " " + Db.Scalar("select group_concat(Code_User order by DateSysExe desc, NumberPage, Code_Stock separator ' ') from " + master.Substring(4)));
    }
}
