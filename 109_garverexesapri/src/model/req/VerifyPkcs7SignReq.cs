/*
 * PKCS#7 signature verification request: base64 certificate, option code, and plaintext and
 * signature inputs, each a type code plus parameter string.
 */
namespace garverex.esa.pri.model.req
{
    namespace global
    {
        internal class VerifyPkcs7SignReq : PCIHeader
        {
            public string b64cert { get; set; }
            public int verifyOption { get; set; }
            public int plainInType { get; set; }
            public string plainInParam { get; set; }
            public int signInType { get; set; }
            public string signInParam { get; set; }
        }
    }
}
