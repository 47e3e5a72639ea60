/*
 * Encrypts and decrypts bytes with Triple DES in CBC mode with PKCS7 padding, using a
 * caller-supplied key and a fixed IV built once in the static constructor. GetSK192 exposes a
 * fixed key for callers to pass in. Encryption returns Base64 text, while decryption takes raw
 * cipher bytes and returns UTF-8 text, so a caller must Base64-decode before calling DES3Decrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.QB.QingBiaoCommon
{
    public class TripleDES
    {
        static byte[] iv1;
        /// <summary>
        /// Runs once before first use, so every encrypt and decrypt shares the same IV. Ciphertext
        /// decrypts only with that IV and the same key.
        /// </summary>
        static TripleDES()
        {
            iv1 = TripleDES.GetIV64();
        }
        static byte[] GetIV64()
        {
            return ASCIIEncoding.UTF8.GetBytes("厦门亿点网络科技");
        }
        public static byte[] GetSK192()
        {
            return ASCIIEncoding.UTF8.GetBytes("亿点网络科技electronictngbidding");
        }


        /// <summary>
        /// 3DES encrypt
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DES3Encrypt(byte[] data, byte[] key)
        {
            MemoryStream ms = new MemoryStream();
            TripleDESCryptoServiceProvider tProvider = new TripleDESCryptoServiceProvider();

            tProvider.Mode = CipherMode.CBC;
            tProvider.Padding = PaddingMode.PKCS7;

            CryptoStream cs = new CryptoStream(ms, tProvider.CreateEncryptor(key, iv1), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            // Writes the padded final block into ms before ToArray reads it; reading first would
            // lose the last block.
            cs.FlushFinalBlock();
            byte[] desData = ms.ToArray();
            cs.Close();
            ms.Close();
            return Convert.ToBase64String(desData); //转为Base64的字符串,可以直接存储在数据库里
        }

        /// <summary>
        /// 3DES decrypt
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DES3Decrypt(byte[] data, byte[] key)
        {
            MemoryStream ms = new MemoryStream(data);
            TripleDESCryptoServiceProvider tProvider = new TripleDESCryptoServiceProvider();

            tProvider.Mode = CipherMode.CBC;
            tProvider.Padding = PaddingMode.PKCS7;

            CryptoStream cs = new CryptoStream(ms, tProvider.CreateDecryptor(key, iv1), CryptoStreamMode.Read);

            // PKCS7 padding makes the plaintext shorter than the ciphertext, so a buffer of cipher
            // length is enough. count gives the real size: 16 cipher bytes carrying 3 pad bytes
            // yield count 13.
            byte[] betData = new byte[data.Length];
            int count = cs.Read(betData, 0, betData.Length);
            return Encoding.UTF8.GetString(betData, 0, count);
        }
    }
}
