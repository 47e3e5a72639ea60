// Stands in for AXSecurityLib.SignedMessage, a vendor class that verifies a Base64 PKCS#7 signed
// message and exposes its signer certificate and content. Done here with the framework's
// SignedCms.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace AXSecurityLib
{
    public class SignedMessage
    {
        /// <summary>False: the content travels inside the message (attached signature).</summary>
        public bool Detached { get; set; }

        /// <summary>True: the signer's certificate chain is checked as well as the signature.</summary>
        public bool CheckedCertificates { get; set; }

        public X509Certificate2 SignerCertificate { get; private set; }

        public byte[] SignedContent { get; private set; }

        /// <summary>
        /// Verifies the Base64 message; for a detached one, content is the signed text. True when
        /// the signature (and, with CheckedCertificates, the chain) holds.
        /// </summary>
        public bool VerifyString(string message, string content)
        {
            try
            {
                SignedCms cms = Detached
                    ? new SignedCms(new ContentInfo(Encoding.Default.GetBytes(content)), true)
                    : new SignedCms();
                cms.Decode(Convert.FromBase64String(message));
                cms.CheckSignature(!CheckedCertificates);
                SignerCertificate = cms.SignerInfos[0].Certificate;
                SignedContent = cms.ContentInfo.Content;
                return true;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
