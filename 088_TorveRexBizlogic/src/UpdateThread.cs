// Written for TorveRex.Bizlogic: UpdateThread, the start of the program's updater (001
// frmScreen: modes "automation" and "autorepair"; 080's home windows: "normal"). The updater
// program itself is not in the repository; it lives in the program's SoftUpdate folder (whose
// UPconfig.xml the start-up window also reads). When it updates, it posts WM_CLOSE with the exit
// code to the owner window, which then ends the program. Without the updater nothing is updated.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public class UpdateThread
    {
        /// <summary>Whether the network answers (SystemHelper.NetWorkStatus; 081 CtrLoginBase checks it
        /// before the sign-in window).</summary>
        public bool NetWorkStatus()
        {
            return Helper.SystemHelper.NetWorkStatus();
        }

        /// <summary>The updater program: SoftUpdate\SoftUpdate.exe beside the program.</summary>
        public static string UpdaterPath
        {
            get { return Application.StartupPath + "\\SoftUpdate\\SoftUpdate.exe"; }
        }

        /// <summary>
        /// Runs the updater in the mode for the area, telling it the owner window's handle, and waits
        /// for it; logs and returns when the updater is not installed.
        /// </summary>
        public void SoftUpdate(string mode, string area, Form owner)
        {
            string exe = UpdaterPath;
            if (!File.Exists(exe))
            {
                Golobal.Log.Info("未找到更新程序：" + exe);
                return;
            }
            string handle = owner == null ? "0" : owner.Handle.ToInt64().ToString();
            ProcessStartInfo psi = new ProcessStartInfo(exe, "\"" + mode + "\" \"" + area + "\" " + handle)
            {
                WorkingDirectory = Path.GetDirectoryName(exe),
                UseShellExecute = false
            };
            using (Process p = Process.Start(psi))
            {
                while (!p.WaitForExit(100))
                {
                    Application.DoEvents();
                }
            }
        }
    }
}
