/*
 * Signing reply extending CoreResp with a result string and an output file path.
 */
using garverex.esa.pri.model.global;
using garverex.esa.pub;

namespace garverex.esa.pri.model.resp
{
    namespace skf
    {
        internal class SkfSignPkcs7Resp : CoreResp
        {
            public string result { get; set; }
            public string outputFilePath { get; set; }
        }
    }
}
