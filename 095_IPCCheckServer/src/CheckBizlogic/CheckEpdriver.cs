/*
 * Passes the video playback control check when the Epdriver Uninstall key opens in any of four
 * registry locations, and fails when none opens. If DetectionContext.HasControl is not "是", it
 * passes without reading the registry.
 */
using IPCCheckServer;
using System;
using MessageObject;
using Microsoft.Win32;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "视频播放控件检测", Xh = 67, AreaFlag = "zalratix")]
    public class CheckEpdriver : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            if (!DetectionContext.Instance.HasControl.Equals("是"))
            {
                var rtn = new ChkMsg();
                rtn.rtnResut = true;
                return rtn;
            }
            // Checks the 32-bit and native Uninstall views; the other two paths repeat them and
            // are read from CurrentUser.
            string LocalMachine = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Epdriver";
            string Machine = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Epdriver";
            string CurrentUser = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Epdriver";
            string User = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Epdriver";
            // OpenSubKey returns null for a missing key rather than throwing, and the null tests
            // below rely on that.
            var localMachineKey = Registry.LocalMachine.OpenSubKey(LocalMachine);
            var machineKey = Registry.LocalMachine.OpenSubKey(Machine);
            var currentUserKey = Registry.CurrentUser.OpenSubKey(CurrentUser);
            var userKey = Registry.CurrentUser.OpenSubKey(User);
            // Only whether a key opens matters; no value under it is read, so an empty Epdriver
            // key still passes.
            if (localMachineKey == null && machineKey == null && currentUserKey == null && userKey == null)
            {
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
    }
}
