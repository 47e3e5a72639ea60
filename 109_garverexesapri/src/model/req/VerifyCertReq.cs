/*
 * Verification request pairing a base64 certificate with a base64 CA certificate.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class VerifyCertReq : PCIHeader
        {
            public string b64Cert { get; set; }
            public string b64CaCert { get; set; }
        }
    }
}
