/*
 * Checks for the FlashPlayerPlugin key under WOW6432Node in LocalMachine. Repair starts an
 * installer that sits beside the client executable.
 */
using MessageObject;
using System;


namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 开标大厅专用检测项之 flash检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "Flash控件安装检测", Xh = 68, AreaFlag = "OpenBid")]
    public class CheckFlashDrive : CheckBase
    {
  
        public override ChkMsg Check(object obj)
        {
                string MACHINE = @"SOFTWARE\WOW6432Node\Macromedia\FlashPlayerPlugin";  //64位操作系统启动32位程序时
                var flashKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(MACHINE);
                if (flashKey == null)
                {
                    return new ChkMsg()
                    {
                        rtnResut = false,// 直接修改，返回True或者False
                    };

                }
                return new ChkMsg()
                {
                    rtnResut = true,  // 直接修改，返回True或者False
                };
        }
        /// <summary>
        /// Builds the installer path by replacing TenderDetection.Client.exe in the current process
        /// path with flash.msi, so it expects the client to run under that file name. Process.Start
        /// does not wait, so true only means the installer was started.
        /// </summary>
        public override ChkMsg Repair(object state)
        {
            var getPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Replace("TenderDetection.Client.exe", "flash.msi");
            System.Diagnostics.Process.Start(getPath);
            return new ChkMsg()
            {
                rtnResut = true,// 直接修改，返回True或者False
            };
        }
    }
}
