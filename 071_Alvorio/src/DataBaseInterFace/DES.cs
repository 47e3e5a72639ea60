using System.Security.Cryptography;

namespace DataBaseInterFace
{
    /// <summary>
    /// DES as StringSetHelper calls it: Des_Go(out, in, length, key, keyLength, decrypt) works in
    /// 8-byte blocks (ECB, no padding, the length rounded up to whole blocks); the key is taken as
    /// 16 bytes (zero-filled), and a key longer than 8 bytes gives triple DES over the two halves
    /// (key1, key2, key1). The cipher itself is the framework's.
    /// </summary>
    public class DES
    {
        public bool Des_Go(byte[] Out, byte[] In, int datalen, string Key, int keylen, bool Type)
        {
            datalen = (datalen + 7) & ~7;
            if (Out == null || In == null || Key == null || datalen == 0)
            {
                return false;
            }
            byte[] deskey = new byte[16];
            byte[] keyBytes = System.Text.Encoding.Default.GetBytes(Key);
            System.Array.Copy(keyBytes, deskey, System.Math.Min(System.Math.Min(keylen, 16), keyBytes.Length));
            byte[] input = new byte[datalen];
            System.Array.Copy(In, input, System.Math.Min(In.Length, datalen));

            SymmetricAlgorithm alg;
            if (keylen > 8)
            {
                alg = TripleDES.Create();
                alg.Key = deskey;
            }
            else
            {
                alg = System.Security.Cryptography.DES.Create();
                byte[] k = new byte[8];
                System.Array.Copy(deskey, k, 8);
                alg.Key = k;
            }
            using (alg)
            {
                alg.Mode = CipherMode.ECB;
                alg.Padding = PaddingMode.None;
                using (ICryptoTransform t = Type ? alg.CreateDecryptor() : alg.CreateEncryptor())
                {
                    byte[] res = t.TransformFinalBlock(input, 0, datalen);
                    System.Array.Copy(res, Out, System.Math.Min(res.Length, Out.Length));
                }
            }
            return true;
        }
    }
}
