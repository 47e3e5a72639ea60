/*
 * Re-registers every address in DetectionContext.Instance.AddressList as a trusted site through
 * TrustSiteHelper, then looks for running processes named ZhanadServices. Deletion and addition
 * run as two separate passes, so every address is deleted before any is added back. Both outcomes
 * of the process lookup report success. The lookup only decides whether a "msg" entry is attached,
 * and that happens when at least one matching process exists.
 */
using System.Collections.Generic;

using MessageObject;
using MessageObject.Helpers;
using System.Diagnostics;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测可信站点是否已加载
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "可信站点检测", Xh = 4, AreaFlag = "nomoralsys")]
    public class CheckAddWebSite : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            //添加可信站点
            foreach (string strAdress in DetectionContext.Instance.AddressList)
            {
                string Exturl = strAdress;
                TrustSiteHelper.deleteTrustSite(Exturl);
            }

            // This second pass starts only after the delete loop has finished with every entry in
            // the list.
            foreach (string strAdress in DetectionContext.Instance.AddressList)
            {
                string Exturl = strAdress;
                TrustSiteHelper.addTrustSite(Exturl);
            }
            // 检测进程是否已经启动
            Process[] processes = Process.GetProcessesByName("ZhanadServices");
            if (processes.Length != 0)
            {
                return new ChkMsg()
                {
                    rtnResut = true,
                    rtnExtends = new Dictionary<string, string>() { { "msg", "杭州CA进程未启动" } }
                };
            }
            return new ChkMsg()
            {
                rtnResut = true
            };
        }

        #endregion
    }
}
