/*
 * Encryption-certificate install request naming a store. It carries base64 signing and encryption
 * certificates, an encrypted symmetric key, an IV and an encrypted private key, with the symmetric
 * algorithm code, gmmode flag and option.
 */
namespace garverex.esa.pri.model.req
{
    namespace skf
    {
        internal class SkfInstallEncCertReq : PCIHeader
        {
            public string certStoreName { get; set; }
            public bool gmmode { get; set; }

            public string b64SignCert { get; set; }
            public string b64EncCert { get; set; }

            public string b64EncSymmKey { get; set; }

            public string b64Iv { get; set; }
            public string b64EncPrivateKey { get; set; }

            public int symmAlg { get; set; }
            public int option { get; set; }
        }
    }
}
