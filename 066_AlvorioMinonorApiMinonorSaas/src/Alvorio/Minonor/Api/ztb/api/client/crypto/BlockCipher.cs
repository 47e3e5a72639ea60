namespace Alvorio.Minonor.Api.ztb.api.client.crypto
{
    /// <summary>
    /// The block cipher CipherUtil uses (ECB/CBC with Key, IV and Mode): SM4, as in SM4Util.
    /// </summary>
    internal class BlockCipher : SM4Managed
    {
    }
}
