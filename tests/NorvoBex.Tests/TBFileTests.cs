using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NorvoBex;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Xunit;
using HashMode = NorvoBex.AlvorioCAType.EpCreateTBFileHashMode;

namespace NorvoBex.Tests
{
    // The bid-file members as the simulated decryption (088 SimulateDecrypt) and the area parts'
    // BiaoShuManage call them.
    public class TBFileTests
    {
        const string SectionCode = "320100-2026-JS-0815";
        const string PublicKey = "MIIBszCCAVigAwIBAgIQ投标人公钥";

        [Fact]
        public void Decrypt3DES_OpensThePublicKeyEncryptedUnderTheSectionCodesMD5()
        {
            // decryptType "3": the key is the MD5 text of the section code, of which 3DES uses 24 bytes.
            string key = ComFunction.GetMD5(SectionCode);
            TripleDES des = TripleDES.Create();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Encoding.UTF8.GetBytes(key.Substring(0, 24));
            byte[] plain = Encoding.UTF8.GetBytes(PublicKey);
            string stored = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));

            Assert.Equal(PublicKey, ComFunction.Decrypt3DES(stored, key));
            Assert.ThrowsAny<CryptographicException>(() => ComFunction.Decrypt3DES(stored, ComFunction.GetMD5("另一个标段")));
        }

        [Fact]
        public void DecryptSM4_OpensThePublicKeyEncryptedUnderTheSectionCode()
        {
            // decryptType "12": the key is the section code itself, of which SM4 uses 16 bytes.
            IBufferedCipher sm4 = new PaddedBufferedBlockCipher(new SM4Engine(), new Pkcs7Padding());
            sm4.Init(true, new KeyParameter(Encoding.UTF8.GetBytes(SectionCode.Substring(0, 16))));
            string stored = Convert.ToBase64String(sm4.DoFinal(Encoding.UTF8.GetBytes(PublicKey)));

            Assert.Equal(PublicKey, ComFunction.DecryptSM4(stored, SectionCode));
        }

        [Fact]
        public void HashFile_ByTheFilesHashType()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            try
            {
                // A file without HashType (0) is checked with the SHA1 of HashFile.
                Assert.Equal(AlvoRioCA.HashFile(file), ComFunction.HashFile(file, (HashMode)0));
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ComFunction.HashFile(file, HashMode.TBHashForCommon));
                Assert.Equal("66c7f0f462eeedd9d1f2d46bdc10e4e24167c4875cf2f7a2297da02b8f4ba8e0", ComFunction.HashFile(file, HashMode.HASHMODE_SM3));
                Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", ComFunction.HashFile(file, HashMode.myEpCreateTBFileHashModeSHA256));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GetCurrentMachineKey_ForCommonBidFiles_IsTheMachineKeyOfTheFacade()
        {
            Assert.Equal(1, AlvoRioCA.CAInit(0));
            Assert.Equal(AlvoRioCA.GetCurrentMachineKey(), AlvoRioCA.GetCurrentMachineKey(HashMode.TBHashForCommon));
            Assert.Equal(ComFunction.HashString(AlvoRioCA.GetCurrentMachineKey2()), AlvoRioCA.GetCurrentMachineKey((HashMode)0));
        }
    }
}
