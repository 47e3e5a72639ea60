/*
 * Initialises the CA library and the certificate, then returns the certificate serial in an "sn"
 * entry whether or not initialisation succeeded. For CAType 25 it first parses the encryption and
 * context certificates. It fails with its own message when their subjects differ or either one
 * cannot be parsed. Any other exception, including a non-numeric CAType, yields a failure carrying
 * whatever serial was read so far. That serial is empty if GetCertSN had not returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MessageObject;
using System.Security.Cryptography.X509Certificates;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测证书初始化是否正确
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "证书初始化检测", Xh = 3, AreaFlag = "nomoralCA")]
    public class CheckInitCheck : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            string strSN = "";
            try
            {
                bool bInt = AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType)) == 1;
                if (bInt)
                    bInt = (AlvoRioCA.EpCertInit(0, "", "") == 1);
                if (DetectionContext.Instance.CAType == "25")//法信SDK需要特殊处理证书信息
                {
                    try
                    {
                        string strEncCert = AlvoRioCA.GetCertEncrypt();
                        string strContextCert = AlvoRioCA.GetCertConext();
                        // These strings are encoded as UTF-8 before parsing, whereas the
                        // validity-date check uses Encoding.Default.
                        byte[] buffer = Encoding.UTF8.GetBytes(strEncCert);
                        X509Certificate2 cert = new X509Certificate2(buffer);

                        byte[] bufferContext = Encoding.UTF8.GetBytes(strContextCert);
                        X509Certificate2 cert2 = new X509Certificate2(bufferContext);
                        // CompareTo on the subject strings is culture-sensitive; any nonzero
                        // result means the two certificates carry different subjects.
                        if (cert.Subject.CompareTo(cert2.Subject) != 0)
                        {
                            return new ChkMsg()
                            {
                                rtnResut = false,
                                rtnExtends = new Dictionary<string, string>() { { "msg", "证书信封异常" } }
                            };
                        }
                    }
                    catch (Exception)
                    {
                        // Parse failures on either certificate land in this inner handler, so they
                        // report 证书信息异常 rather than the outer "sn" failure.
                        return new ChkMsg()
                        {
                            rtnResut = false,
                            rtnExtends = new Dictionary<string, string>() { { "msg", "证书信息异常" } }
                        };
                    }
                }
                // The serial is read regardless of bInt, so even a failed initialisation returns
                // whatever serial the library gives.
                strSN = AlvoRioCA.GetCertSN();
                if (bInt)
                    return new ChkMsg()
                    {
                        rtnResut = true,
                        rtnExtends = new Dictionary<string, string>() { { "sn", strSN } }
                    };
                else
                    return new ChkMsg()
                    {
                        rtnResut = false,
                        rtnExtends = new Dictionary<string, string>() { { "sn", strSN } }
                    };
            }
            catch (Exception)
            {
                return new ChkMsg()
                {
                    rtnResut = false,
                    rtnExtends = new Dictionary<string, string>() { { "sn", strSN } }
                };
            }
        }

        #endregion

    }
}
