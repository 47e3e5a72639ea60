/*
 * Writes messages to log4net loggers looked up by name, and records method entry and exit with the
 * calling method's type, name, description, argument values and elapsed time. Every public method
 * takes a logger name, asks LogManager for that logger on each call, and writes only if the
 * matching level is enabled. This means a disabled level costs only the lookup and the check. The
 * entry and exit methods find their caller by walking one frame up the stack, so they must be
 * called directly from the method being logged. The fixed text pieces of each message come from
 * Resources.StringLookup by number.
 */
using Alvorio.Frame.Common;
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// log4net日志操作类。
    /// logName 对应配置文件 log4net.config 中的，<logger name="Logger_Edit">
    /// </summary>
    public class AlvorioLog4Net
    {
        internal const string NamespaceName = "Alvorio.Frame.Common";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParameterString(ParameterInfo[] p)
        {
            // Starts empty, so an empty parameter array returns "". Each parameter, in order,
            // appends a lookup string, its Name, a second lookup string, its DefaultValue and a
            // closing lookup string. string.Concat on an object array turns a null DefaultValue
            // into nothing.
            string result = "";
            for (int i = 0; i < p.Length; i++)
            {
				object[] tempVar = new object[6];
				tempVar[0] = result;
				tempVar[1] = Resources.StringLookup.whypibP9yf(21602);
				tempVar[2] = p[i].Name;
				tempVar[3] = Resources.StringLookup.whypibP9yf(21612);
				tempVar[4] = p[i].DefaultValue;
				tempVar[5] = Resources.StringLookup.whypibP9yf(21620);
				result = string.Concat(tempVar);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodStart(string logName, string MethodDescCN, params object[] args)
        {
            // The logger is fetched by name on every call and not cached, so settings from
            // log4net.config decide which appenders receive the output.
            ILog log = LogManager.GetLogger(logName);

            // The stack walk and string building below run only when Debug is enabled for this
            // logger.
            if (log.IsDebugEnabled)
            {
                // Frame 0 is this method and frame 1 is its caller. NoInlining keeps this method
                // as a frame of its own, so frame 1 is the method being logged.
                MethodBase methodInfo = new StackTrace().GetFrame(1).GetMethod();
                StringBuilder sb = new StringBuilder();
                // An empty description stays empty; any other value is wrapped in two lookup
                // strings. null is not equal to "", so it is wrapped too and adds only the wrapper
                // text.
                MethodDescCN = MethodDescCN == "" ? "" : Resources.StringLookup.whypibP9yf(21626) + MethodDescCN + Resources.StringLookup.whypibP9yf(21632);
                // The format receives three values: the full name of the caller's reflected type,
                // the caller's method name and the wrapped description.
                sb.AppendFormat(Resources.StringLookup.whypibP9yf(21638), methodInfo.ReflectedType.FullName, methodInfo.Name, MethodDescCN);
                ParameterInfo[] p = methodInfo.GetParameters();
                // The header text for the argument list is added only when the caller declares
                // parameters.
                if (p.Length > 0) sb.Append(Resources.StringLookup.whypibP9yf(21674));
                // args is paired with the caller's parameters by position: args[i] is labelled
                // with the name of the i-th declared parameter. Callers must therefore pass values
                // in declaration order.
                for (int i = 0; i < args.Length; i++)
                {
                    sb.AppendFormat(Resources.StringLookup.whypibP9yf(21690), p[i].Name, StringOperate.ConvertToString(args[i]));
                }
                log.Debug(sb.ToString());
            }

            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodEnd(string logName, string MethodDescCN)
        {
            ILog log = LogManager.GetLogger(logName);

            if (log.IsDebugEnabled)
            {
                MethodBase methodInfo = new StackTrace().GetFrame(1).GetMethod();
                StringBuilder sb = new StringBuilder();
                // Same caller lookup and description wrapping as the entry log, using its own
                // lookup strings.
                MethodDescCN = MethodDescCN == "" ? "" : Resources.StringLookup.whypibP9yf(21710) + MethodDescCN + Resources.StringLookup.whypibP9yf(21716);
                sb.AppendFormat(Resources.StringLookup.whypibP9yf(21722), methodInfo.ReflectedType.FullName, methodInfo.Name, MethodDescCN);
                log.Debug(sb.ToString());
            }
            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodEnd(string logName, string MethodDescCN, TimeSpan ts)
        {
            ILog log = LogManager.GetLogger(logName);
            if (log.IsDebugEnabled)
            {
                MethodBase methodInfo = new StackTrace().GetFrame(1).GetMethod();
                StringBuilder sb = new StringBuilder();
                MethodDescCN = MethodDescCN == "" ? "" : Resources.StringLookup.whypibP9yf(21758) + MethodDescCN + Resources.StringLookup.whypibP9yf(21764);
				// The elapsed time is concatenated into the format text before the placeholders
				// are filled. For example, ts of 12.5 ms puts "12.5" between the two lookup
				// strings, then type, method and description fill the format.
				sb.AppendFormat(Resources.StringLookup.whypibP9yf(21770) + ts.TotalMilliseconds + Resources.StringLookup.whypibP9yf(21814), methodInfo.ReflectedType.FullName, methodInfo.Name, MethodDescCN);
                log.Debug(sb.ToString());
            }
            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string logName, string message)
        {
            // Debug, Error, Fatal, Info and Warn share one shape: fetch the named logger, check
            // that one level, then write the message unchanged.
            ILog log = LogManager.GetLogger(logName);
            if (log.IsDebugEnabled)
            {
                log.Debug(message);
            }
            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string logName, string message)
        {
            ILog log = LogManager.GetLogger(logName);
            if (log.IsErrorEnabled)
            {
                log.Error(message);
            }
            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(string logName, string message)
        {
            ILog log = LogManager.GetLogger(logName);
            if (log.IsFatalEnabled)
            {
                log.Fatal(message);
            }
            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string logName, string message)
        {
            ILog log = LogManager.GetLogger(logName);
            if (log.IsInfoEnabled)
            {
                log.Info(message);
            }
            log = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warn(string logName, string message)
        {
            ILog log = LogManager.GetLogger(logName);
            if (log.IsWarnEnabled)
            {
                log.Warn(message);
            }
            log = null;
        }
    }
}
