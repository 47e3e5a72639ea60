using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>029 (新疆): a PDF imported into a technical chapter is stored as it is, listed under the chapter, and kept as the original file;
    /// a project whose tender was made for another CA is not opened.</summary>
    public class Part029Tests
    {
        class Ctx : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Technical_pdf_is_stored_and_listed_under_its_chapter()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p029_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);" +
                    "create table TechPDFFile (FileName text, FileType text, pdfFile blob);" +
                    "create table TechTreeList1 (TreeName text, NodeType text, FileName text, PFDInTree text)", conn))
                    cmd.ExecuteNonQuery();
            }
            string pdf = Path.Combine(dir, "施工方案.pdf");
            File.WriteAllBytes(pdf, new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2d });
            BasicDB basic = AreaConfig.Read("新疆", "投标工具", "V1");
            basic.FileSize = 10;
            var ctx = new Ctx
            {
                Db = basic,
                TemplateTmpPath = Path.Combine(dir, "tmp") + "/",
                TemplateSavaPath = Path.Combine(dir, "save") + "/",
                TemplateTechDocPath = Path.Combine(dir, "doc") + "/",
            };
            Directory.CreateDirectory(ctx.TemplateTechDocPath);
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "XJ-01" } };

            using (var form = new TorveRex.UI.EvnoVel.TechManualMake2 { TBContext = ctx })
            {
                typeof(TorveRex.UI.EvnoVel.TechManualMake2).GetMethod("AddTechFile", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { pdf, "施工组织设计" });
            }

            var rows = ctx.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1");
            Assert.Equal(1, rows.Count);
            Assert.Equal("施工组织设计", rows[0]["TreeName"]);
            Assert.Equal("施工方案", rows[0]["PFDInTree"]);
            string guid = rows[0]["FileName"].ToString();
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(ctx.TemplateTechDocPath + guid));
            Assert.Equal(1, ctx.ProjectFileInfo.ExecuteToInt("select count(*) from TechPDFFile where FileName='施工方案'"));
        }

        [Fact]
        public void Project_opens_only_for_the_CA_its_tender_names()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p029o_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            BasicDB basic = AreaConfig.Read("新疆", "投标工具", "V1");
            Func<string, bool> open = caType =>
            {
                string db = Path.Combine(dir, "Project.db3");
                File.Delete(db);
                using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("create table ProjectInfor (ID text, ZBFileCAType text); insert into ProjectInfor values ('1','" + caType + "'); create table TBFiles (RealName text, FileGuid text, ZBDYTimes integer, BinFile blob)", conn))
                        cmd.ExecuteNonQuery();
                }
                string project = Path.Combine(dir, "工程.XJTBP");
                using (var zip = new ZipOutputStream(File.Create(project)) { Password = "AlvorioTB" })
                {
                    zip.PutNextEntry(new ZipEntry("Project.db3"));
                    byte[] bytes = File.ReadAllBytes(db);
                    zip.Write(bytes, 0, bytes.Length);
                }
                var ctx = new Ctx { Db = basic, FileTmpPath = Path.Combine(dir, "File") + "/", TemplatePath = Path.Combine(dir, "Template") + "/",
                    TemplateSavaPath = Path.Combine(dir, "save") + "/", TemplateTmpPath = Path.Combine(dir, "tmp") + "/" };
                ctx.ProjectFileInfo = new TorveRex.Bizlogic.新疆.ProjectFileInfo { context = ctx };
                // The rest of the opening reads the area's settings as the program's own (BasicDB.Instance).
                bool opened = false;
                AreaConfig.AsInstance(basic, () => opened = ctx.ProjectFileInfo.OpenProject(project, false));
                return opened;
            };

            Assert.False(open("999"));
            Assert.True(open(basic.Bid_CAType.ToString()));
        }
    }
}
