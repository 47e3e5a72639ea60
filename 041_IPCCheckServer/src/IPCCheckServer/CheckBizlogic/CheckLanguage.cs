/*
 * Passes when the current thread's culture name is zh-CN in any letter case. Otherwise it fails
 * with a warning that names the culture's display name, saying a non-Chinese language may cause
 * errors while preparing bid documents.
 */
using System;
using ExtendCheck;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute( GName = CheckGroup.网络检测, Des_CN = "计算机系统语言检测", Xh = 1, AreaFlag = "manmade")]
    public class CheckLanguage : CheckBase
    {

        public override ChkMsg Check(object param)
        {

            var l = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
            if (l.ToLower() == "zh-cn") {
                return  new ChkMsg() { rtnResut = true };
            }

            var langName = System.Threading.Thread.CurrentThread.CurrentCulture.DisplayName;

            var Msg = string.Format("您当前的系统语言为 {0}，请确认是否为正常设置，非中文语言可能会导致标书制作过程中发生错误！", langName);
            return new ChkMsg() { 
                rtnResut = false,
                rtnMsg = Msg
            };
        }

    }
}
