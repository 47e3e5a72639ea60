// AlvorioServiceSecurity.Auth.TokenAuth: written from its callers (CreateToken(mac, 300),
// CreateTokenEncrypt(mac, 120)). A token is "accessKey:signature:deadline", where deadline is the
// Base64 of the expiry time in Unix seconds (now + expires seconds) and signature is the Mac's
// HMAC of that deadline text.
using System;
using System.Security.Cryptography;
using System.Text;
using AlvorioServiceSecurity.Util;

namespace AlvorioServiceSecurity.Auth
{
    public static class TokenAuth
    {
        public static string CreateToken(Mac mac, int expires)
        {
            string deadline = Deadline(expires);
            return mac.AccessKey + ":" + mac.Sign(Encoding.UTF8.GetBytes(deadline)) + ":" + deadline;
        }

        /// <summary>
        /// Same token, but the part after the access key ("signature:deadline") is encrypted with
        /// AES, keyed by the SHA-256 of the secret key, so only the holder of the secret can read
        /// the expiry.
        /// </summary>
        public static string CreateTokenEncrypt(Mac mac, int expires)
        {
            string deadline = Deadline(expires);
            byte[] body = Encoding.UTF8.GetBytes(mac.Sign(Encoding.UTF8.GetBytes(deadline)) + ":" + deadline);
            using (var sha = SHA256.Create())
            using (var md5 = MD5.Create())
            using (var aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(mac.SecretKey);
                aes.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(mac.AccessKey));
                using (var encryptor = aes.CreateEncryptor())
                {
                    return mac.AccessKey + ":" + Mac.Base64Url(encryptor.TransformFinalBlock(body, 0, body.Length));
                }
            }
        }

        private static string Deadline(int expires)
        {
            long unix = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds + expires;
            return Mac.Base64Url(Encoding.UTF8.GetBytes(unix.ToString()));
        }
    }
}
