-- The configuration database BasicDB.db3 the program reads at start (BasicDB.Instance ->
-- InitFromDB: one row of DQBasicInfo, each column into the BasicDB setting of the same name).
-- The plainest working one: the settings Program.Main and frmScreen read, with neutral values.
-- BasicDB.db3 beside it is made from this file: sqlite3 BasicDB.db3 < BasicDB.sql
CREATE TABLE DQBasicInfo (
  SoftWare TEXT,
  SysName TEXT,
  AreaAliasName TEXT,
  T_Area_Name TEXT,
  BanBenHao TEXT,
  BasicDBVersion TEXT,
  ExpiryDate TEXT,
  ProjectName TEXT,
  FileFilter TEXT,
  ThemeType TEXT,
  AdvancedEdition INTEGER,
  EnableNationalSupport INTEGER,
  ForceStartNancy INTEGER,
  ShowAgreement INTEGER,
  PostHardInfo INTEGER,
  NeedAutoLogin INTEGER,
  NeedCheckLogin INTEGER,
  IsMustOffice INTEGER,
  T_Driver_Check TEXT,
  T_Driver_Name TEXT,
  T_Driver_Version TEXT
);
INSERT INTO DQBasicInfo VALUES ('Common', '投标文件制作软件', '通用', '通用', '1.0', '1.0', '2020-12-31',
  '投标工程', 'Etb', '0', 0, 0, 0, 0, 0, 0, 0, 0, '', '', '');
