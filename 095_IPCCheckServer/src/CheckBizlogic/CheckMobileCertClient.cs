/*
 * Four mobile-certificate checks, each a CheckBase subclass tagged with CheckMethodAttribute for
 * group, description, sequence number and area, plus two result types. Each Check reads its inputs
 * from the shared DetectionContext.Instance or from the machine (registry, OS version, browser
 * control) and returns a new ChkMsg. In that ChkMsg, rtnResut is pass or fail, and the optional
 * rtnExtends holds a note under the key "限制说明". The two certificate checks turn certificate text
 * into bytes with Encoding.Default and parse them with X509Certificate2. The IE and OS checks
 * always report a pass and signal problems only through the note.
 */
using IPCCheckServer.Controls;
using MessageObject;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.f手机证书检测, Des_CN = "证书加解密检测", Xh = 73, AreaFlag = "MobileCert")]
    public class MobileCertCheck : CheckBase
    {
        /// <summary>
        /// Passes only when MobileCertSign is non-empty and parses to a certificate whose Issuer is
        /// non-empty. An empty MobileCertSign leaves issuer empty and fails, and a parse error
        /// fails through the catch.
        /// </summary>
        public override ChkMsg Check(object obj)
        {
            try
            {
                string certFile = DetectionContext.Instance.MobileCertEnc;

                string CERT = "";
                string issuer = "";
                if (DetectionContext.Instance.MobileCertSign != "")
                {
                    CERT = DetectionContext.Instance.MobileCertSign;
                    // The string is turned into bytes with the system default code page, and those
                    // bytes are what X509Certificate2 parses.
                    byte[] CERT_DECODE = Encoding.Default.GetBytes(CERT);
                    X509Certificate2 cert2 = new X509Certificate2(CERT_DECODE);
                    issuer = cert2.Issuer;
                }
                if (issuer != "")
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = true;
                    return msg;
                }
                else
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = false;
                    return msg;
                }
            }
            catch
            {
                // A certificate that cannot be parsed is reported as failing.
                ChkMsg msg = new ChkMsg();
                msg.rtnResut = false;
                return msg;
            }
        }
    }








    [CheckMethodAttribute(GName = CheckGroup.f手机证书检测, Des_CN = "证书有效期检测", Xh = 74, AreaFlag = "MobileCert")]
    public class MobileCertValidDate : CheckBase
    {
        /// <summary>
        /// This check reads the certificate from the file whose path is MobileCertEnc rather than
        /// from MobileCertSign. A missing file counts as a pass, and read or parse errors are not
        /// caught here, so they reach the caller.
        /// </summary>
        public override ChkMsg Check(object obj)
        {
            string certFile = DetectionContext.Instance.MobileCertEnc;
            string CERT = "";
            if (File.Exists(certFile))
            {
                //读取文件内容
                StreamReader sr = new StreamReader(certFile, Encoding.UTF8);
                CERT = sr.ReadToEnd();
                sr.Close();

                //解码
                byte[] CERT_DECODE = Encoding.Default.GetBytes(CERT);
                X509Certificate2 cert2 = new X509Certificate2(CERT_DECODE);

                //判断证书的使用时间
                DateTime currentdate = DateTime.Now;
                // Fails when now is later than NotAfter or earlier than NotBefore. Both bounds are
                // local times, as is DateTime.Now. For a certificate that expired yesterday, the
                // first Compare returns a positive value and the note lists both bounds.
                if (DateTime.Compare(currentdate, cert2.NotAfter) > 0 || DateTime.Compare(cert2.NotBefore, currentdate) > 0)
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = false;
                    msg.rtnExtends = new Dictionary<string, string>();
                    msg.rtnExtends.Add("限制说明", "许可开始时间：" + cert2.NotBefore + "\r\n许可截止时间：" + cert2.NotAfter + "\r\n");
                    return msg;
                }
                else
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = true;
                    return msg;
                }
            }
            else
            {
                // With no certificate file there is nothing to check, so the result is a pass.
                ChkMsg msg = new ChkMsg();
                msg.rtnResut = true;
                return msg;
            }
        }
    }





    [CheckMethodAttribute(GName = CheckGroup.f手机证书检测, Des_CN = "当前IE版本检测", Xh = 75, AreaFlag = "MobileCert")]
    public class CheckIEVersion_mpca : CheckBase
    {

        /// <summary>
        /// Every path returns rtnResut true; an older browser only adds an advisory note.
        /// </summary>
        public override ChkMsg Check(object obj)
        {
            try
            {
                // WebBrowser.Version reports the installed Internet Explorer version; each of
                // these two lines builds its own control.
                string version = new WebBrowser().Version.ToString();
                int major = new WebBrowser().Version.Major;

                if (major < 11)
                {
                    string keyPath = @"SOFTWARE\Classes\TypeLib\{57C1F7E4-F186-4B02-BE15-90B8075A6E2B}";
                    object keyObj = Registry.LocalMachine.OpenSubKey(keyPath);
                    object keyObj2 = Registry.CurrentUser.OpenSubKey(keyPath);
                    // The note is added only when the major version is below 11 and the type
                    // library key exists under neither HKLM nor HKCU. For major 9 with the key
                    // present, a plain pass is returned.
                    if (keyObj == null && keyObj2 == null)
                    {
                        ChkMsg msg = new ChkMsg();
                        msg.rtnResut = true;
                        msg.rtnExtends = new Dictionary<string, string>();
                        msg.rtnExtends.Add("限制说明", "您的IE版本过旧,为了保证签章控件的正常使用,建议升级到IE11！当前IE版本为IE" + major);
                        return msg;
                    }
                    else
                    {
                        ChkMsg msg = new ChkMsg();
                        msg.rtnResut = true;
                        return msg;
                    }
                }
                else
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = true;
                    return msg;
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a failure to create the control, are swallowed and reported as a
                // pass without a note.
                ChkMsg msg = new ChkMsg();
                msg.rtnResut = true;
                return msg;
            }
        }
    }





    [CheckMethodAttribute(GName = CheckGroup.f手机证书检测, Des_CN = "操作系统版本检测", Xh = 76, AreaFlag = "MobileCert")]
    public class CheckSysVersion_mpca : CheckBase
    {
        /// <summary>
        /// Major version "5" (or an empty string) gets the unsupported-system note, yet the check
        /// still passes. A Version of 6.1 gives "6" and a plain pass.
        /// </summary>
        public override ChkMsg Check(object obj)
        {
            string ver = "";
            try
            {
                OperatingSystem objOS = Environment.OSVersion;
                ver = objOS.Version.Major.ToString();//1主版本号
                if (ver == "" || ver == "5")
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = true;
                    msg.rtnExtends = new Dictionary<string, string>();
                    msg.rtnExtends.Add("限制说明", "您的操作系统版本不符合使用要求！");
                    return msg;
                }
                else
                {
                    ChkMsg msg = new ChkMsg();
                    msg.rtnResut = true;
                    return msg;
                }
            }
            catch (Exception ex)
            {
                // If reading the OS version throws, the same note is returned with a pass.
                ChkMsg msg = new ChkMsg();
                msg.rtnResut = true;
                msg.rtnExtends = new Dictionary<string, string>();
                msg.rtnExtends.Add("限制说明", "您的操作系统版本不符合使用要求！");
                return msg;
            }
        }
    }




    /// <summary>
    /// Simple holder of a boolean outcome and a text.
    /// </summary>
    public class CheckObj
    {
        private bool bresult;
        private string resultinfo;
        public bool Result { set { bresult = value; } get { return bresult; } }
        public string ResultInfo { set { resultinfo = value; } get { return resultinfo; } }
    }

    /// <summary>
    /// Result of one check; the checks here set only rtnResut and, when there is a note,
    /// rtnExtends.
    /// </summary>
    public class ChkMsg
    {
        public string msgHead;
        public string msgType;
        public bool rtnResut;
        public String rtnMsg;

        /// <summary>
        /// Stays null unless a check has a note to add, so readers must test for null before
        /// reading it.
        /// </summary>
        public Dictionary<string, string> rtnExtends = null;
    }





}
