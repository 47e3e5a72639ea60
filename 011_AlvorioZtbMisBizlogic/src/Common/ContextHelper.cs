/*
 * Reads per-request identity and transport details from the current ASP.NET context. This covers
 * the user's OU code and display name, URL-encoded HttpOnly cookies keyed by a name plus an
 * identity, and the http or https prefix used to build URLs. The identity getters return fixed
 * status text when there is no HTTP context or no login. The cookie and protocol helpers need a
 * live HttpContext.
 */
using System;

using System.Web;

using Alvorio.ZtbMis.Bizlogic.Sys;



using Alvorio.Frame.Bizlogic.SessionOperate;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// ContextHelper 的摘要说明
    /// </summary>
    public class ContextHelper
    {
        public static string GetOUCode()
        {
            // With no HttpContext, as in service-style execution, a fixed marker text is returned
            // instead of a code.
            if(HttpContext.Current==null)
            {
                return "数据交互服务执行模式";
            }

            if (HttpContext.Current.Session["LoginID"] == null)
            {
                return "尚未登陆或初始化";
            }

            // When IsZBB holds, the value comes from OUDetail. Otherwise it comes from the OUCode
            // session entry, and Convert.ToString turns a missing entry into an empty string.
            if (DB_AllowTo.IsZBB())
            {
                return OUDetail.OUCode;
            }

            return Convert.ToString(HttpContext.Current.Session["OUCode"]);
        }

        public static string GetDisplayName()
        {
            if(HttpContext.Current==null)
            {
                return "数据交互服务执行模式";
            }

            if (HttpContext.Current.Session["LoginID"] == null)
            {
                return "尚未登陆或初始化";
            }

            // Branches the same way as GetOUCode, reading UserDetail or the DisplayName session
            // entry.
            if (DB_AllowTo.IsZBB())
            {
                return UserDetail.DisplayName;
            }

            return Convert.ToString(HttpContext.Current.Session["DisplayName"]);
        }

        #region Cookie
        /// <summary>
        /// 设置Cookie
        /// </summary>
        /// <param name="CookieName">Cookie名称</param>
        /// <param name="Identity">身份ID</param>
        /// <param name="CookieValue">Cookie值</param>
        public static  void SetCookie(string CookieName, string Identity, string CookieValue)
        {
            // The cookie name is the URL-encoded form of name_identity, and GetCookie must build
            // its key the same way to find it.
            HttpCookie cookie = new HttpCookie(HttpUtility.UrlEncode(CookieName + "_" + Identity));
            cookie.Value = HttpUtility.UrlEncode(CookieValue);
            cookie.HttpOnly = true;
            DateTime dtNow = DateTime.Now;
            // The lifetime is one day from now, in server local time.
            TimeSpan tsMinute = new TimeSpan(1, 0, 0, 0);
            cookie.Expires = dtNow + tsMinute;
            HttpContext.Current.Response.AppendCookie(cookie);
        }

        /// <summary>
        /// 获取Cookie
        /// </summary>
        /// <param name="CookieName">Cookie名称</param>
        /// <param name="Identity">身份ID</param>
        /// <returns>CookieValue</returns>
        public static  string GetCookie(string CookieName, string Identity)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[HttpUtility.UrlEncode(CookieName + "_" + Identity)];
            if (cookie != null)
            {
                return HttpUtility.UrlDecode(cookie.Value);
            }
            // A missing cookie gives an empty string, not null.
            return "";
        }
        #endregion

        /// <summary>
        /// 根据当前协议和配置文件求https协议前缀，
        /// Bid_EnableHTTPS=1强制采用https协议
        /// </summary>
        /// <returns></returns>
        public static string GetHttpProtocol()
        {

            // Because && binds tighter than ||, https is chosen when the proxy header says https
            // in any letter case, or when Bid_EnableHTTPS is "1".
            if (!String.IsNullOrEmpty(HttpContext.Current.Request.Headers.Get("X-Forwarded-Proto")) && HttpContext.Current.Request.Headers.Get("X-Forwarded-Proto").ToLower() == "https" ||
                System.Configuration.ConfigurationManager.AppSettings["Bid_EnableHTTPS"] == "1")
            {

                //如果X-Forwarded-Proto是https则直接采用
                return "https://";
            }
            else
            {
                // Only the exact value "off" yields http; any other value of the HTTPS server
                // variable yields https.
                if (HttpContext.Current.Request.ServerVariables["HTTPS"] == "off")
                {
                    return "http://";
                }
                else
                {
                    return "https://";
                }
            }
        }
    }
}
