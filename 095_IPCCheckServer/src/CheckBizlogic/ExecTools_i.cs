/*
 * Runs alvoRioToolInit_i.exe with the argument " model=restore" from each subfolder of an eaidtool
 * folder at the root of every logical drive. Check queues this scan on the thread pool and returns
 * the base Repair result at once, so the tools keep running after Check has answered. The scan
 * starts one tool at a time and waits for each to exit before starting the next.
 */
using MessageObject;
using MessageObject.Bizlogic;
// using MessageObject.DBCommand;  (a namespace declared nowhere; nothing in this file uses it)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    public class ExecTools_i : CheckBase
    {
        public override ChkMsg Check(object state)
        {

            ThreadPool.QueueUserWorkItem(new WaitCallback(RepairToolReg));
            return base.Repair(state);
        }
        private void RepairToolReg(object state)
        {
            try
            {

                List<string> pan = new List<string>(Directory.GetLogicalDrives());
                foreach (string item in pan)
                {
                    DirectoryInfo root_dir = new DirectoryInfo(item + @"eaidtool");
                    // Errors on one drive, such as a drive that is not ready or has no eaidtool
                    // folder, are caught so the loop moves on to the next drive.
                    try
                    {
                        FileInfo[] files = root_dir.GetFiles();

                        DirectoryInfo[] files1 = root_dir.GetDirectories();

                        FileSystemInfo[] fileinfo = root_dir.GetFileSystemInfos();

                        foreach (DirectoryInfo dir in files1)
                        {
                            // Looks for alvoRioToolInit_i.exe directly inside each subfolder, e.g.
                            // C:\eaidtool\X\alvoRioToolInit_i.exe.
                            string file_name = Path.Combine(item + @"eaidtool", dir.ToString()) + @"\alvoRioToolInit_i.exe";
                            if (File.Exists(file_name))
                            {
                                Process exep = new Process();
                                // DoActionTool replaces the Process created just above. A null
                                // result means Start threw, and then nothing is waited on.
                                DoActionTool(out exep, file_name);
                                if (exep != null)
                                {
                                    exep.WaitForExit();
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }

                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            catch
            {

            }
        }
         /// <summary>
         /// Starts the tool without a window and without the shell. On any start failure it sets
         /// the out parameter to null instead of throwing.
         /// </summary>
         public void DoActionTool(out Process exep, string filePath)
        {
            exep = new Process();
            try
            {
                exep.StartInfo.FileName = filePath;
                exep.StartInfo.Arguments = " model=restore";
                exep.StartInfo.CreateNoWindow = true;
                exep.StartInfo.UseShellExecute = false;
                exep.Start();
            }
            catch (Exception)
            {
                exep = null;
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override ChkMsg Repair(object obj)
        {
            return base.Repair(obj);
        }
    }
}
