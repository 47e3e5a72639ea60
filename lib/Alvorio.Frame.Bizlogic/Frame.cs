// Own code no part holds (the frame's business layer), written from 011's calls.
using System;
using System.Security.Cryptography;
using System.Text;
using Alvorio.Frame.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Frame.Bizlogic
{
    /// <summary>Request and text helpers.</summary>
    public class common
    {
        public static string GetClientIp()
        {
            return NetOperate.GetClientIp();
        }

        public static string getClientMacAddress()
        {
            return NetOperate.getClientMacAddress();
        }

        /// <summary>Text made safe for a quoted SQL literal.</summary>
        public static string strReplaceSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>Decrypts text that Encrypt made with the same key (DES, key from the key text's MD5).</summary>
        public static string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                des.Key = CopyOf(hash, 0);
                des.IV = CopyOf(hash, 8);
                using (ICryptoTransform decryptor = des.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static byte[] CopyOf(byte[] source, int start)
        {
            byte[] part = new byte[8];
            Array.Copy(source, start, part, 0, 8);
            return part;
        }
    }

    public class Functions
    {
        /// <summary>Base64 of the text's UTF-8 bytes (encode true), or the text back from Base64 (false).</summary>
        public static string Base64(string text, bool encode)
        {
            if (encode) return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
            return Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
        }
    }
}
