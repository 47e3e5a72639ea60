/*
 * Reply listing the certificates found, each with its key details, as JMCertInfo entries.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfListCertsResp : CoreResp
        {
            public JMCertInfo[] certArr { get; set; }
        }
    }
}
