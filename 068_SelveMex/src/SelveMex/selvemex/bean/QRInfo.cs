using System.Collections.Generic;
using SelveMex.selvemex.bean.cert;

namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// QR-code exchange with the mobile certificate: the objects to sign (oid, original text, the
    /// signature once signed) and the signer's certificates.
    /// </summary>
    public class QRInfo
    {
        public string qrcodeid;
        public string userid;
        public List<SignatureObject> signatureobjects;
        public CertObject certobject;

        public class SignatureObject
        {
            public string oid;
            public string org;
            public string signed;
        }
    }
}
