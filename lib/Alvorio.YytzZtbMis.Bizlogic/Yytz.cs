// Own code no part holds (the expert-appointment (Yytz) business library), written from 011's calls:
// its status codes and the decryption of the expert fields it stores encrypted.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.YytzZtbMis.Bizlogic.Yytz
{
    public class Common
    {
        /// <summary>The notification of the experts has ended.</summary>
        public const string StatusCode_TongZhiEnd = "3";
        /// <summary>The notification ended with experts lacking.</summary>
        public const string StatusCode_PwLack = "4";

        /// <summary>
        /// The plain text of a stored expert field: AES (CBC, PKCS7) under the SHA-256 of the
        /// appSettings key "Yytz_Key", the IV in front of the cipher text, Base64. Empty stays empty.
        /// </summary>
        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["Yytz_Key"] ?? ""));
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }
    }
}
