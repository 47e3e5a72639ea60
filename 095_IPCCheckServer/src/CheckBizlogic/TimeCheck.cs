/*
 * Check applies the date-time format through TimeHelper.SetDateTimeFormat rather than only reading
 * it, and passes or fails with that call's boolean result.
 */
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "计算机时间格式检测", Xh = 3, AreaFlag = "nomoralsys")]
    public class TimeCheck : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            // A false return marks the item failed, with no separate repair.
            if (TimeHelper.SetDateTimeFormat())
            {
                ChkMsg c = new ChkMsg();
                c.rtnResut = true;
                return c;
            }
            else
            {
                ChkMsg c = new ChkMsg();
                c.rtnResut = false;
                return c;
            }
        }
    }
}
