/*
 * Appends timestamped text entries to log files, either one file per calendar day under the data
 * folder or a file the caller names. One lazily created instance holds an open stream and writer
 * for the daily file. It reuses them until the computed daily file name changes. The named-file
 * overload opens and closes its own stream on every call. Both overloads lock on the instance,
 * write UTF-16 text, and report any failure as false instead of throwing.
 */
using System;
using System.Text;

namespace PririNia.Common
{
    /**/
    /// <summary>
    /// 记录日志信息的类
    /// </summary>
    public class ClassLog
    {

        #region 根据输出目录设定Log文件路径
        /// <summary>
        /// Stream and writer for the current daily file, kept open across calls and replaced when
        /// the file name computed in WriteLog differs from m_file.
        /// </summary>
        private System.IO.FileStream m_fs;          //文件流
        private System.IO.StreamWriter m_sw;        //文件流操作类
        private string m_file;                      //当前日志文件

        /// <summary>
        /// Created on the first getInstance call; default(ClassLog) is null.
        /// </summary>
        private static ClassLog singleClassLog = default(ClassLog);

        /// <summary>
        /// Evaluated once when the instance is built, so a later change of the area read by
        /// DirHelper does not move the daily log folder.
        /// </summary>
        private string path = DirHelper.DataDir + @"\日志\";

        //获取单例对象
        public static ClassLog getInstance()
        {
            //如果没有实例化对象，则进行实例化对象
            if (singleClassLog == default(ClassLog))
            {
                singleClassLog = new ClassLog();
            }
            return singleClassLog;
        }


        private ClassLog()
        {
            // Creates the log folder up front; WriteLog checks again before each write in case the
            // folder was removed meanwhile.
            InitiaLog();
        }
        //析构函数
        ~ClassLog()
        {
            // The finalizer closes only the stream; the writer's buffer is already flushed after
            // every entry.
            if (m_fs != null)
                m_fs.Close();
        }

        /**/
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitiaLog()
        {
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
        }
        #endregion

        #region 按照文件日期写入日志
        /**/
        /// <summary>
        /// 写入信息
        /// </summary>
        /// <param name="log">日志信息文本</param>
        /// <returns>是否成功写入日志</returns>
        public bool WriteLog(string log)
        {
            lock (this)
            {

                try
                {
                    if (!System.IO.Directory.Exists(path))
                        System.IO.Directory.CreateDirectory(path);
                    // The name changes when the calendar day changes, so entries written after
                    // midnight go to a new file.
                    string logFile = path + DateTime.Now.ToString("yyyy年MM月dd日") + ".log";
                    if (m_fs != null && m_fs.CanWrite && m_file != logFile)
                    {
                        // Closing the writer also closes m_fs, which makes CanWrite false and
                        // sends the next check into reopening under the new name.
                        m_sw.Close();
                    }
                    if (m_fs == null || m_fs.CanWrite == false)
                    {
                        // FileShare.ReadWrite lets other handles read or write the same file while
                        // this one stays open.
                        m_fs = new System.IO.FileStream(logFile, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                        m_sw = new System.IO.StreamWriter(m_fs, System.Text.Encoding.Unicode);
                        m_file = logFile;
                    }
                    //定位到文件末尾
                    m_fs.Seek(0, System.IO.SeekOrigin.End);
                    //写入日志
                    m_sw.Write(m_sw.NewLine + "[" + DateTime.Now.ToString("HH时mm分ss秒") + "] --- " + log);
                    //清空缓冲区
                    m_sw.Flush();
                }
                catch
                {
                    // Any exception from folder creation, opening or writing is swallowed and
                    // reported as false.
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region 按文件路径写入信息
        /**/
        /// <summary>
        /// 写入信息
        /// </summary>
        /// <param name="filelog">日志文件</param>
        /// <param name="log">日志信息文本</param>
        /// <returns>是否成功写入日志</returns>
        public bool WriteLog(string filelog, string log)
        {
            lock (this)
            {

                try
                {
                    // For a bare drive root such as C:\ GetParent returns null; the exception from
                    // info.FullName lands in the catch and the call returns false.
                    System.IO.DirectoryInfo info = System.IO.Directory.GetParent(filelog);
                    if (!System.IO.Directory.Exists(info.FullName))
                    {
                        System.IO.Directory.CreateDirectory(info.FullName);
                    }
                    // Local stream and writer, separate from the daily-file fields, so writing to
                    // an arbitrary file leaves the kept daily stream untouched.
                    System.IO.FileStream m_fs1;          //文件流
                    System.IO.StreamWriter m_sw1;        //文件流操作类
                    // Append mode keeps any existing entries and adds this one at the end.
                    m_fs1 = new System.IO.FileStream(filelog, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                    m_sw1 = new System.IO.StreamWriter(m_fs1, System.Text.Encoding.Unicode);

                    //写入日志
                    m_sw1.Write(m_sw1.NewLine + "[" + DateTime.Now.ToString("HH时mm分ss秒") + "] --- " + log);
                    m_sw1.Flush();
                    // Closing after each entry releases the file between calls, unlike the daily
                    // overload.
                    m_sw1.Close();
                    m_fs1.Close();
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

    }
}
