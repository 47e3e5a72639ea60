/*
 * Reads the major number of Environment.OSVersion and fails only when it is 0 or when reading it
 * throws; every other major version passes.
 */
using System;
using System.Collections.Generic;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测项大类：系统设置检测、检测项：操作系统版本检测，修复方式：升级系统版本
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "操作系统版本检测", Xh = 6, AreaFlag = "OpenBid")]
    public class CheckSysVersion : CheckBase
    {
         public override ChkMsg Check(object obj)
        {
            string result = "";
            try
            {
                        var os = System.Environment.OSVersion;
         // Major is an int, so the string holds its decimal digits; for example, 6 becomes "6",
         // which passes.
         result = os.Version.Major.ToString();
                if (result == "" || result == "0")
                {
                    return new ChkMsg()
                    {
                        rtnResut = false,// 直接修改，返回True或者False
                        rtnExtends = new Dictionary<string, string> { { "Info", "请使用Win7以上系统和服务器" } }
                    };

                }
                return new ChkMsg()
                {
                    rtnResut = true     // 直接修改，返回True或者False
                };
            }
            catch (Exception)
            {
                // Unlike most checks in this group, an exception here counts as a failure and
                // shows the same upgrade message.
                return new ChkMsg()
                {
                    rtnResut = false,// 直接修改，返回True或者False
                    rtnExtends = new Dictionary<string, string> { { "Info", "请使用Win7以上系统和服务器" } }
                };
            }
        }
    }
}
