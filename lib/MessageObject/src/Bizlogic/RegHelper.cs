// MessageObject's registry helpers (095 checker, 057 and 097 UIs): COM registration, registry lock,
// and the time of the last check run.
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MessageObject.Bizlogic
{
    public class RegHelper
    {
        private const string RecKey = "Software\\DetectionTool";

        [DllImport("ole32.dll")]
        public static extern int CLSIDFromProgID([MarshalAs(UnmanagedType.LPWStr)] string lpszProgID, out Guid pclsid);

        /// <summary>Version registered for the COM class (HKCR\CLSID\{clsid}\Version), or "".</summary>
        public static string GetVersion(string clsid)
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("CLSID\\{" + clsid + "}\\Version"))
            {
                object v = key == null ? null : key.GetValue("");
                return v == null ? "" : v.ToString();
            }
        }

        /// <summary>Whether root holds the key keyPath\subKey (e.g. a ProgID's CLSID subkey).</summary>
        public static bool IsRegistryExist(RegistryKey root, string keyPath, string subKey)
        {
            using (RegistryKey key = root.OpenSubKey(keyPath.TrimEnd('\\') + "\\" + subKey.TrimEnd('\\')))
            {
                return key != null;
            }
        }

        /// <summary>Whether the registry editor is locked by policy (DisableRegistryTools).</summary>
        public static bool regIslocked()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\System"))
            {
                object v = key == null ? null : key.GetValue("DisableRegistryTools");
                return v != null && Convert.ToString(v) != "0";
            }
        }

        /// <summary>Nothing in the callers tells which setting this opens.</summary>
        public static void OpenBigFileUpOCX()
        {
            throw new NotImplementedException("OpenBigFileUpOCX: the setting it opens is not known");
        }

        /// <summary>Time of the last check run, as SaveRecTime stored it, or "".</summary>
        public static string GetLoadRecTime()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RecKey))
            {
                object v = key == null ? null : key.GetValue("LoadRecTime");
                return v == null ? "" : v.ToString();
            }
        }

        public static void SaveRecTime()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RecKey))
            {
                key.SetValue("LoadRecTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }
    }
}
