/*
 * Fails when SysHelper.GetOfficeVersion returns null, empty or exactly 未安装. Any other string
 * passes, so no particular version number is required.
 */
using System;
using MessageObject.Helpers;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测Office版本是否符合要求
    /// </summary>
    public class CheckOfficeVersion : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            string strversion = SysHelper.GetOfficeVersion();

            if (string.IsNullOrEmpty(strversion))
            {
                return new ChkMsg() { rtnResut = false };
            }
            else if (strversion.Equals("未安装"))
                return new ChkMsg() { rtnResut = false }; 
            return new ChkMsg() { rtnResut = true };
        }

        #endregion
    }
}
