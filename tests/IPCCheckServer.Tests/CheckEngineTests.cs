using System.Collections.Generic;
using IPCCheckServer.Bizlogic;
using IPCCheckServer.CheckBizlogic;
using log4net;
using MessageObject;
using Xunit;

namespace IPCCheckServer.Tests
{
    /// <summary>
    /// The checks each DoJob check pass names, run as DoJob runs them (CheckEngine.AutoCheck by
    /// name) against a made DetectionContext.
    /// </summary>
    public class CheckEngineTests
    {
        static ChkMsg Run(string name, object state = null)
        {
            return CheckEngine.Instance().AutoCheck(LogManager.GetLogger("CheckEngineTests"), name, state);
        }

        [Fact]
        public void OpBidClientChecksWithoutAKeyOrIisReportThem()
        {
            DetectionContext.Instance.CAType = "";
            var state = new Dictionary<string, string> { { "UserPin", "1234" } };
            // No signature data: DoJob then posts a passing CheckSignData entry.
            var verify = Run("CheckClientSignVerify", state);
            Assert.False(verify.rtnResut);
            Assert.Equal("FALSE", verify.rtnMsg);
            var iis = Run("CheckClientIISService");
            Assert.False(iis.rtnResut);
            Assert.Equal("IIS未安装", iis.rtnMsg);
            Assert.False(Run("CheckInitCheck").rtnResut);
        }

        [Fact]
        public void MpcaChecksReadTheKitVersionAndTheScannedCertificate()
        {
            var ctx = DetectionContext.Instance;
            ctx.Versions = new Dictionary<string, string> { { "IPCCheckServer.exe", "0.0.0.0" } };
            Assert.True(Run("MCheckKitVersion").rtnResut);
            ctx.Versions["IPCCheckServer.exe"] = "99.0";
            Assert.False(Run("MCheckKitVersion").rtnResut);

            ctx.MobileCertSign = TestCerts.Cert1;
            Assert.True(Run("MobileCertCheck").rtnResut);
            Assert.True(Run("MCheckPFXPassword").rtnResut);
            ctx.MobileCertSign = "";
            Assert.False(Run("MobileCertCheck").rtnResut);
            Assert.Equal("未获取手机证书", Run("MCheckPFXPassword").rtnMsg);
        }

        [Fact]
        public void MobileCertCheckFailsForTextThatIsNoCertificate()
        {
            DetectionContext.Instance.MobileCertSign = "no certificate";
            Assert.False(Run("MobileCertCheck").rtnResut);
        }

        [Fact]
        public void CheckTimeEnvironmentDoesNotRejectTheCurrentYear()
        {
            var msg = Run("CheckTimeEnvironment");
            Assert.False(msg.rtnExtends != null && msg.rtnExtends.ContainsValue("当前系统时间错误,请使用telnet校验"));
        }
    }
}
