using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using garverex.esa.pri.core;
using garverex.esa.pub;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CertPdf.Tests
{
    /// Stands where the native core would: records each request, answers from a script.
    class FakeCore : ICoreCaller
    {
        public readonly List<KeyValuePair<string, JObject>> Requests = new List<KeyValuePair<string, JObject>>();
        public readonly Queue<string> Answers = new Queue<string>();
        public Func<string, string> AnswerFor;

        public void call_init(string inputReserve, string outputReserve) { }

        public string call_hdlReqU16_pussy(string reqName, string req)
        {
            Requests.Add(new KeyValuePair<string, JObject>(reqName, JObject.Parse(req)));
            return Answers.Count > 0 ? Answers.Dequeue() : AnswerFor(reqName);
        }
    }

    public class GarverexTests
    {
        internal const string ParsedCert = "{\"retCode\":0,\"certAndKeyInfo\":{\"cert\":{\"SN\":\"0A1B\",\"pubKeyAlg\":2,\"b64\":\"QUJD\","
            + "\"subject\":{\"dn\":\"CN=bidder,O=x\",\"names\":[{\"CN\":\"bidder\"}]}},\"hasKey\":true}}";

        internal static FakeCore Install()
        {
            var fake = new FakeCore();
            typeof(CoreWapper).GetField("cc", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, fake);
            GARVEREX.config(null, "LIC-1");
            garverex.esa.pri.CfgHolder.setPCP("LIC-1");
            return fake;
        }

        [Fact]
        public void SignMessageRaw_SendsSignRawRequestJson()
        {
            FakeCore fake = Install();
            fake.AnswerFor = rn => rn == "/win/cert/parseCert" ? ParsedCert : "{\"retCode\":0,\"result\":\"c2ln\"}";

            byte[] sig = new Certificate("QUJD").signMessageRaw(Encoding.UTF8.GetBytes("tender"));

            Assert.Equal("sig", Encoding.UTF8.GetString(sig));
            var sign = fake.Requests.Find(r => r.Key == "/win/sign/signRaw").Value;
            Assert.Equal("LIC-1", (string)sign["__pci__"]);
            Assert.Equal("MY", (string)sign["certStoreName"]);
            Assert.Equal("QUJD", (string)sign["b64cert"]);
            Assert.Equal(50, (int)sign["hashAlg"]);            // SHA256, the RSA default
            Assert.Equal(131073, (int)sign["inType"]);          // IO_MSG | IO_B64
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("tender")), (string)sign["inParam"]);
            Assert.Equal("noSet", (string)sign["outParam"]);
            Assert.False((bool)sign["plainIsHash"]);
        }

        [Fact]
        public void LicenceCodeFromCore_RetriesOnceWithFreshPci()
        {
            FakeCore fake = Install();
            fake.Answers.Enqueue(ParsedCert);
            fake.Answers.Enqueue("{\"retCode\":556466177}");                   // 0x212B0001
            fake.Answers.Enqueue("{\"retCode\":0,\"ret\":0,\"pci\":\"PCI-9\"}"); // /pc/pc
            fake.Answers.Enqueue("{\"retCode\":0,\"result\":\"c2ln\"}");

            new Certificate("QUJD").signMessageRaw(new byte[] { 1 });

            Assert.Equal(new[] { "/win/cert/parseCert", "/win/sign/signRaw", "/pc/pc", "/win/sign/signRaw" },
                fake.Requests.ConvertAll(r => r.Key).ToArray());
            Assert.Equal("LIC-1", (string)fake.Requests[2].Value["pcp"]);
            Assert.Equal("PCI-9", (string)fake.Requests[3].Value["__pci__"]);
        }

        [Fact]
        public void OtherCoreError_IsThrownAsHexCode_WithoutRetry()
        {
            FakeCore fake = Install();
            fake.Answers.Enqueue(ParsedCert);
            fake.Answers.Enqueue("{\"retCode\":16}");

            Exception e = Assert.Throws<Exception>(() => new Certificate("QUJD").signMessageRaw(new byte[] { 1 }));
            Assert.Equal("00000010", e.Message);
            Assert.Equal(2, fake.Requests.Count);
        }
    }
}
