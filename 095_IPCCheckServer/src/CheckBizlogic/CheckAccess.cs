/*
 * Succeeds only when SysHelper.IsRegedAccdb returns true; otherwise it fails without a message,
 * and the param argument is never read.
 */
using MessageObject.Helpers;

namespace IPCCheckServer.CheckBizlogic
{
    public class CheckAccess : CheckBase
    {
        #region	七euYc功能函数
        public override ChkMsg Check(object param)
        {
            if(SysHelper.IsRegedAccdb())
            {
                return new ChkMsg() { rtnResut = true };
            }
            return new ChkMsg() { rtnResut = false };
        }
        #endregion
    }
}
