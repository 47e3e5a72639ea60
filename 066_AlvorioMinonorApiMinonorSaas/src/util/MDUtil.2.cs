/*
 * Computes an HMAC-SHA1 digest of a UTF-8 data string, keyed with a UTF-8 key string. It returns
 * the raw 20-byte hash, or an empty array if anything throws, for example on a null data or key.
 */
using System.Text;
using System.Security.Cryptography;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
    public class MDUtil
    {
        /// <summary>
        /// sha1加码
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static byte[] hmacSha1(string data, string key)
        {
            try
            {
                UTF8Encoding encoding = new UTF8Encoding();
                HMACSHA1 hmacsha1 = new HMACSHA1(encoding.GetBytes(key));
                byte[] buffer = hmacsha1.ComputeHash(encoding.GetBytes(data));
                return buffer;
            }
            catch
            {
                // Converting this empty array with Convert.ToBase64String gives an empty string,
                // so callers get an empty signature instead of an exception.
                return new byte[0];
            }
        }
    }
}
