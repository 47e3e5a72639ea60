/*
 * Reply holding the random data as one string.
 */
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace global
    {
        internal class RandResp : CoreResp
        {
            public string rand { get; set; }
        }
    }
}
