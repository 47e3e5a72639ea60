/*
 * Checks for the eWebEditor Uninstall key under LocalMachine and CurrentUser and fails only when
 * neither opens. Repair starts eWebEditor.msi from beside the client executable. Unlike the checks
 * gated on HasControl, this one always reads the registry.
 */
using System;
using MessageObject;
using Microsoft.Win32;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.a建议修复项, Des_CN = "网页编辑控件eWebEditor检测", Xh = 70, AreaFlag = "DdditionalDetection")]
    public class CheckeWebEditor : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
                string LocalMachine = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\eWebEditor";
                string CurrentUser = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\eWebEditor";
                // Both paths are identical; the first is read from LocalMachine and the second
                // from CurrentUser.
                var localMachineKey = Registry.LocalMachine.OpenSubKey(LocalMachine);
                var currentUserKey = Registry.CurrentUser.OpenSubKey(CurrentUser);

                if (localMachineKey == null && currentUserKey == null)
                {
                    // 直接修改，返回True或者False
                    return new ChkMsg()
                    {
                        rtnResut = false,// 直接修改，返回True或者False
                    };
                }
                else
                {
                    return new ChkMsg()
                    {
                        rtnResut = true // 直接修改，返回True或者False
                    };
                }

        }

        /// <summary>
        /// The path swaps TenderDetection.Client.exe in the running module's path for
        /// eWebEditor.msi. Process.Start returns at once, so true means the installer was started,
        /// not that it finished.
        /// </summary>
        public override ChkMsg Repair(object state)
        {
            var getPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Replace("TenderDetection.Client.exe", "eWebEditor.msi");
            System.Diagnostics.Process.Start(getPath);
            return new ChkMsg()
            {
                rtnResut = true,// 直接修改，返回True或者False
            };
        }
    }
}
