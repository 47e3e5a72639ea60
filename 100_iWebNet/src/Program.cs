using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Security;
namespace iWebNet
{
    class Program
    {
        static System.Threading.Mutex mutex;

        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // Logging is set up first so that parsing and startup errors can already be written to
            // the log.
            InitLog4netCfg(Level.Info);

            if (args.Length > 0 && args[0].Contains("iwebaccess://"))
            {
                //去掉后面的反斜杠
                args[0] = args[0].TrimEnd(new char[] { '/' });
                string[] strs = args[0].Replace("iwebaccess://", "").Split('#');
                iWebContext.Instance.Dic_Param.Clear();
                // Without exactly one '#', no parameters are read, so the CAType check below ends
                // the process.
                if (strs.Length == 2)
                {
                    //对象分离
                    foreach (var str in strs[1].Split('&'))
                    {
                        string[] keys = str.Split('=');
                        iWebContext.Instance.Dic_Param.Add(keys[0], keys[1]);
                    }
                }
            }
            else
            {
                // Switch form, traced: /CAType A /sc gives CAType=A and sc with an empty value.
                // The value token A does not start with '/', so the loop skips it.
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].Equals("/CAType", StringComparison.OrdinalIgnoreCase))
                    {
                        iWebContext.Instance.Dic_Param.Add("CAType", args[i + 1]);
                    }
                    else if (args[i].Equals("/CAAppName", StringComparison.OrdinalIgnoreCase))
                    {
                        iWebContext.Instance.Dic_Param.Add("CAAppName", args[i + 1]);
                    }
                    else if (args[i].StartsWith("/"))
                    {
                        iWebContext.Instance.Dic_Param.Add(args[i].Substring(1), "");
                    }
                }
            }
            if (!iWebContext.Instance.Dic_Param.ContainsKey("CAType"))
            {
                return;
            }

            // Registration runs before the single-instance check, so a second launch still updates
            // the registry before it exits.
            if (iWebContext.Instance.Dic_Param.ContainsKey("sc"))
            {
                //是否安装此URL Schemes
                installURLProtocol(iWebContext.Instance.Dic_Param["CAType"]);
            }

            bool isRunning = ExistRunningInstance(iWebContext.Instance.Dic_Param["CAType"]);
            if (isRunning)
            {
                Environment.Exit(0);
                return;
            }

            UsbDeviceWatcher watcher = new UsbDeviceWatcher();
            // Each device change becomes a new long-poll message whose text is the device
            // description.
            watcher.DeviceChanged += device =>
            {
                iWebContext.Instance.myLogger.Info(String.Format("DeviceChanged={0},{1},{2};", device.Status, device.Description, device.DeviceID));
                LongPollingHub.Publish(device, device.Description);
            };
            watcher.StartWatching(2);
            iWebContext.Instance.UsbWatcher = watcher;
            var httpServer = new HttpServer();
            httpServer.Init();



            //监听输出窗体
            Application.Run();
        }



        static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Logs only once myLogger exists; InitLog4netCfg sets it at the start of Main.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            System.Exception ex = e.ExceptionObject as System.Exception;
            if (iWebContext.Instance.myLogger != null)
            {
                iWebContext.Instance.myLogger.Error("CurrentDomain_UnhandledException", ex);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (iWebContext.Instance.myLogger != null)
            {
                iWebContext.Instance.myLogger.Error("Application_OnException", e.Exception);
            }
        }

        /// <summary>
        /// 是否已经运行
        /// </summary>
        /// <param name="CAType"></param>
        /// <returns>true 已经启动，false 未启动</returns>
        private static bool ExistRunningInstance(string CAType)
        {

            // if ExistRunningInstance is true, or we are not under this user, we can't get the lock.  
            bool gotLock;
            // The mutex is kept in a static field so it lives for the whole process. Its name
            // joins the product name and CAType, so different CA types can run side by side.
            // gotLock is false when another process already owns that name.
            mutex = new System.Threading.Mutex(true, string.Format(@"{0}_{1}", System.Windows.Forms.Application.ProductName, CAType), out gotLock);
            return !gotLock;
        }
        /// <summary>
        /// 协议注册
        /// </summary>
        /// <param name="CAType"></param>
        private static void installURLProtocol(string CAType)
        {
            try
            {
                //回车+签名时,检测iwebaccess是否被注册
                string shemes = string.Format(@"iwebaccess-{0}", CAType);
                var path = Application.ExecutablePath;
                // If the scheme and its command key exist, the command is rewritten only when the
                // stored path differs, compared ignoring case, and the method returns. Otherwise
                // the keys are created from scratch.
                if (Registry.ClassesRoot.OpenSubKey(shemes) != null)
                {
                    //判断协议路径是否发生改变,改变则重写注册表,未改变则退出重写方法
                    var regKey = Registry.ClassesRoot.OpenSubKey(shemes + "\\shell\\open\\command", true);
                    if (regKey != null)
                    {
                        //获取值
                        var regValue = regKey.GetValue("").ToString();
                        var newPath = string.Format("{0} \"%1\"", path);
                        if (!regValue.Equals(newPath, StringComparison.CurrentCultureIgnoreCase))
                        {
                            //不一样需要重写值
                            regKey.SetValue("", newPath);
                        }
                        return;
                    }
                }

                // create root url and set into the registry.
                RegistryKey key = Registry.ClassesRoot.CreateSubKey(shemes);
                // The empty URL Protocol value marks the key as a URL scheme. The command "exe
                // path" "%1" hands the full URL to Main as its first argument.
                key.SetValue("", shemes + "Protocol");
                key.SetValue("URL Protocol", "");
                key.CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command").SetValue("", string.Format("{0} \"%1\"", path));
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// 日志初始化 为SDK使用
        /// </summary>
        /// <param name="level"></param>
        private static void InitLog4netCfg(Level level)
        {
            // Builds a rolling file appender and passes it to BasicConfigurator. The Iweb20Logger
            // logger is then taken from the default repository.
            Hierarchy hierarchy = (Hierarchy)LogManager.CreateRepository("Logger");
            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = "Iweb20Logger";
            appender.AppendToFile = true;
            // Together with StaticLogFileName false and the date pattern, each hour gets its own
            // file, named sign_ plus the date and hour plus .log, under logs.
            appender.File = String.Format(@"logs\sign_");
            appender.ImmediateFlush = true;
            appender.MaxSizeRollBackups = 30;
            appender.StaticLogFileName = false;
            appender.DatePattern = @"yyyyMMdd-HH\.\l\o\g";
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;
            PatternLayout layout = new PatternLayout();
            layout.ConversionPattern = "[%d] %-5p %c line:%L%n %m %n";
            layout.ActivateOptions();
            appender.Layout = layout;
            appender.Encoding = Encoding.UTF8;
            appender.ActivateOptions();
            hierarchy.Root.Level = level;
            hierarchy.Root.AddAppender(appender);
            hierarchy.Configured = true;
            log4net.Config.BasicConfigurator.Configure(appender);

            iWebContext.Instance.myLogger = LogManager.GetLogger("Iweb20Logger");
        }
    }
}
