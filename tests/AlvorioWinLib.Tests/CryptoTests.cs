using System;
using System.Security.Cryptography;
using System.Text;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.GMCryptoUti;
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Xunit;

// Test classes run one after another: under Mono, classes loading BouncyCastle and WinForms at the same
// time sometimes fail with "Method has zero rva" or bring the test host down.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AlvorioWinLib.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void Trip3DES_RoundTripsUnderItsKey_AndOtherKeysDoNotOpenIt()
        {
            Trip3DES des = new Trip3DES();
            string json = "{\"city\":\"南京\",\"code\":\"320100\"}";
            string sealedText = des.EncryptString(json, "CITY_CACHE_KEY_PLACEHOLDER");

            Assert.NotEqual(json, sealedText);
            Assert.Equal(json, new Trip3DES().DecryptString(sealedText, "CITY_CACHE_KEY_PLACEHOLDER"));
            Assert.ThrowsAny<CryptographicException>(() => new Trip3DES().DecryptString(sealedText, "PREFECTURE_CACHE_KEY_PLACEHOLDER"));
        }

        [Fact]
        public void CryptData_TimeMarkerRoundTrips_AndDeCodeLeavesPlainValuesAsTheyAre()
        {
            const string key = "BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD";
            string marker = CryptData.EncodeJson("2026-12-13 10:00:00", key);

            Assert.Equal("2026-12-13 10:00:00", CryptData.DecodeJson(marker, key));
            Assert.Equal("7", new CryptData().DeCode(CryptData.EncodeJson("7", "Bid_CA类型"), "Bid_CA类型"));
            Assert.Equal("7", new CryptData().DeCode("7", "Bid_CA类型"));
        }

        [Fact]
        public void SM2Utils_EncryptWithThePublicKey_DecryptsWithThePrivateKey()
        {
            ECKeyPairGenerator generator = new ECKeyPairGenerator();
            var curve = GMNamedCurves.GetByName("sm2p256v1");
            generator.Init(new ECKeyGenerationParameters(new ECDomainParameters(curve.Curve, curve.G, curve.N, curve.H), new SecureRandom()));
            var pair = generator.GenerateKeyPair();
            byte[] publicKey = ((ECPublicKeyParameters)pair.Public).Q.GetEncoded(false);
            byte[] privateKey = ((ECPrivateKeyParameters)pair.Private).D.ToByteArrayUnsigned();

            string cipherHex = SM2Utils.Encrypt(publicKey, Encoding.UTF8.GetBytes("访问日志★1"));

            Assert.StartsWith("04", cipherHex);
            Assert.Equal("访问日志★1", Encoding.UTF8.GetString(SM2Utils.Decrypt(privateKey, Org.BouncyCastle.Utilities.Encoders.Hex.Decode(cipherHex))));
        }
    }
}
