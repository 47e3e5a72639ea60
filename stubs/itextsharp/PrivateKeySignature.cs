// Stand-in for iText 5's iTextSharp.text.pdf.security.PrivateKeySignature and CertificateInfo
// (not in the served 4.1.6 port). PrivateKeySignature signs with a BouncyCastle private key through the
// port's own IExternalSignature; CertificateInfo hands on to the port's PdfPkcs7.GetSubjectFields.
using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace iTextSharp.text.pdf.security
{
    public class PrivateKeySignature : IExternalSignature
    {
        private readonly ICipherParameters pk;
        private readonly string hashAlgorithm;
        private readonly string encryptionAlgorithm;

        public PrivateKeySignature(ICipherParameters pk, string hashAlgorithm)
        {
            this.pk = pk;
            this.hashAlgorithm = DigestAlgorithms.GetDigest(DigestAlgorithms.GetAllowedDigests(hashAlgorithm));
            if (pk is RsaKeyParameters)
                encryptionAlgorithm = "RSA";
            else if (pk is DsaKeyParameters)
                encryptionAlgorithm = "DSA";
            else if (pk is ECPrivateKeyParameters)
                encryptionAlgorithm = "ECDSA";
            else
                throw new ArgumentException("Unknown key algorithm: " + pk);
        }

        public string GetHashAlgorithm() { return hashAlgorithm; }

        public string GetEncryptionAlgorithm() { return encryptionAlgorithm; }

        public byte[] Sign(byte[] message)
        {
            string signMode = hashAlgorithm + "with" + encryptionAlgorithm;
            ISigner signer = SignerUtilities.GetSigner(signMode);
            signer.Init(true, pk);
            signer.BlockUpdate(message, 0, message.Length);
            return signer.GenerateSignature();
        }
    }

    public static class CertificateInfo
    {
        public static PdfPkcs7.X509Name GetSubjectFields(Org.BouncyCastle.X509.X509Certificate cert)
        {
            return PdfPkcs7.GetSubjectFields(cert);
        }
    }
}
