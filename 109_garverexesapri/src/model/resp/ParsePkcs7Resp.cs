/*
 * Reply carrying the parsed PKCS#7 message as a JMPkcs7Info.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class ParsePkcs7Resp : CoreResp
        {
            public JMPkcs7Info pkcs7Info { get; set; }
        }
    }
}
