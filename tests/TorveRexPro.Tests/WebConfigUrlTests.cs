using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.QuickMenu;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The quick-menu runner UseWebConfigUrl, as the tabbed home window runs it (the window and the
    /// module): the module's own address gets the region, platform and exchange-platform parameters
    /// and, for a module that needs a login, the signed-in user; a home-widget module replaces the
    /// home page with the browser on that address.
    /// </summary>
    public class WebConfigUrlTests
    {
        class Home : frmTabHomeBase
        {
            public Form Replaced;
            public override void ReplaceHome(Form addFrm) { Replaced = addFrm; }
        }

        [Fact]
        public void TheModulesAddressGetsTheRegionPlatformAndUser()
        {
            string dir = Path.Combine(Path.GetTempPath(), "webapp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "BasicDB.db3")))
            {
                conn.Open();
                new SQLiteCommand("create table DQBasicInfo (SoftWare text, AreaAliasName text); insert into DQBasicInfo values ('T1', '区域甲');", conn).ExecuteNonQuery();
            }
            TBContext context = new TBContext { IsMock = true, BinPath = dir, TempPath = dir };
            TBContext.Instance = context;
            context.PrefectureInfo = new PrefectureInfo { basic = new PrefectureBasic { prefectureguid = "P1" } };
            context.PrefecturePlatformInfo = new PrefecturePlatform { platformguid = "PF1", exchangeplatformcode = "EX1" };
            AdvanceTBGlobalInfo.gUser = new TBTool_User { UserGuid = "U1" };
            BasicDB.Instance.BQ_ProductGuid = "";
            var module = new EpModule { ModuleCode = "APP1", ModuleName = "应用", ApplicationUrl = "http://127.0.0.1:8080/app?a=1", Target = FormTarget.TragetWigetHome, NeedLogin = true };

            string url = null;
            XDisplay.RunUi(() =>
            {
                using (var home = new Home())
                {
                    new UseWebConfigUrl { TBContext = context }.RunModule(home, module);
                    url = ((TorveRex.Bizlogic.WebBrowserForm)home.Replaced).url;
                }
            });

            Assert.Equal("http://127.0.0.1:8080/app?a=1&prefectureguid=P1&platformguid=PF1&exchangeplatformcode=EX1&userguid=U1", url);
        }
    }
}
