/*
 * Looks up program paths in the Windows registry and checks running processes by name. Both
 * GetExePath overloads return an empty string for an empty key name, a missing key or a missing
 * value. Otherwise they strip quotes from the stored text before returning it. CheckIfOpenProcess
 * scans the current process list.
 */
using Microsoft.Win32;
using System;

namespace Alvorio.QB.ZLGLCommon
{
    public class Reg
    {
        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///   获取注册的路径(针对32位系统).</summary>
        ///
        /// <param name="SoftReg">  HKEY_CLASSES_ROOT Acrobat.Document.8.0下的子项键.</param>
        ///
        /// <returns>
        ///
        /// .</returns>
        ///-------------------------------------------------------------------------------------------------
        public string GetExePath(string SoftReg)
        {
            if (!string.IsNullOrEmpty(SoftReg))
            {
                // The default value of a key under HKEY_CLASSES_ROOT is read. Removing quotes and
                // the %1 placeholder turns a stored value like "C:\App\app.exe" "%1" into
                // C:\App\app.exe.
                var key = Registry.ClassesRoot.OpenSubKey(SoftReg);
                if (key == null)
                {
                    return "";
                }
                object defaultValue = key.GetValue("");
                if (defaultValue == null) { return ""; }
                return defaultValue.ToString().Replace("\"", "").Replace("%1", "").Trim();
            }
            else
            {
                return "";
            }
        }

        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///   获取注册的路径(64位适用).</summary>
        ///
        /// <param name="softReg">          HKEY_CLASSES_ROOT Acrobat.Document.8.0下的子项键.</param>
        /// <param name="regKeyName">       Name of the reg key.</param>
        ///
        /// <returns>
        ///
        /// .</returns>
        ///-------------------------------------------------------------------------------------------------
        public string GetExePath(string softReg, string regKeyName)
        {
            if (!string.IsNullOrEmpty(softReg))
            {
                // The view follows the operating system's bitness, so a 32-bit process on 64-bit
                // Windows still reads the 64-bit part of HKEY_LOCAL_MACHINE rather than the
                // redirected one.
                var parseKey = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
                var microsoftKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, parseKey);
                var acrobatKey = microsoftKey.OpenSubKey(softReg);
                if (acrobatKey == null)
                {
                    return "";
                }
                object regValue = acrobatKey.GetValue(regKeyName);
                if (regValue == null) { return ""; }
                // Only quotes are removed in this overload; a %1 placeholder in the value would be
                // kept.
                return regValue.ToString().Replace("\"", "").Trim();
            }
            else
            {
                return "";
            }
        }


        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///   检查进程是否打开.</summary>
        ///
        /// <param name="processName">  进程的名称.</param>
        ///
        /// <returns>
        ///   True if if open process, false if not.</returns>
        ///-------------------------------------------------------------------------------------------------
        public bool CheckIfOpenProcess(string processName)
        {
            // The match is a case-sensitive substring test on names without the .exe extension, so
            // "note" matches any process whose name contains it. An empty name matches the first
            // process found.
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                if (process.ProcessName.Contains(processName))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
