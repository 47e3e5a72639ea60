// Written from its callers: the client and state checks DoJob's check passes run by name and that no check
// class of the program holds under another name (CheckClientIISService, CheckClientConnection,
// CheckClientSignVerify, IsDebugMode, CheckAppVersion), written from their names, the comments
// beside the calls and the sibling checks. The IIS probe is Windows-only: on Mono there is no
// service manager, and it reports IIS not installed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using log4net.Core;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>IIS服务检测: the IIS web service (W3SVC) is installed and started.</summary>
    public class CheckClientIISService : CheckBase
    {
        private const string IISService = "W3SVC";

        public override ChkMsg Check(object obj)
        {
            try
            {
                if (!SysHelper.ServiceIsExisted(IISService))
                    return new ChkMsg { rtnResut = false, rtnMsg = "IIS未安装" };
                if (!SysHelper.IsServiceStart(IISService))
                    return new ChkMsg { rtnResut = false, rtnMsg = "IIS服务未启动" };
                return new ChkMsg { rtnResut = true, rtnMsg = "" };
            }
            catch (Exception)
            {
                // No service manager to ask (not Windows): IIS counts as not installed.
                return new ChkMsg { rtnResut = false, rtnMsg = "IIS未安装" };
            }
        }
    }

    /// <summary>网络连接检测: this machine has a network connection up.</summary>
    public class CheckClientConnection : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            if (NetworkInterface.GetIsNetworkAvailable())
                return new ChkMsg { rtnResut = true, rtnMsg = "" };
            return new ChkMsg { rtnResut = false, rtnMsg = "网络未连接" };
        }
    }

    /// <summary>
    /// 签名数据验证: the key's signing certificate (after the CA and certificate initialisation
    /// CheckInitCheck runs) is there and parses. rtnMsg is what DoJob reads: "FALSE" when there is
    /// no signature data (DoJob then sends a passing CheckSignData entry), "签名数据不正确" when the
    /// certificate does not parse (DoJob then runs CheckSignData for the detail).
    /// </summary>
    public class CheckClientSignVerify : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            string cert;
            try
            {
                if (AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType)) != 1 || AlvoRioCA.EpCertInit(0, "", "") != 1)
                    return new ChkMsg { rtnResut = false, rtnMsg = "FALSE" };
                cert = AlvoRioCA.GetCertConext();
            }
            catch (Exception)
            {
                return new ChkMsg { rtnResut = false, rtnMsg = "FALSE" };
            }
            if (string.IsNullOrEmpty(cert))
                return new ChkMsg { rtnResut = false, rtnMsg = "FALSE" };
            try
            {
                new X509Certificate2(Encoding.Default.GetBytes(cert));
            }
            catch (Exception)
            {
                return new ChkMsg { rtnResut = false, rtnMsg = "签名数据不正确" };
            }
            return new ChkMsg { rtnResut = true, rtnMsg = "" };
        }
    }

    /// <summary>是否Debug模式: passes when the checker runs neither under a debugger nor with DEBUG logging (LogLevel).</summary>
    public class IsDebugMode : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            Level level = DetectionContext.Instance.LogLevel;
            bool debug = Debugger.IsAttached || (level != null && level <= Level.Debug);
            return new ChkMsg { rtnResut = !debug, rtnMsg = debug ? "Debug" : "" };
        }
    }

    /// <summary>
    /// 程序版本检测: every file listed under Versions beside the program is at least its listed
    /// version, the rule CheckNorvoBexVersion and CheckAlvorioCAVersion keep for one file each.
    /// </summary>
    public class CheckAppVersion : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            var failed = new List<string>();
            foreach (var kv in DetectionContext.Instance.Versions)
            {
                string have = SysHelper.GetFileVersion(System.Windows.Forms.Application.StartupPath + "/" + kv.Key);
                if (string.IsNullOrEmpty(have) || new Version(have) < new Version(kv.Value))
                    failed.Add(kv.Key + " " + (have == "" ? "未安装" : have) + " < " + kv.Value);
            }
            if (failed.Count == 0)
                return new ChkMsg { rtnResut = true, rtnMsg = DetectionContext.Instance.AppVersion };
            return new ChkMsg { rtnResut = false, rtnMsg = string.Join("\r\n", failed.ToArray()) };
        }
    }
}
