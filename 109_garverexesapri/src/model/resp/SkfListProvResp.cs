/*
 * Reply listing devices as JMSkfDevInfo entries, each a name and a string type.
 */
using garverex.esa.pri.model.global;

using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfListProvResp : CoreResp
        {
            public JMSkfDevInfo[] skfDevInfos { get; set; }
        }
    }
}
