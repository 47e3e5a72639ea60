/*
 * Signature verification reply with a certificate string, a boolean outcome and a long verifyRet
 * code.
 */
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class VerifyPkcs7SignResp : CoreResp
        {
            public string resultCert { get; set; }
            public bool verifyResult { get; set; }
            public long verifyRet { get; set; }
        }
    }
}
