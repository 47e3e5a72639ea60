/*
 * Reply describing the installed certificate and its key location as a JMCertInfo.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfInstallEncCertResp : CoreResp
        {
            public JMCertInfo certAndKeyInfo { get; set; }
        }
    }
}
