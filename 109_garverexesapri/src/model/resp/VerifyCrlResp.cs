/*
 * Revocation list verification reply with a boolean outcome and a long lastError code.
 */
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class VerifyCrlResp : CoreResp
        {
            public bool verifyResult { get; set; }
            public long lastError { get; set; }
        }
    }
}
