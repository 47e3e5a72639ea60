/*
 * Signature verification reply with a boolean outcome and a long verifyRet code.
 */
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class VerifyRawSignResp : CoreResp
        {
            public bool verifyResult { get; set; }
            public long verifyRet { get; set; }
        }
    }
}
