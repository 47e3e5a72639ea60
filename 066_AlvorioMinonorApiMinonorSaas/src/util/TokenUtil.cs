/*
 * Builds a colon-separated token: app key, HMAC-SHA1 signature of an encoded timestamp, that
 * timestamp, then optional encrypted parameters.
 */
using System;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class TokenUtil
    {
        public static string createToken(string appKey, string appSecret, string @params)
		{
			if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret))
			{
				throw new ArgumentNullException("Token所需的appKey和appSecret为空");
			}
			// The timestamp is Unix seconds five minutes ahead, that is, now plus 300 seconds.
			string timestamp = getTimestamp().ToString();
			try
			{
				UTF8Encoding encoding = new UTF8Encoding();
				string timeStampEncoder = HttpUtility.UrlEncode(timestamp, encoding);
				// URL encoding leaves digits unchanged, so this is Base64 of the decimal timestamp
				// text.
				string strBase64 = Convert.ToBase64String(encoding.GetBytes(timeStampEncoder));
				Byte[] signer = MDUtil.hmacSha1(strBase64, appSecret);
				// A 20-byte HMAC gives 28 Base64 characters; + and / become - and _, but the
				// trailing = stays.
				string strSigner = Convert.ToBase64String(signer).Replace('+', '-').Replace('/', '_');
				string token = appKey + ":" + strSigner + ":" + strBase64;
				if(!string.IsNullOrEmpty(@params))
				{
					token = token + ":" + DESUtil.encrypt(@params);
				}
				return token;
			}
			catch(Exception ex)
			{
				throw new Exception("调用token具体方法报错",ex);
			}
		}
		private static long getTimestamp(double offsetMinutes = 5.0)
		{
			TimeSpan dif = DateTime.UtcNow.AddMinutes(offsetMinutes) - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			long timestamp = (long)dif.TotalSeconds;
			return timestamp;
		}
	}
}
