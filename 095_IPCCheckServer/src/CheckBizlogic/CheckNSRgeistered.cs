/*
 * Succeeds only when SysHelper.IsRegistered reports nsrset.exe as registered; otherwise it fails
 * without a message, and param is unused.
 */
using MessageObject.Helpers;
namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测是否已经注册纳税人
    /// </summary>
    public class CheckNSRgeistered : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            if (SysHelper.IsRegistered("nsrset.exe"))
            {
                return new ChkMsg() { rtnResut = true };
            }
            return new ChkMsg() { rtnResut = false };
        }


        #endregion


    }
}
