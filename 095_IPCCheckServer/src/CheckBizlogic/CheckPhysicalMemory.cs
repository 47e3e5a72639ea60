/*
 * Sums the Capacity of every Win32_PhysicalMemory instance through WMI and passes when the total
 * exceeds the byte threshold below. A smaller total fails with an Info message, and any exception
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Management;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "系统内存检测", Xh = 8, AreaFlag = "OpenBid")]
    public class CheckPhysicalMemory : CheckBase
    {
        /// <summary>
        /// 要求RAM大于4G
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override ChkMsg Check(object obj)
        {

            long result = 0;
            try
            {
                ManagementClass cimobject1 = new ManagementClass("Win32_PhysicalMemory");
                ManagementObjectCollection moc1 = cimobject1.GetInstances();
                foreach (ManagementObject mo in moc1)
                {
                    // Capacity is in bytes; Convert.ToInt64 turns a null Capacity into 0, so such
                    // a module adds nothing.
                    result += (long)Convert.ToInt64(mo["Capacity"]);
                }
                // The threshold is 4,096,000,000 bytes, a little under 4 GiB: a single module of
                // 4,294,967,296 bytes passes, while 4,000,000,000 bytes fails.
                if (result > 4096000000)
                {
                    return new ChkMsg()
                    {
                        rtnResut = true  // 直接修改，返回True或者False
                    };
                }
                else
                {
                    return new ChkMsg()
                    {
                        rtnResut = false,// 直接修改，返回True或者False
                        rtnExtends = new Dictionary<string, string> { { "Info", "请检查笔记本内存是否大于4g" } }
                    };

                }
            }
            catch (Exception)
            {
                return new ChkMsg()
                {
                    rtnResut = true // 直接修改，返回True或者False
                };
            }
        }
    }
}
