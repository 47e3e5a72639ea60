/*
 * Level-filtered logger that echoes each line to Trace and queues it for a single background
 * thread, which appends queued lines to a per-day file under the application base directory.
 * Callers lock the queue only to enqueue, and wake the writer through an AutoResetEvent. The
 * writer drains the queue, rolls the file into numbered .BAK copies once it passes the size limit,
 * and then blocks until woken again. All state is static and set up by the type initializer, which
 * also starts the thread on first use of the class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Alvorio.WebRequestClient.Utils
{
    public class LogUtil
    {
        //日志级别
        public enum Level { all = 0, Debug = 1, Info = 2, Warn = 3, Error = 4, off = 5 };


        private static readonly Thread WriteThread;
        private static readonly Queue<string> MsgQueue;
        private static readonly string FilePath;
        /// <summary>
        /// True while the writer is blocked or about to block on aEvent; outlog signals the event
        /// only when it is set.
        /// </summary>
        private static bool autoResetEventFlag;
        private static AutoResetEvent aEvent;
        /// <summary>
        /// Keeps the writer loop running; only the finalizer clears it.
        /// </summary>
        private static bool flag;

        /// <summary>
        /// Public and mutable: clearing LogEnable makes every log call return at once without
        /// queuing anything.
        /// </summary>
        public static bool LogEnable;
        //默认日志级别
        public static Level DefaultLevel;

        ///使用安全的类型初始化器，处理静态字段的初始化
        static LogUtil()
        {
            //创建写线程
            WriteThread = new System.Threading.Thread(new System.Threading.ThreadStart(WriteMsg));
            // As a background thread, the writer does not keep the process alive.
            WriteThread.IsBackground = true;
            //创建消息队列
            MsgQueue = new Queue<string>();
            //文件路径
            FilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\LogFiles\\ApiLog\\";
            autoResetEventFlag = false;
            aEvent = new AutoResetEvent(false);
            flag = true;
            LogEnable = true;
            DefaultLevel = Level.Debug;
            //启动线程
            WriteThread.Start();
        }

        ~LogUtil()
        {
            // Runs only if an instance of LogUtil is created and then collected. Because flag is
            // static, this stops the shared writer loop for every caller.
            flag = false;
            aEvent.Set();
        }
        /// <summary>
        /// 输出信息日志
        /// </summary>
        /// <param name="message">消息内容</param>
        public static void LogInfo(string message)
            =>
                outlog(Level.Info, message);
        public static void LogInfo(string format, params object[] input)
             =>
                 outlog(Level.Info, format, input);
        /// <summary>
        /// 输出调试日志
        /// </summary>
        /// <param name="message">消息内容</param>
        public static void LogDebug(string message)
            =>
                outlog(Level.Debug, message);
        public static void LogDebug(string format, params object[] input)
             =>
                 outlog(Level.Debug, format, input);
        /// <summary>
        /// 输出警告日志
        /// </summary>
        /// <param name="message">消息内容</param>
        public static void LogWarn(string message)
            =>
                outlog(Level.Warn, message);
        public static void LogWarn(string format, params object[] input)
             =>
                 outlog(Level.Warn, format, input);
        /// <summary>
        /// 输出错误日志
        /// </summary>
        /// <param name="message">消息内容</param>
        public static void LogError(string message)
            =>
                outlog(Level.Error, message);
        public static void LogError(string format, params object[] input)
             =>
                 outlog(Level.Error, format, input);
        /// <summary>
        /// 重载LogError
        /// </summary>
        /// <param name="e">异常示例</param>
        /// <param name="message">消息内容</param>
        public static void LogException(Exception e, string message)
        {
            if (!LogEnable)
            {
                return;
            }
            // The exception is appended after "==>" through its ToString, which includes its type,
            // message and stack trace.
            outlog(Level.Error, message + "==>" + e);
        }
        public static void LogException(Exception e, string format, params object[] input)
        {
            if (!LogEnable)
            {
                return;
            }
            // The placeholders in format must fit input, or string.Format throws FormatException
            // to the caller.
            outlog(Level.Error, string.Format(format, input) + "==>" + e);
        }

        #region private
        //仅供类内部使用
        private static void outlog(Level level, string format, params object[] input)
        {
            if (!LogEnable)
            {
                return;
            }
            outlog(level, string.Format(format, input));
        }

        private static void outlog(Level level, string message)
        {
            // Example: with DefaultLevel set to Warn (3), an Info (2) message is dropped and an
            // Error (4) message is kept. The default, Debug, lets every level except all through.
            if (!LogEnable || level < DefaultLevel)
            {
                return;
            }
            // The line already ends in CRLF and the writer uses WriteLine, so entries in the file
            // are separated by a blank line.
            string temp = string.Format("{0} {1} {2}\r\n", level, DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss"), message);
            Trace.WriteLine(temp);
            // The queue is locked because callers on any thread enqueue while the writer thread
            // dequeues.
            Monitor.Enter(MsgQueue);
            MsgQueue.Enqueue(temp);
            Monitor.Exit(MsgQueue);
            // Signals only when the writer is waiting; while the writer is draining, its inner
            // loop picks up the new line.
            if (autoResetEventFlag)
            {
                //设置读线程运行
                aEvent.Set();
            }
        }

        /// <summary>
        /// 后台线程函数,用于将消息队列中的消息写到文件中
        /// </summary>
        private static void WriteMsg()
        {
            while (flag)
            {
                if (LogEnable)
                {
                    // Cleared while draining, so outlog does not signal during this pass.
                    autoResetEventFlag = false;
                    //日志输出文件夹
                    if (!Directory.Exists(FilePath))
                    {
                        Directory.CreateDirectory(FilePath);
                    }
                    //日志输出文件
                    string filename = FilePath + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                    StreamWriter swFromFile = null;
                    try
                    {
                    swFromFile = new StreamWriter(filename, true);
                    while (MsgQueue.Count > 0)
                    {
                        //当消息队列中有消息的时候逐个将消息取出并写到文件里边
                        Monitor.Enter(MsgQueue);
                        string msg = MsgQueue.Dequeue();
                        Monitor.Exit(MsgQueue);
                        swFromFile.WriteLine(msg);
                        //日志文件大于100M备份
                        if (GetFileSize(filename) > 1024 * 100)
                        {
                            swFromFile.Flush();
                            // The writer is closed before the copy; the file is then reopened with
                            // append false to truncate it, and reopened in append mode to keep
                            // writing.
                            swFromFile.Close();
                            CopyToBak(filename);
                            swFromFile = new StreamWriter(filename, false);
                            swFromFile.Write("");//将当前日志文件置空
                            swFromFile.Flush();
                            swFromFile.Close();
                            swFromFile = new StreamWriter(filename, true);
                        }
                    }
                    swFromFile.Flush();
                    swFromFile.Close();
                    }
                    catch (IOException)
                    {
                    }
                    finally
                    {
                        swFromFile?.Dispose();
                    }
                    autoResetEventFlag = true;
                    aEvent.WaitOne();//当消息队列中没有消息时候线程阻塞
                }
                else
                {
                    // With logging disabled the writer only waits, because outlog queues nothing
                    // in that state.
                    autoResetEventFlag = true;
                    aEvent.WaitOne();//当消息队列中没有消息时候线程阻塞
                }
            }
        }

        /// <summary>
        /// 得到文件大小（单位：K）
        /// </summary>
        /// <param name="fileName">文件名（绝对路径）</param>
        /// <returns>文件大小</returns>
        private static long GetFileSize(string fileName)
        {
            long ilength = 0;
            if (File.Exists(fileName))
            {
                FileInfo fi = new FileInfo(fileName);
                // Integer division: a 1536-byte file reports 1, and a missing file reports 0.
                ilength = fi.Length / 1024;
            }
            return ilength;
        }

        /// <summary>
        /// 备份日志文件
        /// </summary>
        /// <param name="sFileName">文件名（绝对路径）</param>
        private static void CopyToBak(string sFileName)
        {
            int i = 0;
            string sBakFileName;
            // Picks the first unused number: for x.log it tries x.log.1.BAK, then x.log.2.BAK if
            // that exists, and so on.
            do
            {
                i++;
                sBakFileName = sFileName + "." + i + ".BAK";
            } while (File.Exists(sBakFileName));
            File.Copy(sFileName, sBakFileName);
        }
        #endregion
    }
}
