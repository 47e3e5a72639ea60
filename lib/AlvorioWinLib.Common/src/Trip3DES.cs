using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// TripleDES with a key made from any pass phrase (missing own class, written from its callers:
    /// EncryptString/DecryptString(value, key), Base64 text). The key is the MD5 of the phrase, so
    /// any length of phrase works.
    /// </summary>
    public class Trip3DES
    {
        private readonly SymmetricAlgorithm mCSP;

        public Trip3DES()
        {
            mCSP = new TripleDESCryptoServiceProvider();
            mCSP.Mode = CipherMode.ECB;
            mCSP.Padding = PaddingMode.PKCS7;
        }

        /// <summary>加密字符串: UTF-8 text in, Base64 text out.</summary>
        public string EncryptString(string Value, string Key)
        {
            mCSP.Key = GetKey(Key);
            byte[] buffer = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(Transform(mCSP.CreateEncryptor(), buffer));
        }

        /// <summary>字符串解密: Base64 text in, UTF-8 text out.</summary>
        public string DecryptString(string Value, string Key)
        {
            mCSP.Key = GetKey(Key);
            byte[] buffer = Convert.FromBase64String(Value);
            return Encoding.UTF8.GetString(Transform(mCSP.CreateDecryptor(), buffer));
        }

        private static byte[] Transform(ICryptoTransform ct, byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write))
                {
                    cs.Write(buffer, 0, buffer.Length);
                    cs.FlushFinalBlock();
                }
                return ms.ToArray();
            }
        }

        /// <summary>The 16-byte MD5 of the phrase (a two-key TripleDES key).</summary>
        private static byte[] GetKey(string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
            }
        }
    }
}
