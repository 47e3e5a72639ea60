/*
 * Raw signature verification request: base64 certificate, hash algorithm code, plaintext and
 * signature inputs each as type code plus parameter string, and the plainIsHash flag.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class VerifyRawSignReq : PCIHeader
        {
            public string b64cert { get; set; }
            public int hashAlg { get; set; }
            public int plainInType { get; set; }
            public string plainInParam { get; set; }
            public int signInType { get; set; }
            public string signInParam { get; set; }
            public bool plainIsHash { get; set; }
        }
    }
}
