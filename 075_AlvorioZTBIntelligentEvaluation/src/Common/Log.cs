/*
 * Appends lines to text files and swallows every exception, so logging never interrupts the caller
 * and a failed write is silently lost. Both Write overloads append a timestamped entry to a path
 * the caller supplies. The other three methods build their path under the application base
 * directory and create the folder first. All of them write with Encoding.Default.
 */
using System;
using System.Text;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class Log
    {
        #region 写日志方法
        /// <summary>
        /// 指定路径写日志
        /// </summary>
        /// <param name="message">指定的日志信息</param>
        /// <param name="path">日志路径</param>
        public static void Write(string path, string message)
        {
            try
            {
                // Each entry is prefixed with the local time as yyyy-MM-dd HH:mm:ss plus a colon,
                // with no space before the message.
                System.IO.File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:") + message + Environment.NewLine, System.Text.Encoding.Default);
            }
            catch
            { }
        }

        /// <summary>
        ///  指定路径写日志
        /// </summary>
        /// <param name="error">异常</param>
        /// <param name="path">日志路径</param>
        public static void Write(string path, Exception error)
        {
            try
            {
                // error.ToString() includes the exception type, message and stack trace, so a
                // single entry can span several lines.
                System.IO.File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:") + error.ToString() + Environment.NewLine, System.Text.Encoding.Default);
            }
            catch
            { }
        }

        public static void Write2LogFiles(String message)
        {
            try
            {
                String sBasePath = "";
                // When the base directory ends in QB\, logs go to the LogFiles folder of its
                // parent instead of a folder inside QB.
                if (AppDomain.CurrentDomain.BaseDirectory.EndsWith(@"QB\"))
                {
                    sBasePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\");
                }
                else
                {
                    sBasePath = AppDomain.CurrentDomain.BaseDirectory;
                }

                String sPath = sBasePath + "LogFiles";
                if (!System.IO.Directory.Exists(sPath)) { System.IO.Directory.CreateDirectory(sPath); }
                // There is one file per local day, named yyyy-MM-dd.log.
                System.IO.File.AppendAllText(sPath + @"\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:") + message + Environment.NewLine, System.Text.Encoding.Default);
            }
            catch
            { }
        }

        public static void Write2LogFilesNoDate(String FileName, String message)
        {
            try
            {
                // Unlike Write2LogFiles, this ignores the QB\ case and writes lines without a
                // timestamp to a file name the caller chooses.
                String sPath = AppDomain.CurrentDomain.BaseDirectory + @"\LogFiles";
                if (!System.IO.Directory.Exists(sPath)) { System.IO.Directory.CreateDirectory(sPath); }
                System.IO.File.AppendAllText(sPath + @"\" + FileName, message + Environment.NewLine, System.Text.Encoding.Default);
            }
            catch
            { }
        }

        public static void Write2DataLogFiles(String FileName, String message)
        {
            try
            {
                // Follows the same pattern as Write2LogFilesNoDate but writes into a DataFile
                // folder. FileName is used as given, so the caller also picks the extension.
                String sPath = AppDomain.CurrentDomain.BaseDirectory + @"\DataFile";
                if (!System.IO.Directory.Exists(sPath)) { System.IO.Directory.CreateDirectory(sPath); }
                System.IO.File.AppendAllText(sPath + @"\" + FileName, message + Environment.NewLine, System.Text.Encoding.Default);
            }
            catch
            { }
        }

        #endregion
    }
}
