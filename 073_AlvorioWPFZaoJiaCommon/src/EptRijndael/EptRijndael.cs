// Own code written for the build: the price-file (.xxj) cipher that 044's UserInfoViewModel reads and writes the
// files with (no part holds it): Rijndael (AES, CBC, PKCS7) under a key made from the given key text. The key and
// IV derivation (SHA-256 of the text; the first 16 bytes of its MD5 as IV) is chosen; the callers' keys stand as
// placeholders, so files of the original program are not read by it.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.WPF.ZaoJia.Common.EptRijndael
{
    public class EptRijndael
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public EptRijndael(string keyText)
        {
            byte[] text = Encoding.UTF8.GetBytes(keyText ?? string.Empty);
            using (var sha = SHA256.Create())
                key = sha.ComputeHash(text);
            using (var md5 = MD5.Create())
                iv = md5.ComputeHash(text);
        }

        private byte[] Run(byte[] data, bool encrypt)
        {
            using (var aes = Rijndael.Create())
            using (ICryptoTransform t = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv))
                return t.TransformFinalBlock(data, 0, data.Length);
        }

        public byte[] EncryptByByte(byte[] data)
        {
            return Run(data, true);
        }

        public byte[] DecryptByByte(byte[] data)
        {
            return Run(data, false);
        }

        /// <summary>The text of a Base64 cipher text.</summary>
        public string Decrypt(string cipherText)
        {
            return Encoding.UTF8.GetString(DecryptByByte(Convert.FromBase64String(cipherText)));
        }
    }
}
