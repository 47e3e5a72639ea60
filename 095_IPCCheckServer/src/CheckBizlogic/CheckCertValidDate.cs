/*
 * Checks that the current certificate is inside its validity window. CAInit and EpCertInit must
 * both return 1. The end date then comes from GetCertValidDate, and the start date is the later
 * NotBefore of the certificates returned by GetCertConext and GetCertEncrypt. When now lies
 * outside that window, the check fails with both dates in the message. A failed initialisation or
 * an empty end date falls through to close the CA session and fail with the shared error tip.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测证书有效期
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "证书有效期检测", Xh = 6, AreaFlag = "nomoralCA")]
    public class CheckCertValidDate : CheckBase
    {
        #region	七euYc功能函数

        public override ChkMsg Check(object param)
        {
            if (AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType)) == 1)
            {
                if (AlvoRioCA.EpCertInit(0, "", "") == 1)
                {
                    string certdate = AlvoRioCA.GetCertValidDate();
                    if (!string.IsNullOrEmpty(certdate))
                    {
                        DateTime now = DateTime.Now;

                        // Convert.ToDateTime parses with the current culture's date rules, and an
                        // unparsable string throws out of Check.
                        DateTime endTime = Convert.ToDateTime(certdate);

                        // Keeps the later of the two NotBefore values. An empty certificate string
                        // yields DateTime.MinValue, so the other certificate wins. If one
                        // certificate becomes valid a month after the other, the later start is
                        // used.
                        DateTime startTime = DateTime.Compare(GetStartTime(AlvoRioCA.GetCertConext()), GetStartTime(AlvoRioCA.GetCertEncrypt())) > 0 ? GetStartTime(AlvoRioCA.GetCertConext()) : GetStartTime(AlvoRioCA.GetCertEncrypt());

                        // The check fails when now is after the end or before the start. An
                        // exactly equal instant passes, because Compare returns 0.
                        if (DateTime.Compare(now, endTime) > 0 || DateTime.Compare(startTime, now) > 0)
                        {
                            return new ChkMsg()
                            {
                                rtnResut = false,
                                rtnExtends = new Dictionary<string, string>() { { "msg", "证书时间无效" + startTime + "到" + endTime + "，" + DetectionContext.Instance.CheckErrorMsgTip } }
                            };
                        }
                        return new ChkMsg() { rtnResut = true };
                    }
                }
            }
            // Only initialisation failures and an empty end date reach this point. The session is
            // closed here before the failure is reported.
            AlvoRioCA.EpCAClose();
            return new ChkMsg()
            {
                rtnResut = false,
                rtnExtends = new Dictionary<string, string>() { { "msg", DetectionContext.Instance.CheckErrorMsgTip } }
            };
        }

        /// <summary>
        /// Turns the certificate string into bytes with Encoding.Default, loads them as an
        /// X509Certificate2 and returns NotBefore. Null or empty input returns DateTime.MinValue,
        /// so it never wins the later-of comparison. A string that cannot be parsed makes the
        /// constructor throw, and nothing here catches it.
        /// </summary>
        private DateTime GetStartTime(string cert)
        {
            if (string.IsNullOrEmpty(cert) || cert.Equals(""))
            {
                return DateTime.MinValue;
            }
            byte[] buffer = Encoding.Default.GetBytes(cert);
            System.Security.Cryptography.X509Certificates.X509Certificate2 x509 = new System.Security.Cryptography.X509Certificates.X509Certificate2(buffer);
            return x509.NotBefore;
        }


        /// <summary>
        /// Returns false only when the parsed certificate's NotBefore lies in the future; null or
        /// empty input counts as true.
        /// </summary>
        private bool StartTimeIsTrue(string cert)
        {
            if (string.IsNullOrEmpty(cert) || cert.Equals(""))
            {
                return true;
            }
            byte[] buffer = Encoding.Default.GetBytes(cert);
            System.Security.Cryptography.X509Certificates.X509Certificate2 x509 = new System.Security.Cryptography.X509Certificates.X509Certificate2(buffer);
            if ((DateTime.Now - x509.NotBefore).TotalDays < 0)
            {
                return false;
            }
            return true;
        
        }

        #endregion

    }
}
