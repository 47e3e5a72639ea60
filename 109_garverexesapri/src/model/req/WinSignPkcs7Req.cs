/*
 * Same fields as SkfSignPkcs7Req: a store, a base64 signer certificate, a hash algorithm code,
 * input and output each as type code plus parameter string, and the flags incAttr, IncCtx and
 * IncCert.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinSignPkcs7Req : PCIHeader
        {
            public string certStoreName { get; set; }
            public string b64cert { get; set; }
            public int hashAlg { get; set; }
            public int inType { get; set; }
            public string inParam { get; set; }
            public int outType { get; set; }
            public string outParam { get; set; }
            public bool incAttr { get; set; }
            public bool IncCtx { get; set; }
            public bool IncCert { get; set; }
        }
    }
}
