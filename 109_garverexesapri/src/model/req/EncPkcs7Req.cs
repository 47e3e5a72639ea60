/*
 * Request with a base64 certificate and a symmetric algorithm code; input and output are each
 * given as a type code plus a parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class EncPkcs7Req : PCIHeader
        {
            public string b64cert { get; set; }
            public int symmAlg { get; set; }
            public int inType { get; set; }
            public string inParam { get; set; }
            public int outType { get; set; }
            public string outParam { get; set; }
        }
    }
}
