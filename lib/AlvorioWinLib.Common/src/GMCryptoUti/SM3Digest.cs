namespace AlvorioWinLib.Common.GMCryptoUti
{
    /// <summary>
    /// The SM3 digest of the GM crypto helpers (written from its caller, 061's
    /// ServiceFunction.SM3Hash: BlockUpdate, GetDigestSize, DoFinal), done by BouncyCastle's.
    /// </summary>
    public class SM3Digest : Org.BouncyCastle.Crypto.Digests.SM3Digest
    {
    }
}
