/*
 * Writes per-program registry feature switches so that the WebBrowser control hosted in this
 * executable renders in a chosen engine mode with GPU rendering turned on. SetWebBrowserFeatures
 * maps a version number to a mode code through GetIeMode. It writes both values under the current
 * user's FeatureControl key, under a value named after the executable's file name.
 * GetBrowserVersion reads the installed browser version from the local machine key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// WebBrowser的相关业务处理类
    /// </summary>
    public class WebBrowserBiz
    {

        /// <summary>
        /// 设置当前浏览器的浏览器模式
        /// Note ：仅WinForm中有效，WebBrowser执行js代码会出错。
        /// </summary>
        public void SetWebBrowserFeatures(int ieVersion)
        {
            // Nothing is written while a designer hosts the code, so opening a form in the
            // designer leaves the registry unchanged.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // The registry value name is the running executable's file name, for example
            // MyApp.exe, so each program keeps its own setting.
            string appName = System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            uint ieMode = GetIeMode(ieVersion);
            const string featureControlRegKey = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\";
            Microsoft.Win32.Registry.SetValue(featureControlRegKey + "FEATURE_BROWSER_EMULATION",
                appName, ieMode,
                Microsoft.Win32.RegistryValueKind.DWord);

            //FEATURE_GPU_RENDERING 该功能设置IE是否使用设备硬件加速呈现。
            //在Windows 8 Internet Explorer运行在桌面上，默认情况下，IE的硬件加速操作。使用此功能控制开关
            Microsoft.Win32.Registry.SetValue(featureControlRegKey + "FEATURE_GPU_RENDERING",
                appName, 1,
                Microsoft.Win32.RegistryValueKind.DWord);
        }

        /// <summary>
        ///获取当前IE的版本对应的IE的模式代码
        /// </summary>
        /// <returns>模式代码</returns>
        private static int GetBrowserVersion()
        {
            int ieVer = 0;
            using (Microsoft.Win32.RegistryKey registryKey =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer",
                                                   Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree,
                                                   System.Security.AccessControl.RegistryRights.QueryValues))
            {
                // svcVersion is tried first, and Version is read only when svcVersion is absent.
                // If neither exists, an ApplicationException is thrown.
                object ieVersion = registryKey.GetValue("svcVersion");
                if (ieVersion == null)
                {
                    ieVersion = registryKey.GetValue("Version"); ;
                    if (ieVersion == null)
                    {
                        throw new System.ApplicationException("获取IE版本失败！");
                    }
                }
                // Only the part before the first dot is parsed, so "11.0.9600.18860" gives 11.
                // Text that does not parse leaves ieVer at 0, which then fails the check below.
                int.TryParse(ieVersion.ToString().Split('.')[0], out ieVer);
            }
            if (ieVer < 7)
            {
                throw new System.ApplicationException("疑似获取到IE版本错误！如4个9"); //MessageBox.Show出来的，是连续重复的四个9--！
            }
            return ieVer;
        }

        /// <summary>
        /// 根据浏览器版本获取模式代码
        /// </summary>
        /// <param name="ieVer">浏览器版本</param>
        /// <returns>模式代码</returns>
        private static uint GetIeMode(int ieVer)
        {
            // Versions 7 to 11 map to version × 1000. Any other number, such as 6 or 12, keeps
            // this starting value, which equals the code for 11.
            uint ieMode = 0x2AF8;
            switch (ieVer)
            {
                case 7:
                    ieMode = 7000; //0x1B58
                    break;
                case 8:
                    ieMode = 8000; //0x1F40
                    break;
                case 9:
                    ieMode = 9000; //0x2328
                    break;
                case 10:
                    ieMode = 10000; //0x2710
                    break;
                case 11:
                    ieMode = 11000;  //转16进制为0x2AF8
                    break;
                default:
                    break;
            }
            return ieMode;
        }
    }
}
