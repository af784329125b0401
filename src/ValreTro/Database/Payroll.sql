-- The payroll database (StrConnctionStringPayroll): the tables and columns the library reads.
-- pers_no and date_exe are unqualified in the library's join of OTHERS_CHANGE with INFO_PARAMETER_BASE:
-- they exist only in OTHERS_CHANGE there.

-- flag_vazeyat: 0 employed, 5 the set shown when GlobalFlagControlShowAllPersNo is 2.
CREATE TABLE personal (
  Pers_No VARCHAR(50) NOT NULL, code_company INT NOT NULL, f_name VARCHAR(100), l_name VARCHAR(100),
  flag_vazeyat SMALLINT NOT NULL DEFAULT 0,
  PRIMARY KEY (Pers_No, code_company)
);

CREATE TABLE INFO_PARAMETER_BASE (
  CODE_PARAMETR INT PRIMARY KEY, CODE_MOEEN VARCHAR(50),
  FLAG_COMPUT TINYINT NOT NULL DEFAULT 0, FLAG_MOSTAMAR TINYINT NOT NULL DEFAULT 0, FLAG_MAZAYA TINYINT NOT NULL DEFAULT 0
);

-- Work days per person and month (date_exe); code_parameter 1 and 610 are days worked.
CREATE TABLE TbL_Karkard (pers_no VARCHAR(50), date_exe VARCHAR(10), code_parameter INT, F_DAY SMALLINT NOT NULL DEFAULT 0);

-- Other pay per person and month: addition is money.
CREATE TABLE OTHERS_CHANGE (pers_no VARCHAR(50), date_exe VARCHAR(10), code_parametr INT, addition DECIMAL(18,0) NOT NULL DEFAULT 0);

CREATE TABLE Tbl_Kind_Estekhdam (flag_kind_estekhdam INT PRIMARY KEY, day_save_bazkhareid SMALLINT NOT NULL DEFAULT 0);
