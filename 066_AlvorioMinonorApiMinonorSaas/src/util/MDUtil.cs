/*
 * Computes an HMAC-SHA1 over UTF-8 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class MDUtil
    {
        /// <summary>
        /// Yields 20 bytes; any failure, such as a null data or key, returns an empty array instead
        /// of throwing.
        /// </summary>
        public static Byte[] hmacSha1(string data, string key)
		{
			try
			{
				UTF8Encoding encoding = new UTF8Encoding();
				HMACSHA1 hmac = new HMACSHA1(encoding.GetBytes(key));
				Byte[] result = hmac.ComputeHash(encoding.GetBytes(data));
				return result;
			}
			catch
			{
				return new Byte[0];
			}
		}
	}
}
