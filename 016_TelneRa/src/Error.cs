/*
 * Turns exceptions and plain messages into text and appends each one to a log file under the
 * application folder. Each public ErrorMsg overload builds its text, adds extra detail only when
 * Config.IsDebug is set, and hands the text to ErrorToLog. The two exception overloads also return
 * that text to the caller. ErrorToLog flattens the message to one line and stamps it with the
 * current time. Once the file exceeds 1,000,000 bytes, it renames the old contents to a
 * timestamped copy and starts a fresh file.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace TelneRa
{
    public class Error
    {
        /// <summary>
        /// Walks the call stack as it stands at this call, with file and line data requested, and
        /// appends a "file -&gt; method [line][column]" entry for frames at index 3 and 4 only;
        /// frame 0 is this method and frame 1 the ErrorMsg that called it.
        /// </summary>
        private static string ErrMsg(System.Exception ex)
        {
            int num = 0;
            StackTrace stackTrace = new StackTrace(true);
            StackFrame stackFrame = null;
            string text = "";
            string fileName;
            for (int i = stackTrace.FrameCount; num < i; num++)
            {
                stackFrame = stackTrace.GetFrame(num);
                fileName = stackFrame.GetFileName();
                // Example: with eight frames only indices 3 and 4 pass, so at most two entries are
                // added; with four frames only index 3 is considered.
                if (num > 2 && num < 5 && fileName != "")
                {
                    text = string.Concat(new object[]
                    {
                        text, 
                        "\r\n文件 ", 
                        fileName, 
                        "-> 方法 ", 
                        stackFrame.GetMethod(), 
                        "[line ", 
                        stackFrame.GetFileLineNumber(), 
                        "][column ", 
                        stackFrame.GetFileColumnNumber(), 
                        "]"
                    });
                }
            }
            return text;
        }

        public static string ErrorMsg(System.Exception ex)
        {
            string text = "";
            text = ex.Message + "\r\n";
            if (Config.IsDebug)
            {
                text += Error.ErrMsg(ex);
            }
            Error.ErrorToLog(text);
            return text;
        }

        /// <summary>
        /// Logs the text as given and returns nothing; debug mode adds no detail here.
        /// </summary>
        public static void ErrorMsg(string strMsg)
        {
            Error.ErrorToLog(strMsg);
        }

        /// <summary>
        /// The SQL text is added only in debug mode. The returned text keeps its line breaks, but
        /// the logged copy loses them in ErrorToLog.
        /// </summary>
        public static string ErrorMsg(DataException ex, string inSQL)
        {
            string text = "";
            text = ex.Message + "\r\n";
            if (Config.IsDebug)
            {
                text += "SQL: " + inSQL + "\r\n";
            }
            Error.ErrorToLog(text);
            return text;
        }

        private static void ErrorToLog(string strError)
        {
            // Removing CR and LF keeps each message on one line, with the timestamp on the next.
            // Example: "Timeout\r\nSQL: x\r\n" is logged as "TimeoutSQL: x", then the time, then a
            // blank line from WriteLine.
            string text = strError.Replace("\n", "").Replace("\r", "") + "\n" + System.DateTime.Now.ToString() + "\r\n";
            string path = Config.AppPath + "\\Error\\errors.txt";
            // Any failure in creating the folder, rolling over or writing is caught and dropped,
            // so logging never throws to the caller and that entry is lost.
            try
            {
                if (!Directory.Exists(Config.AppPath + "\\Error"))
                {
                    Directory.CreateDirectory(Config.AppPath + "\\Error");
                }
                if (!File.Exists(path))
                {
                    File.Create(path).Close();
                }
                FileStream fileStream = File.OpenRead(path);
                // The size check uses a read handle, which is closed before the delete. The copy's
                // name is the current date and time with slashes and colons removed.
                if (fileStream.Length > 1000000L)
                {
                    string text2 = System.DateTime.Now.ToString().Replace("/", "").Replace(":", "");
                    text2 = Config.AppPath + "\\Error\\errors" + text2 + ".txt";
                    File.Copy(path, text2);
                    fileStream.Close();
                    File.Delete(path);
                    fileStream = File.Create(path);
                }
                fileStream.Close();
                // Opened in append mode with the GB2312 code page, so entries are written in that
                // encoding rather than the default.
                StreamWriter streamWriter = new StreamWriter(path, true, Encoding.GetEncoding("gb2312"));
                streamWriter.WriteLine(text);
                streamWriter.Close();
            }
            catch (System.Exception)
            {
            }
        }
    }
}
