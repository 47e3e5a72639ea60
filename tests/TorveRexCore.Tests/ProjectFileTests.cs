using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRexCore.Tests
{
    static class Project
    {
        public static void Exec(string db, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>An open project: a project database with the file table and the settings table.</summary>
        public static ProjectFileInfo Make(out TBContext ctx)
        {
            string dir = Db.TempDir();
            string db = Path.Combine(dir, "Project.db3");
            Exec(db, "create table TBFiles (ID text, FileName text, RealName text, FileCatalog text, FileType text, FileLx text, ZBDYTimes integer, " +
                     "BinFile blob, PDFFile blob, FirstPDFFile blob, IsQianZhang integer, IsPdfMarked integer, FileGuid text, SignatureType text)");
            Exec(db, "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text)");
            Exec(db, "create table TBFileForm (FileName text, FileCatalog text, DisplayType text, FileLX text)");
            Exec(db, "insert into TBFileForm values ('投标函','1.01','23','1'),('目录','0.01','24','0')");
            ctx = new TBContext
            {
                TemplateSavaPath = Path.Combine(dir, "save") + "/",
                TemplateTmpKBPath = Path.Combine(dir, "kb"),
                TemplateHyDataPath = Path.Combine(dir, "hy") + "/",
                TemplateTmpPath = Path.Combine(dir, "tmp") + "/",
            };
            var pfi = new ProjectFileInfo { context = ctx, ProjectFile = db };
            pfi.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XiangMuMC = "道路工程", GCBH = "BD-01", GCMC = "一标段", XMType = "1", AreaName = "alreto", UseZBTempCode = "TPL01" };
            ctx.ProjectFileInfo = pfi;
            return pfi;
        }

        public static string Write(string name, string text)
        {
            string f = Path.Combine(Db.TempDir(), name);
            File.WriteAllText(f, text, new UTF8Encoding(false));
            return f;
        }
    }

    public class ProjectFileStorageTests
    {
        [Fact]
        public void A_saved_node_file_and_its_pdf_come_back_as_files_of_the_save_folder()
        {
            ProjectFileInfo pfi = Project.Make(out _);
            pfi.SaveFile("投标函", "1.01", Project.Write("a.doc", "letter v1"), "0", "");
            pfi.SavePDF("投标函", "1.01", Project.Write("a.pdf", "%PDF letter"));

            string doc = pfi.GetFile("投标函", "1.01");
            Assert.Equal("letter v1", File.ReadAllText(doc));
            Assert.True(pfi.ContainsFile("投标函", "1.01"));
            Assert.Equal("%PDF letter", File.ReadAllText(pfi.GetPDFFile("投标函", "1.01", "0", true)));
            Assert.Equal("", pfi.GetFile("其它", "1.01"));
            string copy = pfi.GetPDFFileReName("投标函", "1.01");       // a separate copy for merging
            Assert.NotEqual(pfi.GetPDFFile("投标函", "1.01"), copy);
            Assert.Equal("%PDF letter", File.ReadAllText(copy));

            // New content makes the node's PDF stale: it is dropped with the marks.
            pfi.ExecuteNonQuery("update TBFiles set IsQianZhang=1");
            pfi.SaveFile("投标函", "1.01", Project.Write("b.doc", "letter v2"), "0", "");
            Assert.Equal("letter v2", File.ReadAllText(pfi.GetFile("投标函", "1.01")));
            Assert.Equal("", pfi.GetPDFFile("投标函", "1.01", "0", true));
            Assert.Equal(0, pfi.ExecuteToInt("select IsQianZhang from TBFiles"));
        }

        [Fact]
        public void Files_of_a_type_are_found_per_clarification_number()
        {
            ProjectFileInfo pfi = Project.Make(out _);
            pfi.ExecuteNonQuery("insert into TBFiles (ID,RealName,FileCatalog,FileType,ZBDYTimes,BinFile) values ('1','工程量清单.xml','-1','99',0,@a),('2','工程量清单.xml','-1','99',1,@b)",
                new { a = Encoding.UTF8.GetBytes("<v0/>"), b = Encoding.UTF8.GetBytes("<v1/>") });

            Assert.Equal("<v1/>", Encoding.UTF8.GetString(pfi.GetFileByFileType("99", out string name, 1)));
            Assert.Equal("工程量清单.xml", name);
            Assert.Equal("<v0/>", File.ReadAllText(pfi.GetFilePathByFileType("99", out _)));
            Assert.Null(pfi.GetFileByFileType("98"));
        }
    }

    public class ProjectFileImportTests
    {
        [Fact]
        public void Tender_files_are_listed_under_their_clarification_and_removed_by_type()
        {
            ProjectFileInfo pfi = Project.Make(out _);
            pfi.InsertFiles("PBZB.xml", "PBZB.xml", Project.Write("PBZB.xml", "<XiangMuInfo/>"), "199", "0", "-1", "G-1", 0, "");
            pfi.InsertFiles("说明.pdf", "答疑说明", new byte[] { 1, 2 }, "107", "0", "-1", "G-2", 1, "");
            pfi.InsertFiles("QB", "QB", new byte[] { 3 }, "QB_ZB", "0", "-1", "G-2", 1, "");

            Assert.Equal("<XiangMuInfo/>", Encoding.UTF8.GetString(pfi.GetFileByFileType("199", out _, 0)));
            Assert.Equal("G-2", pfi.ExecuteToString("select FileGuid from TBFiles where FileType='107' and ZBDYTimes=1"));
            Assert.Equal("答疑说明", pfi.GetZBFileForm(1)[0]["RealName"]);   // the files of clarification 1
            pfi.DeleteFilesByFileType("FileType=107");
            pfi.DeleteFilesByFileType("QB_ZB");
            Assert.Equal(1, pfi.ExecuteToInt("select count(*) from TBFiles"));
        }
    }

    public class ZBFileInfoTests
    {
        class AreaContext : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        const string Pbzb =
            "<?xml version='1.0' encoding='utf-8'?><XiangMuInfo XiangMuMC='道路工程' XiangMuBM='XM01' JianSheDW='建设局' ZhaoBiaoDL='代理公司' " +
            "UseZBTempName='施工' UseZBTempCode='TPL01' AreaName='alreto' ProjectType='1'>" +
            "<JingJiBiao><TouBiaoXx Tbzj='100.5'/></JingJiBiao>" +
            "<BiaoShu><ZBFileTender><ZBFile TenderLx='2' TenderName='qd.pdf' FileName='招标清单'/></ZBFileTender>" +
            "<TBFileTender><TBFileMx FileName='投标函' FileLx='1' FileCatalog='1.01' DisplayType='23' IsNeedQianZhang='1' FileBase64='aGk='/></TBFileTender>" +
            "<PFMethod><PBBFSet PBBFCode='ZHPGF'/><XXPS><TechPS><Item Psys='方案' Xh='2' MaxDF='10' MinDF='0' PFDMapUrl=''/><Item Psys='质量' Xh='1.2' MaxDF='5' MinDF='0' PFDMapUrl=''/></TechPS></XXPS></PFMethod>" +
            "<ZBInfo><ZBInfoMx BookMarkName='KBTime' MarkValue='2026-12-20'/></ZBInfo></BiaoShu></XiangMuInfo>";

        /// <summary>A tender package: header elements and the Base64 of a zip holding PBZB.xml.</summary>
        static string MakeTenderFile(string sectionNo = "BD-01", string sectionName = "一标段", string extraEntry = null, string extraPbzb = null)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipOutputStream(ms))
            {
                foreach (var entry in new[] { Tuple.Create("PBZB.xml", Pbzb), Tuple.Create(extraEntry, extraPbzb) })
                {
                    if (entry.Item1 == null) continue;
                    zip.PutNextEntry(new ZipEntry(entry.Item1));
                    byte[] b = Encoding.UTF8.GetBytes(entry.Item2);
                    zip.Write(b, 0, b.Length);
                    zip.CloseEntry();
                }
            }
            string content = Convert.ToBase64String(ms.ToArray());
            return Project.Write("招标文件.zbf", "<?xml version='1.0' encoding='utf-8'?><ZBFileInfo><ZBFile><BiaoDuanName>" + sectionName + "</BiaoDuanName></ZBFile>" +
                "<BiaoDuanNo>" + sectionNo + "</BiaoDuanNo><ZBGuid>G-1</ZBGuid><Version>3.0</Version><ZBRPublicKey>PK</ZBRPublicKey><ZBFileContent>" + content + "</ZBFileContent></ZBFileInfo>");
        }

        [Fact]
        public void A_tender_file_is_unpacked_and_its_project_files_and_scoring_are_read()
        {
            string tmp = Db.TempDir();
            var zb = new ZBFileInfo(tmp);
            zb.InitFormFile(MakeTenderFile());
            zb.SeparateZBFile();

            Assert.Equal("G-1", zb.ZBGuid);
            Assert.Equal("BD-01", zb.BiaoDuanBM);
            Assert.Equal("一标段", zb.BiaoDuanMC);
            Assert.Equal("道路工程", zb.XiangMuMC);
            Assert.Equal("TPL01", zb.UseZBTempCode);
            Assert.Equal("ZHPGF", zb.PBBF);
            Assert.Equal("qd.pdf", zb.ZBQDFileName);
            Assert.True(File.Exists(tmp + "\\ZB\\EcoMain.xml"));

            DataView bid = zb.GetTBFileTender();
            Assert.Equal("投标函", bid[0]["RealName"]);
            Assert.Equal("hi", Encoding.ASCII.GetString((byte[])bid[0]["BinFile"]));
            Assert.Equal("102", zb.GetZBFileTender()[0]["FileType"]);
            Assert.Equal("2026-12-20", zb.GetZBExInfo()[0]["Value"]);

            DataView ps = zb.GetTechPS();
            Assert.Equal("1.2", ps[0]["XH"]);      // ordered by item number
            Assert.Equal("方案", ps[1]["PSYS"]);
        }

        [Fact]
        public void A_project_made_from_a_tender_file_of_an_area_without_a_template_holds_its_record_and_files()
        {
            string dir = Db.TempDir();
            var ctx = new AreaContext
            {
                Db = new BasicDB("BasicDB.db3") { SoftWareArea = "alreto" },
                TemplatePath = Path.Combine(dir, "tpl") + "/",
                TemplateSavaPath = Path.Combine(dir, "save") + "/",
                TemplateTmpPath = Path.Combine(dir, "tmp") + "/",
            };
            var pfi = new ProjectFileInfo { context = ctx };
            ctx.ProjectFileInfo = pfi;
            var zb = new ZBFileInfo(Path.Combine(dir, "zb"));
            zb.InitFormFile(MakeTenderFile());
            zb.SeparateZBFile();

            // The area ships no Template\Project.db3: the plain one is made, filled and packed.
            pfi.CreateProject(Path.Combine(dir, "道路工程.tbp"), zb);
            Assert.True(File.Exists(Path.Combine(dir, "道路工程.tbp")));

            Assert.Equal("道路工程", pfi.ExecuteToString("select XiangMuMC from ProjectInfor"));
            Assert.Equal("BD-01", pfi.ExecuteToString("select GCBH from ProjectInfor"));
            Assert.Equal("G-1", pfi.ExecuteToString("select UseZBFileGuid from ProjectInfor"));
            Assert.Equal("hi", File.ReadAllText(pfi.GetFile("投标函", "1.01")));
            Assert.Equal("23", pfi.ExecuteToString("select DisplayType from TBFileForm where FileName='投标函'"));
            Assert.Equal("2026-12-20", pfi.GetProjectInforEx("KBTime"));
        }

        [Fact]
        public void A_file_of_several_sections_reads_the_chosen_sections_data()
        {
            string tmp = Db.TempDir();
            var zb = new ZBFileInfo(tmp) { MultIndex = 1 };
            zb.InitFormFile(MakeTenderFile("A★B/2★", "甲段★乙段★", "PBZB_B2.xml", Pbzb.Replace("道路工程", "桥梁工程")));
            Assert.Equal(new[] { "A", "B/2" }, zb.MultBiaoDuanNo);
            zb.SeparateZBFile();
            Assert.Equal("B/2", zb.BiaoDuanBM);
            Assert.Equal("乙段", zb.BiaoDuanMC);
            Assert.Equal("桥梁工程", zb.XiangMuMC);
        }

        /// <summary>An area project of tender G-1 whose saved tender data (PBZB) holds <paramref name="entries"/>.</summary>
        static ProjectFileInfo TenderDataProject(string entries, out AreaContext ctx)
        {
            // The area's types are looked up through the program's context (BasicDB.Instance), made once per run.
            string dir = Db.TempDir();
            Db.Make(dir + "\\BasicDB.db3");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            ctx = new AreaContext { Db = new BasicDB("BasicDB.db3") { SoftWareArea = "alreto" }, TemplateSavaPath = Path.Combine(Db.TempDir(), "save") + "/" };
            var pfi = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBFileGuid = "G-1" } };
            Directory.CreateDirectory(ctx.TemplateSavaPath + "G-1");
            File.WriteAllText(pfi.PbzbPath, "<XiangMuInfo><BiaoShu><TBFileTender>" + entries + "</TBFileTender></BiaoShu></XiangMuInfo>", Encoding.UTF8);
            return pfi;
        }

        [Fact]
        public void A_node_file_is_taken_from_the_tender_data_only_into_the_save_folder()
        {
            var pfi = TenderDataProject("<TBFileMx FileName='投标函' FileCatalog='1.01' FileBase64='aGk='/>" +
                "<TBFileMx FileName='../../x.htm' FileCatalog='1.01' FileBase64='aGk='/>", out AreaContext ctx);
            Directory.CreateDirectory(ctx.TemplateSavaPath + "1.01");

            string path = pfi.GetFileByPBZB("投标函", "1.01");
            Assert.Equal("hi", File.ReadAllText(path));
            Assert.Equal("", pfi.GetFileByPBZB("../../x.htm", "1.01"));
            Assert.Equal("", pfi.GetFileByPBZB("目录", "0.01"));
        }

        [Fact]
        public void A_node_file_is_taken_from_the_tender_data_before_its_catalog_folder_exists()
        {
            var pfi = TenderDataProject("<TBFileMx FileName='投标函' FileCatalog='1.01' FileBase64='aGk='/>", out _);

            Assert.Equal("hi", File.ReadAllText(pfi.GetFileByPBZB("投标函", "1.01")));
        }
    }

    public class BiaoShuTests
    {
        /// <summary>The manifest TB.xml of a built bid (a zip, as the areas pack it).</summary>
        static XmlDocument Manifest(string bid)
        {
            using (var zip = new ZipInputStream(File.OpenRead(bid)))
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    if (entry.Name == "TB.xml")
                    {
                        var doc = new XmlDocument();
                        doc.Load(zip);
                        return doc;
                    }
                }
            }
            return null;
        }

        [Fact]
        public void The_bid_file_carries_the_project_the_summary_the_nodes_pdfs_and_the_bids_bill()
        {
            ProjectFileInfo pfi = Project.Make(out TBContext ctx);
            // The tender's bill (99) is not the bid's: the bid carries its own (投标原始清单, 330).
            pfi.ExecuteNonQuery("insert into TBFiles (ID,RealName,FileCatalog,FileType,ZBDYTimes,BinFile) values ('1','工程量清单.xml','-1','99',0,@b),('2','投标原始清单','1.02','330',0,@c)",
                new { b = Encoding.UTF8.GetBytes("<JingJiBiao><TouBiaoXx Tbzj='0.00'/></JingJiBiao>"), c = Encoding.UTF8.GetBytes("<JingJiBiao><TouBiaoXx Tbzj='88.00'/></JingJiBiao>") });
            Project.Exec(pfi.ProjectFile, "create table QyXinYongList (ID integer, Guid text, IsNode integer, IsChoose integer)");
            pfi.SaveProjectExInfor("工期", "90");
            pfi.SavePDF("投标函", "1.01", Project.Write("投标函.pdf", "%PDF letter"));
            var kb = new DataTable();
            kb.Columns.Add("Key");
            kb.Columns.Add("Value");
            kb.Rows.Add("投标报价", "88.00");

            string bid = Path.Combine(Db.TempDir(), "TB.xml");
            string guid = new BiaoShuManage(ctx).CreatXMLFiles(bid, kb);

            XmlDocument doc = Manifest(bid);
            XmlNode root = doc.SelectSingleNode("/XiangMuInfo");
            Assert.Equal(guid, root.Attributes["FileGuid"].Value);
            Assert.Equal("BD-01", root.Attributes["BiaoDuanBM"].Value);
            Assert.Equal("88.00", doc.SelectSingleNode("/XiangMuInfo/TBInfo[@Key='投标报价']/@Value").Value);
            Assert.NotNull(doc.SelectSingleNode("/XiangMuInfo/JingJiBiao"));
            Assert.Equal("90", doc.SelectSingleNode("/XiangMuInfo/TBExtInfo/TBExtInfoMX[@Key='工期']/@Value").Value);
            var files = doc.SelectNodes("/XiangMuInfo/BiaoShu/TBFiles");   // the table of contents (24) is no bid node
            Assert.Equal(1, files.Count);
            Assert.Equal("1.01", files[0].Attributes["FileCatalog"].Value);
            Assert.Equal("投标函.pdf", files[0].Attributes["TenderName"].Value);
            // The bill is the bid's, kept beside the manifest as the areas keep it.
            Assert.Equal("88.00", new BiaoShuManage(ctx).GetTBZJ(ctx.TemplateTmpKBPath + "\\JingJibiao\\Echo.xml"));
        }

        [Fact]
        public void A_built_bid_is_read_back_by_the_bid_reader()
        {
            ProjectFileInfo pfi = Project.Make(out TBContext ctx);
            Project.Exec(pfi.ProjectFile, "create table QyXinYongList (ID integer, Guid text, IsNode integer, IsChoose integer)");
            var kb = new DataTable();
            kb.Columns.Add("Key");
            kb.Columns.Add("Value");
            kb.Rows.Add("投标报价", "88.00");
            ctx.TBDW = "甲建设公司";
            pfi.SavePDF("投标函", "1.01", Project.Write("投标函.pdf", "%PDF letter"));
            string bid = Path.Combine(Db.TempDir(), "投标文件.zip");
            new BiaoShuManage(ctx).CreatXMLFiles(bid, kb);

            var tb = new TBFileInfo(Db.TempDir());
            tb.InitTBInfo(bid);
            Assert.Equal(bid, tb.UnJMFilePath);
            Assert.Equal("BD-01", tb.BiaoDuanBM);
            Assert.Equal("甲建设公司", tb.TBDW);
            Assert.Equal("88.00", tb.KbInfor.Rows[0]["Value"]);
            Assert.Equal("投标函", tb.GetTBFileTender()[0]["FileName"]);
        }

        [Fact]
        public void The_head_of_an_encrypted_bid_gives_its_envelopes_and_digests()
        {
            string file = Project.Write("投标文件.tbf", "<?xml version='1.0' encoding='utf-8'?><TBFile><Xf Type='2' CryptType='2' DecryptType='12' HashType='1' Version='4.0.0.0003'/>" +
                "<Ext_CA Type='195' IfTBREncrypt='12'>PUBKEY</Ext_CA><DigitalEnvelope>e1;e2</DigitalEnvelope><OrgDigest>s1;s2(Φ)H</OrgDigest></TBFile>");
            var tb = new TBFileInfo(Db.TempDir());
            tb.InitTBInfo(file);
            Assert.Equal(file, tb.JMFilePath);
            Assert.Equal("12", tb.decryptType);
            Assert.True(tb.IfTBREncrypt);
            Assert.Equal("PUBKEY", tb.TBREncryptPublicKey);
            Assert.Equal(new[] { "e1", "e2" }, tb.lstTBREncryInfo);
            Assert.Equal(new[] { "s1", "s2" }, tb.lstSKHash);
            Assert.Equal("H", tb.nTBFileHash);
        }

        [Fact]
        public void A_technical_build_leaves_the_bill_out()
        {
            ProjectFileInfo pfi = Project.Make(out TBContext ctx);
            pfi.ExecuteNonQuery("insert into TBFiles (ID,RealName,FileCatalog,FileType,ZBDYTimes,BinFile) values ('1','q','1.02','330',0,@b)",
                new { b = Encoding.UTF8.GetBytes("<JingJiBiao/>") });
            Project.Exec(pfi.ProjectFile, "create table QyXinYongList (ID integer, Guid text, IsNode integer, IsChoose integer)");
            string bid = Path.Combine(Db.TempDir(), "TB.xml");
            new BiaoShuManage(ctx) { genType = BiaoShuManage.GenType.Tech }.CreatXMLFiles(bid, null);
            Assert.Null(Manifest(bid).SelectSingleNode("/XiangMuInfo/JingJiBiao"));
        }
    }

    public class KaiBiaoInfoTests
    {
        [Fact]
        public void Summary_fields_fall_back_from_the_region_to_the_area_and_keep_the_compare_kind()
        {
            string file = Path.Combine(Db.TempDir(), "BasicDB.db3");
            Project.Exec(file, "create table KaiBiaoInfo (id integer, SoftWare text, BiaoDuanType text, DataType text, TempType text, KeyName text, IsCompareQDorTBH text)");
            Project.Exec(file, "insert into KaiBiaoInfo values (1,'alreto','1','1','','投标报价','0'),(2,'alreto','1','1','','工期','1'),(3,'alreto','1','1','','质量','2'),(4,'DQsub','2','1','','其它','0')");
            var db = new BasicDB(file);

            DataView dv = db.GetKaiBiaoInfo("alreto", "DQsub", "1", "1");     // no row of region DQsub for type 1
            Assert.Equal(3, dv.Count);
            dv = db.GetKaiBiaoInfo("alreto", "DQsub", "1", "1", "", BasicDB.CompareType.子文件加主键);
            Assert.Equal(new[] { "投标报价", "工期" }, new[] { dv[0]["KeyName"], dv[1]["KeyName"] });
            Assert.Equal("其它", db.GetKaiBiaoInfo("alreto", "DQsub", "2", "1")[0]["KeyName"]);
        }
    }

    public class CredentialTests
    {
        [Fact]
        public void Scans_not_yet_downloaded_are_grouped_by_their_kind()
        {
            var t = new DataTable();
            t.Columns.Add("Type");
            t.Columns.Add("Fileid");
            t.Rows.Add("A701", "f1");
            t.Rows.Add("A702", "f2");
            t.Rows.Add("A101", "f3");
            string dir = Db.TempDir();
            Directory.CreateDirectory(Path.Combine(dir, "A1"));
            File.WriteAllText(Path.Combine(dir, "A1", "f3.jpg"), "");

            var need = new HyZhiLiaoManage().GetScanFileNeedDownload(dir, t.DefaultView);
            Assert.Equal("f1,f2,", need["A7"]);
            Assert.False(need.ContainsKey("A1"));
        }
    }

    public class ListOrderTests
    {
        [Fact]
        public void Catalog_numbers_are_put_in_outline_order()
        {
            var t = new DataTable();
            t.Columns.Add("FileCatalog");
            foreach (string c in new[] { "2", "1.10", "1.2", "1", "10" }) t.Rows.Add(c);
            DataView dv = ComFunction.TransformationDV(t.DefaultView, "FileCatalog");
            Assert.Equal("1,1.2,1.10,2,10", string.Join(",", new[] { dv[0][0], dv[1][0], dv[2][0], dv[3][0], dv[4][0] }));
        }
    }
}
