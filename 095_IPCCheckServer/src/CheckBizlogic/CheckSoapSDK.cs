/*
 * Succeeds only when SysHelper.IsSoapSDK returns true; otherwise it fails without a message, and
 * param is not read.
 */
using MessageObject.Helpers;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测是否安装SoapCa
    /// </summary>
    public class CheckSoapSDK : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            if(SysHelper.IsSoapSDK())
            {
                return new ChkMsg() { rtnResut = true };
            }
            return new ChkMsg() { rtnResut = false };
        }

        #endregion
    }
}
