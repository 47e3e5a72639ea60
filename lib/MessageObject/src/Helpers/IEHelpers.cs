// MessageObject's IE and system-setting helpers (095 checker): trusted sites, pre-approved ActiveX
// controls, the date/time format, the SSL state cache and a plain file download.
using System;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MessageObject.Helpers
{
    /// <summary>The Trusted sites zone (zone 2) list of IE, per domain under ZoneMap\Domains.</summary>
    public class TrustSiteHelper
    {
        private const string DomainsKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\Domains";

        public static void addTrustSite(string url)
        {
            Uri uri = new Uri(url.Contains("://") ? url : "http://" + url);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DomainsKey + "\\" + uri.Host))
            {
                key.SetValue(uri.Scheme, 2, RegistryValueKind.DWord);
            }
        }

        public static void deleteTrustSite(string url)
        {
            Uri uri = new Uri(url.Contains("://") ? url : "http://" + url);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DomainsKey, true))
            {
                if (key != null)
                    key.DeleteSubKeyTree(uri.Host, false);
            }
        }
    }

    /// <summary>IE's list of pre-approved ActiveX controls (Ext\PreApproved\{CLSID}).</summary>
    public class IESafeSet
    {
        public static RegistryKey InitActiveX()
        {
            return Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Ext\\PreApproved");
        }

        public static void SetActiveX(RegistryKey registry, string clsid)
        {
            registry.CreateSubKey(clsid).Close();
        }
    }

    /// <summary>The user's date and time formats in Control Panel\International.</summary>
    public class TimeHelper
    {
        /// <summary>Sets yyyy-MM-dd and HH:mm:ss; false when the settings cannot be written.</summary>
        public static bool SetDateTimeFormat()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Control Panel\\International"))
                {
                    key.SetValue("sShortDate", "yyyy-MM-dd");
                    key.SetValue("sDate", "-");
                    key.SetValue("sTimeFormat", "HH:mm:ss");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>Clears the SSL session cache, as IE's "Clear SSL state" does (schannel).</summary>
    public class SSLHelper
    {
        private static SSLHelper m_Instance;

        public static SSLHelper Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new SSLHelper();
                return m_Instance;
            }
        }

        [DllImport("schannel.dll", CharSet = CharSet.Unicode, EntryPoint = "SslEmptyCacheW")]
        private static extern bool SslEmptyCache(string pszTargetName, int dwFlags);

        public bool clearSslCatch()
        {
            return SslEmptyCache(null, 0);
        }
    }

    public class WebDownload
    {
        /// <summary>Downloads url to the file; false when the download fails.</summary>
        public static bool DownLoad(string url, string fileName)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, fileName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
