using System;
using System.Security.Cryptography.X509Certificates;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.bean.cert;

namespace SelveMex.selvemex.utils
{
    /// <summary>
    /// Certificate helpers. The local CA device is asked through GetCAType; this build has no
    /// device driver, so no device is reported and the mobile certificate (mcert) path is used.
    /// </summary>
    public class CertUtils
    {
        /// <summary>
        /// The CA type of the inserted key as JSON; empty when no key is inserted.
        /// </summary>
        public static string GetCAType()
        {
            return "";
        }

        /// <summary>
        /// True when signing goes through the mobile certificate, that is when no local key answers.
        /// </summary>
        public static bool IsMcert()
        {
            return string.IsNullOrEmpty(GetCAType());
        }

        public static X509Certificate2 readBase64Cer(string cert)
        {
            return new X509Certificate2(Convert.FromBase64String(cert));
        }

        /// <summary>
        /// The signing and encryption certificates of a double-certificate account, with the
        /// signing certificate's serial number, common name, key id, issuer and validity.
        /// </summary>
        public static DeviceInfo parseDoubleCert(CertObject certObj)
        {
            DeviceInfo info = new DeviceInfo();
            info.signCert = certObj.signaturecert;
            info.encCert = certObj.decryptcert;
            info.devicenum = certObj.devicenum;
            if (!string.IsNullOrEmpty(certObj.signaturecert))
            {
                X509Certificate2 cert = readBase64Cer(certObj.signaturecert);
                info.clientSignCertSN = cert.SerialNumber;
                info.clientSignCertCN = cert.GetNameInfo(X509NameType.SimpleName, false);
                info.signPubKey = Convert.ToBase64String(cert.GetPublicKey());
                foreach (X509Extension ext in cert.Extensions)
                {
                    if (ext is X509SubjectKeyIdentifierExtension ski)
                        info.certSubjectKeyID = ski.SubjectKeyIdentifier;
                }
                info.certYouXiaoQi = cert.NotAfter.ToString("yyyy-MM-dd");
                info.processOutcome = cert.GetNameInfo(X509NameType.SimpleName, true);
            }
            if (!string.IsNullOrEmpty(certObj.decryptcert))
            {
                info.encPubKey = Convert.ToBase64String(readBase64Cer(certObj.decryptcert).GetPublicKey());
            }
            return info;
        }
    }
}
