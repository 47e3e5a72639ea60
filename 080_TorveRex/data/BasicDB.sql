-- The configuration database BasicDB.db3 the program reads at start (BasicDB.Instance ->
-- InitFromDB: one row of DQBasicInfo, each column into the BasicDB setting of the same name).
-- The plainest working one: the settings Program.Main and frmScreen read, with neutral values; the
-- area (SoftWare) is 山西新点, whose plug-in (019) the build puts in the program's 山西新点 folder; the
-- advanced edition (its home window frmHomePro and sign-in); the sign-in services' address
-- (MP_ServerURL) is this machine, where none runs; the suffixes that the home window's jobs (unpacking
-- a tender file, new and open project, 生成投标文件) give their files: the area's document files
-- (FileFilter .Etb: tender .EtbZF, unencrypted bid .nEtbTF), the project file (ExtendFileName, .Etbp as
-- the install registers it) and the bill of quantities of a tender and of a bid (EconZBFileFilter,
-- EconTBFileFilter: xml, written without the dot). The bid-opening summary fields that the bid's
-- confirmation before 生成 reads (KaiBiaoInfo): none is set, so it has nothing to ask.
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
  T_Driver_Version TEXT,
  AdvancedLoginType TEXT,
  MP_ServerURL TEXT,
  ExtendFileName TEXT,
  EconZBFileFilter TEXT,
  EconTBFileFilter TEXT
);
INSERT INTO DQBasicInfo VALUES ('山西新点', '投标文件制作软件', '通用', '通用', '1.0', '1.0', '2020-12-31',
  '投标工程', '.Etb', '0', 1, 0, 0, 0, 0, 0, 0, 0, '', '', '', '账号密码登录', 'http://127.0.0.1:9/',
  '.Etbp', 'xml', 'xml');
CREATE TABLE KaiBiaoInfo (id INTEGER, SoftWare TEXT, BiaoDuanType TEXT, DataType TEXT, TempType TEXT, KeyName TEXT,
  keyExt TEXT, Attribute TEXT, AtrrPath TEXT, KeyType TEXT, IsCompareQDorTBH TEXT);
