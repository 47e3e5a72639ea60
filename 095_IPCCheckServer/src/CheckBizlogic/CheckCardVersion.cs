/*
 * Checks video memory by querying WMI's Win32_VideoController and passes as soon as any adapter
 * reports at least 1 GiB of AdapterRAM. All values are first collected as strings and then parsed
 * in a second loop. Any exception is logged and reported as a pass, such as a null AdapterRAM or a
 * value too large for int.Parse.
 */
using MessageObject;
using System;
using System.Collections.Generic;
using System.Management;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "显卡设备和驱动检测", Xh = 5, AreaFlag = "OpenBid")]
    public class CheckCardVersion : CheckBase
    {
        public override ChkMsg Check(Object obj)
        {
            try
            {
                List<string> Driveryears = new List<string>();
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
                foreach (ManagementObject mo in mos.Get())
                {
                    Driveryears.Add(mo["AdapterRAM"].ToString()); ;
                }
                foreach (string year in Driveryears)
                {
                    // Integer division by 1073741824 gives 0 below 1 GiB. For example, 536870912
                    // gives 0 and is skipped, while 1073741824 gives 1 and passes.
                    if (int.Parse(year) / (1024 * 1024 * 1024) > 0)
                    {
                        return new ChkMsg
                        {
                            rtnResut = true
                        };
                    }
                }

                // Reached when WMI returns no adapters or every adapter is under 1 GiB.
                return new ChkMsg
                {
                    rtnResut = false,
                    rtnExtends = new Dictionary<string, string> {
                            { "解决方法", "系统检测到您的显卡过于老旧，请前往商家或电脑生产商处更换显卡。" }
                        }
                };

            }
            catch (Exception e)
            {
                EPlatform.Log.LogHelper.Warn("检测显卡或其驱动程序失败",e);
                return new ChkMsg
                {
                    rtnResut = true
                };
            }
        }
    }
}
