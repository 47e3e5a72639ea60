/*
 * Encrypts and decrypts strings with DES in CBC mode with PKCS7 padding, producing Base64 text.
 * Key and IV are static, so one setting applies to every caller in the process. Each call derives
 * the 8-byte key and IV from them afresh.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Alvorio.WPF.ZaoJia.Common.Encrypt
{
    /// <summary>
    /// DES对称加密算法
    /// </summary>
    public class DES
    {
        #region 字段
        private static string key = "suitele";
        private static string iv = "@3s!uite";
        #endregion

        #region Properties
        /// <summary>
        /// 密码(8位)
        /// </summary>
        public static string Key
        {
            get 
            {
                // The UTF-8 bytes are cut or zero-padded to the 8 bytes DES requires, matching the
                // 16-byte handling in the AES class.
                byte[] bKey = new byte[8];
                byte[] temp = Encoding.UTF8.GetBytes(key);
                Array.Copy(temp, bKey, Math.Min(temp.Length, 8));
                return Encoding.UTF8.GetString(bKey);
            }
            set { key = value; }
        }

        /// <summary>
        /// 初始化向量(8位)
        /// </summary>
        public static string IV
        {
            get 
            {
                byte[] bVector = new byte[8];
                byte[] temp = Encoding.UTF8.GetBytes(iv);
                Array.Copy(temp, bVector, Math.Min(temp.Length, 8));
                return Encoding.UTF8.GetString(bVector);
            }
            set { iv = value; }
        }
        #endregion

        #region Actions

        #region DESEncrypt(字符串加密)
        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="plainStr"></param>
        /// <returns></returns>
        public static string DESEncrypt(string plainStr)
        {
            // There is no null check, so a null input makes GetBytes throw. Padding fills whole
            // 8-byte blocks, so 3 bytes of text become 8 bytes of ciphertext and 12 Base64
            // characters.
            DESCryptoServiceProvider _des = new DESCryptoServiceProvider();
            _des.Key = Encoding.UTF8.GetBytes(Key);
            _des.IV = Encoding.UTF8.GetBytes(IV);
            _des.Mode = CipherMode.CBC;
            _des.Padding = PaddingMode.PKCS7;
            byte[] EncryptBytes = _des.CreateEncryptor().TransformFinalBlock(Encoding.UTF8.GetBytes(plainStr), 0, Encoding.UTF8.GetBytes(plainStr).Length);
            return Convert.ToBase64String(EncryptBytes);
        }
        #endregion

        #region DESDecrypt(字符串解密)
        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <returns></returns>
        public static string DESDecrypt(string encryptStr)
        {
            DESCryptoServiceProvider _des = new DESCryptoServiceProvider();
            _des.Key = Encoding.UTF8.GetBytes(Key);
            _des.IV = Encoding.UTF8.GetBytes(IV);
            _des.Mode = CipherMode.CBC;
            _des.Padding = PaddingMode.PKCS7;
            // Unlike the AES class, nothing is caught here: text that is not Base64 throws a
            // FormatException, and bad padding from a wrong key or damaged data throws a
            // CryptographicException.
            byte[] DecryptBytes = _des.CreateDecryptor().TransformFinalBlock(Convert.FromBase64String(encryptStr), 0, Convert.FromBase64String(encryptStr).Length);
            return Encoding.UTF8.GetString(DecryptBytes);
        }
        #endregion
        #endregion
    }
}
