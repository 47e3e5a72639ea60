using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using TorveRex.Bizlogic.@global;
using Xunit;

// TBContext.Instance and BasicDB.Instance are process-wide: the area tests set them in turn.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RegionalPlugins.Tests
{
    /// <summary>018 (sollenor): the area context is found by its name in the plug-in DLL and titles the main window.</summary>
    public class Part018Tests
    {
        class Sollenor : TorveRex.Bizlogic.sollenor.TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Sollenor_context_is_found_by_name_and_gives_the_product_title()
        {
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.SelriRex.dll"));
            Type type = new TBContext().GetExtType("TorveRex.Bizlogic.sollenor.TBContext");
            Assert.Equal(typeof(TorveRex.Bizlogic.sollenor.TBContext), type);

            var ctx = new Sollenor { Db = AreaConfig.Read("sollenor", "投标工具", "V2.1") };
            Assert.Equal("中国节能投标文件制作软件V2.1", ctx.GetTitle());
        }
    }

    /// <summary>An installation's BasicDB.db3 (table DQBasicInfo) read into a BasicDB of its own.</summary>
    internal static class AreaConfig
    {
        internal static BasicDB Read(string area, string sysName, string banBenHao)
        {
            string dir = Path.Combine(Path.GetTempPath(), "area_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var conn = new SQLiteConnection("Data Source=" + dir + "\\BasicDB.db3;Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table DQBasicInfo (SoftWare text, SysName text, BanBenHao text); insert into DQBasicInfo values (@a, @s, @b)", conn))
                {
                    cmd.Parameters.AddWithValue("@a", area);
                    cmd.Parameters.AddWithValue("@s", sysName);
                    cmd.Parameters.AddWithValue("@b", banBenHao);
                    cmd.ExecuteNonQuery();
                }
            }
            TBContext previous = TBContext.Instance;
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            try
            {
                return BasicDB.CreateNewInstance();
            }
            finally
            {
                TBContext.Instance = previous;
            }
        }

        /// <summary>Runs body with db as BasicDB.Instance (for code that reads base.BasicDB), then puts the previous one back.</summary>
        internal static void AsInstance(BasicDB db, Action body)
        {
            FieldInfo field = typeof(BasicDB).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = field.GetValue(null);
            field.SetValue(null, db);
            try
            {
                body();
            }
            finally
            {
                field.SetValue(null, previous);
            }
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>018 (SelriRex): the tender-file view of a project on the pre-qualification template lists the tender's facts from the project.</summary>
    public class Part018ViewTests
    {
        class View : TorveRex.UI.SelriRex.frmViewZBFile
        {
            public System.Data.DataTable Facts => (System.Data.DataTable)infor.dgvList.DataSource;
        }

        [Fact]
        public void Tender_view_lists_the_sections_facts()
        {
            string db = Path.Combine(Path.GetTempPath(), "p018_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table ProjectInfor (ID text, GCBH text, GCMC text, ZBDL text, JSDW text, UseZBTempName text, UseZBTempCode text);" +
                    "insert into ProjectInfor values ('1','FB-01','一分包','代理机构','采购单位','资格预审通用范本','ZGJNQYCGZGYSTYFB');" +
                    "create table TBFiles (ID text, FileName text, RealName text, FileCatalog text, FileType text, FileLx text, ZBDYTimes integer, SignatureType text, FileGuid text);" +
                    "create table CADFile (RealName text, NodeDepth text, ZBDYTimes integer)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "ZGJNQYCGZGYSTYFB" } };
            using (var view = new View { TBContext = ctx })
            {
                view.ShowLoad();
                Assert.Equal(new[] { "分包编号:FB-01", "分包名称:一分包", "代理机构:代理机构", "采购人:采购单位", "范本名称:资格预审通用范本", "范本编号:ZGJNQYCGZGYSTYFB" },
                    view.Facts.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"] + ":" + r["Content"]).ToArray());
            }
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>018 (SelriRex): on the ZGJNCGTYFB_FZ template the confirmed bid total is compared with the sum of the quote form's items as an amount.</summary>
    public class Part018ConfirmTests
    {
        [Fact]
        public void Confirmed_total_with_decimals_matches_the_item_sum()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p018c_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "save", "c1"));
            File.WriteAllText(Path.Combine(dir, "save", "c1", "fxbj.json"), "[{\"value\":\"60\"},{\"value\":\"40\"}]");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table TBFileForm (FileName text, FileCatalog text, DisplayType text); insert into TBFileForm values ('分项报价表','c1','72');" +
                    "create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text); insert into ProjectInforEx values ('中节能报价类型','总价','')", conn))
                    cmd.ExecuteNonQuery();
            }
            var ctx = new TBContext { TemplateSavaPath = Path.Combine(dir, "save") + "/" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "ZGJNCGTYFB_FZ" } };

            var dialogs = new System.Collections.Generic.List<string>();
            using (var closer = new System.Windows.Forms.Timer { Interval = 300 })
            using (var confirm = new TorveRex.UI.SelriRex.BiaoShuInfoConfirm { TBContext = ctx })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToArray())
                    {
                        dialogs.Add(f.GetType().Name);
                        f.Close();
                    }
                };
                closer.Start();
                confirm.KBYLB.Rows.Add("投标总价", "100.00", "Tbzj");
                Assert.True(confirm.CompareTBBJ());
                Assert.Empty(dialogs);
            }
        }
    }
}
