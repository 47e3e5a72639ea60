/*
 * Routes log text to a sink that can be swapped: a no-op by default, or whatever Init receives.
 * AddLog and AddLogException put the calling method's name, read from the stack, in brackets
 * before each message and end it with a CRLF. A private path can instead point the sink at an
 * in-memory queue and later print the queued lines through a given method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace alnedor.Business
{
    /// <summary>
    /// 日志工具类
    /// </summary>
    public class LogInternal
    {
        public delegate void WriteLogMethod(string str);
        /// <summary>
        /// Static, so one sink is shared by all callers; the static constructor, Init and
        /// InitLogQueue each assign only a non-null delegate.
        /// </summary>
        static WriteLogMethod writeLogMethod;
        /// <summary>
        /// Used only by the queue path; it is created by InitLogQueue or by the first queued
        /// message.
        /// </summary>
        static Queue<string> logque;
        static LogInternal()
        {
            if (writeLogMethod == null)
                writeLogMethod = new WriteLogMethod(WriteLogEmpty);
        }

        /// <summary>
        /// 不输出日志
        /// </summary>
        /// <param name="log"></param>
        internal static void WriteLogEmpty(string log) { }

        /// <summary>
        /// 初始化日志输出方法
        /// </summary>
        /// <param name="method"></param>
        public static void Init(WriteLogMethod method)
        {
            // A null method is ignored, so the current sink stays in place.
            if (method != null)
                writeLogMethod = method;
        }

        /// <summary>
        /// 增加日志
        /// </summary>
        /// <param name="log"></param>
        internal static void AddLog(string log)
        {
            // Frame 0 is this method, so frame 1 is its caller; a call from StartScanQRCode
            // produces a line beginning "[StartScanQRCode]".
            StackTrace ss = new StackTrace(true);
            string methodname = ss.GetFrame(1).GetMethod().Name;
            writeLogMethod("[" + methodname + "]" + log + " \r\n");
        }

        /// <summary>
        /// 增加异常日志
        /// </summary>
        /// <param name="ex"></param>
        internal static void AddLogException(Exception ex)
        {
            StackTrace ss = new StackTrace(true);
            string methodname = ss.GetFrame(1).GetMethod().Name;
            writeLogMethod("[" + methodname + "]" + ex.ToString() + " \r\n");
        }

        static void InitLogQueue()
        {
            logque = new Queue<string>();
            writeLogMethod = new WriteLogMethod(LogqueEnqueue);
        }

        static void LogqueEnqueue(string log)
        {
            if (logque == null)
                logque = new Queue<string>();
            // The queue is cleared entirely rather than trimmed, and the check runs before each
            // enqueue. It therefore holds at most 501 entries, and the 502nd call empties it and
            // leaves one.
            if (logque.Count > 500)
                logque.Clear();
            StackTrace ss = new StackTrace(true);
            string methodname = ss.GetFrame(1).GetMethod().Name;
            logque.Enqueue("[" + methodname + "]" + log + " \r\n");
        }

        static void LogquePrint(WriteLogMethod method = null)
        {
            if (method == null)
                logque.Clear();
            // The count is read before the loop, so exactly the entries present now are dequeued.
            // Three queued lines print after the header as "1 - ", "2 - " and "3 - ".
            int logcount = logque.Count;
            method("导出日志： " + logcount.ToString() + " 条");
            for (int i = 1; i <= logcount; i++)
            {
                string logtext = logque.Dequeue();
                method(i.ToString() + " - " + logtext);
            }
        }
    }
}
