/*
 * Reply carrying the generated request's subject and base64 in a JMCsrInfo.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfGenCsrResp : CoreResp
        {
            public JMCsrInfo csrInfo { get; set; }
        }
    }
}
