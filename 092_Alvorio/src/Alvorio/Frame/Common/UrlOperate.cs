// Written from its caller FileOperate.CreatFileByByte, which maps
// GetApplicationPath() + "/Temp" after CreatRootTempFolder() has made sure that folder exists.
using System.IO;
using System.Web;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 路径操作类
    /// </summary>
    public class UrlOperate
    {
        /// <summary>
        /// 站点虚拟路径, 不带结尾的"/" (根站点为空串)
        /// </summary>
        public static string GetApplicationPath()
        {
            string appPath = HttpContext.Current.Request.ApplicationPath;
            return appPath.TrimEnd('/');
        }

        /// <summary>
        /// 创建站点根下的 Temp 文件夹
        /// </summary>
        public static void CreatRootTempFolder()
        {
            string tempPath = HttpContext.Current.Server.MapPath(GetApplicationPath() + "/Temp");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
        }
    }
}
