/*
 * Passes the web video control check when the hkws_control2 Uninstall key opens under LocalMachine
 * or CurrentUser, and fails when neither opens. It passes outright unless
 * DetectionContext.HasControl is "是".
 */
using IPCCheckServer;
using Microsoft.Win32;
using System;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "网页视频控件检测", Xh = 66, AreaFlag = "zalratix")]
    public class CheckHKWS : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            if (!DetectionContext.Instance.HasControl.Equals("是"))
            {
                var rtn = new ChkMsg();
                rtn.rtnResut = true;
                return rtn;
            }
            string LocalMachine= @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\hkws_control2";
            string CurrentUser = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\hkws_control2";
            // Both paths are identical; the first is read from LocalMachine and the second
            // from CurrentUser.
            var localMachineKey = Registry.LocalMachine.OpenSubKey(LocalMachine); 
            var currentUserKey = Registry.CurrentUser.OpenSubKey(CurrentUser);

            // No WOW6432Node path is opened here, unlike the Epdriver check, so the result depends
            // on the registry view the process is given.
            if (localMachineKey == null && currentUserKey == null)
            {
                // 直接修改，返回True或者False
                return new ChkMsg()
                {
                    rtnResut = false
                };
            }
            else
            {
                // Existence alone decides the pass; no value under the key is read.
                return new ChkMsg()
                {
                    rtnResut = true // 直接修改，返回True或者False			
                };
            }
        }
    }
}
