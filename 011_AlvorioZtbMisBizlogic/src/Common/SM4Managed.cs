// The "GM" cipher BranoViaEncrypt calls, written from its
// calls: SM4 in ECB mode with PKCS#7 padding, over BouncyCastle. The key text's UTF-8 bytes are the
// 16-byte key.
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public class SM4Managed
    {
        public byte[] encry_ECB_Padding(byte[] input, string key)
        {
            return Run(true, input, key);
        }

        public byte[] decrypt_ECB_Padding(byte[] input, string key)
        {
            return Run(false, input, key);
        }

        private static byte[] Run(bool encrypt, byte[] input, string key)
        {
            PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new SM4Engine(), new Pkcs7Padding());
            cipher.Init(encrypt, new KeyParameter(Encoding.UTF8.GetBytes(key)));
            return cipher.DoFinal(input);
        }
    }
}
