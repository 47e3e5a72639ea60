// The detection UI's helper functions, written from their callers: the
// detection tool's folder of an area code (the "App Path" its installer registers under
// HKLM\...\App Paths\<code>, as 033's RepairEvn_XE reads it), ending the check server and the
// IPC client processes, and downloading a logo.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using Microsoft.Win32;

namespace TorveRex.Detection.Common
{
    public static class Function
    {
        /// <summary>Folder of the detection tool registered for the code, or "" when none is.</summary>
        public static string GetDetectionPath(string detectionCode)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + detectionCode))
                {
                    object dir = key == null ? null : key.GetValue("App Path");
                    return dir == null ? "" : dir.ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Folder of the detection tool's controls for the code; the callers only test that it exists,
        /// so it is the tool's registered folder ("" when none is).
        /// </summary>
        public static string GetDetectionOcxPath(string detectionCode)
        {
            return GetDetectionPath(detectionCode);
        }

        /// <summary>Ends the check server (095's IPCCheckServer).</summary>
        public static void KillIPCCheckServer()
        {
            Kill("IPCCheckServer");
        }

        /// <summary>Ends the IPC client left from an earlier check (EpointIPCClient.exe) and the check server.</summary>
        public static void KillProcess()
        {
            Kill("EpointIPCClient");
            KillIPCCheckServer();
        }

        /// <summary>The picture at the URL.</summary>
        public static Image GetHttpImage(string url)
        {
            using (WebClient client = new WebClient())
            using (MemoryStream ms = new MemoryStream(client.DownloadData(url)))
            {
                return new Bitmap(ms);
            }
        }

        private static void Kill(string name)
        {
            foreach (Process p in Process.GetProcessesByName(name))
            {
                try
                {
                    p.Kill();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
