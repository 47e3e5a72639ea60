#region 系统
using System;
using System.Web.UI;
#endregion
namespace Alvorio.Frame.Common
{
    #region HTML操作类
    


	/// <summary>
	/// HTML操作类
    /// </summary>
    public class HTMLOperate
    {
        #region 替换HTML
        /// <summary>
        /// 替换HTML,换行等操作.
        /// </summary> 
        /// <param name="html">HTML内容</param>
        /// <returns>替换后的内容</returns>
        public static string ReplaceHtml(string html)
        {
            // A Windows "\r\n" line ending, a lone "\n" and a lone "\r" each become one
            // "<br />" tag. The text is not HTML-encoded here, so any markup in the
            // input passes through unchanged.
            html = html.Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\r", "<br />");
            return html;
        }
        #endregion

        /// <summary>
        /// 格式化HTML
        /// <remarks>HTML编码后输出，换行和空格替换为对应的HTML代码</remarks>
        /// </summary>
        /// <param name="sValue">HTML字符串</param>
        /// <returns>返回格式化数据</returns>
        public static string FormatHTML(string sValue)
        {
            string temp;
            // Encoding runs first, so the "<br />" and "&nbsp;" added below are not escaped again.
            // This needs an active HttpContext; with no current request, HttpContext.Current is
            // null.
            temp = System.Web.HttpContext.Current.Server.HtmlEncode(sValue);
            temp = temp.Replace("\r", "<br />");
            // The pattern is the two characters backslash and "t", not a tab character. A real tab
            // is left unchanged.
            temp = temp.Replace("\\t", "&nbsp;&nbsp;&nbsp;&nbsp;");
            // Only runs of exactly five spaces are replaced, one run at a time. Ten spaces become
            // two groups of five "&nbsp;", and shorter runs stay as ordinary spaces.
            temp = temp.Replace("     ", "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
            return temp;
        }

        #region UploadPanel弹出窗口
        /// <summary>
        /// 外部UploadPanel弹窗代码
        /// </summary>
        /// <param name="UpdatePanel1">要弹窗的updatepanel</param> 
		/// <param name="scriptValue">脚本内容</param>
		public static void WriteAjaxMessage(UpdatePanel UpdatePanel1, string scriptValue)
        {
            // A fresh GUID key on every call means two calls with the same script both run, rather
            // than the second one being ignored as a duplicate key.
            ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.Page.GetType(), System.Guid.NewGuid().ToString(), scriptValue, true);
        }
        #endregion

		#region page弹出窗口

		/// <summary>
		/// 脚本消息
		/// </summary>
		/// <param name="page">页面</param>
		/// <param name="scriptValue">脚本</param>
		public static void WriteAjaxMessage(Page page, string scriptValue)
		{
			// Same as the UpdatePanel overload, but registered against the whole page.
			ScriptManager.RegisterStartupScript(page, page.GetType(), System.Guid.NewGuid().ToString(), scriptValue, true);
		}

		#endregion
	}
    #endregion
}
