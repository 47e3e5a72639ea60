/*
 * Passes when SysHelper.IsOfficePatch reports true. Repair asks SysUtils.InstallProcess to run the
 * bundled installer and passes only if that call returns true.
 */
using IPCCheckServer.Bizlogic;
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    public class OfficePatchsCheck : CheckBase
    {
        public override ChkMsg Check(object state)
        {
            ChkMsg chkmsg = new ChkMsg();
            chkmsg.rtnResut =SysHelper.IsOfficePatch();
            return chkmsg;
        }
        public override ChkMsg Repair(object state)
        {
            if (SysUtils.InstallProcess("修复Office缺失.exe","CHK_OfficePatch.exe"))
            {
                return new ChkMsg() { rtnResut = true };
            }
            // A false from InstallProcess leaves the item marked as still failing.
            return new ChkMsg() { rtnResut = false};
        }
    }
}
