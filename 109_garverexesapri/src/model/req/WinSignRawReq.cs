/*
 * Same fields as SkfSignRawReq: a store, a base64 certificate, a hash algorithm code, input and
 * output each as type code plus parameter string, and plainIsHash.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinSignRawReq : PCIHeader
        {
            public string certStoreName { get; set; }
            public string b64cert { get; set; }
            public int hashAlg { get; set; }
            public int inType { get; set; }
            public string inParam { get; set; }
            public int outType { get; set; }
            public string outParam { get; set; }
            public bool plainIsHash { get; set; }
        }
    }
}
