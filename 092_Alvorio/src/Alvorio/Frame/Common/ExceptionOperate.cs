/*
 * Builds a text report of an exception chain. Both overloads stamp the current time, then walk the
 * InnerException links starting below the given exception. For each one they append its message,
 * source, stack trace and target site, with CR LF inside those values replaced by "<br>". The
 * overload that takes session and request also records the session id and several request server
 * variables. It also writes each inner message into the current context's session under
 * "MsgException". A failure while building the report replaces the whole result with that
 * failure's text instead of throwing.
 */
using System.Text;
using System;
using System.Web;
using System.Web.SessionState;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// for Exception details
    /// </summary>
    public class ExceptionOperate
    {
        /// <summary>
        /// 换行符
        /// </summary>
        private const string HEX_RETURN_STR = "\r\n";

        /// <summary>
        /// 获取详细异常信息
        /// </summary>
        /// <param name="objException">错误信息</param>
        public static String GetExceptionString(Exception objException)
        {
            String strRetVal = "";
            try
            {
                StringBuilder strContent = new StringBuilder();
                // Local server time in the current culture's default format.
                strContent.Append("\r\n同时间：" + DateTime.Now.ToString() + "\r\n");

                //抛出异常的最原始的异常
                Exception objInnerException = objException.InnerException;
                // The given exception itself is not reported, only what it wraps. For A wrapping B
                // wrapping C, the loop writes B and then C; if A wraps nothing, the result holds
                // only the time line.
                while (objInnerException != null)
                {
                    //Exception object message
                    strContent.Append("\r\n异常信息：" + objInnerException.Message + "\r\n");

                    //Exception object source
                    strContent.Append("\r\n发生源文件：" + objInnerException.Source.Replace("\r\n", "<br>") + "\r\n");

                    //Exception object stack trace
                    strContent.Append("\r\n导致异常的方法：" + objInnerException.StackTrace.Replace("\r\n", "<br>") + "\r\n");

                    //Exception object target site
                    strContent.Append("\r\n堆栈信息：" + objInnerException.TargetSite.ToString().Replace("\r\n", "<br>") + "\r\n");

                    // Moves one level deeper; the loop stops at the first exception with no inner
                    // exception.
                    objInnerException = objInnerException.InnerException;
                }

                strRetVal = strContent.ToString();
            }
            catch (Exception s1)
            {
                // Also reached when objException is null, or when an inner exception has a null
                // Source, StackTrace or TargetSite. The partial report is then dropped.
                strRetVal = s1.ToString();
            }
            return strRetVal;
        }

        /// <summary>
        /// 获取详细异常信息
        /// </summary>
        /// <param name="objException">异常信息</param>
        public static String GetExceptionString(Exception objException, HttpSessionState objHTTPSessionState, HttpRequest objHTTPRequest)
        {
            String strRetVal = "";
            try
            {
                StringBuilder strContent = new StringBuilder();
                strContent.Append("\r\n同时间：" + DateTime.Now.ToString() + "\r\n");
                // A null session or request throws here and ends in the catch below. Server
                // variables that are absent come back null and add nothing to the text.
                strContent.Append("\r\nSession：" + objHTTPSessionState.SessionID + "\r\n");

                //发生异常的源IP
                strContent.Append("\r\n来源IP：" + objHTTPRequest.ServerVariables["REMOTE_ADDR"]);

                //标识
                strContent.Append("\r\n标识：" + objHTTPRequest.ServerVariables["Reporting-Policy"]);
               
                //主机
                strContent.Append("\r\n主机：" + objHTTPRequest.ServerVariables["HTTP_HOST"]);

                //引荐页
                strContent.Append("\r\n引荐：" + objHTTPRequest.ServerVariables["HTTP_REFERER"]);

                //服务器IP
                strContent.Append("\r\n本机IP：" + objHTTPRequest.ServerVariables["LOCAL_ADDR"]);

                //客户端
                strContent.Append("\r\n用户：" + objHTTPRequest.ServerVariables["HTTP_USER_AGENT"]);

                //原URL
                strContent.Append("\r\n原URL：" + objHTTPRequest.RawUrl + ";\r\nFrom：" + objHTTPRequest.UrlReferrer);

                //抛出异常的最原始的异常
                Exception objInnerException = objException.InnerException;
                // Same chain walk as the first overload, again skipping the outermost exception.
                while (objInnerException != null)
                {
                    //Exception object message
                    strContent.Append("\r\n异常信息：" + objInnerException.Message + "\r\n");
                    // Uses HttpContext.Current's session, not the objHTTPSessionState argument.
                    // Because it runs on each pass, the deepest inner message is the one left
                    // stored.
                    try
                    {
                        System.Web.HttpContext.Current.Session["MsgException"] = objInnerException.Message;
                    }
                    catch
                    {
                        // Failures such as having no current HttpContext are swallowed here, so
                        // session problems never stop the report.
                        ;
                    }
                    //Exception object source
                    strContent.Append("\r\n发生源文件：" + objInnerException.Source.Replace("\r\n", "<br>") + "\r\n");

                    //Exception object stack trace
                    strContent.Append("\r\n导致异常的方法：" + objInnerException.StackTrace.Replace("\r\n", "<br>") + "\r\n");

                    //Exception object target site
                    strContent.Append("\r\n堆栈信息：" + objInnerException.TargetSite.ToString().Replace("\r\n", "<br>") + "\r\n");

                    objInnerException = objInnerException.InnerException;
                }
                // Unlike the first overload, this report ends with an extra CR LF.
                strContent.Append("\r\n");
                strRetVal = strContent.ToString();
            }
            catch (Exception s1)
            {
                // The report built so far is discarded in favour of the caught exception's text.
                strRetVal = s1.ToString();
            }
            return strRetVal;
        }
    }
}
