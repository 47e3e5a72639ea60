/*
 * Delete request for a base64 certificate across several stores, with the delKey flag.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinDelCertReq : PCIHeader
        {
            public string[] certStoreNames { get; set; }
            public string b64Cert { get; set; }
            public bool delKey { get; set; }
        }
    }
}
