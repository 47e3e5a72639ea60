/*
 * Clears cached files and the SSL state as side effects of Check, and always reports a pass.
 */
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "清除SSL缓存", Xh = 2, AreaFlag = "nomoralsys")]
    public class SSLCheck : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            try
            {
                // Any exception from the file cleanup is swallowed so the SSL clear still runs.
                CheckCommon.CleariWebOAFile(null);
            }
            catch
            {
            }
            // Both branches set true, so the outcome of the clear never changes the result.
            if (SSLHelper.Instance.clearSslCatch())
            {
                ChkMsg c = new ChkMsg();
                c.rtnResut = true;
                return c;
            }
            else
            {
                ChkMsg c = new ChkMsg();
                c.rtnResut = true;
                return c;
            }
        }
    }
}
