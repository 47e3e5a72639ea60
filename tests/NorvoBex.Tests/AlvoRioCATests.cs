using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace NorvoBex.Tests
{
    public class AlvoRioCATests
    {
        [Theory]
        [InlineData(2, "NorvoBex.CFCA.CFCAImp")]
        [InlineData(25, "NorvoBex.HBEZCA.HBEZCAImp")]
        [InlineData(52, "NorvoBex.MIDERIO.MIDERIOImp")]
        [InlineData(69, "NorvoBex.WELTANO_XS.WELTANO_XSCAImp")]
        [InlineData(0, "NorvoBex._CppAlvorioCA.AlvoRioCA")]
        public void GetCAInstance_PicksTheVendorClassByType(int caType, string className)
        {
            Assert.Equal(className, AlvoRioCA.GetCAInstance(caType).GetType().FullName);
        }

        [Fact]
        public void GetCAInstance_OfMinusOne_IsNull()
        {
            Assert.Null(AlvoRioCA.GetCAInstance(-1));
        }

        [Fact]
        public void ConvertType_IgnoresCase()
        {
            Assert.Equal(2, NorvoBex.AlvorioCAType.ConvertType("cfca"));
            Assert.Throws<ArgumentException>(() => NorvoBex.AlvorioCAType.ConvertType("NOCA"));
        }

        [Fact]
        public void CAInit_OfAVendorWithoutItsControl_FailsThroughItsOwnErrorPath()
        {
            // SDLYCA hosts its signing ActiveX control on a form; without the control, CAInit
            // reports 0. (Vendors that create COM objects by class id are not tried: Mono aborts
            // the process when it cannot load ole32.)
            Assert.Equal(0, AlvoRioCA.CAInit(14));
        }

        /// <summary>Stands in for SDRCCA's key driver, which CAInit would create by class id.</summary>
        private class UserListDriver
        {
            public string SOF_GetUserList() { return "id&&&name"; }
        }

        [Fact]
        public void CertInit_OfAUserListWithoutARepeatedEntry_Succeeds()
        {
            CABase ca = AlvoRioCA.GetCAInstance(27);
            ca.GetType().GetField("g_clsSDRCCA").SetValue(ca, new UserListDriver());
            Assert.Equal(1, ca.CertInit(0, "", ""));
        }

        /// <summary>Stands in for ZALNOTIA's key driver: a key holding two containers.</summary>
        private class TwoContainerDriver
        {
            public string SOF_GetUserList() { return "n1||c1&&&n2||c2&&&"; }
            public string SOF_ExportUserCert(string id) { return "cert of " + id; }
            public string SOF_ExportExChangeUserCert(string id) { return "enc cert of " + id; }
            public string SOF_SignData(string id, string data) { return id + ":" + data; }
        }

        [Fact]
        public void CertInit_ThenSignData_SignsWithTheContainerOfTheExportedCertificate()
        {
            CABase ca = AlvoRioCA.GetCAInstance(62);
            ca.GetType().GetField("CAIS", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(ca, new TwoContainerDriver());
            ca.CertInit(0, "", "");
            Assert.Equal("cert of c1", ca.GetCertConext());
            Assert.Equal("c1:data", ca.SignData("data", 0));
        }

        /// <summary>Stands in for HBEZCA's JIT VCTK control: the signature checks out, and it was made over "signed data".</summary>
        private class AttachedSignControl
        {
            public int VerifyAttachedSign(string signature) { return 0; }
            public string GetData() { return "signed data"; }
        }

        [Fact]
        public void HBEZCA_DataVerify_OfASignatureOverOtherData_Fails()
        {
            CABase ca = AlvoRioCA.GetCAInstance(25);
            System.Reflection.FieldInfo field = ca.GetType().GetField("g_clsHBEZCA", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object control = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(field.FieldType);
            field.FieldType.GetField("ctl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(control, new AttachedSignControl());
            field.SetValue(ca, control);
            Assert.Equal("1", ca.DataVerify("signed data", "", "p7", 0, "", 0, 0));
            Assert.Equal("0", ca.DataVerify("other data", "", "p7", 0, "", 0, 0));
        }

        /// <summary>Stands in for HEBCA's certificate manager: a certificate only accepts signatures it made ("cert:text").</summary>
        private class HebcaCertMgr
        {
            public HebcaCert SelectSignCert() { return new HebcaCert { B64 = "local" }; }
            public HebcaCert CreateCertFromB64(string b64) { return new HebcaCert { B64 = b64 }; }
        }

        private class HebcaCert
        {
            public string B64;
            public void VerifySignatureText(string text, string signature, int flag) { if (signature != B64 + ":" + text) throw new Exception("verify failed"); }
        }

        [Fact]
        public void HEBCA_DataVerify_ChecksWithTheSignersCertificate()
        {
            CABase ca = AlvoRioCA.GetCAInstance(26);
            ca.GetType().GetField("g_clsHEBCA", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(ca, new HebcaCertMgr());
            Assert.Equal("1", ca.DataVerify("data", "signer", "signer:data", 0, "", 0, 0));
            Assert.Equal("0", ca.DataVerify("data", "signer", "local:data", 0, "", 0, 0));
        }

        /// <summary>Stands in for VALTAFEN's control: a key holding one certificate, its list ending in the entry separator.</summary>
        private class OneEntryUserList
        {
            public string SOF_GetUserList() { return "name||c1&&&"; }
            public string SOF_ExportUserCert(string id) { return "cert of " + id; }
        }

        [Fact]
        public void VALTAFEN_CertInit_OfOneEntryEndingInTheSeparator_UsesThatEntry()
        {
            CABase ca = AlvoRioCA.GetCAInstance(30);
            ca.GetType().GetField("g_clsVALTAFEN", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(ca, new OneEntryUserList());
            Assert.Equal(1, ca.CertInit(0, "", ""));
            Assert.Equal("cert of c1", ca.GetCertConext());
        }

        [Fact]
        public void JALVONEX_DataVerifyOnServer_WithoutItsVerifyServer_PassesNothing()
        {
            CABase ca = AlvoRioCA.GetCAInstance(59);
            Assert.ThrowsAny<Exception>(() => ca.DataVerifyOnServer("signed data", "cert", "p7"));
        }

        [Fact]
        public void HashFile_IsTheFilesSha1()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "投标文件");
            string expected = string.Concat(SHA1.Create().ComputeHash(File.ReadAllBytes(file)).Select(b => b.ToString("x2")));
            Assert.Equal(expected, AlvoRioCA.HashFile(file));
            File.Delete(file);
        }

        [Fact]
        public void ManagedPaths_OfTheDefaultProvider()
        {
            // Type 0 takes the default provider without running its CAInit.
            Assert.Equal(1, AlvoRioCA.CAInit(0));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", AlvoRioCA.EPMakeMD5("abc"));

            string raw = AlvoRioCA.GetCurrentMachineKey2();
            Assert.StartsWith(AlvoRioCA.GetMACAddr() + "&", raw);
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(raw)).Select(b => b.ToString("x2")));
            Assert.Equal(md5, AlvoRioCA.GetCurrentMachineKey());
        }
    }
}
