/*
 * Parse request for one base64 certificate across several named stores.
 */
namespace garverex.esa.pri.model.req
{
    namespace skf
    {
        internal class SkfParseCertReq : PCIHeader
        {
            public string[] certStoreNames { get; set; }
            public string b64Cert { get; set; }
        }
    }
}
