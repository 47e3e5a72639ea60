/*
 * Wraps SM4Managed for one-shot encryption and decryption in ECB or CBC mode, and every call
 * builds its own instance, so nothing is shared between calls. The ECB pair takes text keys
 * encoded as UTF-8, while the CBC pair takes raw key and IV bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.Minonor.Api
{
    class SM4Util
    {
        //sm4 ecb模式 + pkcs5Padding填充 加密
        public static byte[] Encrypt_Ecb_Padding(string org, string key)
        {
            // Plaintext is encoded as UTF-8, and the decrypt side returns bytes, so the caller
            // must decode them as UTF-8 to get the text back.
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(org);
            byte[] keyBt = Encoding.UTF8.GetBytes(key);

            SM4Managed sm4 = new SM4Managed();
            sm4.Key = keyBt;
            sm4.Mode = CipherMode.ECB;

            ICryptoTransform cTransform = sm4.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return resultArray;
        }

        //sm4 cbc模式 + pkcs5Padding填充 加密
        public static byte[] Encrypt_Cbc_Padding(byte[] org, byte[] key, byte[] iv)
        {
            SM4Managed sm4 = new SM4Managed();
            sm4.Key = key;
            sm4.Mode = CipherMode.CBC;
            // Decrypt_Cbc_Padding needs this same key and IV to recover the input.
            sm4.IV = iv;

            ICryptoTransform cTransform = sm4.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(org, 0, org.Length);
            return resultArray;
        }

        //sm4 ecb模式 + pkcs5Padding填充 解密
        public static byte[] Decrypt_Ecb_Padding(byte[] cipherText, string strKey)
        {
            byte[] keyBt = Encoding.UTF8.GetBytes(strKey);
            SM4Managed sm4 = new SM4Managed();
            sm4.Key = keyBt;
            sm4.Mode = CipherMode.ECB;

            ICryptoTransform cTransform = sm4.CreateDecryptor();
            // TransformFinalBlock handles the whole ciphertext in one call, so the complete input
            // must be passed at once.
            return cTransform.TransformFinalBlock(cipherText, 0, cipherText.Length);
        }

        //sm4 cbc模式 + pkcs5Padding填充 解密
        public static byte[] Decrypt_Cbc_Padding(byte[] cipherText, byte[] keyByte, byte[] iv)
        {
            SM4Managed sm4 = new SM4Managed();
            sm4.Key = keyByte;
            sm4.Mode = CipherMode.CBC;
            sm4.IV = iv;

            ICryptoTransform cTransform = sm4.CreateDecryptor();
            return cTransform.TransformFinalBlock(cipherText, 0, cipherText.Length);
        }
    }
}
