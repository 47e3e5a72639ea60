using SelveMex.BouncyCastle.src.asn1.x509;

using SelveMex.BouncyCastle.src.asn1.cms;
using SelveMex.BouncyCastle.src.asn1;

namespace Signing
{
    /**
     * creator for signedData SignerInfo blocks.
     */
    internal interface ISignerFactory
    {
        /// <summary>
        /// The caller supplies the digest bytes already computed. This method receives no content
        /// to hash itself.
        /// </summary>
        SelveMex.BouncyCastle.src.asn1.cms.SignerInfo Generate(
            SelveMex.BouncyCastle.src.asn1.DerObjectIdentifier contentType,
            SelveMex.BouncyCastle.src.asn1.x509.AlgorithmIdentifier digestAlgorithm,
            byte[] calculatedDigest);
    }
}
