/*
 * Calls CAInit with the configured CAType parsed as an integer. It passes only when the return
 * value is 1, and any other code fails without a message.
 */
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测证书控件初始化是否正常
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "证书控件初始化检测", Xh = 2, AreaFlag = "nomoralCA")]
    public class CheckUnitInit : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            // int.Parse throws on a non-numeric CAType, and that exception leaves Check uncaught.
            int ret = AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType));
            bool bInt = (ret == 1);
            if (!bInt)
            {
                return new ChkMsg() { rtnResut = false };
            }
            return new ChkMsg() { rtnResut = true };
        }



        #endregion
    }
}
