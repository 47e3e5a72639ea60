// NorvoBex.TBFile: the rest of the scan-code request that 081's
// login forms (frmLoginBase, frmLogin, frmLoginPro) use: the request head, its refresh, the
// scanned certificate's serial number and company, the bid and server of a no-login QR code, the code id of a status query and the dongle
// number sent back with the certificate. Written from those callers; only the members they use.
// The file name sorts before TBFileCAContext.cs, so these fields come first in each class, as the
// requests posted with JsonConvert.SerializeObject have always listed them (head before body).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace NorvoBex.TBFile
{
    public partial class TBFileCAContext
    {
        /// <summary>Head sent with every request (platform code, token, UTC time).</summary>
        public TBFileHead head = new TBFileHead();

        private string Param(string key)
        {
            string value;
            return Params != null && Params.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>Sets the head for a new request: the platform code of the CA parameters, the
        /// current UTC seconds and a token made from the app code, secret and that time.</summary>
        public void RefreshToken()
        {
            head.platformcode = Param("PlatFormCode");
            head.timestamp = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Param("AppCode") + Param("AppSecret") + head.timestamp));
                head.token = BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>Name of the bid the no-login QR code is asked for (parameter bid_name; empty when unset).</summary>
        public string GetBidName()
        {
            return Param("bid_name");
        }

        /// <summary>Code of the bid the no-login QR code is asked for (parameter bid_code; empty when unset).</summary>
        public string GetBidCode()
        {
            return Param("bid_code");
        }

        /// <summary>Address of the sign-in server the request goes to (parameter MP_ServerURL).</summary>
        public string GetMPServerURL()
        {
            return Param("MP_ServerURL");
        }

        /// <summary>The scanned signing certificate, or null while none was sent back.</summary>
        private X509Certificate2 SignCert()
        {
            string cert = body == null || body.qrinfo == null || body.qrinfo.certobject == null ? null : body.qrinfo.certobject.signcert;
            if (string.IsNullOrEmpty(cert))
                return null;
            try { return new X509Certificate2(Convert.FromBase64String(cert)); }
            catch { return null; }
        }

        /// <summary>Serial number of the scanned certificate; empty while none was sent back.</summary>
        public string GetSearialNo()
        {
            X509Certificate2 cert = SignCert();
            return cert == null ? "" : cert.SerialNumber;
        }

        /// <summary>Company (O, else CN) the scanned certificate was issued to; empty without one.</summary>
        public string GetCompany()
        {
            X509Certificate2 cert = SignCert();
            if (cert == null)
                return "";
            foreach (string part in cert.Subject.Split(','))
            {
                string p = part.Trim();
                if (p.StartsWith("O="))
                    return p.Substring(2);
            }
            return cert.GetNameInfo(X509NameType.SimpleName, false);
        }
    }

    public partial class CustomBean
    {
        /// <summary>The QR code a status query asks about.</summary>
        public string qrcodeid;
    }

    public partial class CertObject
    {
        /// <summary>Number of the dongle (certificate device) the scanned certificate is on.</summary>
        public string dognum;
    }
}
