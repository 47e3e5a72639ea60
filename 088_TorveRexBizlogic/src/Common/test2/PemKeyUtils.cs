// Written for TorveRex.Bizlogic: turns an RSA private key given as text (PEM, or the bare
// Base64 of a PKCS#1 or PKCS#8 key) into an RSACryptoServiceProvider, through the served
// BouncyCastle. LicenseHelper encrypts its licence challenge with it.
using System;
using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace TorveRex.Bizlogic.Common.test2
{
    public static class PemKeyUtils
    {
        public static RSACryptoServiceProvider GetRSAProviderFromstr(string privateKey)
        {
            RsaPrivateCrtKeyParameters key;
            string text = (privateKey ?? "").Trim();
            if (text.StartsWith("-----"))
            {
                object pem = new PemReader(new StringReader(text)).ReadObject();
                key = (pem as AsymmetricCipherKeyPair)?.Private as RsaPrivateCrtKeyParameters ?? pem as RsaPrivateCrtKeyParameters;
            }
            else
            {
                byte[] der = Convert.FromBase64String(text);
                try
                {
                    key = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(der);
                }
                catch (Exception)
                {
                    RsaPrivateKeyStructure rsa = RsaPrivateKeyStructure.GetInstance(der);
                    key = new RsaPrivateCrtKeyParameters(rsa.Modulus, rsa.PublicExponent, rsa.PrivateExponent,
                        rsa.Prime1, rsa.Prime2, rsa.Exponent1, rsa.Exponent2, rsa.Coefficient);
                }
            }
            if (key == null)
            {
                throw new CryptographicException("不是RSA私钥");
            }
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.ImportParameters(DotNetUtilities.ToRSAParameters(key));
            return provider;
        }
    }
}
