/*
 * Same fields as SkfInstallSignCertReq: a store name, base64 PKCS#7 and plain certificates, and
 * flags for chain install and saving the user certificate to CSP.
 */
namespace garverex.esa.pri.model.req
{
    namespace win
    {
        internal class WinInstallSignCertReq : PCIHeader
        {
            public string certStoreName { get; set; }
            public string b64SignCertP7 { get; set; }
            public string b64SignCert { get; set; }
            public bool installCertChain { get; set; }
            public bool saveUserCertToCSP { get; set; }
        }
    }
}
