using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MessageObject;
using MessageObject.Bizlogic;
using Xunit;

namespace IPCCheckServer.Tests
{
    public class CheckServerJobTests
    {
        static IpcMsg Find(List<KeyValuePair<string, IpcMsg>> msgs, string key)
        {
            return msgs.Single(m => m.Key == key).Value;
        }

        [Fact]
        public void GetCheckListPostsTheTaggedChecksInOrder()
        {
            var msgs = CheckServerHost.Run(CheckServerHost.CopyChecker(), "GetCheckList");
            var msg = Find(msgs, "getCheckList");
            Assert.Equal("TRUE", msg.rtnResut);
            DataTable dt = FileOpi.ConvertXMLToDataSet(msg.rtnMsg).Tables[0];
            var rows = dt.Rows.Cast<DataRow>().ToList();
            Assert.Contains(rows, r => (string)r["Des_CN"] == "麦克风设备检测" && (string)r["GName"] == "g开标大厅配置检测"
                && (string)r["DllFile"] == "IPCCheckServer.CheckBizlogic.CheckAudioExist");
            var order = rows.Select(r => (int)r["Xh"]).ToList();
            Assert.Equal(order.OrderBy(x => x).ToList(), order);
        }

        [Fact]
        public void GetCheckListLeavesOutTheChecksTheSettingSkips()
        {
            var dir = CheckServerHost.CopyChecker(new Dictionary<string, string> { { "NoCheckDes_CN", "麦克风设备检测,摄像头设备检测" } });
            var msgs = CheckServerHost.Run(dir, "GetCheckList");
            DataTable dt = FileOpi.ConvertXMLToDataSet(Find(msgs, "getCheckList").rtnMsg).Tables[0];
            var names = dt.Rows.Cast<DataRow>().Select(r => (string)r["Des_CN"]).ToList();
            Assert.DoesNotContain("麦克风设备检测", names);
            Assert.Contains("计算机时间格式检测", names);
        }

        [Fact]
        public void AnUnknownVerbPostsTheErrorEnd()
        {
            var msgs = CheckServerHost.Run(CheckServerHost.CopyChecker(), "NoSuchJob");
            Assert.Equal("EndError", Assert.Single(msgs).Key);
        }

        [Fact]
        public void DoCheckActionNormalPostsEachServerCheckThenTheEnd()
        {
            List<KeyValuePair<string, IpcMsg>> msgs;
            using (var server = new AnsweringServer())
            {
                // The certificate server answers; the site (port 80 here) does not.
                var dir = CheckServerHost.CopyChecker(new Dictionary<string, string> { { "MP_ServerURL", server.Url + "mp/" } });
                msgs = CheckServerHost.Run(dir, "DoCheckAction_Normal \"\" \"\"");
            }
            var keys = msgs.Select(m => m.Key).ToList();
            Assert.Equal("EndConnection", keys.Last());
            Assert.Contains("CheckTimeEnvironment", keys);
            // Without a PIN and "check" the client checks do not run.
            Assert.DoesNotContain("CheckUserPin", keys);
            Assert.Equal("TRUE", Find(msgs, "CheckWebService").rtnResut);
            Assert.Equal("FALSE", Find(msgs, "CheckWebSite").rtnResut);
            // A hidden-string check name: no class, so the engine reports it failed.
            Assert.Equal("FALSE", Find(msgs, "CheckItem_12220").rtnResut);

            // With no address set the server checks say so.
            var unset = CheckServerHost.CopyChecker(new Dictionary<string, string> { { "AddressList", "" }, { "MP_ServerURL", "" } });
            Assert.Equal("未配置服务地址", Find(CheckServerHost.Run(unset, "DoCheckAction_Normal \"\" \"\""), "CheckWebSite").rtnMsg);
        }

        [Fact]
        public void DoCheckActionMpcaPostsTheMobileChecksThenTheEnd()
        {
            var keys = CheckServerHost.Run(CheckServerHost.CopyChecker(), "DoCheckAction_MPCA").Select(m => m.Key).ToList();
            Assert.Equal("MCheckKitVersion", keys.First());
            Assert.Equal("EndConnection", keys.Last());
        }

        [Fact]
        public void DoCheckActionOpBidRunsTheClientChecksForACheckWithAPin()
        {
            var msgs = CheckServerHost.Run(CheckServerHost.CopyChecker(), "DoCheckAction_OpBid 1234 check");
            var keys = msgs.Select(m => m.Key).ToList();
            Assert.Equal("CheckUserPin", keys.First());
            // No CA is configured, so the PIN check fails.
            Assert.Equal("FALSE", Find(msgs, "CheckUserPin").rtnResut);
            // HasSign FALSE: no signature checks.
            Assert.DoesNotContain("CheckClientSignVerify", keys);
            Assert.Equal("EndConnection", keys.Last());
        }

        [Fact]
        public void CheckUserPinWithoutACaReportsAFailedPin()
        {
            var msgs = CheckServerHost.Run(CheckServerHost.CopyChecker(), "CheckUserPin 1234");
            var msg = Find(msgs, "CheckUserPin");
            Assert.Equal("CheckUserPin", msg.msgHead);
            Assert.Equal("FALSE", msg.rtnResut);
        }

        [Fact]
        public void GetCertInfoWithoutACaPostsAFailure()
        {
            var msg = Find(CheckServerHost.Run(CheckServerHost.CopyChecker(), "GetCertInfo"), "getCert");
            Assert.Equal("FALSE", msg.rtnResut);
            Assert.Null(msg.rtnExtends);
        }

        [Fact]
        public void CheckExistCaWithoutACaPostsAFailure()
        {
            var msg = Find(CheckServerHost.Run(CheckServerHost.CopyChecker(), "CheckExistCA"), "getId");
            Assert.Equal("FALSE", msg.rtnResut);
        }

        [Fact]
        public void CheckExistMcaWithoutAScanPostsNoCertificate()
        {
            var dir = CheckServerHost.CopyChecker();
            var msg = Find(CheckServerHost.Run(dir, "CheckExistMCA"), "getMCertId");
            Assert.Equal("FALSE", msg.rtnResut);
            Assert.Equal("", msg.rtnMsg);
            // The scan blanks the cached certificates first.
            var ini = System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "config.ini"));
            Assert.Contains("EncCert=", ini);
        }

        [Fact]
        public void DoEnvironmentRepairPostsTheRepairsThenTheEnd()
        {
            var keys = CheckServerHost.Run(CheckServerHost.CopyChecker(), "DoEnvironmentRepair").Select(m => m.Key).ToList();
            Assert.Equal(new[] { "CheckWebSite", "CheckAppSer", "CheckAppSerCert", "EndConnection" }, keys);
        }

        [Fact]
        public void DoEnvironmentRepairSingleRepairsTheNamedCheck()
        {
            var dir = CheckServerHost.CopyChecker();
            var certs = System.IO.Path.Combine(dir, ".config", ".mono", "certs", "My");
            // The checker's user store is under its folder (XDG_CONFIG_HOME); two certificates are put there.
            var old = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", System.IO.Path.Combine(dir, ".config"));
            try
            {
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Add(new X509Certificate2(Encoding.ASCII.GetBytes(TestCerts.Cert1)));
                store.Add(new X509Certificate2(Encoding.ASCII.GetBytes(TestCerts.Cert2)));
                store.Close();
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
            Assert.Equal(2, System.IO.Directory.GetFiles(certs).Length);
            var msgs = CheckServerHost.Run(dir, "DoEnvironmentRepair_Single ClearCert");
            Assert.Equal("TRUE", Find(msgs, "ClearCert").rtnResut);
            Assert.Empty(System.IO.Directory.GetFiles(certs));
            Assert.Equal("EndConnection", msgs.Last().Key);
        }
    }
}
