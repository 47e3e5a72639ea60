using System;
using System.Globalization;
using System.Threading;
using IPCCheckServer.CheckBizlogic;
using Xunit;

namespace IPCCheckServer.Tests
{
    /// <summary>The ExtendCheck plug-in's checks, called as the engine calls a check: Check(param).</summary>
    public class ExtendCheckTests
    {
        /// <summary>The parameter form the checks read: URL-encoded flat JSON.</summary>
        static string Param(string json)
        {
            return Uri.EscapeDataString(json);
        }

        [Fact]
        public void CheckBakPathReportsTheInstallPath()
        {
            var msg = new CheckBakPath().Check(Param("{\"AppPath\":\"/opt/app\"}"));
            Assert.True(msg.rtnResut);
            Assert.Equal("当前软件安装位置为 /opt/app", msg.rtnMsg);
        }

        [Fact]
        public void CheckDiskFreeSizePassesForADriveWithRoom()
        {
            var tmp = System.IO.Path.GetTempPath();
            var msg = new CheckDiskFreeSize().Check(Param("{\"BakPath\":\"" + tmp + "\",\"AppPath\":\"" + tmp + "\"}"));
            Assert.True(msg.rtnResut);
        }

        [Fact]
        public void CheckLanguageFailsForANonChineseCulture()
        {
            var old = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
                Assert.True(new CheckLanguage().Check(null).rtnResut);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                var msg = new CheckLanguage().Check(null);
                Assert.False(msg.rtnResut);
                Assert.Contains(new CultureInfo("en-US").DisplayName, msg.rtnMsg);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void CheckNetEnvironmentPassesForAFastServiceHost()
        {
            var msg = new CheckNetEnvironment().Check(Param("{\"WebserviceUrl\":\"http://127.0.0.1/service\"}"));
            Assert.True(msg.rtnResut);
            Assert.Equal("", msg.rtnExtends["CheckMsgTip"]);
        }

        [Fact]
        public void CheckWebserviceNeedsADateFromTheService()
        {
            Assert.True(new CheckWebservice().Check(Param("{\"SysDate\":\"2024-01-02 10:00:00\"}")).rtnResut);
            var msg = new CheckWebservice().Check(Param("{\"SysDate\":\"no date\"}"));
            Assert.False(msg.rtnResut);
            Assert.StartsWith("同步诚信库接口检测失败", msg.rtnMsg);
        }

        [Fact]
        public void CheckCertValidateFailsForAnEndedCertificate()
        {
            var msg = new CheckCertValidate().Check(Param("{\"CertValidEndDate\":\"2001-02-03 04:05:06\"}"));
            Assert.False(msg.rtnResut);
            Assert.Contains("至2001年02月03日 04:05:06", msg.rtnMsg);
            Assert.True(new CheckCertValidate().Check(Param("{\"CertValidEndDate\":\"" + DateTime.Now.AddDays(30).ToString("yyyy-MM-dd") + "\"}")).rtnResut);
        }

        [Fact]
        public void CheckCertValidateTellsAnUnreadKeyFromAnEmptyDate()
        {
            var unread = new CheckCertValidate().Check(Param("{}"));
            Assert.True(unread.rtnResut);
            Assert.Equal("未检测", unread.rtnMsg);
            Assert.False(new CheckCertValidate().Check(Param("{\"CertValidEndDate\":\"\"}")).rtnResut);
        }
    }
}
