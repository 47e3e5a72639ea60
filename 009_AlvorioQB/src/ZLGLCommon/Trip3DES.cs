/*
 * Encrypts and decrypts UTF-8 strings with Triple DES, producing and accepting Base64 text. Every
 * call derives the key from the given pass phrase: it hashes the phrase into 32 hex characters,
 * then Base64-decodes those into key bytes. It then configures the shared algorithm instance
 * before use, so EncryptString and DecryptString must receive the same phrase. The two 4One
 * helpers pass one fixed phrase for both directions.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace AlvorioWinLib.Common
{
    /// <summary>
    ///TripleDES这种对称加密类型主要利用加密解密共用一个密钥来实现的，也就是传说中的秘钥,密钥没什么多大要求，
    ///16、32、64、128个字节都行，只要是对称性的密钥就行。
    ///注意传过来的秘密口令不要太长了,32个字节以内
    /// </summary>
    public class Trip3DES
    {
        /// <summary>
        /// A single algorithm instance is reconfigured on every call, so one Trip3DES must not be
        /// used from two threads at once.
        /// </summary>
        SymmetricAlgorithm mCSP;
        private string mKey;
        /// <summary>
        ///构造函数，初始化相关变量，返回相关类型
        /// </summary>
        public Trip3DES()
        {
            mCSP = new TripleDESCryptoServiceProvider();
            mKey = "";
        }

        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="Value">密文字符串</param>
        /// <param name="Key">密钥</param>
        /// <returns></returns>
        public string DecryptString(string Value, string Key)
        {
            //真正的密钥
            mKey = GetMd5Str(Key);

            // All 32 hex characters are valid Base64 characters, so decoding yields 32 / 4 × 3 =
            // 24 bytes, which is a full three-key Triple DES key.
            mCSP.Key = Convert.FromBase64String(mKey);
            var vector = "tu89geji";
            mCSP.IV = Encoding.ASCII.GetBytes(vector);
            mCSP.Mode = CipherMode.ECB;
            mCSP.Padding = PaddingMode.PKCS7;
            ICryptoTransform ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);
            // Value must be Base64 text produced by EncryptString with the same phrase. Malformed
            // Base64 throws a FormatException here. A wrong key typically fails the PKCS7 padding
            // check when the final block is flushed.
            byte[] buffer = Convert.FromBase64String(Value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(buffer, 0, buffer.Length);
            // FlushFinalBlock processes the last, padded block. Without it the final bytes would
            // be missing from ms.
            cs.FlushFinalBlock();
            cs.Close();
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        ///加密字符串
        /// </summary>
        /// <param name="Value">需要加密的内容（返回的时候base64加密了一下）</param>
        /// <param name="Key">密钥</param>
        /// <returns></returns>
        public string EncryptString(string Value, string Key)
        {
            //真正的密钥
            mKey = GetMd5Str(Key);

            //选择"对称加密类型"
            mCSP.Key = Convert.FromBase64String(mKey);
            var vector = "tu89geji";
            mCSP.IV = Encoding.ASCII.GetBytes(vector);
            mCSP.Mode = CipherMode.ECB;
            mCSP.Padding = PaddingMode.PKCS7;


            ICryptoTransform ct = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
            byte[] buffer = Encoding.UTF8.GetBytes(Value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(buffer, 0, buffer.Length);
            cs.FlushFinalBlock();
            cs.Close();
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// 解密字符串（使用默认的密钥）
        /// </summary>
        /// <param name="Value">密文字符串</param>
        /// <returns></returns>
        public string DecryptString4One(string Value)
        {
            return DecryptString(Value, "SuperKey");
        }

        /// <summary>
        ///  加密字符串（使用默认的密钥）
        /// </summary>
        /// <param name="Value">需要加密的内容（返回的时候base64加密了一下）</param>
        /// <returns></returns>
        public string EncryptString4One(string Value)
        {
            return EncryptString(Value, "SuperKey");
        }

        /// <summary>
        /// KEY 规避 32 位
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string GetMd5Str(string str)
        {
            System.Security.Cryptography.MD5 oMd5 = System.Security.Cryptography.MD5.Create();
            byte[] byte1 = System.Text.Encoding.UTF8.GetBytes(str);
            // MD5 produces 16 bytes, each written as two lowercase hex digits, so the result is
            // always 32 characters long whatever the input length.
            byte[] byte2 = oMd5.ComputeHash(byte1);

            StringBuilder pwd = new StringBuilder();
            foreach (byte b in byte2)
            {
                pwd.Append(b.ToString("x2"));
            }
            return pwd.ToString();
        }
    }
}
