/*
 * Passes only when VJSharpCodeProvider.dll exists directly inside the Windows system directory;
 * param is ignored and no message is attached.
 */
using System;
using System.IO;
namespace IPCCheckServer.CheckBizlogic
{
    public class CheckFramework : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            if (File.Exists(Environment.SystemDirectory + "\\VJSharpCodeProvider.dll"))
            {
                return new ChkMsg() { rtnResut = true };
            }
            return new ChkMsg() { rtnResut = false };
        }

        #endregion

       
    }
}
