using System.Collections.Generic;

namespace SelveMex.selvemex.bean.sign.impl
{
    /// <summary>
    /// One signature (seal) found in a PDF, as SelveMexApi.verifyValidOfPDFSeal lists them: a seal
    /// placed with another seal's signature names it in ref_id and carries no cert of its own.
    /// </summary>
    public class SignatureInfo
    {
        public string signid;
        public string ref_id;
        public bool valid;
        public int page;
        public string pos;
        public CertInfo cert;
        public Dictionary<string, string> ext = new Dictionary<string, string>();

        public class CertInfo
        {
            public string signer;
            public string issuer;
            public string sn;
            public string notbefore;
            public string notafter;
            public string cert;
        }
    }
}
