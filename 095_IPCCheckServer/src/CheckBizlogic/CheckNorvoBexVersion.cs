/*
 * Compares the file version of NorvoBex.dll in the startup folder with the minimum in
 * DetectionContext.Instance.Versions. An empty file version, or one that System.Version ranks
 * lower, fails; an equal or higher version passes.
 */
using System;
using MessageObject;
using MessageObject.Helpers;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测文件版本号
    /// </summary>
    public class CheckNorvoBexVersion : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            string strVersion = DetectionContext.Instance.Versions["NorvoBex.dll"].ToString();
            string strDllVersion = SysHelper.GetFileVersion(System.Windows.Forms.Application.StartupPath + "/NorvoBex.dll");
            if (string.IsNullOrEmpty(strDllVersion) || new Version(strDllVersion) < new Version(strVersion))
            {
                return new ChkMsg() { rtnResut = false };
            }
            return new ChkMsg() { rtnResut = true };
        }

        #endregion
   
    }
}
