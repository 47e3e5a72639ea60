/*
 * Appends log text to files under a Log folder beside the running application. Each writing path
 * resolves the same base directory: the web application root through MapPath when an HttpContext
 * exists, and otherwise Application.StartupPath. It creates that directory and its Log subfolder
 * if missing, then builds a file name from a prefix and the current date. Overloads taking a
 * string cycle or an AlvorioEnum.LogFileType choose daily or monthly files, the WithDateTime
 * variants prepend a timestamp header before delegating, and WriteLog4Net writes daily files in a
 * per-holder subfolder. FileOperate performs the actual file writes.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Web;
using log4net.Config;
using log4net;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 日志处理类
    /// </summary>
    public class LogOperate
    {
		#region WriteLog
		/// <summary>
		/// 记录日志(缺省为按年月生成日志文件)
		/// </summary>
		/// <param name="strLog">日志内容</param>
		/// <param name="cycle">日志文件后缀(按年，按年月，按年月日)[Day/Month/Year]</param>
		public static void WriteLog(string strLog, string cycle)
		{
			// An empty prefix makes the file name start directly with the year.
			WriteLog("", strLog, cycle);
		}

		/// <summary>
		/// 记录日志(缺省为按年月生成日志文件)
		/// </summary>
		/// <param name="prex">日志文件名前缀</param>
		/// <param name="strLog">日志内容</param>
		/// <param name="cycle">日志文件后缀(按年，按年月，按年月日)[Day/Month/Year]</param>
		public static void WriteLog(string prex, string strLog, string cycle)
		{ 
			string logDir;

			// HttpContext.Current is null outside a request, for example on threads not tied to
			// one or in a desktop host, so the desktop startup folder is used then.
			if (System.Web.HttpContext.Current != null)
				logDir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
			else
				logDir = Application.StartupPath;

			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			logDir = logDir + "\\Log";
			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			string fileName = "";
			// Only the exact, case-sensitive string "Day" gives a daily file, and "Month", "Year"
			// or any other value gives a monthly one. Month and day are not zero-padded, so the
			// fifth day of the third month gives a name ending in "-3-5.txt".
			if (cycle == "Day")
				fileName = prex + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt";
			else
				fileName = prex + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + ".txt";

			FileOperate.LogFileWrite(logDir + "//" + fileName, strLog);
		}

		/// <summary>
		/// 记录日志(缺省为按年月生成日志文件)
		/// </summary>
		/// <param name="strLog">日志内容</param>
		/// <param name="logtype">日志文件后缀(按年，按年月，按年月日)[AlvorioEnum.LogFileType.LogDay/LogFileType.LogMonth/LogFileType.LogYear]</param>
		public static void WriteLog(string strLog, AlvorioEnum.LogFileType logtype)
		{
			WriteLog("", strLog, logtype);
		}

		/// <summary>
		/// 记录日志(缺省为按年月生成日志文件)
		/// </summary>
		/// <param name="prex">日志文件名前缀</param>
		/// <param name="strLog">日志内容</param>
		/// <param name="logtype">日志文件后缀(按年，按年月，按年月日)[AlvorioEnum.LogFileType.LogDay/LogFileType.LogMonth/LogFileType.LogYear]</param>
		public static void WriteLog(string prex, string strLog, AlvorioEnum.LogFileType logtype)
		{ 
			string logDir;

			if (System.Web.HttpContext.Current != null)
				logDir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
			else
				logDir = Application.StartupPath;

			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			logDir = logDir + "\\Log";
			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			string fileName = "";
			// Only LogDay gives a daily file. LogMonth, LogYear and any other value get the
			// monthly name, as in the string overload.
			if (logtype == AlvorioEnum.LogFileType.LogDay)
				fileName = prex + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt";
			else
				fileName = prex + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + ".txt";

			FileOperate.LogFileWrite(logDir + "//" + fileName, strLog);
		}

		/// <summary>
		/// 使用Log4Net记录错误信息[持有者为默认]
		/// </summary>
		/// <param name="strLog">日志内容</param>
		public static void WriteLog4Net(string strLog)
		{
			// Entries with no holder go to the Default subfolder.
			WriteLog4Net(strLog, "Default");
		}

		/// <summary>
		/// 使用Log4Net记录错误信息
		/// </summary>
		/// <param name="strLog">日志内容</param>
		/// <param name="HolderName">持有者</param>
		public static void WriteLog4Net(string strLog, string HolderName)
		{           
			string logDir;
			if (System.Web.HttpContext.Current != null)
				logDir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
			else
				logDir = Application.StartupPath;

			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			logDir = logDir + "\\Log";
			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			//创建log4net 日志记录放置目录
			logDir = logDir + @"\logs\" + HolderName;
			// HolderName becomes a folder under Log\logs, so each holder gets its own set of daily
			// files. An empty holder writes straight into Log\logs.
			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			string fileName = "";
			// This path always uses a daily file and never adds a prefix.
			fileName = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt";

			string LogFileName = logDir + "/" +fileName;

			//消息
			string LogString = "------------------" + DateTime.Now.ToString() + "------------------" + "\r\n" + strLog + "\r\n";
            
			// Unlike the WriteLog overloads, this writes through FileOperate.LogFileWriteWithLock,
			// and the timestamp header is built here rather than by the caller.
			FileOperate.LogFileWriteWithLock(LogFileName,LogString);
        }
		#endregion

		#region 类型记录日志
		/// <summary>
		/// 记录日志[按月生成日志文件][日志中不保存时间]
		/// </summary>
		/// <param name="strLog">错误消息</param>
		public static void WriteLog(string strLog)
		{
            // A missing or different "Log4Net" app setting is not "1", so monthly files are used.
            // Only "1" switches to daily files, and both branches write through the plain WriteLog
            // path.
            if (ConfigurationManager.AppSettings["Log4Net"] == "1")
            {
                WriteLog(strLog, "Day");
            }
            else
			{
                WriteLog(strLog, "Month");
			}
		}

		/// <summary>
		/// 记录日志[按月生成日志文件][日志中保存时间]
		/// </summary>
		/// <param name="strLog">日志内容</param>
		public static void WriteLog_WithDateTime(string strLog)
		{
			// DateTime.Now.ToString() follows the current culture, so the header's format can vary
			// between machines. The file cycle is then chosen by the configuration check in
			// WriteLog(string).
			strLog = "------------------" + DateTime.Now.ToString() + "------------------" + "\r\n" + strLog + "\r\n";
			WriteLog(strLog);
		}

		/// <summary>
		/// 记录日志[按月生成日志文件][日志中保存时间]
		/// </summary>
		/// <param name="strLog">日志内容</param>
		/// <param name="cycle">文件生成周期 Day/Month/Year</param>
		public static void WriteLog_WithDateTime(string strLog, string cycle)
		{
			WriteLog_WithDateTime("", strLog, cycle);
		}

		/// <summary>
		/// 记录日志[按月生成日志文件][日志中保存时间]
		/// </summary>
		/// <param name="prex">文件名前缀</param>
		/// <param name="strLog">日志内容</param>
		/// <param name="cycle">文件生成周期 Day/Month/Year</param>
		public static void WriteLog_WithDateTime(string prex, string strLog, string cycle)
		{
			strLog = "------------------" + DateTime.Now.ToString() + "------------------" + "\r\n" + strLog + "\r\n";
			WriteLog(prex, strLog, cycle);
		}

		/// <summary>
		/// 记录日志[按月生成日志文件][日志中保存时间]
		/// </summary>
		/// <param name="strLog">日志内容</param>
		/// <param name="logtype">文件生成周期</param>
		public static void WriteLog_WithDateTime(string strLog, AlvorioEnum.LogFileType logtype)
		{
			WriteLog_WithDateTime("", strLog, logtype);
		}

		/// <summary>
		/// 记录日志[按月生成日志文件][日志中保存时间]
		/// </summary>
		/// <param name="prex">日志文件名前缀</param>
		/// <param name="strLog">日志内容</param>
		/// <param name="logtype">文件生成周期</param>
		public static void WriteLog_WithDateTime(string prex, string strLog, AlvorioEnum.LogFileType logtype)
		{
			strLog = "------------------" + DateTime.Now.ToString() + "------------------" + "\r\n" + strLog + "\r\n";
			WriteLog(prex, strLog, logtype);
		}

		/// <summary>
		/// 记录日志[日志指定文件]
		/// </summary>
		/// <param name="strLog">日志内容</param>
		/// <param name="FileName">日志指定文件</param>
		public static void WriteLog_ToFileName(string FileName, string strLog)
		{
			string logDir;

			// FileName is used as given, with no date or extension added, so repeated calls append
			// to the same file.
			strLog = "------------------" + DateTime.Now.ToString() + "------------------" + "\r\n" + strLog + "\r\n";

			// Outside a request this falls back to HttpRuntime.AppDomainAppPath, which is null
			// outside an ASP.NET app domain, and only then to the startup folder.
			if (System.Web.HttpContext.Current != null)
				logDir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
			else
				logDir = System.Web.HttpRuntime.AppDomainAppPath ?? Application.StartupPath;

			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			logDir = logDir + "\\Log";
			if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

			string fileName = FileName;
			FileOperate.LogFileWrite(logDir + "//" + fileName, strLog);
		}
		#endregion
	}
}
