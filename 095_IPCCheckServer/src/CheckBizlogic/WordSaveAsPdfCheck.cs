/*
 * Checks through SysUtils.IsWordSaveAsPdf whether Word can save as PDF. Repair runs the bundled
 * installer through SysHelper.InstallProcess. Each method reports its boolean directly as the
 * result.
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
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "SaveAsPdf控件检测", Xh = 20, AreaFlag = "nomoralsys")]
    public class WordSaveAsPdfCheck : CheckBase
    {
        public override ChkMsg Check(object state)
        {
            bool flag = SysUtils.IsWordSaveAsPdf();
            return new ChkMsg { rtnResut = flag };
        }
        public override ChkMsg Repair(object state)
        {
            // A false from the installer call leaves the item reported as failed.
            bool flag = SysHelper.InstallProcess("CHK_WordSaveAsPdf.exe", "修复word保存PDF相关问题.exe");
            return new ChkMsg { rtnResut = flag };
        }
    }
}
