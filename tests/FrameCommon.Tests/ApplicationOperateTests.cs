using System.IO;
using System.Web;
using Alvorio.Frame.Common;
using Xunit;

namespace FrameCommon.Tests
{
    [Collection("config database")]
    public class ApplicationOperateTests
    {
        private readonly ConfigDatabase db;

        public ApplicationOperateTests(ConfigDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void GetConfigValueByName_WithoutARequest_ReadsTheSettingsTable()
        {
            Assert.Equal("招投标系统", ApplicationOperate.GetConfigValueByName(ConfigConst.SYS_NAME, "x"));
            Assert.True(ApplicationOperate.VisitLog);
            // The '--nothing--' marker reads as empty, not as the default; a missing key gives the default.
            Assert.Equal("", ApplicationOperate.GetConfigValueByName(ConfigConst.COMPLEXPASSWORD, "x"));
            Assert.Equal("8192", ApplicationOperate.AllowFileSize);
        }

        [Fact]
        public void GetConfigValueByName_InARequest_AnswersFromTheCacheFilledFromTheTable()
        {
            InRequest site = db.InWebSite<InRequest>();
            try
            {
                Assert.Equal("1", site.GetConfigValueByName(ConfigConst.IS_USINGCACHE, "0"));

                // A change in the table is not seen while the cache holds the key (the version check runs every 30 s).
                db.Execute("update frame_config set O_Value = '0' where K_Name = 'IS_USINGCACHE'");
                Assert.Equal("1", site.GetConfigValueByName(ConfigConst.IS_USINGCACHE, "0"));
                Assert.Equal("招投标系统", site.GetConfigValueByName(ConfigConst.SYS_NAME, ""));
                Assert.Equal("fallback", site.GetConfigValueByName("NO_SUCH_KEY", "fallback"));
            }
            finally
            {
                db.Execute("update frame_config set O_Value = '1' where K_Name = 'IS_USINGCACHE'");
            }
        }

        [Fact]
        public void GetConnectionStringName_OnAnUnregisteredInstall_SendsThePageToTheRegistrationPage()
        {
            InRequest site = db.InWebSite<InRequest>();
            Assert.EndsWith("/Frame/Util/RegisterDefault.aspx", site.RedirectFrom("http://127.0.0.1/frame/bid/list.aspx"));
            Assert.Equal("", site.RedirectFrom("http://127.0.0.1/frame/util/registerdefault.aspx"));
        }

        [Fact]
        public void CheckFileCanUpload_TakesTheAllowedTypesFromTheSettings()
        {
            string list;
            Assert.True(FileOperate.CheckFileCanUpload("pdf", out list));
            Assert.Equal(";pdf;doc;zip;", list);
            Assert.False(FileOperate.CheckFileCanUpload("exe", out list));
        }
    }

    /// <summary>Runs its calls inside a web request of the test site.</summary>
    public class InRequest : System.MarshalByRefObject
    {
        public InRequest()
        {
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(DecodeFunction));
        }

        private static void Begin()
        {
            // The registration page is the one page an unregistered install is not redirected from.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/frame/util/registerdefault.aspx", ""), new HttpResponse(TextWriter.Null));
        }

        public string GetConfigValueByName(string name, string defaultValue)
        {
            Begin();
            return ApplicationOperate.GetConfigValueByName(name, defaultValue);
        }

        /// <summary>The page an unregistered install is sent to from another page, or "" when not sent.</summary>
        public string RedirectFrom(string url)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(TextWriter.Null));
            try
            {
                DatabaseOperate.GetConnectionStringName("AlvorioSGSqlConnectString");
            }
            catch (System.Exception)
            {
                // Response.Redirect ends the request by throwing.
            }
            return HttpContext.Current.Response.RedirectLocation ?? "";
        }

        public string CacheRoundTrip()
        {
            ICacheOperate cache = CacheFactory.GetInstance();
            return cache.GetType().Name + "|" + cache.Set("UserA", 5) + "|" + cache.Get("usera") + "|" + cache.Delete("USERA") + "|" + (cache.Get("UserA") == null);
        }
    }
}
