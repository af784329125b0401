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

-- Used only by the library (BLLMelveto).
-- Ledger codes (kol, moeen, tafzil) are text: moeen codes start with their group's one-character code.
ALTER TABLE product_info ADD COLUMN CodeTafzill VARCHAR(50), ADD COLUMN flag_moeen_bes VARCHAR(50),
  ADD COLUMN flag_moeen_bed VARCHAR(50), ADD COLUMN flag_moeen_besSadrati VARCHAR(50),
  ADD COLUMN flag_moeen_bedSadrati VARCHAR(50), ADD COLUMN Operation1_2 DECIMAL(18,4),
  ADD COLUMN CodeMoeenFineshItemBed VARCHAR(50);

CREATE TABLE Tbl_RelationTafzillMoeen (CodeTafzill VARCHAR(50), flag_moeen VARCHAR(50), FlagDefult TINYINT NOT NULL DEFAULT 0);
CREATE TABLE CashTbl_Bank_Detail (RADIF INT PRIMARY KEY, MOEEN VARCHAR(50), MoeenEntezami VARCHAR(50), TAFZILL VARCHAR(50));
CREATE TABLE tafzzil_hesab (flag_tafzzil VARCHAR(50) PRIMARY KEY, des_tafzzil VARCHAR(200), FlagRelationTafzzilTafzzil2 TINYINT);
CREATE TABLE tafzilSecond_hesab (CodeTafzilSecond VARCHAR(50) PRIMARY KEY, desTafzilSecond VARCHAR(200));
CREATE TABLE tafzilThree_hesab (CodeTafzilThree VARCHAR(50) PRIMARY KEY, desTafzilThree VARCHAR(200));
CREATE TABLE moeen_hesab (flag_moeen VARCHAR(50) PRIMARY KEY, des_moeen VARCHAR(200));
CREATE TABLE kol_hesab (flag_kol VARCHAR(50) PRIMARY KEY, des_kol VARCHAR(200));
-- flag_mahyat_group: 0 debit nature, 1 credit nature, 2 either.
CREATE TABLE group_hesab (flag_group VARCHAR(10) PRIMARY KEY, flag_mahyat_group SMALLINT NOT NULL DEFAULT 0);
CREATE TABLE Tbl_RelationTafzzil1_2 (flag_tafzzil VARCHAR(50), CodeTafzilSecond VARCHAR(50));

-- Accounting documents: t_sanad_m the header (flag_edit 1 = still editable), t_sanad its rows.
CREATE TABLE t_sanad_m (serial_no_m BIGINT NOT NULL, DateSysExe VARCHAR(4) NOT NULL, flag_edit TINYINT, PRIMARY KEY (serial_no_m, DateSysExe));
CREATE TABLE t_sanad (
  serial_no BIGINT NOT NULL, DateSysExe VARCHAR(4) NOT NULL, radif INT NOT NULL, date_sanad VARCHAR(10),
  number_hesab VARCHAR(50), bedeh DECIMAL(18,0) NOT NULL DEFAULT 0, bestan DECIMAL(18,0) NOT NULL DEFAULT 0
);
CREATE TABLE AccManagerTbl_DefileCycleMath (RadifCycle INT PRIMARY KEY, FDate VARCHAR(10), LDate VARCHAR(10));
CREATE TABLE Tbl_DateExeSystem (DateExe VARCHAR(4), FDateSystem VARCHAR(10), LDateSystem VARCHAR(10));
CREATE TABLE CashTbl_MonyChangeArze (FlagArze INT, Fdate VARCHAR(10), Ldate VARCHAR(10), ValChange DECIMAL(18,4));

-- Stock: Tbl_Cardex holds every stock movement (FlagDocument 1 in, 0 out; FlagEbtall 1 cancelled).
CREATE TABLE InvTbl_Info_Stock (CODE_STOCK VARCHAR(50) PRIMARY KEY, CodeTafzill VARCHAR(50), CodeMoeen VARCHAR(50), FlagAnbarGardani TINYINT NOT NULL DEFAULT 0);
CREATE TABLE Tbl_Cardex (
  CounterLine BIGINT AUTO_INCREMENT PRIMARY KEY,
  NumberPage BIGINT, DateSysExe VARCHAR(4), Code_Stock VARCHAR(50), ItemId VARCHAR(50), DateSave VARCHAR(10),
  FlagDocument TINYINT, TypeDocument INT, QTY1 DECIMAL(18,4), UnitPrice DECIMAL(18,0), MonyFixTotalItem DECIMAL(18,0),
  FlagUpdate SMALLINT NOT NULL DEFAULT 0, FlagEbtall TINYINT NOT NULL DEFAULT 0
);
CREATE TABLE InvTbl_DefineInputOutputFormDesinePrint (Code_Stock VARCHAR(50), TypeDocument INT, NameFile VARCHAR(200));

-- Fixed assets: GanjTbl_Cardex holds each asset's depreciation rows (MonthMath and DateEndMath Persian dates).
CREATE TABLE GanjTbl_group_ganj (flag_group INT PRIMARY KEY, CodeMoeenEsAnbasht VARCHAR(50), CodeMoeenHazEs VARCHAR(50));
CREATE TABLE GanjTbl_Cardex (
  LabeIid VARCHAR(50), SubLabelId VARCHAR(50), FlagKindDocument SMALLINT, FlagKindDocumentNew INT, ConterDocument INT,
  MonthMath VARCHAR(10), DateEndMath VARCHAR(10), EstehlakState DECIMAL(18,0)
);

-- The stock documents whose user FuncUpdateUserBuyInv records.
CREATE TABLE InvTbl_InputAppeal_Master (NumberPage BIGINT, Code_Stock VARCHAR(50), DateSysExe VARCHAR(4), Code_User INT);
CREATE TABLE InvTbl_InputProduct_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_InputBackAsSale_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_InputBarrow_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_InputBackAsOutItem_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_InputGift_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_InputZayeat_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutItem_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutSale_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutBarrow_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutBackAsBuy_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutZayeat_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutKasreEzafe_Master LIKE InvTbl_InputAppeal_Master;
CREATE TABLE InvTbl_OutChangeInvItem_Master LIKE InvTbl_InputAppeal_Master;
