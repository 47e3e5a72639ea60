-- The empty project database (Project.db3) of an area that ships none in its Template folder: the
-- tables and columns TorveRex.Bizlogic's ProjectFileInfo reads and writes (create, open, node files,
-- project keys) and those the areas' create writes (019: the tender's keys, drawings, platform files,
-- the technical and BIM trees, the bid-opening list). Column types are SQLite's plain affinities; the
-- names are the callers'.
create table ProjectInfor (ID text, DBVersion text, CreateGuid text, CreateDate text, AreaName text,
  XiaQuCode text, PlatFormCode text, UseZBTempCode text, UseZBTempName text, UseZBFileGuid text,
  ZBFileCAType text, XMType text, BiaoDuanType text, IsZGYS integer, GCBH text, GCMC text, XiangMuBM text,
  XiangMuMC text, JSDW text, ZBDL text, TBDW text, DanWeType text, WaterPath text,
  FetchHuiYuanInfoDate text, csywlx text, BanBenHao text, TechAB text, IsZGHS text, TechPFLX text,
  ZBMoBanFileName text, ZBQDFileName text, ZBQDPDFFileName text, ZBDYFileName text, EncryptIV text, EncryptKey text);
create table TBFiles (ID text, FileName text, RealName text, FileCatalog text, FileType text, FileLx text,
  ZBDYTimes integer, BinFile blob, PDFFile blob, FirstPDFFile blob, IsQianZhang integer,
  IsPdfMarked integer, FileGuid text, SignatureType text);
create table TBFileForm (ID text, FileName text, FileCatalog text, FileLx text, DisplayType text, IsNeedQianZhang text);
create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);
create table TechPDFFile (ID text, FileName text, pdfFile blob);
create table EptInfor (KeyName text, KeyValue text, KeyType text);
create table TechFileCatalog (ID text, InterID text, ParentID text, FileCatalog text, OperatorID text, CatalogType text);
create table TechAttachFile (FileName text, FileCatalog text, OperatorID text, SignStatus text, IsSign text);
create table ZBRPubKey (ID text, ZBREncryptPubKey blob, ZBRPubKey blob, ZBRQianMingBase64 blob);
create table CADFile (RealName text, FileName text, NodeDepth text, IsDaoRu text, MotherXh text, Realxh text,
  ZBDYTimes integer, IsUrl text, BinFile blob);
create table NetZiLiao (CLMC text, CLBM text, Depth text, NetType text, BeiZhu text);
create table TechTreeList (BookMark text, NodeName text, NodeType text, NodeDepth text, FileType text, NodePage text, IsZBHave text);
create table BIMTreeList (BookMark text, NodeName text, NodeType text, NodeDepth text, FileType text, NodePage text, IsZBHave text);
create table TBYiLanBiao (ID text, MC text, DW text, Type text, AttributeBeiZhu text, Value text);
create table QyXinYongList (ID integer, Guid text, IsNode integer, IsChoose integer, DWName text);
