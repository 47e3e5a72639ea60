/*
 * Encrypts a string with DES under a key and IV fixed in the code and returns it as uppercase hex;
 * DesDecrypt reverses this. Text is converted with Encoding.Default in both directions, so a round
 * trip restores the text only when both sides share the same default code page. The key and IV
 * arrays in the two methods must stay identical.
 */
using System;
using System.Data;

using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_Encrypt
    {
        public DB_Encrypt()
        { }

        #region 字符串加密／解密方法
        public string DesEncrypt(string pToEncrypt)
        {
            // DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so the output is
            // whole 8-byte blocks: a 3-byte input gives one block, which is 16 hex characters.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            byte[] rgbKey = { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] rgbIV = { 8, 7, 6, 5, 4, 3, 2, 1 };
            des.Key = rgbKey;
            des.IV = rgbIV;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block; without it the output would lack its
            // final block.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Two uppercase hex digits per byte, e.g. byte 10 becomes 0A.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }
        //des密钥对
        public string DesDecrypt(string pToDecrypt)
        {
            byte[] rgbKey = { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] rgbIV = { 8, 7, 6, 5, 4, 3, 2, 1 };
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            // Every two characters form one byte. An odd trailing character is ignored, and
            // non-hex text makes Convert.ToInt32 throw a FormatException.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            DES.Key = rgbKey;
            DES.IV = rgbIV;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Flushing checks and strips the padding, so input that DesEncrypt did not produce
            // usually fails here with a CryptographicException.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            return Encoding.Default.GetString(ms.ToArray());
        }




        #endregion 字符串加密／解密方法


    }
}
