/*
 * Asks CheckControl.Instance whether the signature control works, then reads its version. It
 * returns the result with a "msg" entry of 当前版本： followed by the version. If either call throws,
 * the check fails and the version stays at its initial "V".
 */
using IPCCheckServer.Controls;
using MessageObject;
using System;
using System.Collections.Generic;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测签章控件是否可用
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "签章控件检测", Xh = 2, AreaFlag = "nomoralCo")]
    public class CheckSignnatureControl : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {

            bool bResult = false;
            string strVersion = "V";
            try
            {
                if (Controls.CheckControl.Instance.CheckSignature())
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
                // This call comes after the result is set. If it throws, the catch overwrites a
                // passing CheckSignature result with false.
                strVersion = Controls.CheckControl.Instance.GetSignatureVersion();
            }
            catch (Exception)
            {
                bResult = false;
            }
            return new ChkMsg()
            {
                rtnResut = bResult,

                rtnExtends = new Dictionary<string, string>() { { "msg", "当前版本：" + strVersion } }
            };
        }
        #endregion
    }
}
