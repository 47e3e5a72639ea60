using Alvorio.WPF.ZaoJia.Common.Encrypt;
using Xunit;

namespace WpfCommon.Tests
{
    public class EncryptTests
    {
        [Fact]
        public void DesRoundTripsUnicodeText()
        {
            string plain = "工程造价 Project-01";
            string cipher = DES.DESEncrypt(plain);
            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, DES.DESDecrypt(cipher));
        }

        [Fact]
        public void AesRoundTripsWithTheSameKey()
        {
            AES aes = new AES { Key = "0123456789abcdef", IV = "fedcba9876543210" };
            string cipher = aes.AESEncrypt("清单计价 2026");
            Assert.Equal("清单计价 2026", new AES { Key = "0123456789abcdef", IV = "fedcba9876543210" }.AESDecrypt(cipher));
        }

        [Fact]
        public void AesWithAnotherKeyDoesNotGiveThePlainText()
        {
            string cipher = new AES { Key = "0123456789abcdef", IV = "fedcba9876543210" }.AESEncrypt("secret");
            Assert.NotEqual("secret", new AES { Key = "ffffffffffffffff", IV = "fedcba9876543210" }.AESDecrypt(cipher));
        }

        [Fact]
        public void Md5StringIsLowerHexOfTheUtf8Bytes()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Md5.Md5String("abc"));
        }

        [Fact]
        public void Md5Byte16HashesBothArraysJoined()
        {
            byte[] joined = Md5.Md5Byte16(new byte[] { 97, 98 }, new byte[] { 99 });
            Assert.Equal(Md5.Md5Byte16(new byte[] { 97, 98, 99 }), joined);
        }
    }
}
