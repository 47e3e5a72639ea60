/*
 * Decides whether the configured root certificates pass, unless the check-control settings turn on
 * the certificate service chain. DetectionContext supplies both the settings dictionary and a
 * comma-separated RootCA string. The first one or two entries of that string go to the
 * Controls.CheckControl singleton's CheckRoot, and the outcome is returned as ChkMsg.rtnResut.
 */
using IPCCheckServer.Controls;
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;
using IPCCheckServer.Bizlogic;
using IPCCheckServer;

namespace IPCCheckServer.CheckBizlogic
{
    public class CheckControl : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            // Stays false when the 使用证书服务链 setting is exactly "True", so that case reports failure
            // without checking any root.
            bool flag = false;
            Dictionary<string, string> checkControls = DetectionContext.Instance.CheckControls;
            if (!(checkControls.ContainsKey("使用证书服务链") && checkControls["使用证书服务链"] == "True"))
            {
                string RootCert = DetectionContext.Instance.RootCA;
                string[] root = RootCert.Split(',');

                if (IPCCheckServer.Controls.CheckControl.Instance.CheckRoot(root[0]))
                {
                    flag = true;
                }
                else flag = false;
                // With two entries, both checks must pass.
                if (flag && root.Length > 1)
                {
                    if (IPCCheckServer.Controls.CheckControl.Instance.CheckRoot(root[1]))
                    {
                        flag = true;
                    }
                    else flag = false;
                }
            }
            ChkMsg chkMsg = new ChkMsg();
            chkMsg.rtnResut = flag;
            return chkMsg;

        }
    }
}
