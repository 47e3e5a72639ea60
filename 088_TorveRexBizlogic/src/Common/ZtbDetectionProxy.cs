// Written for TorveRex.Bizlogic: ZtbDetectionProxy, the link to the area's environment
// detection tool (057/095: the tool registers its folder under HKLM\...\App Paths\<code>, the code
// being BasicDB's DetectionToolCode of the area). Written from its callers (001 frmScreen,
// ComFunction.DoDetection). The check server it restarts is 095's IPCCheckServer.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public class ZtbDetectionProxy
    {
        /// <summary>Folder of the detection tool registered for the area ("" when none is).</summary>
        public string GetDetectionPath(string areaName)
        {
            string code = BasicDB.GetDetectionToolCodeByAreaName(areaName);
            if (string.IsNullOrEmpty(code))
            {
                return "";
            }
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + code))
                {
                    object dir = key == null ? null : key.GetValue("App Path");
                    return dir == null ? "" : dir.ToString();
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取检测工具路径出错", ex);
                return "";
            }
        }

        /// <summary>The detection tool's program (the App Paths entry's default value) when it exists, else "".</summary>
        public string GetDetectionExe(string areaName)
        {
            string code = BasicDB.GetDetectionToolCodeByAreaName(areaName);
            if (string.IsNullOrEmpty(code))
            {
                return "";
            }
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + code))
                {
                    string exe = key == null ? "" : Convert.ToString(key.GetValue(""));
                    return !string.IsNullOrEmpty(exe) && File.Exists(exe) ? exe : "";
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取检测工具路径出错", ex);
                return "";
            }
        }

        /// <summary>Whether the area has a detection tool installed.</summary>
        public bool IsSupportDetection(string areaName)
        {
            string dir = GetDetectionPath(areaName);
            return !string.IsNullOrEmpty(dir) && Directory.Exists(dir);
        }

        /// <summary>Ends the detection tool's check server and starts it again from the tool's folder.</summary>
        public void ReStartCLTExe()
        {
            foreach (Process p in Process.GetProcessesByName("IPCCheckServer"))
            {
                try
                {
                    p.Kill();
                }
                catch (Exception)
                {
                }
            }
            string exe = Path.Combine(GetDetectionPath(BasicDB.Instance.AreaAliasName), "IPCCheckServer.exe");
            if (File.Exists(exe))
            {
                Process.Start(new ProcessStartInfo(exe) { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
            }
        }
    }
}
