/*
 * Reply carrying the parsed revocation list as a JMCrlInfo.
 */
using garverex.esa.pri.model.global;
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class ParseCrlResp : CoreResp
        {
            public JMCrlInfo crlInfo { get; set; }
        }
    }
}
