// AlvorioServiceSecurity.Util.Mac: written from its callers (new Mac(appKey, secretBytes), then
// handed to TokenAuth): holds the access key and signs data with the secret key.
using System;
using System.Security.Cryptography;

namespace AlvorioServiceSecurity.Util
{
    public class Mac
    {
        public Mac(string accessKey, byte[] secretKey)
        {
            AccessKey = accessKey;
            SecretKey = secretKey;
        }

        public string AccessKey { get; private set; }

        public byte[] SecretKey { get; private set; }

        /// <summary>
        /// HMAC-SHA1 of the data with the secret key, as URL-safe Base64.
        /// </summary>
        public string Sign(byte[] data)
        {
            using (var hmac = new HMACSHA1(SecretKey))
            {
                return Base64Url(hmac.ComputeHash(data));
            }
        }

        internal static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_');
        }
    }
}
