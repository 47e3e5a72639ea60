using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Common.Interfaces;
using Alvorio.WPF.ZaoJia.Common.SM4;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Dog;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace GalnoRia
{
    public partial class App : Application, ISingleInstanceApp
    {
        /// <summary>
        /// Start time read from a "-time&lt;number&gt;" argument; -1 means none was given or it did
        /// not parse, and it is also reset to -1 whenever an ep argument produced a payload string.
        /// </summary>
        public static int g_starttime = -1;
        /// <summary>
        /// Delegate signatures for user32 functions resolved at run time through DllImp.LoadFun
        /// rather than DllImport; _FindWin is always invoked with 0 as its first argument, so the
        /// lookup matches on window title alone.
        /// </summary>
        private delegate int _FindWin(int thisisnull, [MarshalAs(UnmanagedType.LPWStr)] string winname);
        /// <summary>
        /// _SendMsg passes a CopyDataStruct by reference as lParam for the WM_COPYDATA messages
        /// sent to a running instance, while _SendMsgForC passes plain integers instead.
        /// </summary>
        private delegate bool _SendMsg(IntPtr hwnd, int msg, IntPtr wp, ref CopyDataStruct data);
        private delegate bool _SendMsgForC(IntPtr hwnd, int msg, int wp, int lp);
        private delegate bool _SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Re-entrancy guard for the dispatcher exception handler: true while one exception is
        /// being reported and backed up, so a second one arriving meanwhile is not handled there.
        /// </summary>
        private bool DealUnhandle;
        /// <summary>
        /// SetDllDirectory adds a folder to this process's native DLL search path.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetDllDirectory(string path);
        /// <summary>
        /// Chooses the native library folder by pointer size (8 bytes means a 64-bit process, so
        /// "x64", otherwise "x86") under the application base directory, registers it with
        /// SetDllDirectory and appends it to PATH. Any failure is swallowed, so startup continues
        /// with the default search path.
        /// </summary>
        private static void version32or64()
        {
            try
            {
                string baseDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                string environmentVariable = Environment.GetEnvironmentVariable("PATH");
                string text;
                if (IntPtr.Size == 8)
                {
                    text = System.IO.Path.Combine(baseDirectory, "x64");
                }
                else
                {
                    text = System.IO.Path.Combine(baseDirectory, "x86");
                }
                SetDllDirectory(text);
                // The plain substring test skips the append when the folder text already appears
                // anywhere in PATH, so repeated calls don't keep growing it.
                if (environmentVariable.IndexOf(text) == -1)
                {
                    // Only this process's environment changes, and entries are separated by ";" as
                    // Windows PATH expects.
                    Environment.SetEnvironmentVariable("PATH", environmentVariable + ";" + text);
                }
            }
            catch
            {
            }
        }
        [STAThread]
        public static void Main(string[] args)
        {
            // Runs before anything loads native code, so native libraries loaded later, such as
            // SQLite.Interop.dll, are found in the architecture folder.
            version32or64();
            // Ends up true when this process should start the full application and false when it
            // should only forward its request; several branches below force it to true.
            bool bSingleInstance = false;
            // Payload handed to the running instance; set only by some -ep argument forms, and a
            // non-empty value resets g_starttime.
            string text = string.Empty;
            // The [Set] Unique key of Data\set.ini can override the mutex name.
            string path = System.IO.Path.Combine(DirHelper.RootDir, "Data\\set.ini");
            string text2 = RWIniHelper.ReadValue("Set", "Unique", path);
            if (string.IsNullOrEmpty(text2))
            {
                text2 = "Alvorio_WPF_ZaoJia_" + DirHelper.Area;
            }
            // The mutex name comes from set.ini, or else from "Alvorio_WPF_ZaoJia_" plus the
            // area, so different areas can run side by side. A false result means another instance
            // holds the name, and arguments are forwarded to it further down.
            bSingleInstance = SingleInstance<App>.InitializeAsFirstInstance(text2);
            // uiset.ini in the shared directory holds the [Start] flags IsTray, IsUseTray,
            // IsNotClose and IsVisible that are read and written below.
            string text3 = System.IO.Path.Combine(DirHelper.GongYongDir, "uiset.ini");
            // A "-time" switch carries its number directly after the prefix, e.g. "-time1500"
            // gives g_starttime 1500 and "-timeabc" gives -1. The switch is removed so positional
            // checks such as args[0] == "-ep" see only the remaining arguments.
            if (args.Any(delegate (string s)
            {
                return s.StartsWith("-time");
            }))
            {
                string text4 = args.First(delegate (string s)
                {
                    return s.StartsWith("-time");
                });
                if (!int.TryParse(text4.Substring("-time".Length), out App.g_starttime))
                {
                    App.g_starttime = -1;
                }
                List<string> list = args.ToList();
                // List.Remove drops only the first matching entry.
                list.Remove(text4);
                args = list.ToArray();
            }
            // A BIM report launch is recognised only as exactly two arguments with "-bim" first,
            // and it bypasses all the -ep handling below.
            if (args.Length == 2 && args[0] == "-bim")
            {
                App.BimOpen(bSingleInstance, args);
                return;
            }
            // Self-start marks the launch as started without user action, records IsTray as true
            // and strips the switch. The architecture's SQLite.Interop.dll is then preloaded, and
            // the whole x64 or x86 folder is copied over bin, overwriting files of the same name.
            if (args.Any(delegate (string s)
            {
                return s.StartsWith("-selfstart");
            }))
            {
                GlobalZaoJia.g_AppVar.IsSelfStart = true;
                RWIniHelper.WriteValue("Start", "IsTray", "true", text3);
                string text5 = args.First(delegate (string s)
                {
                    return s.StartsWith("-selfstart");
                });
                List<string> list2 = args.ToList();
                list2.Remove(text5);
                args = list2.ToArray();
                if (IntPtr.Size == 8)
                {
                    new DllImp().LoadDll(DirHelper.RootDir + "\\bin\\x64\\SQLite.Interop.dll");
                    App.CopyDir(DirHelper.RootDir + "\\bin\\x64", DirHelper.RootDir + "\\bin");
                }
                else
                {
                    new DllImp().LoadDll(DirHelper.RootDir + "\\bin\\x86\\SQLite.Interop.dll");
                    App.CopyDir(DirHelper.RootDir + "\\bin\\x86", DirHelper.RootDir + "\\bin");
                }
            }
            // On first run, when IsUseTray has never been stored, the three tray-related flags are
            // seeded from WebSetInfoHelper.GetUrl values.
            if (string.IsNullOrEmpty(RWIniHelper.ReadValue("Start", "IsUseTray", text3)))
            {
                RWIniHelper.WriteValue("Start", "IsUseTray", WebSetInfoHelper.GetUrl("IsUseTray"), text3);
                RWIniHelper.WriteValue("Start", "IsNotClose", WebSetInfoHelper.GetUrl("IsNotClose"), text3);
                RWIniHelper.WriteValue("Start", "IsVisible", WebSetInfoHelper.GetUrl("IsVisible"), text3);
            }
            // A self-started process exits here unless IsUseTray parses as true; TryParse leaves
            // flag false for an empty or malformed value.
            if (GlobalZaoJia.g_AppVar.IsSelfStart)
            {
                bool flag;
                bool.TryParse(RWIniHelper.ReadValue("Start", "IsUseTray", text3), out flag);
                if (!flag)
                {
                    return;
                }
            }
            // IsNotClose is read straight into the shared flag and becomes false when the value is
            // missing or not a boolean.
            bool.TryParse(RWIniHelper.ReadValue("Start", "IsNotClose", text3), out GlobalZaoJia.g_AppVar.IsNotClose);
            // Only launches whose first argument is "-ep", compared case-insensitively, continue;
            // anything else closes the splash window and ends the process.
            if (args.Length != 0 && args[0].Equals("-ep", StringComparison.CurrentCultureIgnoreCase))
            {
                // A bare "-ep" starts the full application even when another instance holds the
                // mutex, unless IsTray is true, in which case the mutex result decides.
                if (args.Length == 1)
                {
                    bool flag2;
                    bool.TryParse(RWIniHelper.ReadValue("Start", "IsTray", text3), out flag2);
                    if (!flag2)
                    {
                        bSingleInstance = true;
                    }
                }
                else if (args.Length > 1)
                {
                    // Forms after "-ep", tested in order: "-oc" with five arguments uses args[4]
                    // as payload; "suanliangstart" preloads SQLite interop; "tbkc" preloads it,
                    // takes args[2] as payload and args[3] into KtIntPtr and forces a full start;
                    // "-epointone" with four arguments uses args[3]; an "eppath...://" link is
                    // decrypted and checked; any other second argument becomes the payload itself.
                    if (args.Length == 5 && args[1].Equals("-oc", StringComparison.CurrentCultureIgnoreCase))
                    {
                        text = args[4];
                    }
                    else if (args[1].ToLower() == "suanliangstart")
                    {
                        if (IntPtr.Size == 8)
                        {
                            new DllImp().LoadDll(DirHelper.RootDir + "\\bin\\x64\\SQLite.Interop.dll");
                        }
                        else
                        {
                            new DllImp().LoadDll(DirHelper.RootDir + "\\bin\\x86\\SQLite.Interop.dll");
                        }
                    }
                    else if (args[1].ToLower() == "tbkc")
                    {
                        if (IntPtr.Size == 8)
                        {
                            new DllImp().LoadDll(DirHelper.RootDir + "\\bin\\x64\\SQLite.Interop.dll");
                        }
                        else
                        {
                            new DllImp().LoadDll(DirHelper.RootDir + "\\bin\\x86\\SQLite.Interop.dll");
                        }
                        text = args[2];
                        // This form expects at least four arguments with a numeric args[3];
                        // Convert.ToInt32 throws a FormatException for non-numeric text, which
                        // leaves Main.
                        GlobalZaoJia.g_AppVar.KtIntPtr = Convert.ToInt32(args[3]);
                        bSingleInstance = true;
                    }
                    else if (args.Length == 4 && args[1].ToLower() == "-epointone")
                    {
                        text = args[3];
                    }
                    else if (args.Length == 2 && args[1].ToLower().StartsWith("eppath") && args[1].ToLower().Contains("://"))
                    {
                        string path2 = args[1].Substring(args[1].IndexOf("://") + "://".Length);
                        if (path2.EndsWith("/"))
                        {
                            path2 = path2.Substring(0, path2.Length - 1);
                        }
                        // The body is SM4-decrypted in CBC mode with the key and IV set here, then
                        // URL-decoded using the GBK code page.
                        SM4Utils sM4Utils = new SM4Utils();
                        sM4Utils.secretKey = "SM4_SECRET_KEY__";
                        sM4Utils.iv = "SM4_IV_PLACEHOLD";
                        sM4Utils.hexString = false;
                        path2 = sM4Utils.Decrypt_CBC(path2);
                        path2 = HttpUtility.UrlDecode(path2, Encoding.GetEncoding("gbk"));
                        // All four field names must appear in the decoded text; otherwise the
                        // launch is logged with code 1 and the process ends without starting
                        // anything.
                        if (!path2.Contains("cliengGuid=") || !path2.Contains("dateTime=") || !path2.Contains("status=") || !path2.Contains("userGuid="))
                        {
                            GlobalZaoJia.WriteLog("EpPathLiaoningRaltato:1:" + args[1]);
                            return;
                        }
                        else
                        {
                            // The dateTime value is the text between "dateTime=" and the next
                            // "&&", so "...dateTime=123456&&status=..." yields "123456".
                            string s = path2.Substring(path2.IndexOf("dateTime=") + "dateTime=" .Length, path2.IndexOf("&&", path2.IndexOf("dateTime=")) - path2.IndexOf("dateTime=") - "dateTime=" .Length);
                            DateTime d;
                            try
                            {
                                // The value is read as milliseconds since the Unix epoch in local
                                // time: each millisecond is 10,000 ticks, so "60000" lands one
                                // minute after the epoch. A parse failure or overflow is logged
                                // with code 2 and ends the process.
                                d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                                d = d.AddTicks(long.Parse(s) * 10000L);
                            }
                            catch (Exception)
                            {
                                GlobalZaoJia.WriteLog("EpPathLiaoningRaltato:2:" + args[1]);
                                return;
                            }
                            // The timestamp must lie within five minutes either side of the
                            // current local time, e.g. a link stamped six minutes ago is logged
                            // with code 3 and rejected.
                            if (DateTime.Now.AddMinutes(5.0) < d || DateTime.Now.AddMinutes(-5.0) > d)
                            {
                                GlobalZaoJia.WriteLog("EpPathLiaoningRaltato:3:" + args[1]);
                                return;
                            }
                            else
                            {
                                // dicWebGc is created on demand, and a link whose exact text is
                                // already stored as one of its values is logged with code 4 and
                                // rejected as a repeat.
                                if (GlobalZaoJia.g_AppVar.dicWebGc == null)
                                {
                                    GlobalZaoJia.g_AppVar.dicWebGc = new Dictionary<string, string>();
                                }
                                if (GlobalZaoJia.g_AppVar.dicWebGc.ContainsValue(args[1]))
                                {
                                    GlobalZaoJia.WriteLog("EpPathLiaoningRaltato:4:" + args[1]);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        text = args[1];
                    }
                }
            }
            else
            {
                App.DestroySplashScreen();
                return;
            }
            // A payload means this launch opens or forwards something specific, so any -time value
            // is discarded.
            if (!string.IsNullOrEmpty(text))
            {
                App.g_starttime = -1;
            }
            // First-instance path: the full application is built and run in this process.
            if (bSingleInstance)
            {
                App app = new App();
                app.InitializeComponent();
                // Soft info must be read before SetFactory, which takes the configured DLL path
                // and class name; every GetApplicationData call below goes through that factory.
                Settings.getInstance().ReadConfigSoftInfo();
                GlobalCommon.SetFactory(GlobalZaoJia.gSet.SoftInfo.BasicInfo.DllPath, GlobalZaoJia.gSet.SoftInfo.BasicInfo.ClassName);
                FileConfigUpdate fileConfigUpdate = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.FileUpdater, null) as FileConfigUpdate;
                // The config update runs in two passes: with true here before basic settings are
                // read, and with false later on the background delegate.
                fileConfigUpdate.UpdateCfg_Qd(true);
                Settings.getInstance().ReadBasicSettings();
                // When running as the Boot executable, the process hands over to Boot_x86.exe if
                // it is itself 32-bit, if IsRunInx86 is set true, or if IsRunInx86 is unset and
                // the dog settings have IsNet without IsSense5. When Boot_x86.exe is missing, it
                // carries on here.
                if (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "Alvorio.WPF.ZaoJia.Boot" && (IntPtr.Size == 4 || (!GlobalZaoJia.gSet.UserEvdebex.Basic.IsRunInx86.HasValue && GlobalZaoJia.gSet.UserEvdebex.Dog.IsNet && !GlobalZaoJia.gSet.UserEvdebex.Dog.IsSense5) || GlobalZaoJia.gSet.UserEvdebex.Basic.IsRunInx86 == true))
                {
                    string text5 = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Alvorio.WPF.ZaoJia.Boot_x86.exe");
                    if (System.IO.File.Exists(text5))
                    {
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = text5;
                        StringBuilder stringBuilder = new StringBuilder();
                        // "-selfstart" was stripped from args earlier, so it is put back first.
                        // Every argument is then wrapped in quotes and separated by spaces, e.g.
                        // {"-ep","x y"} becomes "-ep" "x y". The stripped -time switch is not
                        // passed on.
                        if (GlobalZaoJia.g_AppVar.IsSelfStart)
                        {
                            stringBuilder.Append("\"-selfstart\" ");
                        }
                        string[] array = args;
                        for (int i = 0; i < array.Length; i++)
                        {
                            string text6 = array[i];
                            stringBuilder.Append("\"" + text6 + "\" ");
                        }
                        process.StartInfo.Arguments = stringBuilder.ToString().TrimEnd(new char[]
                        {
                            ' '
                        });
                        // This process returns right after starting the child, without waiting for
                        // it.
                        process.Start();
                        return;
                    }
                }
                StartUpFunctions startUpFunctions = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.StartUp, null) as StartUpFunctions;
                startUpFunctions.InitialTheme();
                startUpFunctions.LoadRegister(null);
                // Theme catalog registration, the second config update pass and the version setup
                // run through BeginInvoke on a thread-pool thread while this thread creates the
                // main window. EndInvoke further down waits for them and rethrows any exception
                // they raised.
                Action action = delegate
                {
                    ActiproSoftware.Windows.Themes.ThemeCatalogRegistrarBase<ActiproSoftware.Windows.Themes.ThemesOfficeThemeCatalog>.Register();
                    ActiproSoftware.Windows.Themes.ThemeCatalogRegistrarBase<ActiproSoftware.Windows.Themes.ThemesMetroThemeCatalog>.Register();
                    fileConfigUpdate.UpdateCfg_Qd(false);
                    SoftVersion.SetSoftVersion();
                };
                IAsyncResult asyncResult = action.BeginInvoke(null, null);
                // The factory builds the main window from the remaining arguments, passed as a
                // single element of the object array.
                Window window = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.MainWindow, new object[]
                {
                    args
                }) as Window;
                app.MainWindow = window;
                App.DestroySplashScreen();
                // A self-started window stays off the taskbar and is placed 5000 units above the
                // screen, so showing it creates the window without it appearing; it is hidden once
                // startup finishes.
                if (GlobalZaoJia.g_AppVar.IsSelfStart)
                {
                    window.ShowInTaskbar = false;
                    window.WindowState = WindowState.Normal;
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Top = -5000.0;
                }
                window.Show();
                WinProgressBar.InitialProgressBar();
                // Blocks until the background work ends, so theme registration, config and version
                // setup are complete before the service or activation steps below.
                action.EndInvoke(asyncResult);
                if (GlobalZaoJia.g_AppVar.IsSelfStart)
                {
                    GlobalZaoJia.g_AppVar.ShowErrorMsg = true;
                }
                // A "suanliangstart" launch starts the service on the main view model: args[2],
                // when present, is passed as the file name, and "nowindow" in args[3] hides the
                // window and sets NoWindow.
                if (args.Length > 1 && args[1].ToLower() == "suanliangstart")
                {
                    if (args.Length > 3 && args[3].ToLower() == "nowindow")
                    {
                        GlobalZaoJia.g_AppVar.NoWindow = true;
                        window.Hide();
                    }
                    string filename = string.Empty;
                    if (args.Length > 2)
                    {
                        filename = args[2];
                    }
                    (window.DataContext as MainWinViewModel).StartSuanLiangService(filename);
                }
                else
                {
                    GlobalZaoJia.g_AppVar.NoWindow = false;
                    window.Activate();
                }
                // IsTray is reset to false only for a normal start; a self-start keeps the true
                // written earlier and stays hidden.
                if (GlobalZaoJia.g_AppVar.IsSelfStart)
                {
                    window.Visibility = Visibility.Hidden;
                }
                else
                {
                    RWIniHelper.WriteValue("Start", "IsTray", "false", text3);
                }
                try
                {
                    // All settings are read just before Run, which blocks until the application
                    // shuts down.
                    Settings.getInstance().ReadAllSettings();
                    app.Run();
                }
                catch (Exception ex)
                {
                    // If the message loop throws, the error is logged and shown. Each project in
                    // LstXm is saved under Data\Restore by its m_name, keys are closed, and
                    // AutoStart.exe is launched with the bin executable path as its argument.
                    WinProgressBar.End();
                    GlobalZaoJia.WriteLog("全局异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                    MessageBoxEx.Show(string.Format("程序出现错误，可能的原因为：{0}", ex.Message), "提示", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                    WinProgressBar.Start(Application.Current.MainWindow, "正在保存数据", 10);
                    string text7 = DirHelper.DataDir + "\\Restore\\";
                    if (!System.IO.Directory.Exists(text7))
                    {
                        System.IO.Directory.CreateDirectory(text7);
                    }
                    foreach (XmProject_Data xmProject_Data in GlobalZaoJia.LstXm)
                    {
                        FileOperate.getInstance().SaveFile(xmProject_Data, text7 + xmProject_Data.m_name, SaveOptionalEnum.Default, 89, false, false);
                    }
                    GlobalZaoJia.AlvorioKey.CloseAllKey();
                    WinProgressBar.End();
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(DirHelper.GongYongDir, "AutoStart.exe"), DirHelper.RootDir + "\\bin\\新点清单造价.exe");
                }
                finally
                {
                    // The progress bar thread is stopped and single-instance cleanup runs however
                    // Run ends.
                    WinProgressBar.ExitThread();
                    SingleInstance<App>.Cleanup();
                }
                return;
            }
            // Secondary path: the splash window is closed and the request is passed to the
            // instance that already runs.
            App.DestroySplashScreen();
            try
            {
                DllImp dllImp = new DllImp();
                if (dllImp.LoadDll("User32.dll"))
                {
                    App._SendMsg _SendMsg = (App._SendMsg)dllImp.LoadFun("SendMessageW", typeof(App._SendMsg));
                    App._SetForegroundWindow _SetForegroundWindow = (App._SetForegroundWindow)dllImp.LoadFun("SetForegroundWindow", typeof(App._SetForegroundWindow));
                    App._FindWin _FindWin = (App._FindWin)dllImp.LoadFun("FindWindowW", typeof(App._FindWin));
                    Settings.getInstance().ReadConfigVersion();
                    string title = GlobalZaoJia.gSet.Version.Title;
                    // The running instance is found by the main window title from the version
                    // config; when no window has that title, nothing is sent.
                    IntPtr intPtr = (IntPtr)_FindWin.Invoke(0, title);
                    if (intPtr != IntPtr.Zero)
                    {
                        // dwData 1025 tags the WM_COPYDATA payload (message 74), and cbData counts
                        // the UTF-16 bytes plus two for the terminating null, e.g. "ab" gives 4 +
                        // 2 = 6.
                        CopyDataStruct copyDataStruct;
                        copyDataStruct.dwData = (IntPtr)1025;
                        copyDataStruct.lpData = text;
                        copyDataStruct.cbData = Encoding.Unicode.GetBytes(text).Length + 2;
                        // wParam tells the receiver how to read the payload: 1, 2 or 3 for
                        // suanliangstart with V1, V2 or V3 (1 when no version is given, nothing
                        // sent for any other value), 10 for a six-argument -epointone request, 11
                        // for an eppath link, 0 for an empty payload and -1 for any other payload.
                        if (args.Length > 1 && args[1].ToLower() == "suanliangstart")
                        {
                            if (args.Length > 2)
                            {
                                if (args[2] == "V1")
                                {
                                    _SendMsg(intPtr, 74, new IntPtr(1), ref copyDataStruct);
                                }
                                else if (args[2] == "V2")
                                {
                                    _SendMsg(intPtr, 74, new IntPtr(2), ref copyDataStruct);
                                }
                                else if (args[2] == "V3")
                                {
                                    _SendMsg(intPtr, 74, new IntPtr(3), ref copyDataStruct);
                                }
                            }
                            else
                            {
                                _SendMsg(intPtr, 74, new IntPtr(1), ref copyDataStruct);
                            }
                        }
                        else if (args.Length == 6 && args[1].ToLower() == "-epointone")
                        {
                            // The six -epointone arguments are joined by "*_*", e.g.
                            // {"-ep","-epointone","a","b","c","d"} becomes
                            // "-ep*_*-epointone*_*a*_*b*_*c*_*d", and cbData is recomputed for the
                            // longer string.
                            copyDataStruct.lpData = string.Concat(new string[]
                            {
                                args[0],
                                "*_*",
                                args[1],
                                "*_*",
                                args[2],
                                "*_*",
                                args[3],
                                "*_*",
                                args[4],
                                "*_*",
                                args[5]
                            });
                            copyDataStruct.cbData = Encoding.Unicode.GetBytes(copyDataStruct.lpData).Length + 2;
                            _SendMsg(intPtr, 74, new IntPtr(10), ref copyDataStruct);
                        }
                        else if (args.Length == 2 && args[1].ToLower().StartsWith("eppath") && args[1].ToLower().Contains("://"))
                        {
                            // The eppath link is forwarded as the raw, still encrypted argument;
                            // its decryption, field and time checks already passed earlier in this
                            // process.
                            copyDataStruct.lpData = args[1];
                            copyDataStruct.cbData = Encoding.Unicode.GetBytes(copyDataStruct.lpData).Length + 2;
                            _SendMsg(intPtr, 74, new IntPtr(11), ref copyDataStruct);
                        }
                        else if (string.IsNullOrEmpty(text))
                        {
                            _SendMsg(intPtr, 74, new IntPtr(0), ref copyDataStruct);
                        }
                        else
                        {
                            _SendMsg(intPtr, 74, new IntPtr(-1), ref copyDataStruct);
                        }
                    }
                    // The library is unloaded and single-instance cleanup runs before Main
                    // returns; any failure in this path is only logged.
                    dllImp.UnLoadDll();
                    WinProgressBar.ExitThread();
                    SingleInstance<App>.Cleanup();
                }
                else
                {
                    GlobalZaoJia.WriteLog("无法加载User32.dll");
                }
            }
            catch (Exception ex2)
            {
                GlobalZaoJia.WriteLog("发送消息错误：" + ex2.Message);
            }
        }
        /// <summary>
        /// Recursively copies srcPath into aimPath, creating folders as needed and overwriting
        /// files of the same name. A separator is appended to aimPath first, so file names can be
        /// concatenated directly. Exceptions reach the caller, so a failed copy during self-start
        /// ends Main.
        /// </summary>
        private static void CopyDir(string srcPath, string aimPath)
        {
            try
            {
                if (aimPath[aimPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {
                    string text = aimPath;
                    char directorySeparatorChar = System.IO.Path.DirectorySeparatorChar;
                    aimPath = text + directorySeparatorChar.ToString();
                }
                if (!System.IO.Directory.Exists(aimPath))
                {
                    System.IO.Directory.CreateDirectory(aimPath);
                }
                string[] fileSystemEntries = System.IO.Directory.GetFileSystemEntries(srcPath);
                string[] array = fileSystemEntries;
                for (int i = 0; i < array.Length; i++)
                {
                    string text2 = array[i];
                    if (System.IO.Directory.Exists(text2))
                    {
                        App.CopyDir(text2, aimPath + System.IO.Path.GetFileName(text2));
                    }
                    else
                    {
                        System.IO.File.Copy(text2, aimPath + System.IO.Path.GetFileName(text2), true);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Starts the application for a BIM report launch, storing args[1] as bimReportGuid. It
        /// mirrors Main's first-instance path without the x86 hand-over, runs in this process
        /// whatever bSingleInstance was passed, and keeps the window off-screen and hidden.
        /// </summary>
        public static void BimOpen(bool bSingleInstance, string[] args)
        {
            GlobalZaoJia.g_AppVar.isBIMReport = true;
            bSingleInstance = true;
            if (bSingleInstance)
            {
                App app = new App();
                app.InitializeComponent();
                Settings.getInstance().ReadConfigSoftInfo();
                GlobalCommon.SetFactory(GlobalZaoJia.gSet.SoftInfo.BasicInfo.DllPath, GlobalZaoJia.gSet.SoftInfo.BasicInfo.ClassName);
                FileConfigUpdate fileConfigUpdate = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.FileUpdater, null) as FileConfigUpdate;
                fileConfigUpdate.UpdateCfg_Qd(true);
                Settings.getInstance().ReadBasicSettings();
                StartUpFunctions startUpFunctions = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.StartUp, null) as StartUpFunctions;
                startUpFunctions.InitialTheme();
                startUpFunctions.LoadRegister(null);
                Action action = delegate
                {
                    ActiproSoftware.Windows.Themes.ThemeCatalogRegistrarBase<ActiproSoftware.Windows.Themes.ThemesOfficeThemeCatalog>.Register();
                    ActiproSoftware.Windows.Themes.ThemeCatalogRegistrarBase<ActiproSoftware.Windows.Themes.ThemesMetroThemeCatalog>.Register();
                    fileConfigUpdate.UpdateCfg_Qd(false);
                    SoftVersion.SetSoftVersion();
                };
                IAsyncResult asyncResult = action.BeginInvoke(null, null);
                Window window = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.MainWindow, new object[]
                {
                    args
                }) as Window;
                app.MainWindow = window;
                App.DestroySplashScreen();
                // Same placement as a self-started window: created and shown above the screen
                // without a taskbar entry, then hidden after EndInvoke and Activate.
                if (GlobalZaoJia.g_AppVar.isBIMReport)
                {
                    window.ShowInTaskbar = false;
                    window.WindowState = WindowState.Normal;
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Top = -5000.0;
                    GlobalZaoJia.g_AppVar.bimReportGuid = args[1];
                }
                window.Show();
                WinProgressBar.InitialProgressBar();
                action.EndInvoke(asyncResult);
                if (GlobalZaoJia.g_AppVar.isBIMReport)
                {
                    GlobalZaoJia.g_AppVar.ShowErrorMsg = true;
                }
                window.Activate();
                if (GlobalZaoJia.g_AppVar.isBIMReport)
                {
                    window.Visibility = Visibility.Hidden;
                }
                try
                {
                    Settings.getInstance().ReadAllSettings();
                    app.Run();
                    return;
                }
                catch (Exception ex)
                {
                    // A crash on this path is logged and keys are closed, but no message is shown,
                    // no projects are saved and nothing is relaunched.
                    WinProgressBar.End();
                    GlobalZaoJia.WriteLog("全局异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                    GlobalZaoJia.AlvorioKey.CloseAllKey();
                    WinProgressBar.End();
                }
                finally
                {
                    WinProgressBar.ExitThread();
                    SingleInstance<App>.Cleanup();
                }
                return;
            }
            App.DestroySplashScreen();
            try
            {
                DllImp dllImp = new DllImp();
                if (dllImp.LoadDll("User32.dll"))
                {
                    App._SendMsgForC _SendMsg = (App._SendMsgForC)dllImp.LoadFun("SendMessageW", typeof(App._SendMsgForC));
                    App._FindWin _FindWin = (App._FindWin)dllImp.LoadFun("FindWindowW", typeof(App._FindWin));
                    Settings.getInstance().ReadConfigVersion();
                    string title = GlobalZaoJia.gSet.Version.Title;
                    IntPtr intPtr = (IntPtr)_FindWin.Invoke(0, title);
                    if (intPtr != IntPtr.Zero)
                    {
                        CopyDataStruct copyDataStruct;
                        copyDataStruct.dwData = (IntPtr)1025;
                        _SendMsg(intPtr, 1025, Convert.ToInt32("99"), Convert.ToInt32("101"));
                    }
                    dllImp.UnLoadDll();
                }
                else
                {
                    GlobalZaoJia.WriteLog("无法加载User32.dll");
                }
            }
            catch (Exception ex2)
            {
                GlobalZaoJia.WriteLog("发送消息错误：" + ex2.Message);
            }
        }
        /// <summary>
        /// Finds a top-level window titled "Splash" and sends it message 2 with zero parameters.
        /// When no such window exists nothing happens, and failures to load User32.dll or to send
        /// are only logged.
        /// </summary>
        private static void DestroySplashScreen()
        {
            try
            {
                DllImp dllImp = new DllImp();
                if (dllImp.LoadDll("User32.dll"))
                {
                    App._SendMsgForC _SendMsg = (App._SendMsgForC)dllImp.LoadFun("SendMessageW", typeof(App._SendMsgForC));
                    App._FindWin _FindWin = (App._FindWin)dllImp.LoadFun("FindWindowW", typeof(App._FindWin));
                    string winname = "Splash";
                    IntPtr intPtr = (IntPtr)_FindWin.Invoke(0, winname);
                    if (intPtr != IntPtr.Zero)
                    {
                        _SendMsg(intPtr, 2, 0, 0);
                    }
                    dllImp.UnLoadDll();
                }
                else
                {
                    GlobalZaoJia.WriteLog("无法加载User32.dll");
                }
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog("发送消息错误：" + ex.Message);
            }
        }
        /// <summary>
        /// Implements ISingleInstanceApp by ignoring the arguments and reporting success; Main
        /// forwards requests itself with WM_COPYDATA.
        /// </summary>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            return true;
        }
        /// <summary>
        /// Toggles IsExpand on the group row bound to the clicked image. The click is marked
        /// handled even when the data context is not a group row, so it does not bubble further.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IEvdebexGroupRow evdebexGroupRow = (sender as Image).DataContext as IEvdebexGroupRow;
            if (evdebexGroupRow != null)
            {
                evdebexGroupRow.IsExpand = !evdebexGroupRow.IsExpand;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Reports an unhandled UI-thread exception once, logs it, backs up the open projects and
        /// marks it handled, so the application keeps running.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = e.Exception;
                COMException cOMException = exception as COMException;
                // A COMException with this one error code is marked handled silently before the
                // guard below, so it is neither shown nor logged.
                if (cOMException != null)
                {
                    int errorCode = cOMException.ErrorCode;
                    if (errorCode == -2147221040)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                // While an earlier exception is still being handled, a new one returns here
                // without Handled set and so stays unhandled.
                if (this.DealUnhandle)
                {
                    return;
                }
                this.DealUnhandle = true;
                // Known message fragments get an "(ep-...)" code, some with a hint, appended. Each
                // check tests the text as extended so far, so several codes can apply to one
                // message.
                string text = e.Exception.Message;
                string text2 = text;
                if (text2.Contains("System.EnterPriseServices"))
                {
                    text = text + "\r\n" + "(ep-001005)";
                }
                text2 = text;
                if (text2.Contains("注册") && text2.Contains("Microsoft.ACE.OLEDB.12.0"))
                {
                    text = text + "\r\n" + "(ep-002001)请尝试安装access2007数据库驱动(安装目录Data/公用下)";
                }
                text2 = text;

                if (text2.Contains("InvokePatternIdentifiers"))
                {
                    text = text + "\r\n" + "(ep-005001)请尝试退出电脑管家后重新启动本软件";
                }
                text2 = text;

                if (text2.Contains("访问被拒绝"))
                {
                    text = text + "\r\n" + "(ep-004001)请尝试设置兼容模式运行本软件";
                }
                text2 = text;
                if (text2.Contains("无法加载一个或多个请求的类型"))
                {
                    text = text + "\r\n" + "(ep-103001)";
                }
                text2 = text;
                if (text2.Contains("撰写保持不变"))
                {
                    text = text + "\r\n" + "(ep-003001)";
                }
                text2 = text;
                if (text2.Contains("找不到方法"))
                {
                    text = text + "\r\n" + "(ep-003002)";
                }
                text2 = text;
                if (text2.Contains("-1016"))
                {
                    text = text + "\r\n" + "(ep-104001)";
                }
                string text3 = string.Format("程序出现错误，可能的原因为：{0}", text);
                string caption = "提示";
                // The progress bar is ended before the modal message box and started again
                // afterwards for the backup phase.
                WinProgressBar.End();
                MessageBoxEx.Show(text3, caption, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                GlobalZaoJia.WriteLog("全局异常Application_DispatcherUnhandledException:" + text + Environment.NewLine + e.Exception.StackTrace);
                WinProgressBar.Start(Application.Current.MainWindow, "正在保存数据", 10);
                // Each open project is saved under Data\Restore by its m_name; then the guard is
                // cleared and the exception marked handled.
                string text4 = DirHelper.DataDir + "\\Restore\\";
                if (!System.IO.Directory.Exists(text4))
                {
                    System.IO.Directory.CreateDirectory(text4);
                }
                foreach (XmProject_Data current in GlobalZaoJia.LstXm)
                {
                    FileOperate.getInstance().SaveFile(current, text4 + current.m_name, SaveOptionalEnum.Default, 89, false, false);
                }
                WinProgressBar.End();
                this.DealUnhandle = false;
                e.Handled = true;
            }
            catch (Exception)
            {
                // If reporting or saving throws, only the progress bar is ended and the exception
                // is not marked handled.
                WinProgressBar.End();
            }
        }
    }
}
