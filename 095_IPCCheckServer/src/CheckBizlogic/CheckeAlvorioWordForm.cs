/*
 * A check in the suggested-repair group looks for a registry key in the current user's own hive,
 * and its Repair starts a companion executable beside the running program.
 */
using IPCCheckServer.Controls;
using MessageObject;
using MessageObject.Bizlogic;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Security.Principal;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.a建议修复项, Des_CN = "新点模板制作工具Word控件检测", Xh = 71, AreaFlag = "DdditionalDetection")]
    public class CheckeAlvorioWordForm : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            // The user's SID string selects that user's hive under HKEY_USERS, which holds the
            // same data HKCU shows for this process's account.
            string sSidString = wi.User.ToString();

            RegistryKey rkl = Registry.Users;
            string keyPath = sSidString + @"\Software\AlvorioTool\密码键盘窗体";
            // Passing true opens the key for writing, so the call asks for write access, not only
            // for the key's presence.
            RegistryKey keyObj = rkl.OpenSubKey(keyPath, true);

            if (keyObj == null)
            {
                ChkMsg msg = new ChkMsg();
                msg.rtnResut = false;
                return msg;
            }
            else
            {
                ChkMsg msg = new ChkMsg();
                msg.rtnResut = true;
                return msg;
            }
        }

        public override ChkMsg Repair(object state)
        {
            // This uses the same name substitution as the other Repair: the current executable's
            // name is swapped for the companion's, and a pass is returned after launching it.
            string exepath = Process.GetCurrentProcess().MainModule.FileName.Replace(@"Ipc2D_AH.exe", @"Alvorio.Soft.IPCCheck.exe");
            Process.Start(exepath);

            ChkMsg msg = new ChkMsg();
            msg.rtnResut = true;
            return msg;
        }
    }
}
