using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace CertPdf.Tests
{
    /// A self-signed RSA certificate with its private key, made for a test.
    /// (Mono's X509Store gives back certificates without their private keys, so the tests decrypt with Key.)
    sealed class TestCert
    {
        public readonly X509Certificate2 Cert;

        public string PublicBase64 { get { return Convert.ToBase64String(Cert.RawData); } }

        public TestCert(string cn)
        {
            var random = new SecureRandom();
            var gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(random, 1024));
            AsymmetricCipherKeyPair kp = gen.GenerateKeyPair();

            var cg = new X509V3CertificateGenerator();
            var name = new X509Name("CN=" + cn);
            cg.SetSerialNumber(BigInteger.ProbablePrime(64, random));
            cg.SetIssuerDN(name);
            cg.SetSubjectDN(name);
            cg.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            cg.SetNotAfter(DateTime.UtcNow.AddDays(30));
            cg.SetPublicKey(kp.Public);
            Org.BouncyCastle.X509.X509Certificate bc = cg.Generate(new Asn1SignatureFactory("SHA256WITHRSA", kp.Private, random));

            Pkcs12Store p12 = new Pkcs12StoreBuilder().Build();
            p12.SetKeyEntry(cn, new AsymmetricKeyEntry(kp.Private), new[] { new X509CertificateEntry(bc) });
            var ms = new MemoryStream();
            p12.Save(ms, "pw".ToCharArray(), random);

            Cert = new X509Certificate2(ms.ToArray(), "pw", X509KeyStorageFlags.Exportable);
        }

        public string Decrypt(string base64)
        {
            var rsa = (System.Security.Cryptography.RSACryptoServiceProvider)Cert.PrivateKey;
            return System.Text.Encoding.Default.GetString(rsa.Decrypt(Convert.FromBase64String(base64), false));
        }
    }
}
