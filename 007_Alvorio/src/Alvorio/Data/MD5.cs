// Named in the Alvorio.Data namespace by its callers (033, 061 ZhiLiaoSelector2, 034): the signature of the member-library links
// (GetMeterialLink: "...&t=1&p=" + MD5.Encry(param, key, StampTime)). The link's receiver checks it; its
// exact form is not in the sources, so it is chosen here: Base64 of the MD5 of the parameters, the key
// and the stamp time (yyyyMMddHHmmss), UTF-8.
using System;
using System.Text;

namespace Alvorio.Data
{
    public static class MD5
    {
        /// <summary>MD5 of the text (UTF-8) as 32 hex digits, upper case (034's bid check number; its callers lower-case it where they need).</summary>
        public static string MD5Encrypt(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

        public static string Encry(string text, string key, DateTime time)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text + key + time.ToString("yyyyMMddHHmmss")));
                return Convert.ToBase64String(hash);
            }
        }
    }
}
