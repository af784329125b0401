-- The documents database (StrConnctionStringDoc): the tables and columns the library reads.

-- Sent notes: one row per note (IdNotes) sent by CodeUserSend to CodeUserRecive.
CREATE TABLE Tbl_Cardex (
  CounterLine BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotes BIGINT, CodeUserSend INT, CodeUserRecive INT, DateSave VARCHAR(10), TimeSave VARCHAR(20)
);
