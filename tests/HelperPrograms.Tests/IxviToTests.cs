using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HelperPrograms.Tests
{
    public class IxviToTests
    {
        private const string ErrorPrefix = "调用服务出现异常，请联系系统管理员！";

        // Self-signed test certificates (base64 DER, as the client writes ZBRcer.cer).
        private const string ValidCert = "MIIBKDCBzqADAgECAhRKBMzJlsgxiyOhJmb0UW+l8OQqlDAKBggqhkjOPQQDAjATMREwDwYDVQQDDAhaQlIgVGVzdDAgFw0yMDAxMDEwMDAwMDBaGA8yMDk5MDEwMTAwMDAwMFowEzERMA8GA1UEAwwIWkJSIFRlc3QwWTATBgcqhkjOPQIBBggqhkjOPQMBBwNCAAR2CZo5dChKvWeEtf28HlWR+1fEujLYzxsW3S2tvutsZbPFPFcJKAx4QWJIH3B5IhvhqpX9ZrJt0UQlvC+ShMHmMAoGCCqGSM49BAMCA0kAMEYCIQCY8V0ay5Gp2TABPYe2ZRzy62FzQEpfjq+8cw26txOThAIhALUQG/5ndICrsdQQ6aJDLF47Wv7CBUsXaEp/XoTDP5YJ";
        private const string ExpiredCert = "MIIBKzCB0qADAgECAhR+f+caZj6I5/m+VwOTYKV+5AHDnDAKBggqhkjOPQQDAjAWMRQwEgYDVQQDDAtaQlIgRXhwaXJlZDAeFw0xMDAxMDEwMDAwMDBaFw0xMTAxMDEwMDAwMDBaMBYxFDASBgNVBAMMC1pCUiBFeHBpcmVkMFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEdgmaOXQoSr1nhLX9vB5VkftXxLoy2M8bFt0trb7rbGWzxTxXCSgMeEFiSB9weSIb4aqV/WaybdFEJbwvkoTB5jAKBggqhkjOPQQDAgNIADBFAiB0q4yTrSvJIuufEPXkZxywlf/YDMeOk+ZHQY9QYAvCoAIhAMOU8VwYlKTxsRFPWZ5xci9xlOk8LOb6FVZgSYpOG76O";

        private static JObject Run(string taskName, Dictionary<string, string> param, bool withLogFilePath = true)
        {
            var folder = new TaskFolder();
            folder.WriteTask(taskName, param, withLogFilePath);
            return folder.Run(typeof(IxviTo.JSONHelper).Assembly, "IxviTo.Program");
        }

        [Fact]
        public void CAInit_TypeZeroReportsSuccess()
        {
            JObject reply = Run("CAInit", new Dictionary<string, string> { ["Bid_CAType"] = "0" });

            Assert.Equal(1, (int)reply["Message"]);
            Assert.Equal("1", (string)reply["Content"]);
        }

        [Fact]
        public void CheckZBRCer_TellsValidFromExpiredCertificates()
        {
            string dir = new TaskFolder().Folder;
            File.WriteAllText(Path.Combine(dir, "valid.cer"), ValidCert);
            File.WriteAllText(Path.Combine(dir, "expired.cer"), ExpiredCert);

            Assert.Equal("true", (string)Run("CheckZBRCer", new Dictionary<string, string> { ["ZBRCerPath"] = Path.Combine(dir, "valid.cer") })["Content"]);
            Assert.Equal("false", (string)Run("CheckZBRCer", new Dictionary<string, string> { ["ZBRCerPath"] = Path.Combine(dir, "expired.cer") })["Content"]);
        }

        [Fact]
        public void CheckZBRCer_MissingFileRepliesTheServiceError()
        {
            JObject reply = Run("CheckZBRCer", new Dictionary<string, string> { ["ZBRCerPath"] = "/nonexistent/ZBRcer.cer" }, withLogFilePath: false);

            Assert.Equal(0, (int)reply["Message"]);
            Assert.StartsWith(ErrorPrefix, (string)reply["Content"]);
        }

        [Fact]
        public void GetCertInfo_WithNoKeyRepliesEmptyValuesInTheNamesOrder()
        {
            JObject reply = Run("GetCertInfo", new Dictionary<string, string>
            {
                ["Bid_CAType"] = "0", ["Bid_KeyType"] = "", ["NeedTypeNames"] = "GetCertSN★GetCertUnitName★ReadSerialNo"
            });

            Assert.Equal(1, (int)reply["Message"]);
            Assert.Equal("★★", (string)reply["Content"]);
        }
    }
}
