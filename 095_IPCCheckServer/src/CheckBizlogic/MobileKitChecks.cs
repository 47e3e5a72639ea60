// Written from its callers: the mobile-certificate checks DoCheckAction_MPCA runs by name and that no check
// class holds under another name (MCheckKitVersion, MCheckPFXPassword), written from their names
// and the sibling mobile checks (MobileCertCheck, MobileCertValidDate) and version checks.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测工具版本检测: this checker's own file version is at least Versions["IPCCheckServer.exe"],
    /// as CheckNorvoBexVersion checks NorvoBex.dll.
    /// </summary>
    public class MCheckKitVersion : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            string must;
            if (!DetectionContext.Instance.Versions.TryGetValue("IPCCheckServer.exe", out must))
                return new ChkMsg { rtnResut = false, rtnMsg = "未配置检测工具版本" };
            string have = SysHelper.GetFileVersion(typeof(MCheckKitVersion).Assembly.Location);
            if (string.IsNullOrEmpty(have) || new Version(have) < new Version(must))
                return new ChkMsg { rtnResut = false, rtnMsg = have };
            return new ChkMsg { rtnResut = true, rtnMsg = have };
        }
    }

    /// <summary>
    /// 证书密码检测: the scanned mobile signing certificate (MobileCertSign) opens without a
    /// password; one that asks for a password it was not given fails.
    /// </summary>
    public class MCheckPFXPassword : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            string cert = DetectionContext.Instance.MobileCertSign;
            if (string.IsNullOrEmpty(cert))
                return new ChkMsg { rtnResut = false, rtnMsg = "未获取手机证书" };
            try
            {
                new X509Certificate2(Encoding.Default.GetBytes(cert), "");
                return new ChkMsg { rtnResut = true, rtnMsg = "" };
            }
            catch (CryptographicException ex)
            {
                return new ChkMsg { rtnResut = false, rtnMsg = "证书密码错误:" + ex.Message };
            }
        }
    }
}
