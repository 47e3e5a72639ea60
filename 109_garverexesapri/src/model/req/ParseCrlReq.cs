/*
 * Request holding one base64 revocation list to parse.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class ParseCrlReq : PCIHeader
        {
            public string b64Crl { get; set; }
        }
    }
}
