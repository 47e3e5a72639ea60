using System;
using System.IO;
using System.Data.SQLite;
using System.Reflection;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>045 (solbelix): the area context is picked by area name once the plug-in DLL is loaded.</summary>
    public class Part045Tests
    {
        [Fact]
        public void Area_context_of_solbelix_gives_the_platform_title()
        {
            // the splash loads Alvorio*.dll plug-ins with Assembly.LoadFrom
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.ObmeTor.dll"));
            // BasicDB.db3 of an installation whose area is solbelix (read from the mock context's bin folder)
            string dir = Path.Combine(Path.GetTempPath(), "p045_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var conn = new SQLiteConnection("Data Source=" + dir + "\\BasicDB.db3;Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table DQBasicInfo (SoftWare text, SysName text, BanBenHao text); insert into DQBasicInfo values ('solbelix','投标工具','V1.0')", conn))
                    cmd.ExecuteNonQuery();
            }
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            BasicDB basic = BasicDB.Instance;   // read once per process: another test may have made it
            string old = basic.SoftWareArea;
            try
            {
                basic.SoftWareArea = "solbelix";
                TBContext ctx = TBContext.CreateInstance();
                Assert.Equal("TorveRex.Bizlogic.solbelix.TBContext", ctx.GetType().FullName);
                Assert.Equal("阳光采购服务平台投标文件制作软件", ctx.GetTitle());
            }
            finally
            {
                basic.SoftWareArea = old;
            }
        }
    }
}
