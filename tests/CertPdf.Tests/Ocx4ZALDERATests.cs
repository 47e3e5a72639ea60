using System;
using System.IO;
using System.Text;
using System.Xml;
using Ocx4ZALDERA;
using Xunit;

namespace CertPdf.Tests
{
    public class Ocx4ZALDERATests
    {
        [Fact]
        public void MyCrypt_StringAndBytes_RoundTrip()
        {
            string cipher = MyCrypt.Encrypt("招标文件 tender 2026", "pwd-1");
            Assert.NotEqual("招标文件 tender 2026", cipher);
            Assert.Equal("招标文件 tender 2026", MyCrypt.Decrypt(cipher, "pwd-1"));

            byte[] data = Encoding.UTF8.GetBytes("bytes to hide");
            Assert.Equal(data, MyCrypt.Decrypt(MyCrypt.Encrypt(data, "k"), "k"));
        }

        [Fact]
        public void MyCrypt_WrongPassword_GivesNoText()
        {
            string cipher = MyCrypt.Encrypt("secret", "right");
            Assert.NotEqual("secret", MyCrypt.Decrypt(cipher, "wrong"));
        }

        [Fact]
        public void CertCrypt_EncryptStr_OpensWithTheCertKey()
        {
            var tc = new TestCert("CertCryptTest");
            string cipher = new CertCrypt().CertEncryptStr(tc.PublicBase64, "hello 证书");
            Assert.Equal("hello 证书", tc.Decrypt(cipher));
        }

        [Fact]
        public void CertCrypt_DecryptWithoutCertInStore_GivesNull()
        {
            var tc = new TestCert("NotInStore");
            var cc = new CertCrypt();
            Assert.Null(cc.CertDecryptStr(tc.PublicBase64, cc.CertEncryptStr(tc.PublicBase64, "x")));
        }

        [Fact]
        public void CertCrypt_DigitalEnvelopeFile_RoundTrip()
        {
            var tc = new TestCert("EnvelopeTest");
            string dir = Path.Combine(Path.GetTempPath(), "certpdf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string plain = Path.Combine(dir, "plain.txt");
            string cipher = Path.Combine(dir, "cipher.bin");
            string back = Path.Combine(dir, "back.txt");
            File.WriteAllText(plain, "投标文件内容 " + new string('a', 3000));
            var cc = new CertCrypt();

            string enc = cc.DE_Encrypt("<JR_XML><Head><OperName>DE_Encrypt</OperName></Head><Data>"
                + "<CertData>" + tc.PublicBase64 + "</CertData><PlaintextFilepath>" + plain + "</PlaintextFilepath>"
                + "<CipherFilepath>" + cipher + "</CipherFilepath><sAddi>tag1</sAddi><NeedInnerEnvelope>0</NeedInnerEnvelope>"
                + "<InnerEnvelopePWD></InnerEnvelopePWD><bShowProgress>0</bShowProgress></Data></JR_XML>");
            Assert.Equal("0", Code(enc));

            string head = cc.DE_GetHead("<JR_XML><Head><OperName>DE_GetHead</OperName></Head><Data><CipherFilepath>" + cipher + "</CipherFilepath></Data></JR_XML>");
            Assert.Equal("0", Code(head));
            var hd = new XmlDocument();
            hd.LoadXml(head);
            Assert.Equal("tag1", hd.SelectSingleNode("JR_XML/Response/sAddi").InnerText);
            Assert.Equal(tc.PublicBase64, hd.SelectSingleNode("JR_XML/Response/Cert").InnerText);
            // the envelope holds the file key, sealed with the certificate
            string key = tc.Decrypt(hd.SelectSingleNode("JR_XML/Response/Envelop").InnerText);

            string body = cc.De_DecryptBody("<JR_XML><Head><OperName>De_DecryptBody</OperName></Head><Data><CipherFilepath>" + cipher
                + "</CipherFilepath><PlaintextFilepath>" + back + "</PlaintextFilepath><PWD>" + key + "</PWD><bShowProgress>0</bShowProgress></Data></JR_XML>");
            Assert.Equal("0", Code(body));
            Assert.Equal(File.ReadAllText(plain), File.ReadAllText(back));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CertCrypt_WrongOperName_RepliesError()
        {
            string reply = new CertCrypt().De_DecryptHead("<JR_XML><Head><OperName>Other</OperName></Head><Data/></JR_XML>");
            Assert.Equal("2147549183", Code(reply));
        }

        [Fact]
        public void CertCrypt_NotAnEnvelopeFile_RepliesError()
        {
            string f = Path.GetTempFileName();
            File.WriteAllText(f, "this is not an envelope file at all");
            string reply = new CertCrypt().DE_GetHead("<JR_XML><Head><OperName>DE_GetHead</OperName></Head><Data><CipherFilepath>" + f + "</CipherFilepath></Data></JR_XML>");
            File.Delete(f);
            Assert.Equal("-2", Code(reply));
        }

        internal static string Code(string reply)
        {
            var d = new XmlDocument();
            d.LoadXml(reply);
            return d.SelectSingleNode("//Response/Code").InnerText;
        }
    }
}
