/*
 * Gathers facts about the local machine: processor address width through WMI, the Windows system
 * folder, installed word-processor versions and marker keys from the registry, the OS name, MAC
 * addresses, file versions, service state and COM registration. It also has helpers that run
 * installers and copy DLLs. The class has no fields and shares no state, so each call reads the
 * registry, WMI or the service list again. GetOfficeVersion feeds GetSupportOfficePrefx, which
 * feeds GetFilter, so changing the version strings changes the filter text. GetSysAddressWidth
 * drives GetWinDir, which sets where RepairDllSysWinDir copies to.
 */
using System;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Diagnostics;
using System.Windows.Forms;
using IPCCheckServer.Helpers;
using log4net;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace IPCCheckServer.Bizlogic
{
    public class SysUtils
    {
        #region 操作系统信息

        /// <summary>
        /// Queries Win32_Processor in the local root\cimv2 namespace. If the query or the parse
        /// fails, it falls back to the pointer size of the running process. In that fallback a
        /// 32-bit process reports 32 even on a 64-bit OS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static int GetSysAddressWidth()
        {
            try
            {
                string addressWidth = string.Empty;
                ConnectionOptions conn = new System.Management.ConnectionOptions();
                ManagementScope scope = new System.Management.ManagementScope("\\\\" + "localhost" + "\\root\\cimv2", conn);
                ObjectQuery query = new System.Management.ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher moSercher = new System.Management.ManagementObjectSearcher(scope, query);
                ManagementObjectCollection moCollection = moSercher.Get();
                foreach (ManagementObject mo in moCollection)
                {
                    // This is overwritten on each pass, so with several processor rows only the
                    // last one's width is kept.
                    addressWidth = mo["AddressWidth"].ToString();
                }
                // When no processor row came back, the string is still empty, so int.Parse throws
                // here and control goes to the IntPtr fallback.
                return int.Parse(addressWidth);
            }
            catch
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this measures the
                // process rather than the OS.
                if (System.IntPtr.Size == 4)
                {
                    return 32;
                }
                else if (System.IntPtr.Size == 8)
                {
                    return 64;
                }
                else
                    throw new Exception("未知操作系统!");
            }
        }

        /// <summary>
        /// 得到Windows目录地址
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetWinDir()
        {
            // Returns SysWOW64 when the width is 64 and System32 otherwise. RepairDllSysWinDir
            // copies DLLs into whichever folder this gives.
            if (SysUtils.GetSysAddressWidth() == 64)
                return System.Environment.GetEnvironmentVariable("windir") + ("\\SysWOW64");
            else
                return System.Environment.GetEnvironmentVariable("windir") + ("\\System32");
        }
        /// <summary>
        /// 获取OFFICE版本
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetOfficeVersion()
        {

            // Word is checked before WPS, so a machine with both reports the "MS-" form. The empty
            // string returned at the end means neither was found, and GetSupportOfficePrefx turns
            // that into an empty prefix.
            string strVersion = GetInstallWordVersion();

            if (!String.IsNullOrEmpty(strVersion))
                return "MS-" + strVersion;

            strVersion = GetInstallWPSVersion();

            if (!String.IsNullOrEmpty(strVersion))
                return "WPS-" + strVersion;

            return "";

        }


        /// <summary>
        /// Probes version-specific InstallRoot keys in a fixed order: 11.0 under HKCU, then 14.0,
        /// 12.0 and 15.0 under HKLM, then the 1607 subkey. The first key whose Path value plus
        /// "WINWORD.exe" names an existing file decides the result. Path is joined with no
        /// separator, so the stored path must already end in a backslash for the file to be found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetInstallWordVersion()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey software11 = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\11.0\\Word\\InstallRoot");
            if (software11 != null)
            {
                // The conditional covers the whole concatenation: a null Path tests "", which
                // File.Exists reports as false, and otherwise Path + "WINWORD.exe" is tested.
                if (System.IO.File.Exists(software11.GetValue("Path") == null ? "" : software11.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    return "11.0";
                }
            }


            RegistryKey software14 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\14.0\\Word\\InstallRoot");
            if (software14 != null)
            {
                if (System.IO.File.Exists(software14.GetValue("Path") == null ? "" : software14.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    return "14.0";
                }
            }
            RegistryKey software12 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\12.0\\Word\\InstallRoot");
            if (software12 != null)
            {
                if (System.IO.File.Exists(software12.GetValue("Path") == null ? "" : software12.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    return "12.0";
                }
            }

            RegistryKey software15 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\15.0\\Word\\InstallRoot");
            if (software15 != null)
            {
                if (System.IO.File.Exists(software15.GetValue("Path") == null ? "" : software15.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    return "15.0";
                }
            }

            RegistryKey software1607 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\15.0\\Word\\InstallRoot\\1607");
            if (software1607 != null)
            {
                // The 1607 subkey counts only when its Path also contains "ClickToRun".
                if (System.IO.File.Exists(software1607.GetValue("Path") == null ? "" : software1607.GetValue("Path").ToString() + "WINWORD.exe") && software1607.GetValue("Path").ToString().Contains("ClickToRun"))
                {
                    return "14.0";
                }
            }
            RegistryKey softwareClickRun = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\ClickToRun\\");
            if (software1607 != null)
            {
                if (System.IO.File.Exists(software1607.GetValue("Path") == null ? "" : software1607.GetValue("Path").ToString() + "WINWORD.exe") && software1607.GetValue("Path").ToString().Contains("ClickToRun"))
                {
                    return "11.0";
                }
            }
            RegistryKey softwareClickRun2 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\ClickToRun\\");
            if (software1607 != null)
            {
                if (System.IO.File.Exists(software1607.GetValue("Path") == null ? "" : software1607.GetValue("Path").ToString() + "WINWORD.exe") && software1607.GetValue("Path").ToString().Contains("15.0"))
                {
                    return "15.0";
                }
            }
            // The empty string means no probe matched, and GetOfficeVersion takes that as Word not
            // installed.
            return "";
        }

        /// <summary>
        /// Takes the name of the first subkey under the App Paths entry for wps.exe as the version.
        /// A missing key or a key with no subkeys gives "". With several subkeys, the result
        /// depends on the order GetSubKeyNames returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetInstallWPSVersion()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey software = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\wps.exe");
            if (software == null || software.SubKeyCount == 0)
                return "";
            else
                return software.GetSubKeyNames()[0];
        }

        /// <summary>
        /// 返回支持的OFFICE级别
        /// Anything Except 9.0-(>07) formats are supported for Microsoft Access.
        ///Anything Except 11.0 (> 03) formats are supported for Microsoft Excel,
        ///Release 12.0 (07)formats are supported for Microsoft Excel.
        ///Anything Except 9.0 and 10.0 (> 03) formats are supported for Microsoft Word,
        ///Release 12.0 formats are supported for Microsoft Word.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetSupportOfficePrefx()
        {
            // Mapping: MS-11.0, MS-12.0 and MS-14.0 give "EP_", MS-15.0 gives "EP_NotPdf_", and
            // any "WPS-" version gives "EP_PDF_". Any other version string, or an empty one, gives
            // "".
            string version = GetOfficeVersion();

            if (String.IsNullOrEmpty(version))
                return "";
            else if (version == "MS-11.0" || version == "MS-12.0" || version == "MS-14.0")
                return "EP_";
            else if (version == "MS-15.0")
                return "EP_NotPdf_";
            else if (version.StartsWith("WPS-"))
                return "EP_PDF_";
            else
                return "";
        }

        /// <summary>
        /// Builds a filter string from the office prefix plus otherFilter. For example, with
        /// MS-15.0 and "Doc.xml", prefx is "EP_NotPdf_Doc.xml" and the result is
        /// "FilterFormat=EP_NotPdf_Doc;FilterExtension=EP_NotPdf_Doc.xml".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetFilter(string otherFilter)
        {

            string prefx = SysUtils.GetSupportOfficePrefx() + otherFilter;
            // Replace removes every ".xml", not only a trailing one, and it is applied to the
            // FilterFormat part only.
            return "FilterFormat=" + prefx.Replace(".xml", "") + ";FilterExtension=" + prefx;

        }

        /// <summary>
        /// Returns true when an installed Word version has its matching marker key under
        /// SOFTWARE\4i. The versions are checked in this order: 12.0, then 14.0, then the 15.0 1607
        /// key. 12.0 pairs with XWdPubMacro, while 14.0 and the 1607 key both look for
        /// XWdPubMacro14. Each marker is tested only after its own WINWORD.exe is found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsWordSaveAsPdf()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey software12 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\12.0\\Word\\InstallRoot");
            if (software12 != null)
            {
                if (System.IO.File.Exists(software12.GetValue("Path") == null ? "" : software12.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    RegistryKey softwarePDF = localMachine.OpenSubKey("SOFTWARE\\4i\\XWdPubMacro");
                    if (softwarePDF != null)
                    {
                        return true;
                    }
                }

            }
            RegistryKey software14 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\14.0\\Word\\InstallRoot");
            if (software14 != null)
            {
                if (System.IO.File.Exists(software14.GetValue("Path") == null ? "" : software14.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    RegistryKey softwarePDF = localMachine.OpenSubKey("SOFTWARE\\4i\\XWdPubMacro14");
                    if (softwarePDF != null)
                    {
                        return true;
                    }
                }

            }

            RegistryKey software15 = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Office\\15.0\\Word\\InstallRoot\\1607");
            if (software15 != null)
            {
                if (System.IO.File.Exists(software15.GetValue("Path") == null ? "" : software15.GetValue("Path").ToString() + "WINWORD.exe"))
                {
                    RegistryKey softwarePDF = localMachine.OpenSubKey("SOFTWARE\\4i\\XWdPubMacro14");
                    if (softwarePDF != null)
                    {
                        return true;
                    }
                }
            }
            // Reached when no version/macro pair matched, and returns false.
            return false;
        }

        /// <summary>
        /// Tests only whether the HKLM DataAccess key exists; its values are never read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsRegedAccdb()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey dataAccess = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\DataAccess");
            if (dataAccess != null)
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// Tests only whether the MSSoapSDK key exists under HKLM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsSoapSDK()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey soap = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\MSSoapSDK");
            if (soap != null)
            {
                return true;

            }
            return false;
        }
        /// <summary>
        /// 检查Xccd压缩控件是否注销
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsXccedZip()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            // Tests only whether the key for version 4.0 exists, so other versions of the control
            // report false.
            RegistryKey zip = localMachine.OpenSubKey("SOFTWARE\\XceedSoftware\\XceedZip\\4.0");
            if (zip != null)
            {
                return true;

            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsOfficePatch()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey zip = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\IWebOAPatch.exe");
            if (zip != null)
            {
                if (String.IsNullOrEmpty(zip.GetValue("").ToString()))
                    return false;
                string patchVersion = SysUtils.GetFileVersion(zip.GetValue("").ToString());
                if (String.IsNullOrEmpty(patchVersion))
                    return false;
                if (new Version(patchVersion) < new Version("1.0.0.5"))
                    return false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Joins ProductName and CurrentBuildNumber from the Windows NT CurrentVersion key with a
        /// space and appends the 专业版 suffix to every result. Any failure here, such as a missing
        /// key or value, is thrown again to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetProductName()
        {
            RegistryKey software = null;
            string productName = "";
            string currentMinor = "";
            try
            {
                software = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
                productName = software.GetValue("ProductName").ToString();
                currentMinor = software.GetValue("CurrentBuildNumber").ToString();
            }
            catch (Exception ex)
            {
                productName = "";
                throw ex;
            }
            return productName + " " + currentMinor + " 专业版";
        }

        /// <summary>
        /// Adds the MacAddress of each IP-enabled adapter configuration, followed by a comma. For
        /// example, two adapters A and B give "A,B,", and no enabled adapter gives "". WMI errors
        /// are thrown again to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetMac()
        {
            string mac = string.Empty;
            try
            {
                ManagementClass MC = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection objCol = MC.GetInstances();
                foreach (ManagementObject MO in objCol)
                {
                    if ((bool)MO["IPEnabled"])
                    {
                        mac = mac + MO["MacAddress"].ToString() + ",";
                    }
                }
            }
            catch (Exception ex)
            {
                mac = "";
                throw ex;
            }
            return mac;
        }

        /// <summary>
        /// The asterisk is part of the key name passed to OpenSubKey, not a pattern. If the key or
        /// its Version value is missing, the null dereference is caught and "" is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetMDAC()
        {
            RegistryKey software = null;
            string currentVersion = "";
            try
            {
                software = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\InventoryApplicationFile\\mdacdrt*");
                currentVersion = software.GetValue("Version").ToString();
            }
            catch
            {
                currentVersion = "";
            }
            return currentVersion;
        }
        //查看文件版本号  


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static string GetFileVersion(string FileName)
        {
            if (!System.IO.File.Exists(FileName))
                return "";
            FileVersionInfo myFileVersion = FileVersionInfo.GetVersionInfo(FileName);
            String fileVersion;
            fileVersion = String.Format("{0}.{1}.{2}.{3}",
             myFileVersion.FileMajorPart, myFileVersion.FileMinorPart,
            myFileVersion.FileBuildPart, myFileVersion.FilePrivatePart);
            return fileVersion;
        }

        /// <summary>
        /// 服务是否启动
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <returns>是否启动</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsServiceStart(string serviceName)
        {
            // Any state other than Stopped counts as started, including StartPending, Paused and
            // StopPending.
            ServiceController srv = new ServiceController(serviceName);
            bool rtn = false;

            try
            {
                if (!srv.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    rtn = true;
                }

                return rtn;
            }
            catch (Exception ex)
            {
                // An unknown service name makes Status throw. That error is rethrown as a plain
                // Exception that keeps only the message and loses the original exception type.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool StartService(string serviceName)
        {
            // rtn starts true and is cleared only after a full wait, so a service that does not
            // exist also returns true. An existing service is started unless it is already Running
            // or StartPending.
            bool rtn = true;
            if (SysUtils.ServiceIsExisted(serviceName))
            {
                //服务如果存在
                ServiceController srv = new ServiceController(serviceName);
                if (srv.Status != ServiceControllerStatus.Running && srv.Status != ServiceControllerStatus.StartPending)
                    srv.Start();

                // Polls once a second for up to 60 checks, about a minute in all.
                for (int i = 0; i < 60; i++)
                {
                    // ServiceController caches Status, so without Refresh the loop would keep
                    // seeing the state from before Start.
                    srv.Refresh();
                    System.Threading.Thread.Sleep(1000);
                    if (srv.Status == ServiceControllerStatus.Running)
                    {
                        break;

                    }
                    // Only the last pass clears rtn, so an earlier break leaves the result true.
                    if (i == 59)
                        rtn = false;
                }
            }
            return rtn;
        }

        /// <summary>
        /// 判断服务是否存在
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool ServiceIsExisted(string serviceName)
        {
            ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            foreach (ServiceController s in services)
            {
                // This is an exact, case-sensitive match against the service's short name, not its
                // display name.
                if (s.ServiceName == serviceName)
                    return true;
            }
            return false;
        }

        #endregion

        #region 检测注册

        /// <summary>
        /// Tests whether HKEY_CLASSES_ROOT\CLSID\&lt;clsid&gt; exists. clsid is inserted exactly as
        /// given, so it must carry the same braces and form as the registry key name. The key's
        /// contents are not read. The Assert acts only in debug builds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool IsRegistered(string clsid)
        {
            Debug.Assert(!string.IsNullOrEmpty(clsid), "CLSID为空");
            bool _registered = false;
            string guidKey = string.Format(@"CLSID\{0}", clsid);

            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(guidKey);

            if (regKey != null)
            {
                _registered = true;
            }
            return _registered;
        }

        #endregion

        #region 安装

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool InstallProcess(string strName, string arguments)
        {
            try
            {
                // Only these two exact names are passed through, so Process.Start resolves them
                // itself. Every other name is looked for in the startup folder and then in its bin
                // subfolder, and the bin path is used without checking that the file exists.
                if (!strName.Equals("regasm") && !strName.Equals("RegAsm.exe"))
                {
                    string fileName = strName;
                    strName = Application.StartupPath + "\\" + fileName;
                    if (!File.Exists(strName))
                        strName = Application.StartupPath + "\\bin\\" + fileName;
                }

                Process prss = System.Diagnostics.Process.Start(strName, arguments);
                // Blocks until the process ends, and the exit code is ignored, so true only means
                // the process was launched and finished. Any error shows a message box and returns
                // false.
                prss.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool RepairDllStatrup(string strName)
        {
            try
            {
                // The source is the startup-folder file when it exists, otherwise the copy under
                // bin.
                string srcfile = Application.StartupPath + "\\" + strName;
                if (!File.Exists(srcfile))
                    srcfile = Application.StartupPath + "\\bin\\" + strName;
                // The destination is always the startup folder, overwritten if present. Errors are
                // shown in a message box and reported as false.
                File.Copy(srcfile, Application.StartupPath + "\\" + strName, true);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool RepairDllSysWinDir(string strName)
        {
            try
            {
                string srcfile = Application.StartupPath + "\\" + strName;
                if (!File.Exists(srcfile))
                    srcfile = Application.StartupPath + "\\bin\\" + strName;
                // Uses the same source lookup as RepairDllStatrup, but the destination comes from
                // GetWinDir, so the address-width check picks the target folder. Writing to a
                // Windows system folder normally needs administrator rights, and a denied copy
                // ends in the message box and false.
                File.Copy(srcfile, GetWinDir() + "\\" + strName, true);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        #endregion
    }
}
