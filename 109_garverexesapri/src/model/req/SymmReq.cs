/*
 * Symmetric operation from a source path to a destination path, with key, IV, algorithm code and
 * the isEnc flag.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class SymmReq : PCIHeader
        {
            public string srcPath { get; set; }
            public string dstPath { get; set; }
            public string key { get; set; }
            public string iv { get; set; }
            public int alg { get; set; }
            public bool isEnc { get; set; }
        }
    }
}
