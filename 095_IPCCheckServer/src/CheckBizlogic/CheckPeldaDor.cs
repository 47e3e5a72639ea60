/*
 * A check in the suggested-repair group passes when either of two service keys exists under HKLM,
 * and its Repair launches a companion executable from the running program's folder.
 */
using IPCCheckServer.Controls;
using MessageObject;
using MessageObject.Bizlogic;
using Microsoft.Win32;
using System;
using System.Diagnostics;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.a建议修复项, Des_CN = "天诚助手控件检测", Xh = 72, AreaFlag = "DdditionalDetection")]
    public class CheckPeldaDor : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            string keyPath = @"Software\Alvorio\唯一标识检测客户端\天诚助手服务";
            string keyPath2 = @"Software\Alvorio\唯一标识检测客户端\天诚驱动服务";

            object keyObj = Registry.LocalMachine.OpenSubKey(keyPath);
            object keyObj2 = Registry.LocalMachine.OpenSubKey(keyPath2);
            // Both keys must be missing for a failure; a single present key is enough to pass.
            if (keyObj == null && keyObj2 == null)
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
            // Builds the path by replacing one executable file name in the current process's path;
            // if that name does not occur, the path is unchanged. A pass is returned once
            // Process.Start returns, whatever the started program then does.
            string exepath = Process.GetCurrentProcess().MainModule.FileName.Replace(@"Ipc2D_AH.exe", @"ipcProxyService.exe");
            Process.Start(exepath);

            ChkMsg msg = new ChkMsg();
            msg.rtnResut = true;
            return msg;
        }
    }
}
