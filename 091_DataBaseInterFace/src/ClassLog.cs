/*
 * Writes log text for one instance to daily files under a per-guid folder and can also forward it
 * to a callback. WriteLog is the entry point: it calls CallBack synchronously, then, when isOpen
 * is true, queues the text to the thread pool, where WriteOpLog appends it to the file. The
 * Exception overload and MethodLog only build a message and send it through WriteLog. One static
 * lock covers all instances, so file writes from any instance happen one at a time, and a failed
 * write turns off file logging for that instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace DataBaseInterFace
{
    public class ClassLog
    {
        /// <summary>
        /// Receives threadGuid and the message on the caller's thread; it runs even when isOpen is
        /// false.
        /// </summary>
        public Action<string, string> CallBack;
        private FileStream m_fs_op; //文件流 线程/业务日志
        private StreamWriter m_sw_op; //写文件流2

        /// <summary>
        /// 根据不同的线程guid写入不同的文件流
        /// </summary>
        public string threadGuid;

        /// <summary>
        /// False by default, so no text reaches disk until a caller sets it.
        /// </summary>
        public bool isOpen;

        /// <summary>
        /// 写日志 
        /// </summary>
        /// <param name="log"></param>
        public void WriteLog(string log)
        {
            if(CallBack!=null)
            {
                CallBack(threadGuid, log);
            }
            if (isOpen)
            {
                // Thread-pool items may run in any order, so entries can reach the file in a
                // different order from the calls.
                ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(logthread), log);
            }
        }
        private void logthread(object obj)
        {
            WriteOpLog((string)obj);
        }

        /// <summary>
        /// 记录错误
        /// </summary>
        /// <param name="ex"></param>
        public void WriteLog(Exception ex)
        {
            if (ex != null)
            {
                // The message and the stack trace go on separate lines of one entry.
                string log = "异常信息：" + ex.Message + Environment.NewLine + ex.StackTrace;
                WriteLog(log);
            }
        }
        /// <summary>
        /// 记录方法调用，并记录传入参数
        /// </summary>
        /// <param name="para">调用参数表</param>
        public void MethodLog(params string[] para)
        {
            try
            {
                StringBuilder buildLog = new StringBuilder();
                StackTrace st = new StackTrace();
                // Frame 0 is MethodLog itself, so frame 1 is the method that called it.
                MethodBase method = st.GetFrames()[1].GetMethod();
                buildLog.Append("开始执行方法：");
                // A constructor's name is just ".ctor", so the declaring type's assembly-qualified
                // name is logged in its place.
                if (method.Name == ".ctor")
                {
                    buildLog.Append(method.DeclaringType.AssemblyQualifiedName);
                }
                else
                {
                    buildLog.Append(method.Name);
                }
                if (para == null || para.Length == 0)
                {
                    buildLog.Append(" 无参数或未输出");
                }
                else
                {
                    buildLog.Append(" 参数：");
                    foreach (string it_s in para)
                    {
                        // Each parameter goes on its own line after the header.
                        buildLog.AppendLine();
                        buildLog.Append(it_s);
                    }
                }
                WriteLog(buildLog.ToString());
            }
            catch (Exception ex)
            {
                // Failures while building the message are logged, not thrown to the caller.
                WriteLog("记录方法调用函数异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 写日志失败时，返回false
        /// 防止失败时重复弹出提示框
        /// </summary>
        private bool hasAccess;
        string path;
        /// <summary>
        /// A null guid becomes "", so folder C:\d gives the path C:\d\Log, and guid a1 gives
        /// C:\d\Log\a1.
        /// </summary>
        public ClassLog(string folder,string _guid=null)
        {
            threadGuid = _guid;
            if(threadGuid==null)
            {
                threadGuid = "";
            }
            path = Path.Combine(folder, "Log", threadGuid);
            hasAccess = true;
        }

        ~ClassLog()
        {
            if (m_fs_op != null)
            {
                m_fs_op.Close();
            }
        }


        private static volatile object objlock = new object();

        private static ReaderWriterLockSlim LogWriteLock = new ReaderWriterLockSlim();
        /// <summary>
        /// 业务处理日志写入方法
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        private bool WriteOpLog(string log)
        {
            lock (objlock)
            {
                // Once a write has failed, each later entry for this instance is dropped, yet true
                // is still returned.
                if (!hasAccess)
                {
                    return true;
                }
                try
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // One file per day, named by the current date in yyyy-MM-dd form, is opened in
                    // append mode for each entry; FileShare.ReadWrite lets other handles keep it
                    // open at the same time.
                    using (FileStream fs = new FileStream(Path.Combine(path, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), FileMode.Append, FileAccess.Write,FileShare.ReadWrite))
                    {
                        // Each entry is UTF-8 text that starts with a newline and an
                        // hour-minute-second timestamp.
                        byte[] _byte = Encoding.UTF8.GetBytes(Environment.NewLine + "[" + DateTime.Now.ToString("HH时mm分ss秒") + "] --- " + log);
                        fs.Write(_byte, 0, _byte.Length);
                        fs.Close();
                    }

                    return true;
                }
                catch
                {
                    // Any exception, such as a directory that cannot be created, sets hasAccess to
                    // false for the life of this instance.
                    hasAccess = false;
                    return false;
                }
            }
        }
    }
}
