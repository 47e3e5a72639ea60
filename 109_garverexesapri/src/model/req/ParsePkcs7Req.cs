/*
 * PKCS#7 parse request with typed input and flags choosing whether certificates, content and
 * base64 are returned.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class ParsePkcs7Req : PCIHeader
        {
            public long inType { get; set; }
            public string inParam { get; set; }
            public bool needCerts { get; set; }
            public bool needContent { get; set; }
            public bool needB64 { get; set; }
        }
    }
}
