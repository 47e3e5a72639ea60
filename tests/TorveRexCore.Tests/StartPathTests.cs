using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Service;
using Xunit;

namespace TorveRexCore.Tests
{
    /// <summary>What the program's start reads: file associations, region code, the platform service.</summary>
    public class StartPathTests
    {
        static void Exec(string db, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void Install_suffixes_come_from_the_region_rows_and_a_region_name_gives_its_code()
        {
            string dir = Db.TempDir();
            string file = dir + "\\BasicDB.db3";
            Exec(file, "create table DQBasicInfo (SoftWare text, AreaAliasName text, T_Area_Name text, FileFilter text)");
            Exec(file, "insert into DQBasicInfo values ('alreto','区域甲','甲区','Atb'),('gartano','区域乙','乙区','Gtb'),('tillo','区域丙','丙区','Atb')");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            var db = new BasicDB(file);

            var dv = db.GetFileSuffixs();
            // Program.Install groups the rows by suffix: Atb is opened by two tools.
            dv.RowFilter = "FileSuffix ='Atb'";
            Assert.Equal(new[] { "区域甲", "区域丙" }, dv.Cast<System.Data.DataRowView>().Select(r => r["SoftWareName"].ToString()).ToArray());

            typeof(BasicDB).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Assert.Equal("gartano", BasicDB.GetBMByName("区域乙"));
            Assert.Equal("gartano", BasicDB.GetBMByName("乙区"));
            Assert.Equal("", BasicDB.GetBMByName("nowhere"));
        }

        /// <summary>A platform service on 127.0.0.1 answering every method with the given JSON; records the requests.</summary>
        sealed class Platform : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly List<KeyValuePair<string, Dictionary<string, string>>> Requests = new List<KeyValuePair<string, Dictionary<string, string>>>();
            public string Url;

            public Platform(string answer)
            {
                for (int port = 18931; ; port++)
                {
                    try
                    {
                        listener.Prefixes.Clear();
                        listener.Prefixes.Add("http://127.0.0.1:" + port + "/bq/");
                        listener.Start();
                        Url = "http://127.0.0.1:" + port + "/bq/";
                        break;
                    }
                    catch (HttpListenerException) { if (port > 18990) throw; }
                }
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var ctx = listener.GetContext();
                            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                            string data = WebUtility.UrlDecode(body.Substring("data=".Length));
                            string json = data;
                            lock (Requests) Requests.Add(new KeyValuePair<string, Dictionary<string, string>>(ctx.Request.Url.AbsolutePath, JsonConvert.DeserializeObject<Dictionary<string, string>>(json)));
                            byte[] b = Encoding.UTF8.GetBytes(answer);
                            ctx.Response.OutputStream.Write(b, 0, b.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { listener.Close(); }
        }

        static void UseBasicDB(string serviceUrl)
        {
            string dir = Db.TempDir();
            Db.Make(dir + "\\BasicDB.db3");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            typeof(BasicDB).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            BasicDB.Instance.BQServiceUrl = serviceUrl;
        }

        [Fact]
        public void Region_information_is_asked_of_the_configured_platform_service()
        {
            using (var p = new Platform("{\"d\":{\"isSuccess\":\"1\"},\"data\":{\"basic\":{\"prefectureno\":\"P-07\"},\"applicationlist\":[{\"applicationguid\":\"a1\"}]}}"))
            {
                UseBasicDB(p.Url);
                var pi = new Service_Platform(new Dictionary<string, object>()).getprefectureinfo("zq-guid");
                Assert.Equal("P-07", pi.basic.prefectureno);
                Assert.Equal("a1", pi.applicationlist.Single().applicationguid);
                Assert.Equal("/bq/getprefectureinfo", p.Requests.Single().Key);
                Assert.Equal("zq-guid", p.Requests.Single().Value["prefectureguid"]);
            }
        }

        [Fact]
        public void A_platform_that_reports_failure_or_does_not_answer_gives_no_region_information()
        {
            // frmScreen then falls back to its cached copy (or stops).
            using (var p = new Platform("{\"d\":{\"isSuccess\":\"0\",\"message\":\"no such region\"},\"data\":null}"))
            {
                UseBasicDB(p.Url);
                var sp = new Service_Platform(new Dictionary<string, object>());
                Assert.Null(sp.getprefectureinfo("zq-guid"));
                Assert.Equal("no such region", sp.ExceptionInfo);
            }
            UseBasicDB("http://127.0.0.1:9/");
            Assert.Null(new Service_Platform(new Dictionary<string, object>()).getprefectureinfo("zq-guid"));
        }

        [Fact]
        public void Home_page_tiles_send_the_callers_arguments()
        {
            using (var p = new Platform("{\"d\":{\"isSuccess\":\"1\"},\"data\":[{\"applicationguid\":\"t1\",\"ordernum\":\"2\"}]}"))
            {
                UseBasicDB(p.Url);
                var list = new Service_Platform(new Dictionary<string, object> { { "userguid", "u1" }, { "ProjectType", "menu" } }).GetHomepageAppConfigWithDefault();
                Assert.Equal("t1", list.Single().applicationguid);
                Assert.Equal("menu", p.Requests.Single().Value["ProjectType"]);
                Assert.Equal("u1", p.Requests.Single().Value["userguid"]);
            }
        }
            [Fact]
        public void Signing_in_through_the_older_login_interface_is_refused()
        {
            // ProLoginHelper's requests reach Service_LoginPro, whose sign-in service is not here:
            // a refused request must not leave a signed-in user.
            UseBasicDB("http://127.0.0.1:9/");
            TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.InitAdvTBGlobalInfo();
            TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gSet.tempInfoDetail.PostUrl = "http://127.0.0.1:9/";
            string err = "";
            Assert.False(TorveRex.Bizlogic.Helper.ProLoginHelper.GetUserDetail("u1", "13800000000", "", ref err));
            Assert.False(TorveRex.Bizlogic.Helper.ProLoginHelper.PwdLogin("13800000000", "pw", "alreto", ref err));
            Assert.False(TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin);
        }
    }
}
