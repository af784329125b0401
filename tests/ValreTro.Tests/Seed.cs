namespace ValreTro.Tests;

using System;

/// <summary>
/// Sales invoices as the sales program leaves them: a user, a unit, goods with their 13-character
/// tax ids, customers, this year's VAT rates, then masters with their lines.
/// </summary>
public static class Seed
{
    public const string Customer = "C1";
    public const string CustomerNationalId = "10862000001";
    /// <summary>The tax replacement's registry: the company and customer C1.</summary>
    public static readonly string[] Registry = { "10101010101\tشرکت آزمون", CustomerNationalId + "\tمشتری" };

    public static void Reset()
    {
        Db.Clear("SaleTbl_OutSale_Master", "SaleTbl_OutSale_Detail", "SaleTbl_InputBackAsSale_Master", "SaleTbl_InputBackAsSale_Detail",
            "SaleTbl_TaxSamaneh", "Sale_Customer", "Pass_Info", "product_info", "Tbl_Unit_Item", "SaleTbl_ControlAvarez", "SaleTbl_ControlTax", "CashTbl_UtilMony");
        Db.Run("insert into Pass_Info (code_user, fname_lname) values (1, N'کاربر فروش')");
        Db.Run("insert into Tbl_Unit_Item (CODE_UNIT, CodeItemTax) values (1, '164'), (2, NULL)");
        Db.Run("insert into product_info (ItemId, Code_Stock, Name_Item, Des1Product, Barcode3, FLAG_UNIT) values " +
               "('P1', 'S1', N'میز', N'میز چوبی', '2720000000001', 1), ('P2', 'S1', N'صندلی', N'صندلی', '2720000000002', 1)");
        Db.Run("insert into SaleTbl_ControlAvarez (FDateAction, LDateAction, NumberAction) values ('1403/01/01', '1403/12/30', 1)");
        Db.Run("insert into SaleTbl_ControlTax (FDateAction, LDateAction, NumberAction) values ('1403/01/01', '1403/12/30', 9)");
        Db.Run("insert into CashTbl_UtilMony (FLAG_MONY, ISOUtilMony) values (1, 'IRR'), (2, 'USD')");
        AddCustomer(Customer, CustomerNationalId);
    }

    /// <summary>A legal person (type 1) with an 11-digit national id and a 10-digit postal code.</summary>
    public static void AddCustomer(string code, string nationalId, int type = 1, int type1 = 1, string postCode = "1234567890")
    {
        Db.Run($"insert into Sale_Customer (coustcode, CustName, CodeEgtesadi, NationalCodeCust, tel, Mobil, CodePost, NameHeadManager, HCKharidarTypeCode, HCKharidarType1Code) " +
               $"values ('{code}', N'مشتری {code}', '{nationalId}', '{nationalId}', '021', '0912', '{postCode}', N'مدیر', {type}, {type1})");
    }

    /// <summary>A cash sale with 10 % VAT; each line is (goods, quantity, unit price, discount).</summary>
    public static void Invoice(long number, string date, params (string Goods, decimal Qty, decimal Rate, long Discount)[] lines) =>
        Invoice(number, date, Customer, lines);

    public static void Invoice(long number, string date, string customer, params (string Goods, decimal Qty, decimal Rate, long Discount)[] lines)
    {
        Db.Run($"insert into SaleTbl_OutSale_Master (NumberPage, DateSysExe, date_Factore, coustcode, code_user, date_Save, Time_Save, DateSave, KindSettlement, CashPay, LoanPay, FlagKindSaleInOrOut) " +
               $"values ({number}, '1403', '{date}', '{customer}', 1, '{date}', '10:00:00', '{date}', 1, 0, 0, 1)");
        foreach (var line in lines)
        {
            Db.Run($"insert into SaleTbl_OutSale_Detail (NumberPage, DateSysExe, date_Factore, coustcode, code_product, Code_Stock, qty, rate, kol_pric, MonyTakhfif, MonyAvarez, MonyTax, MonyAvarezAndTax, MonyPay, OtherAvarez, ZaribArzshAfzodeh, FLAG_MONY, FlagKindSaleInOrOut) " +
                   $"values ({number}, '1403', '{date}', '{customer}', '{line.Goods}', 'S1', {Amounts(line)}, 0, 10, 1, 1)");
        }
    }

    /// <summary>A return as the sales program leaves it; lines (goods, quantity, unit price, discount), 10 % VAT.</summary>
    public static void Return(long number, string date, long backing, string backingDate, string customer, params (string Goods, decimal Qty, decimal Rate, long Discount)[] lines)
    {
        Db.Run($"insert into SaleTbl_InputBackAsSale_Master (NumberPage, DateSysExe, NumberPage_Backing, date_Factore_Backing, date_Factore, coustcode, code_user, date_Save, Time_Save, DateSave) " +
               $"values ({number}, '1403', {backing}, '{backingDate}', '{date}', '{customer}', 1, '{date}', '11:00:00', '{date}')");
        foreach (var line in lines)
        {
            Db.Run($"insert into SaleTbl_InputBackAsSale_Detail (NumberPage, DateSysExe, date_Factore, coustcode, code_product, Code_Stock, qty, rate, kol_pric, MonyTakhfif, MonyAvarez, MonyTax, MonyAvarezAndTax, MonyPay, ZaribArzshAfzodeh) " +
                   $"values ({number}, '1403', '{date}', '{customer}', '{line.Goods}', 'S1', {Amounts(line)}, 10)");
        }
    }

    /// <summary>A line's quantity, unit price, total, discount, levy, tax, VAT and payable as SQL values, at 10 % VAT.</summary>
    static string Amounts((string Goods, decimal Qty, decimal Rate, long Discount) line)
    {
        long kol = (long)Math.Truncate(line.Qty * line.Rate);
        long vat = (long)Math.Truncate((kol - line.Discount) * 10m / 100);
        return $"{line.Qty}, {line.Rate}, {kol}, {line.Discount}, {vat / 10}, {vat - vat / 10}, {vat}, {kol - line.Discount + vat}";
    }
}
