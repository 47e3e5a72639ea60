/*
 * Passes only when SysHelper.IsServiceStart returns true for the name cdoPaintPadService.cgi; a
 * false result fails with no message, and param is never read.
 */
using MessageObject;
using MessageObject.Helpers;
namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测绘制服务是否已启动
    /// </summary>
    public class CheckPaintService : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {

            if (SysHelper.IsServiceStart("cdoPaintPadService.cgi"))
            {
                return new ChkMsg() { rtnResut = true };
            }
            return new ChkMsg() { rtnResut = false };
        }

        #endregion
       


    }
}
