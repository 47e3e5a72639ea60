/*
 * Passes only when SysHelper.IsWordSaveAsPdf returns true; otherwise it fails without a message,
 * and param is ignored.
 */
using MessageObject.Helpers;
namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测word生成pdf功能是否正常
    /// </summary>
    public class CheckWord2Pdf : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            if(SysHelper.IsWordSaveAsPdf())
            {
                return new ChkMsg() { rtnResut = true };
            }
            return new ChkMsg() { rtnResut = false };
        }

        #endregion
    }
}
