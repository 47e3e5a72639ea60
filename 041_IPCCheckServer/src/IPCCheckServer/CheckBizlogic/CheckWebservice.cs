/*
 * Judges the sync interface by whether the SysDate parameter holds a parsable date. An empty,
 * missing or unparsable value, or a parameter that fails to decode, falls into the catch and
 * returns a fixed network-failure message.
 */
using System;
using ExtendCheck;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.网络检测, Des_CN = "同步诚信库的接口检测", Xh = 1, AreaFlag = "manmade")]
    public class CheckWebservice : CheckBase
    {

        public override ChkMsg Check(object param)
        {
            try
            {
                var sysDate = new ParamsHelper().getParamValue(param, "SysDate");
                
                if (string.IsNullOrEmpty(sysDate)) throw new Exception();

                // The parsed value is discarded; the call only serves to throw on a bad date.
                Convert.ToDateTime(sysDate);

                return new ChkMsg() {
                    rtnResut = true
                };
            }
            catch (Exception e)
            {
                 var Msg = "同步诚信库接口检测失败，您的网络可能存在问题，请检查网络环境";
                return new ChkMsg() {
                    rtnResut = false,
                    rtnMsg = Msg
                };
            }
        }

    }
}
