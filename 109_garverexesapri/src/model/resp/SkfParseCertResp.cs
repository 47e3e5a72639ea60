/*
 * Reply with the parsed certificate and its key details in a JMCertInfo.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfParseCertResp : CoreResp
        {
            public JMCertInfo certAndKeyInfo { get; set; }
        }
    }
}
