using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Alvorio.Minonor.Api.MinonorSaas.util;
namespace Alvorio.Minonor.Api.ztb.api.client.token
{

    /// <summary>
	/// token生成工具
	/// </summary>
	public class TokenUtils
	{

		/// <summary>
		/// appKey-appSecret映射 </summary>
		private static readonly Dictionary<string, string> authMap = new Dictionary<string, string>();

		/// <summary>
		/// 时间增长上限（分钟） </summary>
		private static int timeOutMinutes = 60;

		private static readonly string tokenSuffix = "默认密钥2";

        /// <summary>
        /// Returns the shared map itself, not a copy; keys added here are what createToken reads
        /// when no secret is passed.
        /// </summary>
        public static Dictionary<string, string> getMap()
		{
			return authMap;
		}
		/// <summary>
		/// 生成token
		/// </summary>
		/// <param name="appKey">授权账号appkey</param>
		public static string createToken(string appKey)
		{
			return createToken(appKey, null, null);
		}

		/// <summary>
		/// 生成token
		/// </summary>
		/// <param name="appKey">授权账号名</param>
		/// <param name="timeOutExt">超时扩展时间</param>
		public static string createToken(string appKey, Object timeOutExt, string paramstr)
		{
			return createToken(appKey, timeOutExt, paramstr, null);
		}
		/// <summary>
		/// 生成token
		/// </summary>
		/// <param name="appKey">授权账号名</param>
		/// <param name="timeOutExt">超时扩展时间</param>
		/// <param name="appSecret">授权密钥</param>
		public static string createToken(string appKey, Object timeOutExt, string paramstr, string appSecret)
		{
			string token = null;
			if (appSecret == null)
			{
				//若appSecret为空，查找系统默认实现的authMap
				appSecret = authMap[appKey];
			}
			//扩展时间
			int addTime = (timeOutExt == null ? TokenUtils.timeOutMinutes : (int?) timeOutExt).Value; //分钟
			// An empty secret gives a null token rather than an exception.
			if (!string.IsNullOrEmpty(appSecret))
			{
				// Expiry in seconds since 1970; with the default 60 minutes it lies 3600 seconds
				// ahead.
				String timeOut = GetCurrentTimeUnix(addTime).ToString(); //超时时间
				UTF8Encoding utf8 = new UTF8Encoding();
				string timeOut_encode = HttpUtility.UrlEncode(timeOut, utf8);
				string timeOut_base64 = Convert.ToBase64String(utf8.GetBytes(timeOut_encode));
				byte[] signature = MDUtil.hmacSha1(timeOut_base64, appSecret);
				// Swaps '+' and '/' for URL-safe characters; '=' padding stays.
				string signature_base64 = Convert.ToBase64String(signature).Replace('+', '-').Replace('/', '_');
				token = appKey + ",md5," + signature_base64 + ",md5," + timeOut_base64 + ",md5," + TokenUtils.tokenSuffix;
			}
			return token;
		}


		/// <summary>
		/// 获取当前时间戳
		/// </summary>
		/// <returns> </returns>
		public static long GetCurrentTimeUnix(double addMinutes = 5)
		{
			// Both times are UTC, so the difference matches Unix seconds.
			TimeSpan cha = (DateTime.UtcNow.AddMinutes(addMinutes) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
			long t = (long)cha.TotalSeconds;
			return t;
		}

	}

}
