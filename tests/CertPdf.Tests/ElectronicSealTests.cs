using System.IO;
using ElectronicSeal;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CertPdf.Tests
{
    public class ElectronicSealTests
    {
        [Fact]
        public void GetSealNum_PdfWithoutSeals_IsZero()
        {
            string dir = PdfFiles.NewDir();
            JObject r = JObject.Parse(new phElectronicSeal().SOF_GetSealNum("sys", "auth", PdfFiles.TwoPagePdf(dir)));
            Assert.True("0" == (string)r["errorCode"], (string)r["errorInfo"]);
            Assert.Equal("0", (string)r["sealnum"]);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void VerifySeal_WithoutSystemCode_RepliesMinus42()
        {
            JObject r = JObject.Parse(new phElectronicSeal().SOF_VerifySeal("", "auth", 1, "x.pdf", "http://127.0.0.1:1"));
            Assert.Equal("-42", (string)r["errorCode"]);
        }
    }
}
