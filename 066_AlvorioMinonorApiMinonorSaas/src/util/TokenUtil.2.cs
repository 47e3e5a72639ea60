/*
 * Builds a token string from an app key and secret. The current UTC time plus five minutes, in
 * Unix seconds, is URL-encoded and Base64-encoded, then signed with HMAC-SHA1 through MDUtil. The
 * key, signature and encoded time are then joined with @. Any params, once passed through
 * DESUtil.encrypt, are appended after another @.
 */
using System;
using System.Text;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
    public class TokenUtil
    {
        /// <summary>
        /// token
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        public static string createToken(string appKey, string appSecret, string @params)
        {
            // Checked before any other work, so an empty key or secret fails with
            // ArgumentNullException instead of producing a token.
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret))
            {
                throw new ArgumentNullException("appKey或appSecret不能为空");
            }
            //读sn
            string sigSn = GetCurrentTimeUnix(5).ToString();
            try
            {
                //编码格式定义
                UTF8Encoding toUTF8 = new UTF8Encoding();
                //需转为utf-8编码,并且要url格式
                string toUTF8Str = System.Web.HttpUtility.UrlEncode(sigSn, toUTF8);

                //base64
                string base64Sn = Convert.ToBase64String(toUTF8.GetBytes(toUTF8Str));

                //hmac-sha1摘要
                byte[] hmacSha1 = MDUtil.hmacSha1(base64Sn, appSecret);

                //sha1摘要base64信息
                string sigHmacSha1 = Convert.ToBase64String(hmacSha1).Replace('+', '-').Replace('/', '_');

                // The result has the form key@signature@sn. The signature swaps + for - and / for
                // _ but keeps the = padding, so a 20-byte HMAC gives 28 characters ending in =,
                // and an empty HMAC gives key@@sn.
                var token = appKey + "@" + sigHmacSha1 + "@" + base64Sn;
                // Null or empty params leave the token with three parts; otherwise a fourth part
                // is added.
                if (!string.IsNullOrEmpty(@params))
                {
                    token += "@" + DESUtil.encrypt(@params);
                }
                return token;
            }
            catch (Exception e)
            {
                // Any failure in the steps above, including one from DESUtil.encrypt, is wrapped
                // here, with the original kept as InnerException.
                throw new Exception("createToken error", e);
            }
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <param name="addMinutes"></param>
        /// <returns></returns>
        private static long GetCurrentTimeUnix(double addMinutes = 5)
        {
            // Uses UtcNow so the value does not depend on the server's time zone. For example, at
            // 1,000,000 seconds after the epoch, adding 5 minutes gives 1,000,300, and the
            // fraction is truncated by the long cast.
            TimeSpan cha = (DateTime.UtcNow.AddMinutes(addMinutes) - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            long t = (long)cha.TotalSeconds;
            return t;
        }
    }
}
