/*
 * Wraps string-level SM4 encryption and decryption in ECB and CBC modes. It uses a key, an IV and
 * a hex flag, which come from the constructor or the public fields. As written, all four mode
 * methods and the key, IV and 16-byte helpers return null for any input, and none of them read the
 * stored fields.
 */
using System.Security.Cryptography;


namespace Alvorio.WPF.ZaoJia.Common.SM4
{
    /// <summary>
    /// SM4加解密帮助类
    /// </summary>
    public class SM4Utils
    {
        public string secretKey;
        public string iv;
        public bool hexString;  

        #region  构造
        /// <summary>
        /// Leaves all three fields at their defaults: both strings null and the flag false.
        /// </summary>
        public SM4Utils() { }
        /// <summary>
        /// Copies the arguments into the fields without any check, so a null key or a key of any
        /// length is accepted.
        /// </summary>
        public SM4Utils(string secretKey, string iv, bool hexString)
        {
            this.secretKey = secretKey;
            this.iv = iv;
            this.hexString = hexString;
        }
        #endregion

        #region ECB模式加解密
        /// <param name="plainText"></param>
        /// <returns></returns>
        public string Encrypt_ECB(string plainText)
            {
                return null;
            }
        /// <param name="cipherText"></param>
        /// <returns></returns>
        public string Decrypt_ECB(string cipherText)
        {
            return null;
        }
        #endregion

        #region CBC模式加解密
        /// <param name="plainText">明文</param>
        /// <returns></returns>
        public string Encrypt_CBC(string plainText)
        {
            return null;
        }
        /// <param name="cipherText"></param>
        /// <returns></returns>
        public string Decrypt_CBC(string cipherText)
        {
            return null;
        }
        #endregion
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public static byte[] generateKey(string key)
        {
            return null;
        }
        /// <param name="iv">向量</param>
        /// <returns></returns>
        public static byte[] generateIv(string iv)
        {
            return null;
        }
        /// <param name="s"></param>
        /// <returns></returns>
        private byte[] Generate16UTF8Bytes(string s)
        {
            return null;
        }
    }
}
