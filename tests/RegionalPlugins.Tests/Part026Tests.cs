using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>026 (南平阳光招采): a new project is made from a tender file through the area's new-project form.</summary>
    public class Part026Tests
    {
        class NewProject : TorveRex.UI.DQQualeVioYKT.frmNew
        {
            public void Make(string tenderFile, string folder, string name)
            {
                lblSelectFile.Text = tenderFile;
                txtSaveFile.Text = folder;
                txtPrjName.Text = name;
                btnNew_Click(this, EventArgs.Empty);
            }
        }

        static System.Collections.Generic.IEnumerable<string> Texts(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (!string.IsNullOrEmpty(c.Text))
                {
                    yield return c.Text;
                }
                foreach (string t in Texts(c))
                {
                    yield return t;
                }
            }
        }

        [Fact]
        public void New_project_from_a_tender_file_is_written_and_opened()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p026_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tender = TenderFile.Make(dir, "南平阳光招采", "<TBFileMx FileName=\"投标函\" FileCatalog=\"1\" DisplayType=\"22\" FileLx=\"9\" IsNeedQianZhang=\"1\" />" +
                "<TBFileMx FileName=\"其他材料\" FileCatalog=\"2\" DisplayType=\"10\" FileLx=\"7\" IsNeedQianZhang=\"0\" />");
            TenderFile.Template(dir, "南平阳光招采");
            BasicDB db = AreaConfig.Read("南平阳光招采", "投标工具", "V1.0");
            db.SoftWareArea = "南平阳光招采";
            db.ExtendFileName = ".NPTB";
            TBContext previous = TBContext.Instance;
            var ctx = new TBContext { IsMock = true, BinPath = dir, TemplatePath = Path.Combine(dir, "work", "Template") + "/", TempUnZipPath = Path.Combine(dir, "work", "UnZip") };
            TBContext.Instance = ctx;
            // a message box on the way is closed and kept, so the test fails with its text instead of waiting
            var dialogs = new System.Collections.Generic.List<string>();
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal)
                    {
                        dialogs.Add(f.GetType().Name + ": " + string.Join(" ", Texts(f)));
                        f.Close();
                    }
                }
            };
            closer.Start();
            try
            {
                AreaConfig.AsInstance(db, () =>
                {
                    using (var form = new NewProject { TBContext = ctx })
                    {
                        form.Make(tender, dir, "南平道路");
                        Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    }
                });
            }
            finally
            {
                closer.Dispose();
                TBContext.Instance = previous;
                foreach (Form open in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    open.Close();
                }
            }

            string project = Path.Combine(dir, "南平道路.NPTB");
            Assert.True(File.Exists(project));
            Assert.True(ctx.IsOpened);
            Assert.Equal("南平道路工程", ctx.ProjectFileInfo.CurrentProject.XiangMuMC);
            Assert.Equal("BD-01", ctx.ProjectFileInfo.CurrentProject.GCBH);
            Assert.Equal(2, ctx.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm"));
            Assert.Equal(1, ctx.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where RealName='PBZB.xml' and FileCatalog='-1'"));
        }
    }

    /// <summary>Tender files and an area's blank project database, as the tender platform and the installation give them.</summary>
    internal static class TenderFile
    {
        /// <summary>A tender file of the area: its header and, as Base64 of a zip, a PBZB.xml with the given bid nodes.</summary>
        internal static string Make(string dir, string area, string nodes)
        {
            string pbzb = "<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo XiangMuMC=\"南平道路工程\" XiangMuBM=\"XM-001\" AreaName=\"" + area +
                "\" UseZBTempCode=\"NPYKTZH\" UseZBTempName=\"综合\" BiaoDuanType=\"1\" ProjectType=\"1\" JianSheDW=\"建设单位\" ZhaoBiaoDL=\"代理机构\">" +
                "<BiaoShu><TBFileTender>" + nodes + "</TBFileTender></BiaoShu></XiangMuInfo>";
            byte[] zip;
            using (var ms = new MemoryStream())
            {
                using (var zs = new ZipOutputStream(ms))
                {
                    zs.PutNextEntry(new ZipEntry("PBZB.xml"));
                    byte[] bytes = Encoding.UTF8.GetBytes(pbzb);
                    zs.Write(bytes, 0, bytes.Length);
                }
                zip = ms.ToArray();
            }
            string file = Path.Combine(dir, "招标文件.NPZF");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><ZBFile><BiaoDuanNo>BD-01</BiaoDuanNo><BiaoDuanName>一标段</BiaoDuanName>" +
                "<ZBGuid>" + Guid.NewGuid() + "</ZBGuid><Version>V2.0</Version><ZBFileContent>" + Convert.ToBase64String(zip) + "</ZBFileContent></ZBFile>");
            return file;
        }

        /// <summary>The area's blank project database (program folder\area\Template\Project.db3).</summary>
        internal static void Template(string dir, string area)
        {
            string folder = Path.Combine(dir, area, "Template");
            Directory.CreateDirectory(folder);
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(folder, "Project.db3") + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table ProjectInfor (ID text, XiangMuMC text, XiangMuBM text, GCBH text, GCMC text, JSDW text, ZBDL text, AreaName text, XMType text, BiaoDuanType text, " +
                    "UseZBTempCode text, UseZBTempName text, BanBenHao text, UseZBFileGuid text, CreateDate text, CreateGuid text, IsZGYS int default 0);" +
                    "create table TBFileForm (ID text, FileName text, FileLx text, FileCatalog text, DisplayType text, IsNeedQianZhang text);" +
                    "create table TBFiles (ID text, FileName text, RealName text, BinFile blob, FileType text, FileLx text, FileCatalog text, FileGuid text, ZBDYTimes int, " +
                    "SignatureType text, IsQianZhang int, IsPdfMarked int, PDFFile blob, FirstPDFFile blob);" +
                    "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>026 (南平阳光招采): the encrypted bid file step raises when the CA gives no file.</summary>
    public class Part026EpCreateTests
    {
        [Fact]
        public void Bid_file_step_fails_when_the_CA_makes_no_file()
        {
            BasicDB db = AreaConfig.Read("南平阳光招采", "投标工具", "V1.0");
            db.SoftWareArea = "南平阳光招采";
            db.DataFileVersion = "V1.0";
            var ctx = new TBContext { IsMock = true };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { GCBH = "BD-01", GCMC = "一标段", UseZBFileGuid = "g1" } };
            string dir = Path.Combine(Path.GetTempPath(), "p026e_" + Guid.NewGuid().ToString("N"));
            string jm = Path.Combine(dir, "TB(加密).xml");
            AreaConfig.AsInstance(db, () =>
            {
                var step = new TorveRex.Bizlogic.南平阳光招采.EpCreate(ctx);
                // no CA is open here, so the CA context answers "0" and nothing is made
                var e = Assert.Throws<TorveRex.Bizlogic.Common.NorvoBexException>(() =>
                    step.CreateTBFile(Path.Combine(dir, "TB.xml"), "", jm, "", Path.Combine(dir, "ZBRcer.cer"), "gl1", "", false));
                Assert.Equal("生成最终加密投标文件XML失败！", e.Message);
            });
            Assert.False(File.Exists(jm));
        }
    }
}
