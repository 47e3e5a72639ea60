using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>021 (重咨): the 渝e招 title; a project opened in this area shows its goods-list forms as type 26.</summary>
    public class Part021Tests
    {
        [Fact]
        public void Chongqing_context_titles_the_tool_and_leaves_the_form()
        {
            var ctx = new TorveRex.Bizlogic.重咨.TBContext();
            AreaConfig.AsInstance(AreaConfig.Read("重咨", "投标工具", "V3.0"), () =>
            {
                Assert.Equal("渝e招投标文件制作软件V3.0", ctx.GetTitle());
            });
            using (var form = new Form { Text = "main" })
            {
                Assert.False(ctx.ChageFormBasicInfo(form, new StatusStrip()));
                Assert.Equal("main", form.Text);
            }
        }

        [Fact]
        public void Opening_a_project_moves_goods_list_forms_from_type_4_to_26()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p021_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table ProjectInfor (ID text, XiangMuBM text); insert into ProjectInfor values ('1','XM-1');" +
                    "create table TBFileForm (ID text, DisPlayType int); insert into TBFileForm values ('a',4),('b',4),('c',1)", conn))
                    cmd.ExecuteNonQuery();
            }
            // a project file: the database packed with the program's project password
            string project = Path.Combine(dir, "工程.TBP");
            using (var zip = new ZipOutputStream(File.Create(project)) { Password = "AlvorioTB" })
            {
                zip.PutNextEntry(new ZipEntry("Project.db3"));
                byte[] bytes = File.ReadAllBytes(db);
                zip.Write(bytes, 0, bytes.Length);
            }
            var ctx = new TBContext { TemplatePath = Path.Combine(dir, "Template") + "/" };
            var info = new TorveRex.Bizlogic.重咨.ProjectFileInfo { context = ctx };

            Assert.True(info.OpenProject(project));
            Assert.Equal(0, info.ExecuteToInt("select Count(*) from TBFileForm where DisPlayType=4"));
            Assert.Equal(2, info.ExecuteToInt("select Count(*) from TBFileForm where DisPlayType=26"));
            Assert.Equal(1, info.ExecuteToInt("select Count(*) from TBFileForm where DisPlayType=1"));
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>021 (重咨): the goods-list form saves only what its grid holds.</summary>
    public class Part021GoodsListTests
    {
        class GoodsList : TorveRex.UI.DQEvnoLin.frmHWQDNew
        {
            public bool SaveNow() => Save();
        }

        [Fact]
        public void Saving_with_no_list_loaded_keeps_the_stored_lists()
        {
            string db = Path.Combine(Path.GetTempPath(), "p021h_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table TechCanShuXYBiao (BookMarkName text, CanShuData text, DataType text);" +
                    "create table EconHWQingDanCS (QDNO text, BookMarkName text, TBCanShu text); insert into EconHWQingDanCS values ('QD1','品牌','甲')", conn))
                    cmd.ExecuteNonQuery();
            }
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor() };

            using (var closer = new Timer { Interval = 300 })
            using (var form = new GoodsList { TBContext = ctx })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        f.Close();
                };
                closer.Start();
                Assert.False(form.SaveNow());
            }
            Assert.Equal(1, ctx.ProjectFileInfo.ExecuteToInt("select count(*) from EconHWQingDanCS"));
        }
    }
}
