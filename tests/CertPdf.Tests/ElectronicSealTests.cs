using System.IO;
using System.Net;
using System.Net.Sockets;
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

        [Fact]
        public void VerifySeal_OfAFileThatIsNotAPdf_RepliesMinus1()
        {
            string dir = PdfFiles.NewDir();
            string fn = Path.Combine(dir, "note.pdf");
            File.WriteAllText(fn, "plain text");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                JObject r = JObject.Parse(new phElectronicSeal().SOF_VerifySeal("sys", "auth", 1, fn, url));
                Assert.Equal("-1", (string)r["errorCode"]);
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
