using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using garverex.esa.pub;
using SignAPI;
using Xunit;

namespace CertPdf.Tests
{
    public class SignApiAndCertTests
    {
        static FakeCore Install(string answer)
        {
            FakeCore fake = GarverexTests.Install();
            fake.AnswerFor = rn => rn == "/win/cert/parseCert" ? GarverexTests.ParsedCert : answer;
            return fake;
        }

        [Fact]
        public void VerifyFileRaw_SendsThePathAsFileInput_AndTheSignatureAsMessage()
        {
            FakeCore fake = Install("{\"retCode\":0,\"verifyResult\":true}");

            Assert.True(new Certificate("QUJD").verifyFileRaw(Encoding.UTF8.GetBytes("sig"), "/tmp/bid.xml", GarverexAlg.SHA256));

            var req = fake.Requests.Find(r => r.Key == "/verify/verifyRawSign").Value;
            Assert.Equal(65538, (int)req["plainInType"]);      // IO_FILE | IO_BIN
            Assert.Equal("/tmp/bid.xml", (string)req["plainInParam"]);
            Assert.Equal(131073, (int)req["signInType"]);      // IO_MSG | IO_B64
            Assert.Equal("c2ln", (string)req["signInParam"]);
        }

        [Fact]
        public void EncryptMessage_WithSm4Cbc_SendsCoreCode129()
        {
            FakeCore fake = Install("{\"retCode\":0,\"result\":\"ZW5j\"}");

            byte[] enc = new Certificate("QUJD").encryptMessage(Encoding.UTF8.GetBytes("tender"), GarverexAlg.SM4_CBC);

            Assert.Equal("enc", Encoding.UTF8.GetString(enc));
            Assert.Equal(129, (int)fake.Requests.Find(r => r.Key == "/enc/encPkcs7").Value["symmAlg"]);
        }

        [Fact]
        public void PageRange_NumbersEndingInZero_SelectThosePages()
        {
            MethodInfo range = typeof(ExportSeal).Assembly.GetType("SignAPI.Util").GetMethod("Range");

            var pages = (SortedSet<int>)range.Invoke(null, new object[] { "10 20 3", 25 });

            Assert.Equal(new[] { 3, 10, 20 }, pages.ToArray());
        }
    }
}
