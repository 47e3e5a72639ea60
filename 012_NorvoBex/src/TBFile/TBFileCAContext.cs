// NorvoBex.TBFile, declared nowhere: the request a CA provider's
// ProcessTBFileRequest handles for a scan-code (mobile certificate) signing, and its result.
// Written from the callers (095 CheckCertificates, 061 TBCABase, 081's login forms); only the
// members they call.
using System.Collections.Generic;

namespace NorvoBex.TBFile
{
    public partial class TBFileCAContext
    {
        /// <summary>The CA parameters the request was made with (serverURL, keyIndex, QrCodeType...).</summary>
        public Dictionary<string, string> Params;
        public string AppName;
        public string AppUrl;
        public CustomBean body = new CustomBean();

        /// <summary>A new request over the given CA parameters.</summary>
        public static TBFileCAContext getInstance(Dictionary<string, string> paramList)
        {
            TBFileCAContext context = new TBFileCAContext();
            context.Params = paramList;
            return context;
        }
    }

    public partial class CustomBean
    {
        public QrInfo qrinfo = new QrInfo();
    }

    /// <summary>What the scan shows (des), the data to sign, and the certificates sent back.</summary>
    public partial class QrInfo
    {
        public string des;
        public List<SignBean> signatureobjects = new List<SignBean>();
        public CertObject certobject = new CertObject();
        public Dictionary<string, string> ext = new Dictionary<string, string>();
    }

    /// <summary>One piece of data to sign: org holds it, signed receives the signature.</summary>
    public class SignBean
    {
        public string oid;
        public string org;
        public string signed;
    }

    public partial class CertObject
    {
        public string signcert;
        public string decryptcert;
    }
}
