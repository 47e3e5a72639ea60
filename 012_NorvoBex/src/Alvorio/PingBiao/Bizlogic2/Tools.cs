/*
 * Builds unique names and paths for temporary files, and formats a point in time as an
 * underscore-joined string. GetUniqueTempFilePath picks a folder and joins it with a name from
 * GetUniqueTempFileName. That name is the caller's prefix, a dash, a GUID with its dashes removed,
 * and the extension.
 */
using System.Web;
using System.Security.Cryptography;
using System;
using System.IO;

namespace Alvorio.PingBiao.Bizlogic2
{
	/// <summary>
	/// 业务逻辑处理类，公用的将放在这里
	/// 
	/// </summary>
	public abstract class Tools
	{
        public static string GetUniqueTempFilePath(string beginWith, string fileExtension)
        {
            string path = System.IO.Path.GetTempPath();
            // HttpContext.Current is null outside a web request, so desktop callers keep the
            // system temp folder.
            if (HttpContext.Current != null)
            {
                //如果是web程序；限定文件路径
                string webServerPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath + "\\AttachStorage\\TbFiles\\");
                // The folder is created on first use, so the returned path can be written at once.
                if (!Directory.Exists(webServerPath))
                {
                    Directory.CreateDirectory(webServerPath);
                }
                path = webServerPath;
            }
            System.Threading.Thread.Sleep(1);
            return System.IO.Path.Combine(path, GetUniqueTempFileName(beginWith, fileExtension));
        }
        /// <summary>
        /// 在tempfile的基础上，封装了自定义路径，增加、后缀名的功能
        /// </summary>
        /// <param name="beginWith"></param>
        /// <param name="fileExtension"></param>
        /// <returns></returns>
        public static string GetUniqueTempFileName(string beginWith, string fileExtension)
        {
            System.Threading.Thread.Sleep(1);
            string filename = System.Guid.NewGuid().ToString().Replace("-", "");
            // The extension is appended as given, so callers include the dot: ("tb", ".pdf") gives
            // "tb-" plus 32 hex digits plus ".pdf".
            return beginWith + "-" + filename + fileExtension;
        }
        public static string GetDateString(DateTime d)
        {
            // Fields are not zero padded, so month 3 yields "3" rather than "03", and these
            // strings do not sort in time order.
            return d.Year + "_" + d.Month + "_" + d.Day + "_" + d.Hour + "_" + d.Minute + "_" + d.Second + "_" + d.Millisecond;
        }
	}
}
