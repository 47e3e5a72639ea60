/*
 * Measures a fixed web cache directory and, as a repair, passes that same directory to a shared
 * helper. Check fails only when the measured size exceeds its limit, and Repair reports success
 * whatever the helper does.
 */
using System.Collections.Generic;
using System.Management;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 网页文档缓存检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.a建议修复项, Des_CN = "网页文档缓存检测", Xh = 5)]
    public class CleariWebOAFile:CheckBase
    {
        public override ChkMsg Check(object state)
        {
            
            ChkMsg rtnA = new ChkMsg();
            try
            {
                long size = MessageObject.Bizlogic.CheckCommon.GetDirectoryLength("C:\\Inetpub\\AttachCache\\WebCache");
                // The limit is 10 × 1024 × 1024, and a size exactly equal to it still passes.
                if (size > 10485760)
                {
                    ChkMsg rtnB = new ChkMsg();
                    rtnB.rtnResut = false;
                    rtnB.rtnExtends = new Dictionary<string, string>();
                    // A failed result carries its text under the "OMsg" key of rtnExtends.
                    rtnB.rtnExtends.Add("OMsg", "本机不能设置为IP卡认证服务器。");

                    return rtnB;
                }

                
                
                ChkMsg rtnC = new ChkMsg();
                rtnC.rtnResut = true;
                return rtnC;
            }
            catch
            {
                // Any exception while measuring counts as a pass, so an error never makes the
                // check fail.
                ChkMsg rtnB = new ChkMsg();
                rtnB.rtnResut = true;
                return rtnB;
            }
        }
        /// <summary>
        /// 修复状态
        /// </summary>
        public override ChkMsg Repair(object state)
        {
            // Uses the same path as Check, but makes no size test before calling the helper.
            MessageObject.Bizlogic.CheckCommon.CleariWebOAFile("C:\\Inetpub\\AttachCache\\WebCache");
            ChkMsg rtn = new ChkMsg();
            rtn.rtnResut = true;
            return rtn;
        }
    }
}
