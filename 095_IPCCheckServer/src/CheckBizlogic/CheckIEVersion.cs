/*
 * Reads the IE version through the Version of a WinForms WebBrowser control and maps its major
 * number to a pass or a failure.
 */
using IPCCheckServer;
using System;
using System.Collections.Generic;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 开标大厅专用检测项之 浏览器版本检测 
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "当前IE版本检测", Xh = 3, AreaFlag = "OpenBid")]
    public class CheckIEVersion : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            try
            {
                var fullVersion = new System.Windows.Forms.WebBrowser().Version.ToString();
                var majorVersion = new System.Windows.Forms.WebBrowser().Version.Major;

                // Majors 9 and 10 pass with an Info line, majors below 8 fail with one, and 8, 11
                // or higher fall through to a plain pass; for example, major 7 fails with
                // "当前IE版本为iE7".
                if (majorVersion < 11 && majorVersion > 8)
                {

                    return new ChkMsg()
                    {
                        rtnResut = true,// 直接修改，返回True或者False
                        rtnExtends = new Dictionary<string, string> { { "Info", "当前IE版本为iE" + majorVersion + "" } }
                    };

                }
                else if (majorVersion < 8)
                {


                    return new ChkMsg()
                    {
                        rtnResut = false,// 直接修改，返回True或者False
                        rtnExtends = new Dictionary<string, string> { { "Info", "当前IE版本为iE" + majorVersion + "" } }
                    };
                }
                return new ChkMsg()
                {
                    rtnResut = true  // 直接修改，返回True或者False
                };
            }
            catch (Exception)
            {
                // Any failure to create the control or read its version counts as a pass.
                return new ChkMsg()
                {
                    rtnResut = true // 直接修改，返回True或者False
                };
            }
        }
    }
}
