using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using SelveMex.selvemex.actions.impl;
using SelveMex.selvemex.bean;
using Xunit;

namespace ServiceClients.Tests
{
    // 068's seal-image request (EpPELDEFENActions, nothing outside 068 calls it). The SelveMexApi
    // members (sealing, seal check, keyword positions) are tested through their callers once those
    // are built: 052/061 SmartSignCompleteLoading, 088 H5SmartPDFSignHelper, PreSmartSignShowCtl and
    // CheckBSManage are still out.
    public class SelveMexTests
    {
        [Fact]
        public void GetSealImg_signs_the_sorted_parameters_with_the_system_key_and_reads_the_pictures()
        {
            using (var server = new LocalServer(path => "{\"returnCode\":\"0\",\"resultObj\":{\"certDN\":\"CN=A\",\"certPic\":\"UElD\",\"confirmSeqNo\":\"7\"}}", 1))
            {
                // The constructor reads peldefen.url, SYSPID and SYSKEY from appSettings; they are
                // set on the instance here, pointing at the local listener, because under Mono the
                // test host's appSettings come back empty at times.
                var actions = new EpPELDEFENActions();
                Set(actions, "PELDEFEN_URL", server.Url);
                Set(actions, "SYSPID", "PID-1");
                Set(actions, "SYSKEY", "KEY-1");
                var resp = actions.getSealImg(new BaseReq { request = JObject.Parse("{\"userdn\":\"CN=user\"}") });
                server.Dispose();

                Assert.Equal("/rest/seal/getPic", server.Path);
                var query = HttpUtility.ParseQueryString(server.Query);
                Assert.Equal("PID-1", query["sysPID"]);
                Assert.Equal("CN=user", query["userdn"]);
                // sign = md5(SYSKEY + key1 + value1 + key2 + value2 ...) over the keys in ordinal order.
                var signed = query.AllKeys.Where(k => k != "sign" && k != "sysPID").OrderBy(k => k, StringComparer.Ordinal);
                string text = "KEY-1" + string.Concat(signed.Select(k => k + query[k]));
                using (var md5 = MD5.Create())
                    Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2"))), query["sign"]);
                var pics = JArray.FromObject(resp.result);
                Assert.Single(pics);
                Assert.Equal("UElD", (string)pics[0]["certPic"]);
            }
        }

        [Fact]
        public void ExtECCVerify_does_not_pass_a_signature_it_cannot_check()
        {
            Assert.NotEqual(1, new SelveMex.selvemex.utils.EpKeyFunction().Alvorio_ExtECCVerify("text", "public key", "forged"));
        }

        private static void Set(object target, string field, string value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
        }
    }
}
