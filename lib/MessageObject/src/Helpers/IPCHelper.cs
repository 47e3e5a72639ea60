// MessageObject's start of the check server from the UIs (057): the checker program (095's
// IPCCheckServer.exe, beside the UI unless the appSettings key "IPCServerPath" names another) is
// started with the given arguments; its results come back on ChannelQueue.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace MessageObject.Helpers
{
    public class IPCHelper
    {
        /// <summary>Starts the check server hidden with these arguments; p is the started process.</summary>
        public static void CallIPCServer(out Process p, string arguments)
        {
            string exe = ConfigurationManager.AppSettings["IPCServerPath"];
            if (string.IsNullOrEmpty(exe))
                exe = "IPCCheckServer.exe";
            p = new Process();
            p.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            p.StartInfo.Arguments = arguments;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.Start();
        }

        /// <summary>
        /// Ends the signing page and the IE signing proxy (their process names: the appSettings key
        /// "SignPageProcesses", comma-separated).
        /// </summary>
        public static void KillSignPage()
        {
            foreach (string name in (ConfigurationManager.AppSettings["SignPageProcesses"] ?? "").Split(','))
            {
                if (name.Trim() != "")
                    ProcessState.KillProce(name.Trim());
            }
        }

        /// <summary>The repair tools' registration: the same job as the checker's ExecTools_i (095).</summary>
        public class ExecTools_i
        {
            /// <summary>Runs each drive's eaidtool\*\alvoRioToolInit_i.exe in restore mode, one after another.</summary>
            public void DoRepairToolReg()
            {
                foreach (string drive in Directory.GetLogicalDrives())
                {
                    try
                    {
                        foreach (DirectoryInfo dir in new DirectoryInfo(drive + "eaidtool").GetDirectories())
                        {
                            string file = Path.Combine(dir.FullName, "alvoRioToolInit_i.exe");
                            if (!File.Exists(file))
                                continue;
                            Process exep = new Process();
                            exep.StartInfo.FileName = file;
                            exep.StartInfo.Arguments = " model=restore";
                            exep.StartInfo.CreateNoWindow = true;
                            exep.StartInfo.UseShellExecute = false;
                            exep.Start();
                            exep.WaitForExit();
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
        }
    }
}
