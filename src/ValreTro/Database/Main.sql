-- The main database: the tables and columns the form reads and writes, and the function ShamsiToMiladi.
-- A Persian date is kept as 10-character text yyyy/MM/dd; money prints without decimals.

CREATE TABLE SaleTbl_OutSale_Master (
  NumberPage BIGINT NOT NULL, DateSysExe VARCHAR(4) NOT NULL, date_Factore VARCHAR(10), coustcode VARCHAR(50),
  code_user INT, date_Save VARCHAR(10), Time_Save VARCHAR(20), DateSave VARCHAR(50),
  KindSettlement SMALLINT NOT NULL DEFAULT 1, CashPay DECIMAL(18,0), LoanPay DECIMAL(18,0) NOT NULL DEFAULT 0,
  NumberFixPaymanKari VARCHAR(50), FlagKindSaleInOrOut SMALLINT NOT NULL DEFAULT 1, CodeDocGomroki VARCHAR(50),
  DateDocGomroki VARCHAR(10), CodeInvoic VARCHAR(50), NameCarSender VARCHAR(100),
  SendDataToTax TINYINT DEFAULT 0, DateSendDataToTax VARCHAR(50), FLAG_EBTAL TINYINT NOT NULL DEFAULT 0, DateEbtal VARCHAR(10),
  TaxId VARCHAR(50), TaxIdRefrence VARCHAR(50),
  PRIMARY KEY (NumberPage, DateSysExe)
);

CREATE TABLE SaleTbl_OutSale_Detail (
  CounterLine BIGINT AUTO_INCREMENT PRIMARY KEY,
  NumberPage BIGINT NOT NULL, DateSysExe VARCHAR(4) NOT NULL, date_Factore VARCHAR(10), coustcode VARCHAR(50),
  code_product VARCHAR(50), Code_Stock VARCHAR(50), NumberBach VARCHAR(50) NOT NULL DEFAULT '',
  qty DECIMAL(18,4), rate DECIMAL(18,4), kol_pric DECIMAL(18,0), MonyTakhfif DECIMAL(18,0), MonyAvarez DECIMAL(18,0),
  MonyTax DECIMAL(18,0), MonyAvarezAndTax DECIMAL(18,0), MonyPay DECIMAL(18,0), OtherAvarez DECIMAL(18,0),
  ZaribOtherAvarez DECIMAL(18,4), ZaribArzshAfzodeh DECIMAL(18,4), Ayar DECIMAL(18,4), MonyOjrat DECIMAL(18,0),
  MonyHagalaml DECIMAL(18,0), MonySood DECIMAL(18,0) NOT NULL DEFAULT 0, MonyArzi DECIMAL(18,4), MonyBaseArzi DECIMAL(18,4),
  FLAG_MONY INT, FlagKindSaleInOrOut SMALLINT, NumberProtocolHagAlamalKari VARCHAR(50)
);

CREATE TABLE SaleTbl_InputBackAsSale_Master (
  NumberPage BIGINT NOT NULL, DateSysExe VARCHAR(4) NOT NULL, NumberPage_Backing BIGINT, date_Factore_Backing VARCHAR(10),
  date_Factore VARCHAR(10), coustcode VARCHAR(50), code_user INT, date_Save VARCHAR(10), Time_Save VARCHAR(20),
  DateSave VARCHAR(50), SendDataToTax TINYINT DEFAULT 0, DateSendDataToTax VARCHAR(50), TaxId VARCHAR(50), TaxIdRefrence VARCHAR(50),
  PRIMARY KEY (NumberPage, DateSysExe)
);

CREATE TABLE SaleTbl_InputBackAsSale_Detail (
  CounterLine BIGINT AUTO_INCREMENT PRIMARY KEY,
  NumberPage BIGINT NOT NULL, DateSysExe VARCHAR(4) NOT NULL, date_Factore VARCHAR(10), coustcode VARCHAR(50),
  code_product VARCHAR(50), Code_Stock VARCHAR(50), NumberBach VARCHAR(50) NOT NULL DEFAULT '',
  qty DECIMAL(18,4), rate DECIMAL(18,4), kol_pric DECIMAL(18,0), MonyTakhfif DECIMAL(18,0), MonyAvarez DECIMAL(18,0),
  MonyTax DECIMAL(18,0), MonyAvarezAndTax DECIMAL(18,0), MonyPay DECIMAL(18,0), ZaribArzshAfzodeh DECIMAL(18,4)
);

CREATE TABLE SaleTbl_TaxSamaneh (
  CounterLine BIGINT AUTO_INCREMENT PRIMARY KEY,
  NumberPage BIGINT, DateSysExe VARCHAR(4), KindAction SMALLINT, TaxId VARCHAR(50), DesSuccessOrFailed VARCHAR(200),
  FlagSuccessOrFailed SMALLINT, DateAction VARCHAR(50), RefrencNumber VARCHAR(100),
  NumberPageCreateTaxEditOrEbtal BIGINT, DesErorr LONGTEXT
);

CREATE TABLE Sale_Customer (
  coustcode VARCHAR(50) PRIMARY KEY, CustName VARCHAR(200), CodeEgtesadi VARCHAR(50), NationalCodeCust VARCHAR(50),
  tel VARCHAR(50), Mobil VARCHAR(50), CodePost VARCHAR(50), NameHeadManager VARCHAR(200),
  HCKharidarTypeCode SMALLINT NOT NULL DEFAULT 1, HCKharidarType1Code SMALLINT NOT NULL DEFAULT 1, CodeShbehCoust VARCHAR(50)
);

CREATE TABLE Pass_Info (code_user INT PRIMARY KEY, fname_lname VARCHAR(200));

CREATE TABLE product_info (
  ItemId VARCHAR(50) NOT NULL, Code_Stock VARCHAR(50) NOT NULL, Name_Item VARCHAR(200), Des1Product VARCHAR(200),
  Barcode3 VARCHAR(50), FLAG_UNIT INT,
  PRIMARY KEY (ItemId, Code_Stock)
);

CREATE TABLE Tbl_Unit_Item (CODE_UNIT INT PRIMARY KEY, CodeItemTax VARCHAR(50));

CREATE TABLE Tbl_ParametrSystemNew (CodeParametr INT PRIMARY KEY, Action VARCHAR(100));

CREATE TABLE SaleTbl_ControlAvarez (FDateAction VARCHAR(10), LDateAction VARCHAR(10), NumberAction DECIMAL(18,4));
CREATE TABLE SaleTbl_ControlTax (FDateAction VARCHAR(10), LDateAction VARCHAR(10), NumberAction DECIMAL(18,4));

CREATE TABLE CashTbl_UtilMony (FLAG_MONY INT PRIMARY KEY, ISOUtilMony VARCHAR(10));

-- SendDataToTax has SQL Server bit meaning: any non-zero value reads back as 1.
CREATE TRIGGER SaleTbl_OutSale_Master_bit_ins BEFORE INSERT ON SaleTbl_OutSale_Master FOR EACH ROW SET NEW.SendDataToTax = NEW.SendDataToTax <> 0;
CREATE TRIGGER SaleTbl_OutSale_Master_bit_upd BEFORE UPDATE ON SaleTbl_OutSale_Master FOR EACH ROW SET NEW.SendDataToTax = NEW.SendDataToTax <> 0;
CREATE TRIGGER SaleTbl_InputBackAsSale_Master_bit_ins BEFORE INSERT ON SaleTbl_InputBackAsSale_Master FOR EACH ROW SET NEW.SendDataToTax = NEW.SendDataToTax <> 0;
CREATE TRIGGER SaleTbl_InputBackAsSale_Master_bit_upd BEFORE UPDATE ON SaleTbl_InputBackAsSale_Master FOR EACH ROW SET NEW.SendDataToTax = NEW.SendDataToTax <> 0;

-- Persian yyyy/MM/dd to the Gregorian date; NULL for NULL, empty text or an unfilled mask.
DELIMITER //
CREATE FUNCTION ShamsiToMiladi(d VARCHAR(20)) RETURNS DATETIME DETERMINISTIC
BEGIN
  DECLARE jy, jm, jd, days INT;
  IF d IS NULL OR TRIM(d) NOT REGEXP '^[0-9]{4}/[0-9]{1,2}/[0-9]{1,2}$' THEN RETURN NULL; END IF;
  SET jy = SUBSTRING_INDEX(TRIM(d), '/', 1) + 1595;
  SET jm = SUBSTRING_INDEX(SUBSTRING_INDEX(TRIM(d), '/', 2), '/', -1);
  SET jd = SUBSTRING_INDEX(TRIM(d), '/', -1);
  SET days = -355668 + 365 * jy + (jy DIV 33) * 8 + ((jy MOD 33) + 3) DIV 4 + jd
             + IF(jm < 7, (jm - 1) * 31, (jm - 7) * 30 + 186);
  RETURN FROM_DAYS(days);
END //
DELIMITER ;

-- The parameter rows the form reads: 63 goods-name check, 99, 122 the taxpayer id.
INSERT INTO Tbl_ParametrSystemNew (CodeParametr, Action) VALUES (63, '0'), (99, '0'), (122, '');
