/*
 * Same shape as EncPkcs7Req without the symmetric algorithm code; input and output are each a type
 * code plus parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class EncRawReq : PCIHeader
        {
            public string b64cert { get; set; }
            public int inType { get; set; }
            public string inParam { get; set; }
            public int outType { get; set; }
            public string outParam { get; set; }
        }
    }
}
