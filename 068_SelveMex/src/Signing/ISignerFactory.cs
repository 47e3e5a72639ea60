/*
 * Declares one method that builds a CMS SignerInfo from a content type, a digest algorithm
 * identifier and a digest the caller has already computed.
 */
using Org.BouncyCastle.Asn1.X509;

using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1;

namespace Signing
{
    /**
     * creator for signedData SignerInfo blocks.
     */
    internal interface ISignerFactory
    {
        Org.BouncyCastle.Asn1.Cms.SignerInfo Generate(
            Org.BouncyCastle.Asn1.DerObjectIdentifier contentType,
            Org.BouncyCastle.Asn1.X509.AlgorithmIdentifier digestAlgorithm,
            byte[] calculatedDigest);
    }
}
