/*
 * Formats request, reply and exception details into log messages and hands them to LogUtil, which
 * queues them for a background file writer. Every method catches and drops its own exceptions, so
 * a logging failure never reaches the HTTP call that triggered it. GetOperatorInfo adds the
 * current web user's session details when the code runs inside an ASP.NET request.
 */
using System;
using System.Text;
using System.Web;
using Alvorio.WebRequestClient.Utils;

namespace Alvorio.WebRequestClient
{
    public class LogHelper
    {
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="requestUrl">请求地址</param>
        /// <param name="requestParam">请求参数json</param>
        /// <param name="responseContent">响应内容</param>
        /// <param name="headers"></param>
        public void WriteLog(string requestUrl, string requestParam, string responseContent, string headers = "")
        {
            try
            {
                // Decoding makes form bodies readable: "a=x+y%26z" is logged as "a=x y&z". JSON
                // bodies are decoded too, so a literal '+' in them shows as a space.
                requestParam = HttpUtility.UrlDecode(requestParam);
                // The single-string LogInfo never goes through string.Format, so braces in JSON
                // parameters and replies are written as they are.
                LogUtil.LogInfo($"请求时间：{DateTime.Now},{GetOperatorInfo()}\r\n请求地址：{requestUrl},\r\n请求参数：{requestParam},\r\n请求headers：{headers},\r\n返回内容:{responseContent}");
            }
            catch
            {

            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="requestUrl">请求地址</param>
        /// <param name="requestParam">请求参数json</param>
        /// <param name="ex">异常信息</param>
        /// <param name="headers"></param>
        public void WriteLog(string requestUrl, string requestParam, Exception ex, string headers = "")
        {
            try
            {
                requestParam = HttpUtility.UrlDecode(requestParam);
                var stringBuilder = new StringBuilder();
                stringBuilder.Append("*************************************** \r\n");
                stringBuilder.AppendFormat(" 异常发生时间： {0} \r\n", DateTime.Now);
                // Only the inner exception's text appears on this line; LogException also appends
                // the whole exception after "==>".
                stringBuilder.AppendFormat(" 导致当前异常的 Exception 实例： {0} \r\n", ex.InnerException);
                stringBuilder.AppendFormat(" 导致异常的应用程序或对象的名称： {0} \r\n", ex.Source);
                stringBuilder.AppendFormat(" 引发异常的方法： {0} \r\n", ex.TargetSite);
                stringBuilder.AppendFormat(" 异常堆栈信息： {0} \r\n", ex.StackTrace);
                stringBuilder.AppendFormat(" 异常消息： {0} \r\n", ex.Message);
                stringBuilder.Append("***************************************");
                LogUtil.LogException(ex, $"{GetOperatorInfo()}\r\n请求地址：{requestUrl},\r\n请求参数：{requestParam},\r\n请求headers：{headers},\r\n{stringBuilder}");
            }
            catch
            {

            }
        }

        /// <summary>
        /// 记录请求日志
        /// </summary>
        /// <param name="requestUrl">请求地址</param>
        /// <param name="requestParam">请求参数json</param>
        /// <param name="responseContent">响应内容</param>
        /// <param name="spendTime">接口运行时间</param>
        /// <param name="headers"></param>
        public void WriteLogWithSpendTime(string requestUrl, string requestParam, string responseContent, double spendTime, string headers = "")
        {
            try
            {
                requestParam = HttpUtility.UrlDecode(requestParam);
                // spendTime is in seconds, as HttpClient passes Stopwatch.Elapsed.TotalSeconds.
                LogUtil.LogInfo($"请求时间：{DateTime.Now},耗时：{spendTime}秒{GetOperatorInfo()}\r\n请求地址：{requestUrl},\r\n请求参数：{requestParam},\r\n请求headers：{headers},\r\n返回内容:{responseContent}");
            }
            catch
            {

            }
        }

        /// <summary>
        /// 记录请求异常日志
        /// </summary>
        /// <param name="requestUrl">请求地址</param>
        /// <param name="requestParam">请求参数json</param>
        /// <param name="spendTime">接口运行时间</param>
        /// <param name="ex">异常信息</param>
        /// <param name="headers"></param>
        public void WriteLogWithSpendTime(string requestUrl, string requestParam, double spendTime, Exception ex, string headers = "")
        {
            try
            {
                requestParam = HttpUtility.UrlDecode(requestParam);
                var stringBuilder = new StringBuilder();
                stringBuilder.Append("*************************************** \r\n");
                stringBuilder.AppendFormat(" 异常发生时间： {0} \r\n", DateTime.Now);
                stringBuilder.AppendFormat(" 导致当前异常的 Exception 实例： {0} \r\n", ex.InnerException);
                stringBuilder.AppendFormat(" 导致异常的应用程序或对象的名称： {0} \r\n", ex.Source);
                stringBuilder.AppendFormat(" 引发异常的方法： {0} \r\n", ex.TargetSite);
                stringBuilder.AppendFormat(" 异常堆栈信息： {0} \r\n", ex.StackTrace);
                stringBuilder.AppendFormat(" 异常消息： {0} \r\n", ex.Message);
                stringBuilder.Append("***************************************");
                // Same block as the exception form of WriteLog, prefixed with the call time and
                // the elapsed seconds.
                LogUtil.LogException(ex, $"请求时间：{DateTime.Now},耗时：{spendTime}秒{GetOperatorInfo()}\r\n请求地址：{requestUrl},\r\n请求参数：{requestParam},\r\n请求headers：{headers},\r\n{stringBuilder}");
            }
            catch
            {

            }
        }

        /// <summary>
        /// 记录异常日志 (the static form 063 calls)
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <param name="ex">异常信息</param>
        public static void Error(string message, Exception ex)
        {
            // Static, so it can be called without a LogHelper instance.
            try
            {
                LogUtil.LogException(ex, message);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取网页的基本信息
        /// </summary>
        /// <returns></returns>
        public string GetOperatorInfo()
        {
            var strOperatorInfo = "";
            try
            {
                // HttpContext.Current is null outside an ASP.NET request, which leaves the result
                // empty.
                var context = HttpContext.Current;
                if (context != null)
                {
                    // If the request has no session state, Session is null and the resulting
                    // NullReferenceException is swallowed, so the result stays empty. Missing
                    // session keys print as empty text.
                    strOperatorInfo = $"\r\n姓名：{context.Session["DisplayName"]};唯一标识：{context.Session["UserGuid"]}";
                    strOperatorInfo += $"\r\nIP：{context.Session["UserIP"]};MAC地址：{context.Session["UserMacAddress"]}";
                }

            }
            catch
            {
            }
            return strOperatorInfo;
        }
    }
}
