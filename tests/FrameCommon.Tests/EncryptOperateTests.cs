using Alvorio.Frame.Common;
using Xunit;

namespace FrameCommon.Tests
{
    public class EncryptOperateTests
    {
        [Fact]
        public void Des_EncryptThenDecrypt_GivesTheTextBack()
        {
            string hex = EncryptOperate.Encrypt("/upload/2020/招标文件.pdf", "flowwork");
            Assert.Matches("^[0-9A-F]+$", hex);
            Assert.Equal(0, hex.Length % 16);
            Assert.Equal("/upload/2020/招标文件.pdf", EncryptOperate.Decrypt(hex, "flowwork"));
            Assert.Equal("", EncryptOperate.Decrypt("", "flowwork"));
        }

        [Fact]
        public void AuthPassword_IsTheUpperCaseMd5()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", EncryptOperate.authPassword("abc"));
        }

        [Fact]
        public void SymmKey_EncryptThenDecrypt_GivesTheTextBack()
        {
            string cipher = EncryptOperate.EncryptWithSymmKey("数据 data");
            Assert.Equal("数据 data", EncryptOperate.DecryptedDataWithSymmKey(cipher));
        }
    }
}
