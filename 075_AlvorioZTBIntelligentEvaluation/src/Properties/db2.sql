-- Schema of the session template database (Properties/db2.db, the resource Resources.db2),
-- one table per entity in DataBase/DBEntity: the table name and the columns each entity's
-- GetTableFields lists, typed after the DbType its setters record. ChuBuPWS defaults to 0:
-- PingBiao_Parameter.FillEntity reads it with an (int) cast, so it is never empty.
-- Remake db2.db from it with: sqlite3 db2.db 'PRAGMA page_size=512;' '.read db2.sql' 'VACUUM;'
create table PingBiao_BiaoDuan (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  BiaoDuanName varchar(500),
  BiaoDuanNo varchar(500),
  KaiBiaoDate varchar(500),
  JianSheDanWei varchar(500),
  DaiLiName varchar(500),
  XiaQuCode varchar(500)
);
create table PingBiao_KaiBiaoTouBiao (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  DanWeiGuid varchar(500),
  DanWeiName varchar(500),
  UseToolName varchar(500),
  TouBiaoTotal varchar(500),
  XiangMuJL varchar(500),
  BaoZhengJin varchar(500),
  GongQi varchar(500),
  Zlcn varchar(500),
  FaRenDb varchar(500),
  TBMakeMacAddress varchar(500),
  TBCreateDate varchar(500),
  EndBiaoShuDate varchar(500),
  SuoNumber varchar(500),
  JiaoYanNumber varchar(500),
  CreateGuid varchar(500)
);
create table PingBiao_PFD (
  RowGuid varchar(500) primary key,
  PFDGuid varchar(500),
  PFDType int,
  BiaoDuanGuid varchar(500),
  XH varchar(500),
  PFDName varchar(500),
  IsZJF int,
  AutoCalc int,
  D1Min decimal(18,6),
  D1Max decimal(18,6),
  BidFormula text,
  BidFormulaParams text,
  FormulaKouFen text,
  FormulaKouFenParams text,
  ZongHeUnitPriceFormula text,
  ZongHeUnitPrice_Params text,
  IsMustPass int,
  PFDReMark text,
  EconomicPWS varchar(500),
  PWS int,
  PingFenMethod varchar(500),
  PFDMapUrl varchar(500),
  PFDDangCi varchar(500)
);
create table PingBiao_Parameter (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  PingBiaoBF varchar(500),
  PingBiaoType varchar(500),
  YuShenIsNeed varchar(500),
  Tech_IsAnBiao varchar(500),
  Tech_PingFenMethod varchar(500),
  Econ_PingFenMethod varchar(500),
  ZongHePFMethod varchar(500),
  QT_PingFenMethod varchar(500),
  TechPWS varchar(500),
  EconomicPWS varchar(500),
  ZhPWS varchar(500),
  QTPWS varchar(500),
  Tech_PassPoint decimal(18,6),
  Tech_LastPassPoint decimal(18,6),
  IsDaFenPanDingPass varchar(500),
  PBJCalcType varchar(500),
  TechDFType varchar(500),
  EconomicDFType varchar(500),
  ZhDFType varchar(500),
  QTDFType varchar(500),
  Zgj decimal(18,6),
  Zlje decimal(18,6),
  TBRCalcJZZType varchar(500),
  Eco_PassPoint decimal(18,6),
  Eco_LastPassPoint decimal(18,6),
  Zh_PassPoint decimal(18,6),
  Zh_LastPassPoint decimal(18,6),
  QT_PassPoint decimal(18,6),
  QT_LastPassPoint decimal(18,6),
  ChuBuPWS int not null default 0,
  Eco_Heavyweights decimal(18,6),
  Tech_Heavyweights decimal(18,6),
  ZhongHe_Heavyweights decimal(18,6),
  QiTa_Heavyweights decimal(18,6)
);
create table PingBiao_TB_TechFile (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  DanWeiGuid varchar(500),
  DanWeiName varchar(500),
  FileCatalog varchar(500),
  FileGuid varchar(500),
  FileName varchar(500),
  FileType int,
  FileSignature text,
  PbSignatureKey varchar(500),
  PFCSID varchar(500),
  nType varchar(500),
  FileHash varchar(500),
  FilePath varchar(500),
  NodePage int
);
create table PingBiao_ZBInfoMx (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  Xh int,
  BookMarkName varchar(500),
  MarkValue text
);
create table PingBiao_ZB_FBTK (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  OrderNum int,
  FeiBiaoReason text
);
create table PingBiao_ZB_TechFile (
  RowGuid varchar(500) primary key,
  BiaoDuanGuid varchar(500),
  FileCatalog varchar(500),
  FileName varchar(500),
  TenderLx varchar(500),
  nType varchar(500),
  FilePath varchar(500)
);
