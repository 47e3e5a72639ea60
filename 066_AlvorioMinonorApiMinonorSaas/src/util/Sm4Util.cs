namespace Alvorio.Minonor.Api.MinonorSaas.util
{
    /// <summary>
    /// SM4 CBC with pkcs5 padding, as DCCryptoUtil calls it: the work is SM4Util's
    /// Encrypt_Cbc_Padding / Decrypt_Cbc_Padding (Alvorio/Minonor/Api/SM4Util.cs).
    /// </summary>
    public class Sm4Util
    {
        public static byte[] sm4Encode(byte[] data, byte[] key, byte[] iv)
        {
            return SM4Util.Encrypt_Cbc_Padding(data, key, iv);
        }

        public static byte[] sm4Decode(byte[] data, byte[] key, byte[] iv)
        {
            return SM4Util.Decrypt_Cbc_Padding(data, key, iv);
        }
    }
}
