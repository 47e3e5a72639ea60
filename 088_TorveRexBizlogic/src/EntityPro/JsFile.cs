/*
 * Delegate types that JsEvents uses for handlers that must return a value to page script, unlike
 * its EventArgs events.
 */
using CefSharp.WinForms;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 文件操作相关的
    /// </summary>
    public class JsFile
    {
        /// <summary>
        /// 获取js 回传文件过滤类型的参数
        /// </summary>
        public delegate string GetFileFileter(string FileType);

        /// <summary>
        /// js 获取文件路径
        /// </summary>
        public delegate string DoUploadFile(object FileInfo, ChromiumWebBrowser web);

        public delegate object DoCheckCaInfo();
    }
}
