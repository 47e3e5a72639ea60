/*
 * Holds two checks: one for leftover certificates in the IE store and one for the current user's
 * regional settings. ClearCert works out a flag from the SpecialCerts setting, or from a
 * certificate read through AlvoRioCA, and passes it to CheckCommon.HasCertRest. Its Repair calls
 * CheckCommon.ClearCert. CheckSysLanguage acts only for three SignatureCheckType values and may
 * rewrite LocaleName under HKCU.
 */
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.a建议修复项, Des_CN = "证书残留检测", Xh = 5)]
    public class ClearCert : CheckBase
    {
        public override ChkMsg Check(object state)
        {
            // An empty IE certificate store has nothing left over, so the check passes at once.
            if (CheckCommon.GetIECertCount() == 0)
            {
                return new ChkMsg { rtnResut = true };
            }
            var flag = true;
            // The setting picks the path: "全部" passes at once, "无" forces the flag to false, and
            // any other value reads a certificate to derive the flag.
            if (DetectionContext.Instance.SpecialCerts == "全部")
            {
                return new ChkMsg { rtnResut = true };
            }
            else if (DetectionContext.Instance.SpecialCerts == "无")
            {
                flag = false;
            }
            else
            {
                var name = "";
                // CAType must parse as an integer, or int.Parse throws. The DN field is read only
                // when both CAInit and EpCertInit return 1, and EpCAClose runs either way.
                if (AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType)) == 1)
                {
                    if (AlvoRioCA.EpCertInit(0, "", "") == 1)
                    {
                        name = AlvoRioCA.GetCertDN("SerialNumber");
                    }
                }
                AlvoRioCA.EpCAClose();
                // A missing serial number, or one containing "test-ca", passes. Otherwise the flag
                // is true only when the serial number contains "unitCA-ca".
                if (name == "")
                {
                    return new ChkMsg { rtnResut = true };
                }
                if (name.Contains("test-ca"))
                {
                    return new ChkMsg { rtnResut = true };
                }
                flag = name.Contains("unitCA-ca");
            }
            if (!CheckCommon.HasCertRest(flag))
            {
                var msg = new ChkMsg();
                msg.rtnResut = false;
                msg.rtnExtends = new Dictionary<string, string>()
                {
                   {"truepath","命令窗口:Certmgr.msc,双击证书根目录" },
                };
                return msg;
            }
            return new ChkMsg { rtnResut = true };
        }
        public override ChkMsg Repair(object state)
        {
            CheckCommon.ClearCert();
            return new ChkMsg { rtnResut = true };
        }
    }

    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "计算机系统语言检测", Xh = 28)]
    public class CheckSysLanguage : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            if (DetectionContext.Instance.SignatureCheckType != "24" && DetectionContext.Instance.SignatureCheckType != "40" && DetectionContext.Instance.SignatureCheckType != "28")
            {
                ChkMsg c = new ChkMsg();
                c.rtnResut = true;
                return c;
            }
            try
            {
                RegistryKey registry = Registry.CurrentUser.OpenSubKey(@"Control Panel\International", true);

                if (registry == null)
                {
                    registry = Registry.CurrentUser.CreateSubKey(@"Control Panel\International");
                }
                // The locale matters only when NumShape is "2". A LocaleName other than "zh-CN" is
                // overwritten, and the result still passes but carries a restart note. A missing
                // value makes ToString throw on null, and the catch turns that into a pass.
                if (registry.GetValue("NumShape").ToString() == "2")
                {
                    if (registry.GetValue("LocaleName").ToString()== "zh-CN")
                    {
                        return new ChkMsg { rtnResut = true };
                    }
                    registry.SetValue("LocaleName", "zh-CN");
                    ChkMsg c = new ChkMsg();
                    c.rtnResut = true;
                    c.rtnExtends = new Dictionary<string, string>()
                    {
                        { "LanguageChk.exe","需要重启计算机生效"},
                    };
                    return c;
                }
                return new ChkMsg { rtnResut = true };
            }
            catch (Exception)
            {
                return new ChkMsg { rtnResut = true };
            }
        }
    }
}
