/*
 * Reply with the installed certificate and key details in a JMCertInfo, plus the hasUserCert flag.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfInstallSignCertResp : CoreResp
        {
            public JMCertInfo certAndKeyInfo { get; set; }
            public bool hasUserCert { get; set; }
        }
    }
}
