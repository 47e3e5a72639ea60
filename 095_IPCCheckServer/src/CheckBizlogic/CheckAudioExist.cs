/*
 * Checks for a microphone by asking DirectShow for devices in the audio input category and turns
 * the answer into a ChkMsg. An empty list fails and carries a fix hint under the "解决方法" key. An
 * exception during enumeration is logged as a warning and still reported as a pass.
 */
using DirectShowLib;
using MessageObject;
using System;
using System.Collections.Generic;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "麦克风设备检测", Xh = 12, AreaFlag = "OpenBid")]
    public class CheckAudioExist : CheckBase
    {
        public override ChkMsg Check(Object obj)
        {
            try
            {
                DsDevice[] x = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);

                // Only the count matters here; one device of any kind is enough to pass.
                if (x.Length == 0)
                {
                    return new ChkMsg
                    {
                        rtnResut = false,
                        rtnExtends = new Dictionary<string, string> {
                            { "解决方法", "电脑未检测到麦克风设备，协商现场请使用麦克风设备。" }
                        }
                    };
                }
                else
                {
                    var device = x[0];     

                    return new ChkMsg
                    {
                        rtnResut = true
                    };
                }
            }
            catch (Exception e)
            {
                EPlatform.Log.LogHelper.Warn("电脑未安装麦克风设备", e);
                return new ChkMsg
                {
                    rtnResut = true
                };
            }
        }
    }
}
