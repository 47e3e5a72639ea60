using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using Xunit;

namespace TorveRexCore.Tests
{
    static class Db
    {
        /// <summary>Makes a BasicDB.db3 with the DQBasicInfo and AllowFBList tables.</summary>
        public static void Make(string file)
        {
            using (var conn = new SQLiteConnection("Data Source=" + file + ";Version=3;"))
            {
                conn.Open();
                Exec(conn, "create table DQBasicInfo (SoftWare text, AreaAliasName text, Bid_CAType text, IsSMAlgorithm text, FileSize text, SysName text, BanBenHao text)");
                Exec(conn, "insert into DQBasicInfo values ('alreto','区域甲','195','1','60','投标工具','V1.0')");
                Exec(conn, "insert into DQBasicInfo values ('gartano','区域乙','306','0','80','投标工具乙','V2.0')");
                Exec(conn, "create table AllowFBList (FBCode text, AttachmentName text, IsNeedCheckAB text, TempType text, PassWord text)");
                Exec(conn, "insert into AllowFBList values ('TPL01','附件甲','true','1','secret2')");
            }
        }

        static void Exec(SQLiteConnection conn, string sql)
        {
            using (var cmd = new SQLiteCommand(sql, conn)) cmd.ExecuteNonQuery();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "trcore_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    public class BasicDBTests
    {
        [Fact]
        public void InitFromDB_reads_the_first_area_row_into_typed_settings()
        {
            string file = Path.Combine(Db.TempDir(), "BasicDB.db3");
            Db.Make(file);
            var db = new BasicDB(file);
            db.InitFromDB();
            Assert.Equal("alreto", db.SoftWareArea);
            Assert.Equal("区域甲", db.AreaAliasName);
            Assert.Equal(195, db.Bid_CAType);
            Assert.True(db.IsSMAlgorithm);
            Assert.Equal(60, db.FileSize);
            Assert.Equal("投标工具V1.0", db.SysName + db.BanBenHao);
        }

        [Fact]
        public void Instance_reads_the_mock_bin_folder_and_ReloadBasinInfo_switches_region_and_template()
        {
            // The program context in mock mode points BasicDB at its BinPath.
            string dir = Db.TempDir();
            Db.Make(dir + "\\BasicDB.db3");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            BasicDB db = BasicDB.Instance;
            Assert.Equal("alreto", db.SoftWareArea);
            Assert.Equal(195, db.Bid_CAType);

            db.ReloadBasinInfo("gartano", "TPL01", true);
            Assert.Equal("区域乙", db.AreaAliasName);          // DQBasicInfo level, region row
            Assert.Equal(195, db.Bid_CAType);                  // not a PropertyDictionary key: unchanged
            Assert.Equal("secret2", db.ModifyPassword);        // AllowFBList level, read from column PassWord
            Assert.Equal("附件甲", db.AttachmentName);         // AllowFBList level, template row
            Assert.Equal("true", db.IsNeedCheckAB);

            // A region with no row leaves the settings as they are.
            db.ReloadBasinInfo("nowhere");
            Assert.Equal("区域乙", db.AreaAliasName);
        }
    }

    public class ContextTests
    {
        [Fact]
        public void Base_context_keeps_dongle_and_expiry_checks_on()
        {
            var ctx = new TBContext();
            Assert.True(ctx.IsNeedDog());
            Assert.True(ctx.IsNeedCheckYXQ());
        }

        [Fact]
        public void Progress_events_carry_the_callers_values()
        {
            var ctx = new TBContext();
            ProcessEventArgs init = null, step = null, end = null;
            ctx.InitProcessBar += e => init = e;
            ctx.DoProcess += e => step = e;
            ctx.ProcessEnd += e => end = e;
            ctx.FireInitProcessBar("打开工程", 0, 100, ProcessEventArgs.SowType.ProcessLabel, false, "批次");
            ctx.FireDoProcess("文件结点", 50, "", (int)TBContext.FinshState.TBFiles);
            ctx.FireProcessEnd();
            Assert.Equal(ProcessEventArgs.SowType.ProcessLabel, init.PorcessSowType);
            Assert.False(init.IsAsyn);
            Assert.Equal("批次", init.BatchMessage);
            Assert.Equal(50m, step.CurrentVal);
            Assert.Equal((int)TBContext.FinshState.TBFiles, step.CurrentStep);
            Assert.Equal(100m, end.CurrentVal);
        }

        [TBUI("-100"), TBUI("M_ExpDYFile", true)]
        public class SampleRunner : IRunner
        {
            public TBContext TBContext { get; set; }
            public void RunModule(params object[] parameters) { }
        }

        [Fact]
        public void Plugin_type_carries_all_its_TBUI_keys_and_is_a_runner()
        {
            var attrs = typeof(SampleRunner).GetCustomAttributes(typeof(TBUIAttribute), true).Cast<TBUIAttribute>().ToList();
            Assert.Equal(new[] { "-100", "M_ExpDYFile" }, attrs.Select(a => a.DisplayType).OrderBy(k => k, StringComparer.Ordinal).ToArray());
            Assert.True(attrs.Single(a => a.DisplayType == "M_ExpDYFile").ReplaceBZB);
            Assert.True(ComFunction.IsBaseOfType(typeof(SampleRunner), typeof(IRunner)));
            Assert.False(ComFunction.IsBaseOfType(typeof(IRunner), typeof(IRunner)));
        }
    }

    public class FileTests
    {
        [Fact]
        public void Ini_writes_reads_and_removes_a_section()
        {
            string file = Path.Combine(Db.TempDir(), "ini.ini");
            var ini = new Ini(file);
            ini.SetValue("SoftWare", "UserInfo", "abc");
            ini.SetValue("Other", "Key", 5);
            Assert.Equal("abc", ini.GetValue("SoftWare", "UserInfo"));
            ini.RemoveSection("SoftWare");
            Assert.Equal("", ini.GetValue("SoftWare", "UserInfo"));
            Assert.Null(ini.GetEntryNames("SoftWare"));
            Assert.Equal("5", ini.GetValue("Other", "Key"));
        }

        [Fact]
        public void Project_package_unzips_with_its_password()
        {
            string dir = Db.TempDir();
            string zip = Path.Combine(dir, "p.etbp");
            using (var zs = new ZipOutputStream(File.Create(zip)))
            {
                zs.Password = "AlvorioTB";
                zs.PutNextEntry(new ZipEntry("Project.db3"));
                byte[] data = System.Text.Encoding.UTF8.GetBytes("content");
                zs.Write(data, 0, data.Length);
            }
            string outDir = Path.Combine(dir, "out") + Path.DirectorySeparatorChar;
            TorveRex.Bizlogic.Common.ZipFile.Instance.UnZipFile(zip, outDir, "AlvorioTB");
            Assert.Equal("content", File.ReadAllText(Path.Combine(outDir, "Project.db3")));
        }

        [Fact]
        public void IsFileOpen_is_true_only_for_a_file_that_cannot_be_opened_to_read_and_write()
        {
            // What each file dialog's FileOk asks of every chosen file. Root (the tests' user) opens any
            // plain file; a read-only sysfs attribute refuses a read-write open even to root.
            string file = Path.Combine(Db.TempDir(), "a.txt");
            File.WriteAllText(file, "");
            Assert.False(ComFunction.IsFileOpen(file));
            Assert.True(ComFunction.IsFileOpen("/sys/devices/system/cpu/online"));
        }
    }
}

namespace TorveRexCore.Tests
{
    public class Sense5NewTests
    {
        [Fact]
        public void SeveralLicenceRecordsPassOnlyWithASuccessfulNonPermanentOne()
        {
            ReadDog5NewResult detail = null;
            var failed = new ReadDog5NewResult { zy = 1, IfReadSuccess = false, ErrorMsg = "no dongle" };
            var permanent = new ReadDog5NewResult { zy = 2, IfReadSuccess = true, endDate = "*永久有效" };
            Assert.False(Sense5New.JudgeListYXQ(new System.Collections.Generic.List<ReadDog5NewResult> { failed, permanent }, ref detail));
            Assert.Null(detail);

            var dated = new ReadDog5NewResult { zy = 3, IfReadSuccess = true, startDate = "2026-01-01", endDate = "2027-01-01" };
            Assert.True(Sense5New.JudgeListYXQ(new System.Collections.Generic.List<ReadDog5NewResult> { failed, permanent, dated }, ref detail));
            Assert.Same(dated, detail);
        }
    }
}
