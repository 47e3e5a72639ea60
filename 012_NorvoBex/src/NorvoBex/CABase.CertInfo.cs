// The certificate facts 061's member-data request (GetHuiYuanInfo) reads
// from the opened lock, written from that caller over the provider's own members.
using System;
using System.Security.Cryptography.X509Certificates;

namespace NorvoBex
{
    public abstract partial class CABase
    {
        /// <summary>The holder's organisation number. Chosen: the sources do not say which field holds it; the subject's OU.</summary>
        public virtual string GetUnitOrgNum()
        {
            return GetCertDN("OU");
        }

        /// <summary>The signature of the given text ("取随机数" at its caller) with the certificate (digest 0).</summary>
        public virtual string GetSignatureInfo(string data)
        {
            return SignData(data, 0);
        }

        /// <summary>The key's device number. Chosen: the certificate's serial number stands for the device.</summary>
        public virtual string GetDeviceNum()
        {
            return GetCertSN();
        }

        /// <summary>The subject key identifier of the signing certificate; "" when it has none.</summary>
        public virtual string GetCertSKID()
        {
            string cert = GetCertConext();
            if (string.IsNullOrEmpty(cert)) return "";
            var x509 = new X509Certificate2(Convert.FromBase64String(cert));
            var skid = x509.Extensions["2.5.29.14"] as X509SubjectKeyIdentifierExtension;
            return skid == null ? "" : skid.SubjectKeyIdentifier;
        }

        /// <summary>The certificate type: the CA type the provider was made for.</summary>
        public virtual int GetCerType()
        {
            return CAType();
        }
    }
}
