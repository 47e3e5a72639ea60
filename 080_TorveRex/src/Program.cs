/*
 * Startup and file-association code for the desktop application. Main first acts on the command
 * line. "-i" or "-u" on its own writes or removes the Windows file associations and exits. A
 * "-view:" path is handed to a running copy, and a second copy of the same executable is refused.
 * Otherwise Main installs exception and assembly-resolve handlers, may pass a project file on to
 * another installed tool, then shows the splash form and runs MainForm. Install and UnInstall
 * build registry names the same way through InsTallFile, UnInStallFile, GetProjectFilter and
 * GetProjectRegName, so keys written by one can be found and deleted by the other. DealException
 * turns unhandled errors into targeted messages or an ErrorSender dialog, and reads MainForm only
 * when it has been set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Service;
using Microsoft.Win32;
using AlvorioWinLib.Common;
using System.Threading;
using TorveRex.Bizlogic.EntityPro;
using System.Globalization;

namespace TorveRex
{
    internal static class Program
    {
        /// <summary>
        /// Maps an assembly file name such as "log4net.dll" to a full path. It is created on the
        /// first assembly-resolve request, and a non-empty entry makes
        /// CurrentDomain_AssemblyResolve load that path directly, before any of the fixed folder
        /// rules are tried.
        /// </summary>
        private static Hashtable tbl;

        /// <summary>
        /// Declared dynamic, so CurrentProjectPath, TBContext, Icon and BackColor are bound at run
        /// time, and a missing member only fails when that line runs. DealException tests it for
        /// null because an error can arrive before the main form exists.
        /// </summary>
        internal static dynamic MainForm;
        /// <summary>
        /// Show-window command values passed to ShowWindowAsync. SW_SHOWNOACTIVATE restores a
        /// window that is not maximized without activating it, and SetForegroundWindow is called
        /// afterwards to bring it to the front.
        /// </summary>
        private const int WS_SHOWNORMAL = 1;
        private const int SW_MAXIMIZE = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_MINIMIZE = 6;

        public const int AW_BLEND = 0x80000;

        /// <summary>
        /// 0x4A is the Win32 WM_COPYDATA message: the system copies the COPYDATASTRUCT payload into
        /// the receiving process, which is how a path can cross into the running copy.
        /// </summary>
        public const int WM_FILE_VIEW = 0x4A; // 用于传递文件路径

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        private static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// SendMessage is synchronous: it returns only after the target window procedure has
        /// handled the message, so the marshalled string in the structure stays valid for the whole
        /// copy.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// Sequential layout keeps the native field order dwData, cbData, lpData that WM_COPYDATA
        /// expects; reordering these fields would break the receiver.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData; // 标识符
            public int cbData;    // lpData 中数据的长度（字节）
            /// <summary>
            /// lpData is marshalled as a pointer to a null-terminated ANSI copy of the managed
            /// string for the length of the call.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }



        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // All of startup runs inside one try, so a failure at any step reaches the catch at
            // the end of Main, which logs it and shows a message. The global handlers are
            // registered only part way through, so errors in the earlier steps go to this catch
            // alone.
            try
            {
                // The "-i" switch is recognised only as the single argument. It performs the same
                // registration as a first run and exits without showing any window; the return
                // after Exit is never reached.
                if (args != null && args.Length == 1 && args[0] == "-i")
                {
                    Install();
                    System.Environment.Exit(0);
                    return;
                }
                // "-u" likewise works only as the sole argument and removes the associations
                // written by Install.
                if (args != null && args.Length == 1 && args[0] == "-u")
                {
                    UnInstall();
                    System.Environment.Exit(0);
                    return;
                }

                // Visual styles must be set before any window is created, including the
                // MsgTipsForStart dialog that ExistRunningInstance may show.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // HandleViewArgs is true only when a "-view:" path was delivered to a running
                // copy. When it is false, startup goes on with that argument still in args.
                if (HandleViewArgs(args))
                {
                    System.Environment.Exit(0);
                    return;
                }

                // When another copy of this same executable is running, this process ends and the
                // user is left with the existing window.
                if (ExistRunningInstance())
                {
                    System.Environment.Exit(0);
                    return;
                }

                //全局异常捕获
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // Runs for exceptions on non-UI threads; it cannot stop the process from
                // terminating, but DealException still logs the error and shows a message.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                // Registered before logging is configured, so assemblies requested from here on
                // can be found in the area-specific folders handled by
                // CurrentDomain_AssemblyResolve.
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

                // log4net reads its settings from the executable's own .config file, for example
                // Main.exe.config next to Main.exe.
                log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(Application.ExecutablePath + ".config"));

                Golobal.Log.Info("启动");

                // A missing HKCR key named area alias plus project description means this area has
                // never been registered, so the same Install used by "-i" runs on this first
                // start.
                if (!IsReged(BasicDB.Instance.AreaAliasName))
                {
                    Install();
                }
                // Makes sure the reader ActiveX control is registered before any form that hosts
                // it is created.
                JudgeFox();

                //获取工程文件路径
                string strFilePath = "";
                // Joins every argument that does not start with "-token" using single spaces,
                // which rebuilds a path that the shell split at its spaces. For example {"D:\My",
                // "Bid.Etbp", "-token:ab"} becomes "D:\My Bid.Etbp". A "-view:" argument is joined
                // too, which is why the file check further down excludes it.
                foreach (string item in args)
                {
                    if (!item.StartsWith("-token"))
                    {
                        strFilePath = strFilePath + item + " ";
                    }
                }
                strFilePath = strFilePath.TrimEnd(' ');
                // Normal is the open mode unless the "-epointone" branch below chooses another
                // one.
                TBContext.OCType openModel = TBContext.OCType.Normal;
                string createGuid = "";
                string zbFlie = "";
                string dbFilePath = "";



                string loginToken = string.Empty;
                // Takes the text after the first argument that starts with "-token:";
                // "-token:ab12" yields "ab12". With no such argument the token stays empty.
                foreach (string item in args)
                {
                    if (item.StartsWith("-token:"))
                    {
                        loginToken = item.Substring("-token:".Length);
                        break;
                    }
                }

                // The "-epointone" form needs at least three arguments. "-project" takes the file
                // from the third argument, and a fourth argument "-dy" switches to the filing
                // mode. "-create" reads the third, fourth and fifth arguments, so it expects five;
                // fewer raise an index error, which ends in the catch at the end of Main.
                if (args.Length > 2 && args[0].Equals("-epointone"))
                {
                    if (args[1].Equals("-project"))
                    {
                        openModel = TBContext.OCType.OneClickFile;
                        dbFilePath = args[2].TrimEnd(' ');// 直接打开模式
                        // In direct-open mode the project path replaces the string joined from all
                        // arguments.
                        strFilePath = dbFilePath;
                        if (args.Length == 4 && args[3].Equals("-dy"))
                        {
                            openModel = TBContext.OCType.OCBeiAnFile;
                        }

                    }
                    else if (args[1].Equals("-create"))
                    {
                        openModel = TBContext.OCType.OCOneClickCreate;
                        createGuid = args[2];// 直接打开模式
                        zbFlie = args[3].TrimEnd(' ');// 直接打开模式
                        dbFilePath = args[4].TrimEnd(' ');// 直接打开模式
                        // Create mode clears the path, so the tool-redirect block below is
                        // skipped, CheckExtension sees an empty extension, and MainForm gets an
                        // empty project path.
                        strFilePath = "";
                    }
                }
                // Only an existing file is checked against the installed tools; a joined string
                // that still contains "-view:" is excluded.
                if (File.Exists(strFilePath) && !strFilePath.Contains("-view:"))
                {
                    string[] tools = GetAllInstalledTools();
                    // Each installed tool can be registered under both its area-specific and its
                    // generic project description, and both point to the same database, so
                    // duplicates are removed here.
                    tools = tools.Distinct().ToArray();
                    if (tools.Length > 0)
                    {
                        // Reads the area stored in the project by unzipping it to a temporary
                        // folder. If the file cannot be read, the returned info keeps its default
                        // values.
                        BasicDB.ProjectInfo fdb = GetProjectDQInfo(strFilePath);

                        bool isOpenedOwnTool = false;
                        bool isCurrentExe = false;
                        // At most two passes over the tools: the first with isOpenedOwnTool false,
                        // the second with it true. Toggling back to false after the second pass
                        // breaks the loop. The flag is passed to GetIsSupportExe on each pass.
                        for (int i = 0; i < 2; i++)
                        {
                            foreach (string _toolDb in tools)
                            {

                                BasicDB bDB = new BasicDB(_toolDb);

                                if (bDB.GetIsSupportExe(fdb, bDB, isOpenedOwnTool))
                                {
                                    // Strips the lower-cased database tail to get the install
                                    // folder, then appends this product's main executable name.
                                    // For example "c:\t\a\basicdb\zjopengc.db3" becomes "c:\t\a\"
                                    // plus ProductMainExe. The path is lower-cased, so the
                                    // comparison with this process's path below is also done in
                                    // lower case.
                                    string strNewFilePath = _toolDb.ToLower().Replace("basicdb\\zjopengc.db3", "").Replace("basicdb\\zjopengc.accdb", "") + BasicDB.Instance.ProductMainExe;
                                    // If the supporting tool is this executable, tool selection
                                    // stops here and normal startup continues.
                                    if (strNewFilePath.ToLower() == Application.ExecutablePath.ToLower())
                                    {
                                        isCurrentExe = true;
                                        break;
                                    }
                                    // Otherwise the other tool is started with the path in quotes,
                                    // so spaces survive, and this process exits at once. Tools
                                    // later in the list are never tried.
                                    Process process = new Process();
                                    process.StartInfo.FileName = strNewFilePath;

                                    process.StartInfo.Arguments = "\"" + strFilePath + "\"";
                                    process.Start();
                                    System.Environment.Exit(0);
                                }
                            }
                            if (isCurrentExe)
                            {
                                break;
                            }
                            isOpenedOwnTool = !isOpenedOwnTool;
                            if (!isOpenedOwnTool)
                            {
                                break;
                            }
                        }
                        // Reaching this point without a match means no installed tool accepted the
                        // file: any match with another tool has already exited. The message shows
                        // the project's area, which is empty when it could not be read, and Main
                        // returns without starting the UI. When no tools are installed at all,
                        // this check is skipped entirely.
                        if (!isCurrentExe)
                        {
                            MsgBox.ShowError("此文件(" + fdb.DQInfo + ")不在本系统支持范围内，无法打开！请尝试将投标工具更新到最新版本后再尝试！");
                            return;
                        }
                    }
                }

                // The skin name is read before TBContext and the forms are created, so they can
                // pick it up.
                AppSetting.SkinName = AppSetting.ConfigGetValue("SkinName");




                // The UI culture is set before the context and forms load their resources.
                ResourceCulture.SetCurrentCulture(ResourceCulture.GetDefaultLanguageType());
                // CreateInstance runs before TBContext.Instance is read for the splash form below.
                TBContext tbcontext = TBContext.CreateInstance();
                //判断文件扩展名是否匹配
                if (!CheckExtension(strFilePath))
                {
                    System.Environment.Exit(0);
                    return;
                }

                PDFShowHelper pdfShowHelper = new PDFShowHelper();
                // The PDF service is started when either PDF open type is the browser-based one,
                // or when the configuration forces it on.
                if (pdfShowHelper.IsCefPdfType(BasicDB.Instance.OrgPdfOpenType) || pdfShowHelper.IsCefPdfType(BasicDB.Instance.BZT_PdfOpenType)
                    || BasicDB.Instance.ForceStartNancy)
                {
                    pdfShowHelper.StartService();
                }
                //国家智慧平台，将所有工程复制到智慧平台目录
                if (BasicDB.Instance.EnableNationalSupport)
                {
                    // When national-platform support is enabled, history project records are
                    // copied before any UI appears.
                    HistoryService.CopyRecordDB();
                }

                if (BasicDB.Instance.AdvancedEdition)
                {
                    //加载全局评标配置信息
                    AdvanceTBGlobalInfo.InitAdvTBGlobalInfo();
                }

                // The splash form gets the context carrying the open mode and login token. In
                // create mode the context also gets the create id, the tender file and the target
                // project path. Any dialog result other than OK ends the process.
                frmScreen screenform = TBContext.Instance.GetExtType<frmScreen>();
                tbcontext.OpenModel = openModel;
                tbcontext.LoginToken = loginToken;
                if (openModel == TBContext.OCType.OCOneClickCreate)
                {
                    tbcontext.CreateGuid = createGuid;
                    tbcontext.ZbFilePathName = zbFlie;
                    tbcontext.ProjectFilePathName = dbFilePath;
                }

                screenform.TBContext = tbcontext;
                if (screenform.ShowDialog() != DialogResult.OK)
                {
                    System.Environment.Exit(0);
                    return;
                }

                // MainForm must already hold the form at this point. Its properties are set
                // through dynamic binding before Application.Run starts the message loop on it.
                MainForm.CurrentProjectPath = strFilePath;
                MainForm.TBContext = tbcontext;
                Application.Run(MainForm);
            }
            catch (Exception ex)
            {
                // The full exception text is logged first, so the detail is kept even when the
                // user only sees a short tip.
                Golobal.Log.Error("启动出错:" + ex.ToString());

                // Errors are sorted by substrings of the message, in Chinese and in English:
                // assembly or file not found, missing field or method, type load failure, and the
                // database missing from the install folder. The database case gets the StartNoDB
                // tip, the other matches get the general Start tip, and anything else shows the
                // whole exception text.
                if (ex.Message.ToLower().Contains("未能加载文件或程序集") ||
                    ex.Message.ToLower().Contains("Field not found".ToLower()) ||
                    ex.Message.Contains("系统找不到指定的文件") ||
                    ex.Message.ToLower().Contains("Method not found".ToLower()) ||
                    ex.Message.Contains("找不到方法") ||
                    ex.Message.ToLower().Contains("Could not load type".ToLower()) || ex.Message.ToLower().Contains("安装目录下数据库不存在".ToLower()))
                {
                    if (ex.Message.Contains("安装目录下数据库不存在"))
                    {
                        new MsgTipsForStart(MsgTipsForStart.MsgType.StartNoDB).ShowDialog();

                    }
                    else
                    {
                        new MsgTipsForStart(MsgTipsForStart.MsgType.Start).ShowDialog();

                    }


                }
                else
                {
                    MsgBox.ShowError("启动出错:" + ex.ToString());
                }
            }

        }

        /// <summary>
        /// Called by the runtime when normal probing cannot find an assembly. It returns a loaded
        /// assembly from a known folder, or null to let the load fail as usual.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (tbl == null)
            {
                tbl = new Hashtable();
            }

            // Keeps the simple name before the first space, drops the trailing comma and adds
            // ".dll". For example "log4net, Version=…, Culture=neutral" gives "log4net.dll". A
            // name with no space makes IndexOf return -1, and Substring then throws.
            string dllname = args.Name.Substring(0, args.Name.IndexOf(" ")).Trim(',').Trim(' ') + ".dll";
            // Satellite resource assemblies return null at once, so the runtime falls back to the
            // default resources instead of loading a main library in their place.
            if (dllname.Contains(".resources.dll"))
            {
                return null;
            }
            string dllpath = "";
            if (tbl.ContainsKey(dllname))
            {
                dllpath = tbl[dllname].ToString();
            }
            if (!string.IsNullOrEmpty(dllpath))
            {
                return Assembly.LoadFile(dllpath);
            }
            // Matching is by substring of the full requested name. The list library, SQLite and
            // iTextSharp are loaded from the list subfolder of the area folder, and log4net from
            // the area folder itself.
            if (args.Name.Contains("Alvorio.PingBiao.QingBiao") && !args.Name.Contains("Alvorio.PingBiao.QingBiao.resources"))
            {
                return Assembly.LoadFile(Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\清单\\Alvorio.PingBiao.QingBiao.dll");
            }
            else if (args.Name.Contains("System.Data.SQLite"))
            {
                return Assembly.LoadFile(Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\清单\\System.Data.SQLite.dll");
            }
            else if (args.Name.Contains("itextsharp"))
            {
                return Assembly.LoadFile(Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\清单\\itextsharp.dll");
            }
            else if (args.Name.Contains("log4net")) //log4net
            {
                return Assembly.LoadFile(Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\log4net.dll");
            }
            else if (args.Name.Contains("CefSharp"))
            {
                // CefSharp files are looked for in the CefLib subfolder first; if the file is not
                // there, the base directory is used.
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CefLib", dllname);
                if (!System.IO.File.Exists(path))
                {
                    return Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllname));
                }
                else
                {
                    return Assembly.LoadFile(path);
                }
            }
            else
            {
                // Any other name returns null, so the original load failure is reported to the
                // caller.
                return null;
            }
        }

        private static void JudgeFox()
        {

            // The control file expected next to the executable; it is also the path a valid
            // registration must point to.
            string foxFilePath = Application.StartupPath + "\\" + "FoxitReader_AX_Pro.ocx";

            // The default value of a type library's win32 subkey holds the path of the file that
            // provides it. A missing key leaves isSucessReg false, which forces registration.
            RegistryKey k = Registry.ClassesRoot.OpenSubKey("TypeLib\\{5434C5AD-533F-4CE7-87D8-4F7EDD33F78A}\\3.0\\0\\win32");

            bool isSucessReg = false;
            if (k != null)
            {
                var m = k.GetValue("");
                if (m != null)
                {
                    // The registration counts as valid when the registered path mentions the
                    // control's file name. If a copy exists in the startup folder, the path must
                    // also equal that copy, compared without case, so a registration pointing at
                    // another folder is redone.
                    if (m.ToString().ToLower().Contains("foxitreader_ax_pro.ocx"))
                    {
                        isSucessReg = true;
                    }
                    if (File.Exists(foxFilePath))
                    {
                        if (!m.ToString().ToLower().Equals(foxFilePath.ToLower()))
                        {
                            isSucessReg = false;
                        }
                    }
                }
            }


            if (!isSucessReg)
            {
                // When the startup folder has no copy, the Windows folder is tried. If neither
                // exists, nothing is registered.
                string strWinDir = ComFunction.GetWinDir();

                if (!File.Exists(foxFilePath))
                {
                    foxFilePath = strWinDir + "\\FoxitReader_AX_Pro.ocx";
                }
                if (File.Exists(foxFilePath))
                {
                    // regsvr32 with /s registers the control silently. Startup does not wait for
                    // it to finish.
                    Process p = new Process();
                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.FileName = "Regsvr32.exe";
                    psi.Arguments = "/s \"" + foxFilePath + "\"";
                    p.StartInfo = psi;
                    p.Start();
                }
            }
        }
        /// <summary>
        /// 全局非线程异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ex"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs ex)
        {
            try
            {
                // ExceptionObject is not always an Exception. A non-exception object becomes null,
                // and the resulting failure inside DealException is swallowed by the empty catch,
                // so this handler never throws itself.
                DealException(ex.ExceptionObject as System.Exception);
            }
            catch
            {

            }

        }


        /// <summary>
        /// Turns an error message that contains a driver class id listed in the embedded OCXInfo
        /// XML into advice for the user. If the node's OCX attribute is empty, the advice says to
        /// install the driver; otherwise it says to re-register that named file. Each later node is
        /// tested against the text already replaced, and a node with no Value or OCX attribute
        /// throws.
        /// </summary>
        private static string ReplaseDriverSS(string ss)
        {
            XmlDocument xdz = new XmlDocument();
            xdz.LoadXml(Properties.Resources.OCXInfo);
            XmlNodeList lstz = xdz.SelectNodes("OCXInfo/ClassID");
            foreach (XmlNode node in lstz)
            {
                if (ss.Contains(node.Attributes["Value"].Value.ToString()))
                {
                    if (string.IsNullOrEmpty(node.Attributes["OCX"].Value.ToString()))
                    {
                        ss = "您的驱动存在问题，请安装驱动";


                    }
                    else
                    {
                        ss = "您的驱动存在问题，请重新注册" + node.Attributes["OCX"].Value.ToString();

                    }


                }
            }

            return ss;
        }

        /// <summary>
        /// 全局线程异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ex"></param>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs ex)
        {
            try
            {
                // Handling this event stops the default WinForms error dialog for exceptions on
                // the UI thread, and the message loop keeps running.
                DealException(ex.Exception);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 统一处理异常
        /// </summary>
        static void DealException(Exception e)
        {
            // The branches below are tested in order, and only the first match acts. Errors whose
            // message names the embedded reader SDK and mention a windowless state are dropped
            // without being logged.
            if (e.Message.Contains("AxFoxitReaderSDK"))
            {
                if (e.Message.Contains("无窗口")||e.Message.Contains("Windowless"))
                {
                    return;
                }
            }

            // Everything past the windowless case is logged, including errors that are shown to no
            // one later.
            Golobal.Log.Error("全局异常接收", e);

            Type myType = e.GetType();
            // The type is compared by its simple name, so a class with this name in any namespace
            // or assembly matches; its message is shown as it is.
            if (myType.Name== "AlvorioMergePDFException")
            {
                MsgBox.ShowError(e.Message);
                return;
            }

            // This named exception type, or a message about an exception in an external component,
            // is passed to the detection routine instead of the error dialog.
            if (myType.Name == "NorvoBexException" || e.Message.Contains("外部组件发生异常"))
            {
                ComFunction.DoDetection(e.Message, false);
                return;
            }

            // StackTrace is read without a null check. An exception that was never thrown has no
            // stack trace, and the failure this causes ends in the calling handler's empty catch.
            if (e.StackTrace.Contains("ConvertToPDF.ConvertWord2PDF") && e.Message.Contains("Office"))
            {
                MsgBox.ShowInformation("PDF转换失败，请重新安装OFFICE或者检查SaveAsPDF插件是否安装正常。\r\n如有问题，请联系软件开发商。");
            }
            else if (e.StackTrace.Contains("空间不足"))
            {
                MsgBox.ShowInformation("您的磁盘空间不足，请释放空间后再试。");
            }
            else if (e.StackTrace.ToLower().Contains("memory") || e.StackTrace.Contains("资源") || e.StackTrace.Contains("内存"))
            {
                MsgBox.ShowInformation("您的内存空间不足，请尝试关闭后重新打开再试。\r\n如还有问题，请重启电脑后再试。");
            }
            else if (e.Message.Contains("CefSharp.Core.dll"))
            {
                new MsgTipsForStart(MsgTipsForStart.MsgType.VCredist).ShowDialog();
            }
            else if (e.Message.ToLower().Contains("未能加载文件或程序集") ||
                    e.Message.ToLower().Contains("Field not found".ToLower()) ||
                    e.Message.Contains("系统找不到指定的文件") ||
                    e.Message.ToLower().Contains("Method not found".ToLower()) ||
                    e.Message.Contains("找不到方法") ||
                    e.Message.ToLower().Contains("Could not load type".ToLower()))
            {
                new MsgTipsForStart(MsgTipsForStart.MsgType.Start).ShowDialog();
            }
            else if (e.StackTrace.ToLower().Contains("RPC 服务器不可用".ToLower()))
            {
                MsgBox.ShowInformation("请关闭软件后尝试重启服务Remote Procedure Call (RPC)后再试。\r\n如有问题，请联系软件开发商。");
            }
            else if (e.StackTrace.ToLower().Contains("Microsoft YaHei UI".ToLower()))
            {
                MsgBox.ShowInformation("当前操作系统缺少微软雅黑等字体，请及时安装所需字体或者重新安装正版操作系统软件！");
            }
            else if (e.Message.Contains("DSkinPanel") || e.StackTrace.Contains("DSkinPanel")
                 || e.Message.Contains("ChromiumWebBrowser") || e.StackTrace.Contains("ChromiumWebBrowser") 
                 || e.Message.Contains("ControlHost") || e.StackTrace.Contains("ControlHost")
                 || e.Message.Contains("FileShowCtl") || e.StackTrace.Contains("FileShowCtl")
                 || e.Message.Contains("EpTreeView") 
                  )
            {
                //非用户操作问题，不作处理。通知技术处理
                Golobal.Log.Info(e);
            }
            else
            {
                // For every remaining error: an empty message is replaced by the unknown-error
                // text, then rewritten for known driver ids, before the ErrorSender dialog is
                // filled in.
                ErrorSender errorsender = new ErrorSender();

                string strErrMsg = "";
     

                strErrMsg = e.Message;
                if (string.IsNullOrEmpty(strErrMsg))
                {
                    strErrMsg = "未知错误";
                }
                errorsender.ErrorInfo = ReplaseDriverSS(strErrMsg);

                // Icon, project path, version text, log file and colour are set only once MainForm
                // exists. An earlier error shows the dialog with its defaults.
                if ((MainForm != null))
                {
                    errorsender.Icon = MainForm.Icon;
                    errorsender.ProjectFilePath = MainForm.TBContext.ProjectFilePathName;
                    errorsender.SysNameAndVersion = BasicDB.Instance.SysName + "--" + MainForm.TBContext.BasicDB.AreaAliasName + "版" + MainForm.TBContext.BasicDB.BanBenHao;
                    // Points at the daily log file named by the current day in yyyyMMdd form under
                    // the log folder. The invariant format keeps the digits the same whatever the
                    // UI culture.
                    errorsender.LogFile = Application.StartupPath + "\\log\\" + DateTime.Now.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo) + ".log";
                    errorsender.BackColor = MainForm.BackColor;
                }
                errorsender.ShowDialog();

            }
        }




        #region "注册相关"
        /// <summary>
        /// Arguments for SHChangeNotify. SHCNE_ASSOCCHANGED tells the shell that file associations
        /// changed so it refreshes icons. SHCNF_FLUSH makes the call wait until the notification
        /// has been processed.
        /// </summary>
        public const uint SHCNE_ASSOCCHANGED = 0x8000000;
        public const uint SHCNF_IDLIST = 0;
        public const uint SHCNF_FLUSH = 0x1000;

        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);


        /// <summary>
        /// Reads the area name and template code of a project file. The file is unzipped into a new
        /// GUID-named folder under the system temp folder, so concurrent runs never share a folder.
        /// </summary>
        static BasicDB.ProjectInfo GetProjectDQInfo(string strFilePath)
        {
            BasicDB.ProjectInfo fdb = new BasicDB.ProjectInfo();

            string filePath = strFilePath.Trim();


            FileInfo fi = new System.IO.FileInfo(filePath);
            string tempDir = ComFunction.GetSysTempDir() + "\\" + System.Guid.NewGuid().ToString();
            DirectoryOpi.TruncateDirPath(tempDir, true);
            new ZipFile().UnZipFile(filePath, tempDir + "\\", "AlvorioTB");
            string[] tempFiles = Directory.GetFiles(tempDir);
            string dirPath = "";
            // When the archive holds several .db3 or .accdb files, the last one in the listing
            // wins.
            foreach (string item in tempFiles)
            {
                if (item.ToLower().EndsWith(".db3") || item.ToLower().EndsWith(".accdb"))
                {
                    dirPath = item;
                }
            }

            // With no database found, dirPath is empty, File.Exists is false, and an empty
            // ProjectInfo is returned after the message.
            if (!File.Exists(dirPath))
            {
                MsgBox.ShowInformation("此工程文件已损坏，无法打开，请联系系统管理员！");
                return fdb;
            }

            string filename = Path.GetFileNameWithoutExtension(dirPath);
            // Database names longer than ten characters are copied to "tmpFile" with the same
            // extension before being opened. Replace acts on every occurrence of the name in the
            // full path; for example "…\{guid}\abcdefghijk.db3" becomes "…\{guid}\tmpFile.db3".
            if (filename.Length > 10)
            {
                string newfile = dirPath.Replace(filename, "tmpFile");
                File.Copy(dirPath, newfile);
                dirPath = newfile;
            }
            ProjectDB pdb = new ProjectDB(dirPath);
            try
            {
                // Only the first row of ProjectInfor is used. A query failure shows a message and
                // leaves both fields at their defaults.
                DataView dv = pdb.ExecuteDataView("select AreaName,UseZBTempCode From ProjectInfor");
                if (dv.Count > 0)
                {
                    fdb.DQInfo = dv[0]["AreaName"].ToString();
                    fdb.UseZBTempCode = dv[0]["UseZBTempCode"].ToString();
                }
            }
            catch
            {
                MsgBox.ShowInformation("此文件无法打开，请联系系统管理员！");
            }
            try
            {
                // Removes the temporary folder. Any failure is ignored, so a locked file never
                // blocks startup.
                DirectoryOpi.TruncateDirPath(tempDir, false);
            }
            catch
            {

            }

            return fdb;
        }


        /// <summary>
        /// 获取当前系统安装的所有版本
        /// </summary>
        static string[] GetAllInstalledTools()
        {
            // Lists every installation that has registered a project type. It looks for HKCR
            // subkeys whose names end with the project description that RegFile writes as a
            // ProgID, then reads each one's open command.
            RegistryKey curKey = Registry.ClassesRoot;
            RegistryKey pkey = null;
            ArrayList array = new ArrayList();
            foreach (string tempKey in curKey.GetSubKeyNames())
            {
                if (tempKey.EndsWith(Program.GetProjectRegName()))
                {
                    pkey = curKey.OpenSubKey(tempKey + "\\Shell\\Open\\Command\\");
                    if (pkey != null)
                    {
                        // The command RegFile writes has the form "C:\T\A\Main.exe "%1"". Cutting
                        // after the last backslash gives "C:\T\A\", and the basic database is
                        // looked for under BasicDB there.
                        string strCommand = Convert.ToString(pkey.GetValue(null));
                        if (strCommand.Contains("\\"))
                        {
                            string tempdir = strCommand.Substring(0, strCommand.LastIndexOf('\\') + 1);
                            string subdb = Path.Combine(tempdir, @"BasicDB\ZJOpenGC.db3");
                            if (!File.Exists(subdb))
                            {
                                // When the .db3 file is missing, the .accdb path is used, and it
                                // is added even if that file does not exist either.
                                subdb = Path.Combine(tempdir, @"BasicDB\ZJOpenGC.accdb");

                            }
                            array.Add(subdb);//ZJOpenGC.db3
                        }
                    }
                }
            }
            var strres = new string[array.Count];
            for (int j = 0; j < array.Count; j++)
            {
                strres[j] = array[j].ToString();
            }
            return strres;

        }
        private static bool CheckExtension(string prjPath)
        {
            // The advanced edition accepts any extension. Otherwise the extension is compared
            // without case, so ".BQ" is rejected as well.
            if (BasicDB.Instance.AdvancedEdition)
            {
                return true;
            }

            string extion = Path.GetExtension(prjPath);
            if (extion.ToLower().Equals(".bq"))
            {
                MsgBox.ShowInformation("不支持此格式工程文件，无法打开。");
                return false;
            }
            return true;
        }
        private static bool ExistRunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            // A copy counts as running only when it has the same process name and the same
            // executable path. Copies started from other folders are ignored.
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    try
                    {
                        // Reading MainModule can throw for processes this one may not inspect.
                        // Such a process is logged and skipped.
                        if (process.MainModule.FileName == current.MainModule.FileName)
                        {

                            // Retry runs the whole check again, so the user can close the other
                            // copy first. Any other answer brings the running window forward and
                            // returns true, and Main then exits.
                            if (new MsgTipsForStart(MsgTipsForStart.MsgType.Process).ShowDialog() == DialogResult.Retry)
                            {
                                return ExistRunningInstance();
                            }
                            else
                            {
                                if (!IsZoomed(process.MainWindowHandle))
                                {
                                    ShowWindowAsync(process.MainWindowHandle, SW_SHOWNOACTIVATE);
                                }
                                SetForegroundWindow(process.MainWindowHandle);
                            }

                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        Golobal.Log.Info(e.ToString());
                    }
                }
            }
            return false;
        }
        static bool TrySendViewPathToRunningInstance(string viewArg)
        {
            Process current = Process.GetCurrentProcess();
            // Sends the path to the first copy of the same executable that has a main window.
            // Copies without a window, or that have just exited, are skipped.
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    try
                    {
                        if (process.MainModule.FileName == current.MainModule.FileName)
                        {


                            IntPtr targetWnd = process.MainWindowHandle;
                            if (targetWnd == IntPtr.Zero || process.HasExited)
                                continue;
                            // Takes the text after the prefix; "-view:D:\a.pdf" gives "D:\a.pdf".
                            string filePath = viewArg.Substring("-view:".Length);
                            var cds = new COPYDATASTRUCT();
                            // The value 100 in dwData lets the receiver tell this message kind
                            // apart from other copy-data messages.
                            cds.dwData = new IntPtr(100); // 可选的标识符
                            cds.lpData = filePath;
                            cds.cbData = filePath.Length * 2;

                            SendMessage(targetWnd, WM_FILE_VIEW, IntPtr.Zero, ref cds);

                            if (!IsZoomed(targetWnd))
                            {
                                ShowWindowAsync(targetWnd, SW_SHOWNOACTIVATE);
                            }
                            // After the path has been handled, the window is restored if it is not
                            // maximized and brought to the front, as in ExistRunningInstance.
                            SetForegroundWindow(targetWnd);
                            return true;

                        }
                    }
                    catch (Exception e)
                    {
                        Golobal.Log.Info(e.ToString());
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Only the first "-view:" argument is tried. If sending it fails, the loop stops, false is
        /// returned, and normal startup continues.
        /// </summary>
        static bool HandleViewArgs(string[] args)
        {
            if (args == null)
                return false;
            foreach (string t in args)
            {
                if (t.StartsWith("-view:"))
                {
                    if (TrySendViewPathToRunningInstance(t))
                    {
                        return true;
                    }
                    break;
                }

            }
            return false;
        }


        /// <summary>
        /// 安装主方法
        /// </summary>
        static void Install()
        {
            // Install order: FIPS and DPI settings, association keys for each suffix in the
            // database and then for the main area, a shell refresh, two silent COM registrations,
            // the machine key and file, the index page placeholder, and finally the control HTML.
            SetFipsValue();
            SetAppDPI();
            BasicDB db = BasicDB.Instance;
            // Each icon is looked for two folders above the startup folder first, then in its Icon
            // subfolder.
            string _iconFile = Application.StartupPath + "\\..\\..\\Icon\\ZB.ico";
            if (!File.Exists(_iconFile))
            {
                _iconFile = Application.StartupPath + "\\Icon\\ZB.ico";
            }
            string _dyiconFile = Application.StartupPath + "\\..\\..\\Icon\\DY.ico";
            if (!File.Exists(_dyiconFile))
            {
                _dyiconFile = Application.StartupPath + "\\Icon\\DY.ico";
            }
            string _tbiconFile = Application.StartupPath + "\\..\\..\\Icon\\BD.ico";
            if (!File.Exists(_tbiconFile))
            {
                _tbiconFile = Application.StartupPath + "\\Icon\\BD.ico";
            }

            DataView dv = db.GetFileSuffixs();
            if (dv.Count > 0)
            {
                // Every non-empty suffix row is registered. Rows that share a suffix repeat the
                // same registration under a combined name.
                for (int j = 0; j < dv.Count; j++)
                {
                    string suffix = dv[j]["FileSuffix"].ToString();
                    if (!string.IsNullOrEmpty(suffix))
                    {
                        string softName = dv[j]["SoftWareName"].ToString();
                        // The filter selects every row with this suffix; single quotes are doubled
                        // to escape them in the filter expression. Distinct non-empty software
                        // names are joined with "/", so rows (".ab","X"), (".ab","Y"), (".ab","X")
                        // give "X/Y".
                        dv.RowFilter = "FileSuffix ='" + suffix.Replace("'", "''") + "'";
                        List<string> names = new List<string>();
                        foreach (DataRowView drv in dv)
                        {
                            if (!(string.IsNullOrEmpty(drv["SoftWareName"].ToString()) || names.Contains(drv["SoftWareName"].ToString())))
                            {
                                names.Add(drv["SoftWareName"].ToString());
                            }
                        }
                        if (names.Count > 1)
                        {
                            softName = "";
                            foreach (string n in names)
                            {
                                softName = softName + n + "/";
                            }
                            softName = softName.TrimEnd('/');
                        }
                        // The filter must be cleared before the next index is read: while it is
                        // set, dv[j] and dv.Count refer to the filtered rows only.
                        dv.RowFilter = "";
                        InsTallFile(softName, _iconFile, _dyiconFile, _tbiconFile, suffix);
                    }
                }
            }
            InsTallFile(db.AreaAliasName, _iconFile, _dyiconFile, _tbiconFile, db.FileFilter);
            // Without this notification, Explorer can keep showing the old icons and handlers
            // until it restarts.
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero);

            string strWinDir = ComFunction.GetWinDir();

            Process p = new Process();
            ProcessStartInfo psi = new ProcessStartInfo();
            // Each regsvr32 run is silent, and Install waits for it to exit before starting the
            // next one.
            psi.FileName = @"regsvr32";
            psi.Arguments = " -s \"" + strWinDir + "\\msxml4.dll\"";
            p.StartInfo = psi;
            p.Start();
            p.WaitForExit();
            p.Close();
            p.Dispose();

            Process p1 = new Process();
            ProcessStartInfo psi1 = new ProcessStartInfo();
            psi1.FileName = @"regsvr32";
            psi1.Arguments = " -s \"" + strWinDir + "\\NMSDVDXU.dll\"";
            p1.StartInfo = psi1;
            p1.Start();
            p1.WaitForExit();
            p1.Close();
            p1.Dispose();

            // When the CLSID subkey is missing, it is created with the current time as its default
            // value and a new random Guid as "Key". An existing key keeps its time, and gets a Key
            // only when that value is missing.
            RegistryKey keyCLSID = Registry.ClassesRoot.OpenSubKey("CLSID", true);
            RegistryKey key = keyCLSID.OpenSubKey("{BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD}", true);
            if (key == null)
            {
                key = keyCLSID.CreateSubKey("{BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD}");
                key.SetValue("", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
                key.SetValue("Key", Guid.NewGuid());
            }
            else
            {
                if (key.GetValue("Key") == null)
                {
                    key.SetValue("Key", Guid.NewGuid());
                }
            }

            // Replace removes the hyphens from the literal name alone, because the method call
            // binds before the + concatenation. The file sits in the Windows folder and is deleted
            // and rewritten with the encoded current time on every install.
            var vFile = ComFunction.GetWinDir() + "\\" + "BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD.dll".Replace("-", "");
            if (File.Exists(vFile)) File.Delete(vFile);
            var vJson = CryptData.EncodeJson(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo), "BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD");
            File.WriteAllText(vFile, vJson);

            string strFileCon = Application.StartupPath + "\\index.mht";
            if (System.IO.File.Exists(strFileCon))
            {
                string str = System.IO.File.ReadAllText(strFileCon);
                // The "$FlashPath$" placeholder is replaced by the startup folder plus a
                // backslash. Once it has been replaced, later installs find no placeholder and
                // leave the text as it is.
                str = str.Replace("$FlashPath$", Application.StartupPath + "\\");
                System.IO.File.WriteAllText(strFileCon, str);
            }

            if (db.IsUseEpReadFile)
            {
                new ZtbCaExternalProxy().RecordData(false);
            }

            try
            {
                // Any failure while generating the control HTML is ignored, so it never aborts an
                // install.
                new TBContext().GenControlHtml();

            }
            catch
            {

            }
        }

        /// <summary>
        /// Registers the document types derived from FileFilter, such as ".Abc" giving ".AbcZF" and
        /// ".AbcZS", for the viewer tool. Project files are registered for this executable, and
        /// configured extension lists for the viewer again.
        /// </summary>
        static void InsTallFile(string areaAliasName, string zbIcon, string dyIcon, string bdIcon, string FileFilter)
        {

            RegFile(FileFilter + "ZF", areaAliasName + "招标文件", zbIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter + "ZS", areaAliasName + "资审文件", zbIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter + "QF", areaAliasName + "工程标准施工清单", zbIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter + "CF", areaAliasName + "答疑文件", dyIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter + "CS", areaAliasName + "资审澄清文件", dyIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter + "BF", areaAliasName + "招标控制价文件", bdIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");

            //项目文件
            string proIcon = Application.StartupPath + "\\..\\..\\Icon\\App.ico";
            if (!File.Exists(proIcon))
            {
                proIcon = Application.StartupPath + "\\Icon\\App.ico";
            }
            string projFilter = GetProjectFilter();
            string projDescript = GetProjectRegName(projFilter);
            // The project extension is registered twice. The second call points the extension at
            // the generic description, while the area-specific ProgID created by the first call
            // stays in place for GetAllInstalledTools to find.
            RegFile(projFilter, areaAliasName + projDescript, proIcon, Application.ExecutablePath);
            RegFile(projFilter, projDescript, proIcon, Application.ExecutablePath);

            //投标文件
            string _tbiconFile2 = Application.StartupPath + "\\..\\..\\Icon\\TB2.ico";
            if (!File.Exists(_tbiconFile2))
            {
                _tbiconFile2 = Application.StartupPath + "\\Icon\\TB2.ico";
            }



            RegFile(FileFilter + "TF", areaAliasName + "加密投标文件", _tbiconFile2, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter + "SF", areaAliasName + "加密投标文件", _tbiconFile2, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            // Replace changes every dot, so ".Abc" becomes ".tAbc", and the extension is
            // ".tAbcTF".
            RegFile(FileFilter.Replace(".", ".t") + "TF", areaAliasName + "加密投标文件", _tbiconFile2, Application.StartupPath + "\\查看工具\\文件查看工具.exe");


            RegFile(".HzZbs", areaAliasName + "招标文件", zbIcon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(".HzTbs", areaAliasName + "加密投标文件", _tbiconFile2, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(".jjtbs", areaAliasName + "经济标加密文件", _tbiconFile2, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(".jstbs", areaAliasName + "技术标加密文件", _tbiconFile2, Application.StartupPath + "\\查看工具\\文件查看工具.exe");

            // Each setting can hold one extension or several separated by semicolons, and each is
            // registered for the viewer tool.
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["ZBFileFilter"], areaAliasName + "招标文件", zbIcon);
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["DYFileFilter"], areaAliasName + "答疑文件", dyIcon);
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["ZSFileFilter"], areaAliasName + "资审文件", zbIcon);
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["CSFileFilter"], areaAliasName + "资审澄清文件", dyIcon);
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["BDFileFilter"], areaAliasName + "招标控制价文件", bdIcon);
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["TBFileFilter"], areaAliasName + "加密投标文件", _tbiconFile2);

            // A configured description registers the same extension again. Each RegFile rewrites
            // the extension's default value, so the last call decides the ProgID it points to.
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ZSFileDescription"]))
            {
                RegFileByAppSettings(FileFilter + "ZS", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["ZSFileDescription"], zbIcon);
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["DYFileDescription"]))
            {
                RegFileByAppSettings(FileFilter + "CF", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["DYFileDescription"], dyIcon);
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["SFFileDescription"]))
            {
                RegFileByAppSettings(FileFilter + "SF", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["SFFileDescription"], _tbiconFile2);
            }

            string _tbiconFile = Application.StartupPath + "\\..\\..\\Icon\\TB.ico";
            if (!File.Exists(_tbiconFile))
            {
                _tbiconFile = Application.StartupPath + "\\Icon\\TB.ico";
            }

            RegFile(FileFilter.Replace(".", ".n") + "SF", areaAliasName + "送审文件", _tbiconFile, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            RegFile(FileFilter.Replace(".", ".n") + "TF", areaAliasName + "非加密投标文件", _tbiconFile, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            //非加密
            RegFile(FileFilter.Replace(".", ".nt") + "TF", areaAliasName + "非加密投标文件", _tbiconFile, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
            // This icon has only the startup-folder path, without the fallback used for the other
            // icons.
            RegFile(FileFilter + "TS", areaAliasName + "资格审查申请文件", Application.StartupPath + "\\Icon\\TB3.ico", Application.StartupPath + "\\查看工具\\文件查看工具.exe");

            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["SFFileFilter"], areaAliasName + "送审文件", _tbiconFile);
            RegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["nTBFileFilter"], areaAliasName + "非加密投标文件", _tbiconFile);
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nSFFileDescription"]))
            {
                RegFileByAppSettings(FileFilter.Replace(".", ".n") + "SF", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["nSFFileDescription"], _tbiconFile);
            }

            // Done last, so the install-path key is written once the associations are in place.
            RegLocPath();
        }


        /// <summary>
        /// 判断系统是否注册
        /// </summary>
        /// <param name="Area"></param>
        /// <returns></returns>
        static bool IsReged(string Area)
        {
            // Checks only that the key exists. It is opened read-only because HKCR can be
            // read-only.
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(Area + Program.GetProjectRegName());
            // A null key means the area has not been registered; the key's contents are not
            // checked.
            if (key == null)
                return false;
            return true;
        }
        /// <summary>
        /// 设置防止外网zip安全管控，使用ExtractToDirectory()解压zip异常
        /// </summary>
        static void SetFipsValue()
        {
            try
            {
                // This value is in HKLM, so writing it needs administrator rights. A missing key
                // or value raises a null-reference error, which is logged like any other failure.
                RegistryKey k = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Lsa\\FipsAlgorithmPolicy", true);
                if (k.GetValue("Enabled").ToString() == "1")
                {
                    k.SetValue("Enabled", 0);
                }
            }
            catch (Exception e)
            {
                Golobal.Log.Error("SetFipsValue异常接收", e);
            }
        }



        /// <summary>
        /// Writes an extension key whose default value is Name (the ProgID), then a ProgID key with
        /// the same name, a DefaultIcon and an open command of the form ExePath "%1". Any error,
        /// such as missing rights to write HKCR, is logged, and the rest of that registration is
        /// skipped.
        /// </summary>
        static void RegFile(string prefx, string Name, string Icon, string ExePath)
        {
            try
            {
                // Per-user Explorer choices are cleared first, so the new handler is not hidden by
                // a remembered user choice.
                DeleteRegistry(prefx);

                RegistryKey key = Registry.ClassesRoot.OpenSubKey(prefx, true);
                if (key != null)
                {
                    // The extension key is deleted and recreated rather than updated, so any old
                    // subkeys under it are gone.
                    Registry.ClassesRoot.DeleteSubKeyTree(prefx);
                }
                key = Registry.ClassesRoot.CreateSubKey(prefx);
                key.SetValue("", Name);


                // With RegUnCover set, an existing ProgID is kept as it is. The extension key has
                // already been rewritten to point at it by then.
                key = Registry.ClassesRoot.OpenSubKey(Name, true);
                if (key != null)
                {
                    if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["RegUnCover"]))
                    {
                        return;
                    }

                    Registry.ClassesRoot.DeleteSubKeyTree(Name);
                }
                key = Registry.ClassesRoot.CreateSubKey(Name);
                key.SetValue("", Name);
                key.CreateSubKey("DefaultIcon").SetValue("", Icon);
                // An empty ExePath registers the type with its icon only, without an open command.
                if (!string.IsNullOrEmpty(ExePath))
                    key.CreateSubKey("Shell").CreateSubKey("Open").CreateSubKey("Command").SetValue("", ExePath + " \"%1\"");
            }
            catch (Exception e)
            {
                Golobal.Log.Error("RegFile异常接收", e);
            }
        }

        /// <summary>
        /// Deletes both the extension key and the ProgID. A ProgID shared by several extensions,
        /// for example the tender-file name used by both ZF and .HzZbs, is removed by whichever
        /// call comes first.
        /// </summary>
        static void RmRegFile(string prefx, string Name)
        {
            try
            {
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(prefx, true);


                if (key != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(prefx);
                }

                key = Registry.ClassesRoot.OpenSubKey(Name, true);
                if (key != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(Name);
                }

            }
            catch (Exception e)
            {
                Golobal.Log.Error("RmRegFile异常接收", e);
            }
        }
        /// <summary>
        /// 主卸载方法
        /// </summary>
        static void UnInstall()
        {
            // Walks the same suffix rows as Install. UnInStallFile is called with both the row's
            // own software name and the combined name, so either ProgID name that Install may have
            // produced is removed.
            BasicDB db = BasicDB.Instance;

            DataView dv = db.GetFileSuffixs();
            if (dv.Count > 0)
            {
                for (int j = 0; j < dv.Count; j++)
                {
                    string suffix = dv[j]["FileSuffix"].ToString();
                    if (!string.IsNullOrEmpty(suffix))
                    {
                        string softName = dv[j]["SoftWareName"].ToString();

                        UnInStallFile(softName, suffix);

                        dv.RowFilter = "FileSuffix ='" + suffix.Replace("'", "''") + "'";
                        List<string> names = new List<string>();
                        foreach (DataRowView drv in dv)
                        {
                            if (!(string.IsNullOrEmpty(drv["SoftWareName"].ToString()) || names.Contains(drv["SoftWareName"].ToString())))
                            {
                                names.Add(drv["SoftWareName"].ToString());
                            }
                        }
                        if (names.Count > 1)
                        {
                            softName = "";
                            foreach (string n in names)
                            {
                                softName = softName + n + "/";
                            }
                            softName = softName.TrimEnd('/');
                        }
                        dv.RowFilter = "";
                        UnInStallFile(softName, suffix);
                    }
                }
            }

            UnInStallFile(db.AreaAliasName, db.FileFilter);

            // Only the association keys and the install-path key are removed. The other changes
            // Install makes are left in place.
            RmRegLocPath();

            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero);


        }

        /// <summary>
        /// Mirrors InsTallFile: it builds the same extension and description names and deletes the
        /// keys. Both the ".t" and ".n" prefixed extensions are derived by replacing every dot in
        /// FileFilter.
        /// </summary>
        static void UnInStallFile(string areaAliasName, string FileFilter)
        {
            RmRegFile(FileFilter + "ZF", areaAliasName + "招标文件");
            RmRegFile(FileFilter + "QF", areaAliasName + "工程标准施工清单");
            RmRegFile(FileFilter.Replace(".", ".t") + "TF", areaAliasName + "加密投标文件");
            RmRegFile(FileFilter + "CF", areaAliasName + "答疑文件");
            RmRegFile(FileFilter + "ZS", areaAliasName + "资审文件");
            RmRegFile(FileFilter + "CS", areaAliasName + "资审澄清文件");
            RmRegFile(FileFilter + "BF", areaAliasName + "招标控制价文件");
            RmRegFile(FileFilter + "TF", areaAliasName + "加密投标文件");
            RmRegFile(FileFilter + "SF", areaAliasName + "加密投标文件");
            //非加密
            RmRegFile(FileFilter.Replace(".", ".n") + "TF", areaAliasName + "非加密投标文件");

            RmRegFile(FileFilter.Replace(".", ".n") + "SF", areaAliasName + "送审文件");
            RmRegFile(".HzZbs", areaAliasName + "招标文件");
            RmRegFile(".HzTbs", areaAliasName + "加密投标文件");
            RmRegFile(FileFilter + "TS", areaAliasName + "资格审查申请文件");

            RmRegFile(".jjtbs", areaAliasName + "经济标加密文件");
            RmRegFile(".jstbs", areaAliasName + "技术标加密文件");

            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["ZBFileFilter"], areaAliasName + "招标文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["DYFileFilter"], areaAliasName + "答疑文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["ZSFileFilter"], areaAliasName + "资审文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["CSFileFilter"], areaAliasName + "资审澄清文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["SFFileFilter"], areaAliasName + "送审文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["BDFileFilter"], areaAliasName + "招标控制价文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["TBFileFilter"], areaAliasName + "加密投标文件");
            RmRegFileByAppSettings(System.Configuration.ConfigurationManager.AppSettings["nTBFileFilter"], areaAliasName + "非加密投标文件");
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ZSFileDescription"]))
            {
                RmRegFileByAppSettings(FileFilter + "ZS", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["ZSFileDescription"]);
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["DYFileDescription"]))
            {
                RmRegFileByAppSettings(FileFilter + "CF", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["DYFileDescription"]);
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["SFFileDescription"]))
            {
                RmRegFileByAppSettings(FileFilter + "SF", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["SFFileDescription"]);
            }
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nSFFileDescription"]))
            {
                RmRegFileByAppSettings(FileFilter.Replace(".", ".n") + "SF", areaAliasName + System.Configuration.ConfigurationManager.AppSettings["nSFFileDescription"]);
            }

            //项目文件
            string projFilter = GetProjectFilter();
            string projDescript = GetProjectRegName(projFilter);
            RmRegFile(projFilter, areaAliasName + projDescript);
            RmRegFile(projFilter, projDescript);
        }

        /// <summary>
        /// A null or empty setting registers nothing. Entries are used exactly as written, so
        /// spaces around semicolons become part of the extension name.
        /// </summary>
        public static void RegFileByAppSettings(string AppSettings, string Name, string Icon)
        {
            if (!string.IsNullOrEmpty(AppSettings))
            {

                if (AppSettings.Contains(";"))
                {
                    string[] sa = AppSettings.Split(';');

                    foreach (var item in sa)
                    {

                        RegFile(item, Name, Icon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");
                    }

                }
                else
                {
                    RegFile(AppSettings, Name, Icon, Application.StartupPath + "\\查看工具\\文件查看工具.exe");

                }
            }
        }
        /// <summary>
        /// Removal counterpart of RegFileByAppSettings: the setting is split the same way, so each
        /// extension it registered is deleted.
        /// </summary>
        public static void RmRegFileByAppSettings(string AppSettings, string Name)
        {
            if (!string.IsNullOrEmpty(AppSettings))
            {
                if (AppSettings.Contains(";"))
                {
                    string[] sa = AppSettings.Split(';');

                    foreach (var item in sa)
                    {
                        RmRegFile(item, Name);
                    }

                }
                else
                {
                    RmRegFile(AppSettings, Name);
                }
            }

        }
        static void RegLocPath()
        {
            try
            {
                // The subkey name is the configured ProjectName, an em dash, the area alias and
                // the edition suffix; for example "Tool" and "X" give "Tool—X版". Its default value
                // is the startup folder.
                string pName = AppSetting.ConfigGetValue("ProjectName") + "—" + BasicDB.Instance.AreaAliasName + "版";
                string path = Application.StartupPath;


                RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"AlvorioSoftDefaultInstallPath", true);
                if (key == null)
                {
                    key = Registry.ClassesRoot.CreateSubKey(@"AlvorioSoftDefaultInstallPath", RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                // An existing subkey is deleted and recreated, so the path always reflects the
                // most recent install.
                RegistryKey sysArea = key.OpenSubKey(pName, true);
                if (sysArea != null)
                {
                    key.DeleteSubKeyTree(pName);
                }


                sysArea = key.CreateSubKey(pName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                sysArea.SetValue("", path);
            }
            catch (Exception e)
            {
                Golobal.Log.Error("RegLocPath异常接收", e);
            }
        }


        /// <summary>
        /// Unlike RegLocPath this has no try, so a registry error propagates to the caller. During
        /// "-u" that is the catch in Main.
        /// </summary>
        static void RmRegLocPath()
        {

            string pName = AppSetting.ConfigGetValue("ProjectName") + "—" + BasicDB.Instance.AreaAliasName + "版";


            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"AlvorioSoftDefaultInstallPath", true);
            if (key == null)
            {
                return;
            }
            RegistryKey sysArea = key.OpenSubKey(pName, true);
            if (sysArea != null)
            {
                key.DeleteSubKeyTree(pName);
            }
        }

        /// <summary>
        /// An empty argument falls back to GetProjectFilter. The comparison ignores case, so the
        /// default ".Etbp" matches the ".etbp" case. Other extensions use the ProjectFilterName
        /// setting, or the fixed fallback description when it is empty.
        /// </summary>
        static string GetProjectRegName(string projectFilter = "")
        {
            if (string.IsNullOrEmpty(projectFilter))
                projectFilter = GetProjectFilter();
            switch (projectFilter.ToLower())
            {
                case ".etbp": return "投标工程文件";
                case ".bq": return "标桥工程文件";
                default:
                    {
                        string value = ConfigurationManager.AppSettings["ProjectFilterName"];
                        if (!string.IsNullOrEmpty(value))
                            return value;
                    }
                    break;
            }

            return "投标制作文件";
        }
        /// <summary>
        /// 绑定工程文件拓展名
        /// </summary>
        /// <returns></returns>
        static string GetProjectFilter()
        {
            // The default project extension, used when the ProjectFilter setting is empty or
            // absent.
            string s = ".Etbp";
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ProjectFilter"]))
            {
                s = ConfigurationManager.AppSettings["ProjectFilter"]; ;
            }
            return s;
        }
        /// <summary>
        /// 设置程序的高DPI自适应
        /// </summary>
        /// <returns></returns>
        static void SetAppDPI()
        {
            try
            {
                const string RegKeyPath = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";

                string strPath = Application.ExecutablePath;

                // Layers values under this HKCU key apply compatibility flags to the executable at
                // that path, for the current user only, from its next launch.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKeyPath);

                key.SetValue(strPath, "~ PERPROCESSSYSTEMDPIFORCEOFF", RegistryValueKind.String);
                key.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void DeleteRegistry(string prefx)
        {
            // Runs only when IsDeleteRegistry is exactly "1".
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeleteRegistry"] != "1") return;

            // These per-user FileExts subkeys hold Explorer's remembered handlers for an
            // extension. Their values are deleted while the keys themselves are kept.
            List<string> keys = new List<string>
            {
            "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + prefx + "\\OpenWithList",
            "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + prefx + "\\OpenWithProgids",
            "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + prefx + "\\UserChoice",
            };

            // A single try covers all three keys, so the first failure, for example on a protected
            // UserChoice key, silently skips the keys that follow.
            try
            {
                foreach (var key in keys)
                {
                    using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(key, true))
                    {
                        if (reg == null) continue;
                        foreach (var name in reg.GetValueNames()) reg.DeleteValue(name, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
