using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>023 (广西): the window title carries the version; the chosen managers and safety officers are saved with the project; a chosen person's past projects are listed.</summary>
    public class Part023Tests
    {
        class Guangxi : TorveRex.Bizlogic.广西.TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Guangxi_context_sets_the_main_window_title()
        {
            var ctx = new Guangxi { Db = AreaConfig.Read("广西", "投标工具", "V5.2") };
            using (var form = new Form())
            {
                Assert.True(ctx.ChageFormBasicInfo(form, new StatusStrip()));
                Assert.Equal("电子投标文件编制工具V5.2", form.Text);
            }
            Assert.Equal("电子投标文件编制工具", ctx.GetTitle());
        }

        [Fact]
        public void Confirming_the_managers_numbers_them_and_keeps_only_C_certificate_officers()
        {
            string db = Path.Combine(Path.GetTempPath(), "p023_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table QyPMList (PMName text, PMSFZH text, IsNode int, IsChoose int, myType int);" +
                    "insert into QyPMList values ('张三','450101198001010011',0,1,1),('王五','450101198001010033',0,0,1);" +
                    "create table QyAQSCList (RYName text, RYSFZH text, IsNode int, IsChoose int, HeGeZhengType2 text);" +
                    "insert into QyAQSCList values ('李四','450101198001010022',0,1,'C证'),('赵六','450101198001010044',0,1,'B证');" +
                    "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);" +
                    "insert into ProjectInforEx values ('项目经理1','旧','')", conn))
                    cmd.ExecuteNonQuery();
            }
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "GXSZ2021" } };
            using (var form = new TorveRex.UI.FenreVik.frmChooseXMJL { TBContext = ctx })
            {
                typeof(TorveRex.UI.FenreVik.frmChooseXMJL).GetMethod("Btn_OK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            ProjectFileInfo info = ctx.ProjectFileInfo;
            Assert.Equal("张三", info.GetProjectInforEx("项目经理1"));
            Assert.Equal("450101198001010011", info.GetProjectInforEx("项目经理身份证号1"));
            Assert.Equal("", info.GetProjectInforEx("项目经理2"));
            Assert.Equal("李四", info.GetProjectInforEx("安全员1"));
            Assert.Equal("450101198001010022", info.GetProjectInforEx("安全员身份号1"));
            Assert.Equal("", info.GetProjectInforEx("安全员2"));
        }

        [Fact]
        public void Confirming_the_general_contract_managers_numbers_each_role_from_one()
        {
            string db = Path.Combine(Path.GetTempPath(), "p023z_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table QyPMList (PMName text, PMSFZH text, IsNode int, IsChoose int, myType int);" +
                    "insert into QyPMList values ('张三','450101198001010011',0,1,2),('李四','450101198001010022',0,1,1),('王五','450101198001010033',0,1,3);" +
                    "create table QyAQSCList (RYName text, RYSFZH text, IsNode int, IsChoose int);" +
                    "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);", conn))
                    cmd.ExecuteNonQuery();
            }
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };
            using (var form = new TorveRex.UI.FenreVik.frmChooseZCBXMJL { TBContext = ctx })
            {
                typeof(TorveRex.UI.FenreVik.frmChooseZCBXMJL).GetMethod("Btn_OK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            ProjectFileInfo info = ctx.ProjectFileInfo;
            Assert.Equal("张三", info.GetProjectInforEx("施工项目经理1"));
            Assert.Equal("李四", info.GetProjectInforEx("总承包项目经理1"));
            Assert.Equal("450101198001010022", info.GetProjectInforEx("总承包项目经理身份证号1"));
            Assert.Equal("王五", info.GetProjectInforEx("项目设计负责人1"));
        }

        [Fact]
        public void Survey_staff_performance_lists_each_chosen_persons_projects()
        {
            string db = Path.Combine(Path.GetTempPath(), "p023y_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);" +
                    "insert into ProjectInforEx values ('FenreVikZJT2','1','');" +
                    "create table QyAQSCList (RYSFZH text, RYName text, DanWeiGuid text, IsNode int, IsChoose int);" +
                    "insert into QyAQSCList values ('450101198001010022','李四','D1',0,1);" +
                    "create table QyYeJiList (Guid text, PGuid text, idcardNo text, XmName text, ZhongBiaoDate text, IsChoose int, PName text, DanWeiGuid text, IsNode int, MyType int);" +
                    "insert into QyYeJiList values ('Y1','P1','450101198001010022','南宁勘察','2020-01-01',0,'李四','D1',0,1)", conn))
                    cmd.ExecuteNonQuery();
            }
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor() };
            using (var form = new TorveRex.UI.FenreVik.PMYeJiSelector { TBContext = ctx, CLBM = "A15" })
            {
                form.PMYeJiSelector_Load(form, EventArgs.Empty);
                ListView list = (ListView)form.Controls.Find("listView", true).Single();
                Assert.Equal("李四", list.Groups[0].Header);
                Assert.Equal("南宁勘察", list.Items[0].Text);
            }
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>023 (FenreVik): the signing window's submit keeps the seals placed in the phone-authorised mode as the nodes' signed PDFs.</summary>
    public class Part023SealTests
    {
        [Fact]
        public void Submitting_pending_seals_keeps_the_signed_PDFs()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p023s_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table TBFiles (ID text, FileName text, RealName text, FileCatalog text, FileType text, ZBDYTimes integer, PDFFile blob, IsQianZhang integer, IsPdfMarked integer, FileGuid text, SignatureType text);" +
                    "insert into TBFiles values ('1','投标函','投标函','1','0',0,null,0,1,'G1','')", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            string signed = Path.Combine(dir, "signed.pdf");
            File.WriteAllBytes(signed, System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 signed\n%%EOF\n"));
            BasicDB basic = AreaConfig.Read("广西", "投标工具", "V1");
            basic.PdfOpenType = "38";
            var ctx = new TBContext { IsMock = true, BinPath = dir, TemplateSavaPath = Path.Combine(dir, "save") + "\\" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor() };
            string seal = Newtonsoft.Json.JsonConvert.SerializeObject(new SelveMex.selvemex.bean.BaseReq
            {
                action = "sign",
                request = Newtonsoft.Json.JsonConvert.SerializeObject(new SelveMex.selvemex.bean.req.ComSignReq { pdf = new SelveMex.selvemex.bean.Pdf { type = "pdf", src = signed } })
            });
            ctx.ProjectFileInfo.SaveSignatureInfo("投标函", "1", seal);
            ctx.SignatureInfo = seal;

            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal) f.Close();
                }
            };
            closer.Start();
            try
            {
                AreaConfig.AsInstance(basic, () =>
                {
                    using (var form = new TorveRex.UI.FenreVik.SignfrmViewPDF(ctx.ProjectFileInfo.ExecuteDataView("select * from TBFiles"), ctx))
                    {
                        form.btnBatchSign_Click(null, EventArgs.Empty);
                    }
                });
            }
            finally
            {
                closer.Dispose();
            }

            Assert.Equal("", ctx.SignatureInfo);
            Assert.Equal(0, ctx.ProjectFileInfo.GetSignatureInfo().Count);
            Assert.Equal(1, ctx.ProjectFileInfo.ExecuteToInt("select IsQianZhang from TBFiles where FileGuid='G1'"));
            Assert.Equal("38", ctx.ProjectFileInfo.ExecuteToString("select SignatureType from TBFiles where FileGuid='G1'"));
            Assert.Equal(File.ReadAllBytes(signed), ctx.ProjectFileInfo.ExecuteDataView("select PDFFile from TBFiles where FileGuid='G1'")[0]["PDFFile"]);
        }
    }
}
