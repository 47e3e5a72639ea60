/*
 * Verification request pairing a base64 revocation list with a base64 CA certificate.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class VerifyCrlReq : PCIHeader
        {
            public string b64Crl { get; set; }
            public string b64CaCert { get; set; }
        }
    }
}
