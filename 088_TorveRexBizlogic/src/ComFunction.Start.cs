// Written for TorveRex.Bizlogic: the ComFunction members the program start and the home
// windows call (001 frmScreen, 080 Program/frmHome*, 081 frmLightUpdate, 061, the area parts),
// written from those callers. Windows-only steps (registry, gdi32/kernel32, msiexec) stay as
// written; where they cannot run, the error is logged and the caller goes on.
using System;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Whether Word documents can be converted to PDF here (set by the start-up check).</summary>
        public static bool CanWord2PDF { get; set; }

        /// <summary>Device id sent with the access records (AccessLogHelper).</summary>
        public static string SoftGuid { get; private set; } = "";

        public static void SetSoftGuid(string softGuid)
        {
            SoftGuid = softGuid ?? "";
        }

        /// <summary>
        /// Shows an environment error (CA driver, external component) and, where the area has a
        /// detection tool installed, starts it so the user can check and repair the environment.
        /// </summary>
        public static void DoDetection(string message, bool isStartUp)
        {
            Golobal.Log.Error(message);
            ZtbDetectionProxy proxy = new ZtbDetectionProxy();
            string tool = proxy.GetDetectionExe(BasicDB.Instance.AreaAliasName);
            if (string.IsNullOrEmpty(tool))
            {
                AlvorioWinLib.Common.MsgBox.ShowError(message, (IWin32Window)null);
                return;
            }
            if (AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo(message + "\r\n是否打开检测工具进行检测？", null))
            {
                CallAppExRun(tool);
            }
        }

        /// <summary>
        /// Text shown after the title when the program runs from a repository or source build; the
        /// files that mark such a build are not in the sources, so this is always "".
        /// </summary>
        public static string GetRepositoryFile()
        {
            return "";
        }

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// Installs a font shipped with the program (file in the program folder or its Font/Fonts
        /// folder) when no font of that family is installed: copied to the Windows font folder,
        /// registered and loaded.
        /// </summary>
        public static void InstallFont(string fontFile, string fontName)
        {
            try
            {
                using (InstalledFontCollection fonts = new InstalledFontCollection())
                {
                    foreach (System.Drawing.FontFamily family in fonts.Families)
                    {
                        if (family.Name == fontName)
                        {
                            return;
                        }
                    }
                }
                string source = "";
                foreach (string dir in new[] { "\\Font\\", "\\Fonts\\", "\\" })
                {
                    if (File.Exists(Application.StartupPath + dir + fontFile))
                    {
                        source = Application.StartupPath + dir + fontFile;
                        break;
                    }
                }
                if (source == "")
                {
                    Golobal.Log.Info("字体文件不存在：" + fontFile);
                    return;
                }
                string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), fontFile);
                if (!File.Exists(target))
                {
                    File.Copy(source, target);
                }
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts"))
                {
                    key.SetValue(fontName + " (TrueType)", fontFile);
                }
                AddFontResource(target);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("安装字体出错：" + fontFile, ex);
            }
        }

        /// <summary>The standard (server) time; the local time when the server cannot be asked.</summary>
        public static DateTime DataStandardTime(int timeoutSecond)
        {
            return new SystemHelper().NowTime();
        }

        [StructLayout(LayoutKind.Sequential)]
        struct SYSTEMTIME
        {
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>Sets the computer's clock.</summary>
        public static void SetSysDate(DateTime time)
        {
            SYSTEMTIME st = new SYSTEMTIME
            {
                wYear = (ushort)time.Year, wMonth = (ushort)time.Month, wDayOfWeek = (ushort)time.DayOfWeek, wDay = (ushort)time.Day,
                wHour = (ushort)time.Hour, wMinute = (ushort)time.Minute, wSecond = (ushort)time.Second, wMilliseconds = (ushort)time.Millisecond
            };
            try
            {
                SetLocalTime(ref st);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("设置系统时间出错", ex);
            }
        }

        /// <summary>Makes the IE browser control in the program run in IE11 mode (FEATURE_BROWSER_EMULATION).</summary>
        public static void SetIEEmulation(string exeName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION"))
                {
                    key.SetValue(exeName, 11001, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("设置IE版本出错", ex);
            }
        }

        /// <summary>Starts the embedded Chromium browser once for the process.</summary>
        public static void StartCefWebbrowser()
        {
            try
            {
                if (!CefSharp.Cef.IsInitialized)
                {
                    CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
                    CefSharp.CefSharpSettings.LegacyJavascriptBindingEnabled = true;
                    CefSharp.Cef.Initialize(settings);
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("浏览器组件启动出错", ex);
            }
        }

        /// <summary>StartCefWebbrowser under the name 061's WebElecGuaran and 088's PreSmartSignShowCtl call.</summary>
        public static void InitializeCef()
        {
            StartCefWebbrowser();
        }

        /// <summary>Opens the address in the user's default browser.</summary>
        public static void OpenUrlInDefaultBrowser(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("打开网址出错：" + url, ex);
            }
        }

        /// <summary>
        /// Install folder (ending with \) of an installed program, from its uninstall registration
        /// (InstallLocation, else the folder of UninstallString); "" when it is not installed.
        /// </summary>
        public string GetInstallRoot(string regName)
        {
            if (string.IsNullOrEmpty(regName))
            {
                return "";
            }
            foreach (string path in new[] { "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\", "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" })
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path + regName))
                    {
                        if (key == null)
                        {
                            continue;
                        }
                        string root = Convert.ToString(key.GetValue("InstallLocation"));
                        if (string.IsNullOrEmpty(root))
                        {
                            string uninst = Convert.ToString(key.GetValue("UninstallString")).Trim('"');
                            root = string.IsNullOrEmpty(uninst) ? "" : Path.GetDirectoryName(uninst);
                        }
                        if (!string.IsNullOrEmpty(root))
                        {
                            return root.EndsWith("\\") ? root : root + "\\";
                        }
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("读取安装目录出错：" + regName, ex);
                }
            }
            return "";
        }

        /// <summary>Runs an installer (.msi through msiexec, else the program itself) and waits for it; "" or the error text.</summary>
        public string RunInstallMSI(string file)
        {
            try
            {
                ProcessStartInfo psi = Path.GetExtension(file).Equals(".msi", StringComparison.OrdinalIgnoreCase)
                    ? new ProcessStartInfo("msiexec", "/i \"" + file + "\"")
                    : new ProcessStartInfo(file);
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                }
                return "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("运行安装程序出错：" + file, ex);
                return ex.Message;
            }
        }
    }
}
