// Alvorio.KF11b.Bizlogic.Util.Log (own class not in the repo), written from its callers: appends a
// time-stamped line to LogFiles/<date>.log under the program folder, as the tool's other Log class
// (075's Alvorio.ZTBIntelligentEvaluation.Common.Log) does. Logging never throws.
using System;
using System.IO;
using System.Text;

namespace Alvorio.KF11b.Bizlogic.Util
{
    public class Log
    {
        public static void Write(string path, string message)
        {
            try
            {
                File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:") + message + Environment.NewLine, Encoding.Default);
            }
            catch
            {
            }
        }

        public static void Write2LogFiles(string message)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles");
                Directory.CreateDirectory(dir);
                Write(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), message);
            }
            catch
            {
            }
        }
    }
}
