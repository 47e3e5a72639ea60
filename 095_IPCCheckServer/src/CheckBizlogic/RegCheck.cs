/*
 * Passes exactly when RegHelper reports the registry as not locked; the result is the negation of
 * regIslocked, and the class has no repair step of its own.
 */
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "解除注册表锁定", Xh = 1, AreaFlag = "nomoralsys")]
    public class RegCheck : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            bool rtv = !RegHelper.regIslocked();
            ChkMsg c = new ChkMsg();
            c.rtnResut = rtv;
            return c;
        }
    }
}
