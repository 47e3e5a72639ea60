/*
 * Parse request for one base64 certificate across several named stores.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinParseCertReq : PCIHeader
        {
            public string[] certStoreNames { get; set; }
            public string b64Cert { get; set; }
        }
    }
}
