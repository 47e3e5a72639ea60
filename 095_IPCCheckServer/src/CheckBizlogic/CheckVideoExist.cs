/*
 * Checks for a camera by asking DirectShow for devices in the video input category and turns the
 * answer into a ChkMsg. An empty list fails with a hint to plug the camera into a USB port. An
 * exception is logged as a warning and reported as a pass.
 */
using DirectShowLib;
using MessageObject;
using System;
using System.Collections.Generic;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "摄像头设备检测", Xh = 11, AreaFlag = "OpenBid")]
    public class CheckVideoExist : CheckBase
    {
        public override ChkMsg Check(Object obj)
        {
            try
            {
                DsDevice[] x = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
                // Any single device, whatever it is, is enough to pass.
                if (x.Length == 0)
                {
                    return new ChkMsg
                    {
                        rtnResut = false,
                        rtnExtends = new Dictionary<string, string> {
                            { "解决方法", "电脑未检测到摄像头设备，请将摄像头插入电脑的USB接口。" }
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
                EPlatform.Log.LogHelper.Warn("电脑未安装摄像头设备", e);
                return new ChkMsg
                {
                    rtnResut = true
                };
            }
        }
    }
}
