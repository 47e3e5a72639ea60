using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Service;
using Xunit;

namespace TorveRexCore.Tests
{
    /// <summary>The certificate membership (081 CtrLockLYT.CanUse asks it before a charged section is used).</summary>
    public class MembershipTests
    {
        static void UseBasicDB(string lytUrl)
        {
            string dir = Db.TempDir();
            Db.Make(dir + "\\BasicDB.db3");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            typeof(BasicDB).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            BasicDB.Instance.LYT_RestUrl = lytUrl;
        }

        [Fact]
        public void A_refusing_or_absent_membership_service_grants_no_use()
        {
            var listener = new HttpListener();
            int port = 18991;
            for (; ; port++)
            {
                try { listener.Prefixes.Clear(); listener.Prefixes.Add("http://127.0.0.1:" + port + "/lyt/"); listener.Start(); break; }
                catch (HttpListenerException) { if (port > 19050) throw; }
            }
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        byte[] b = Encoding.UTF8.GetBytes("{\"status\":{\"code\":\"0\",\"text\":\"证书未开通会员\"},\"custom\":null}");
                        ctx.Response.OutputStream.Write(b, 0, b.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            try
            {
                UseBasicDB("http://127.0.0.1:" + port + "/lyt");
                string msg = "";
                Assert.False(new Service_LoginLyt().VIP_EnableUse("SN1", "BD-01", ref msg));
                Assert.Equal("证书未开通会员", msg);
            }
            finally { listener.Close(); }

            UseBasicDB("http://127.0.0.1:9");
            string msg2 = "";
            Assert.Null(new Service_LoginLyt().GetVIPInfo("SN1", ref msg2));
            Assert.NotEqual("", msg2);
            msg2 = "";
            Assert.False(new Service_LoginLyt().VIP_Reduce("SN1", "标段", "BD-01", ref msg2));
            Assert.NotEqual("", msg2);
        }
    }
}
