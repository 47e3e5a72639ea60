// using IPCCheckServer.Common;  (a namespace declared nowhere; nothing in this file uses it)
// using IPCCheckServer.Control;  (a namespace declared nowhere; nothing in this file uses it)
using log4net;
using MessageObject.Helpers;
using System;

namespace IPCCheckServer
{
    class Program
    {
        /// <summary>
        /// Set from the DoJob instance so that the catch block, the final log line and the
        /// unhandled-exception handler all log through the job's own logger.
        /// </summary>
        static ILog loggerMain;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            // Registered before any job work, so exceptions that escape Main reach the handler
            // below.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            DoJob dj = new DoJob();
            loggerMain = dj.logger;
            try
            {
                Type t = dj.GetType();

                if (args.Length > 0)
                {
                    // The first argument names a public DoJob method, found by reflection, and the
                    // remaining arguments become its parameters: "Check 5" calls Check with "5"
                    // converted to that parameter's type.
                    System.Reflection.MethodInfo m = t.GetMethod(args[0]);
                    System.Reflection.ParameterInfo[] pram = m.GetParameters();
                    object[] pms = new object[args.Length - 1];
                    for (int i = 0; i < pram.Length; i++)
                    {
                        Type cType = pram[i].ParameterType;
                        // Only strings and value types are converted; class or interface
                        // parameters are left null in the array.
                        if (cType.Equals(typeof(string)) || (!cType.IsInterface && !cType.IsClass))
                            pms[i] = Convert.ChangeType(args[i + 1], cType);
                    }
                    m.Invoke(dj, pms);
                }
                else
                {
                    loggerMain.Error("程序没有带执行参数！");
                }

            }
            catch (Exception ex)
            {
                // Failures in the method lookup, in argument conversion or inside the invoked
                // method all land here. Keys held in dj.obj are then sent through
                // SendExceptionKeys, and a failure while sending is logged and swallowed.
                loggerMain.Error("程序执行期间发生异常：", ex);
                try
                {
                    dj.SendExceptionKeys(dj.obj);
                }
                catch (Exception exx)
                {
                    loggerMain.Error("发送key失败", exx);
                }
            }
            loggerMain.Info("程序执行完毕，结束本次执行！");
            //用崩溃的方式杀死
            ProcessState.KillProce("IPCCHECK");
            // Exit code 0 is used on both the success and the failure path, after
            // ProcessState.KillProce is called with "IPCCHECK".
            Environment.Exit(0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The exception object's full text is logged, and then the user sees a modal message
            // box.
            string errorMsg = e.ExceptionObject.ToString();
            loggerMain.Error("The xioa application meet an unhandle exception" + errorMsg);
            System.Windows.Forms.MessageBox.Show("程序发生未知异常，即将关闭。");

        }
    }
}
