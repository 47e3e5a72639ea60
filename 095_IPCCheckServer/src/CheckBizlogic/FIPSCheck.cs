/*
 * Reports failure when the FIPS algorithm policy under HKLM is enabled, and Repair turns it off by
 * setting Enabled to 0.
 */
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using Microsoft.Win32;
using System;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "FIP验证的加解密算法检测", Xh = 19, AreaFlag = "nomoralsys")]
    public class FIPSCheck : CheckBase
    {
        public override ChkMsg Check(object state)
        {
            // Opening the key for writing needs administrator rights. An absent key is created, so
            // a missing key reads as not enabled.
            RegistryKey currentUser = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FIPSAlgorithmPolicy", true);
            if (currentUser == null)
            {
                currentUser = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FIPSAlgorithmPolicy");
            }
            // Convert.ToString turns a missing value into an empty string, so only a stored value
            // of 1 fails the check.
            if (Convert.ToString(currentUser.GetValue("Enabled")) == "1")
            {
                ChkMsg ch = new ChkMsg();
                ch.rtnResut = false;
                return ch;
            }
            return new ChkMsg() { rtnResut = true };

        }

        public override ChkMsg Repair(object state)
        {
            RegistryKey currentUser = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FIPSAlgorithmPolicy", true);
            currentUser.SetValue("Enabled", 0);
            return new ChkMsg() { rtnResut = true };

        }
    }
}
