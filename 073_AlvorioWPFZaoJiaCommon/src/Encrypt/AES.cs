/*
 * Encrypts and decrypts strings with AES-128 in CBC mode with PKCS7 padding, returning the
 * ciphertext as Base64. Each instance holds its own key and IV text, and both must be set before
 * any call, because the Key and IV getters turn them into the exactly 16 bytes the cipher needs.
 * Each method builds a fresh cipher object, so calls share no state beyond these two strings. The
 * overloads taking a bool return null instead of the input for null or empty input and otherwise
 * behave the same.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Alvorio.WPF.ZaoJia.Common.Encrypt
{
    /// <summary>
    /// AES对称加密算法
    /// </summary>
    public class AES
    {
        #region 字段
        /// <summary>
        /// Raw key text as set; only the 16-byte form produced by the Key getter reaches the
        /// cipher.
        /// </summary>
        private string key;
        private string iv;
        #endregion

        #region Properties
        /// <summary>
        /// 密码
        /// </summary>
        public string Key
        {
            get 
            {
                // The UTF-8 bytes are cut or zero-padded to 16 bytes: a 5-byte key keeps its 5
                // bytes followed by 11 zero bytes, and a 20-byte key loses its last 4. A null key
                // makes GetBytes throw.
                byte[] bKey = new byte[16];
                byte[] temp = Encoding.UTF8.GetBytes(key);
                Array.Copy(temp, bKey, Math.Min(temp.Length, 16));
                return Encoding.UTF8.GetString(bKey);
            }
            set { key = value; }
        }

        /// <summary>
        /// 初始化向量
        /// </summary>
        public string IV
        {
            get 
            {
                // Same 16-byte cut or zero fill as Key, since CBC needs an IV the size of one
                // 128-bit block.
                byte[] bVector = new byte[16];
                byte[] temp = Encoding.UTF8.GetBytes(iv);
                Array.Copy(temp, bVector, Math.Min(temp.Length, 16));
                return Encoding.UTF8.GetString(bVector);
            }
            set { iv = value; }
        }
        #endregion

        #region Actions

        #region AESEncrypt(字符串加密)
        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="plainStr"></param>
        /// <returns></returns>
        public string AESEncrypt(string plainStr)
        {
            if (string.IsNullOrEmpty(plainStr))
            {
                return plainStr;
            }
            string outresult = "";
            // A block size and key size of 128 bits make Rijndael equal to AES; FeedbackSize only
            // applies to feedback modes, not to CBC.
            RijndaelManaged _AES = new RijndaelManaged();
            _AES.BlockSize = 128;
            _AES.KeySize = 128;
            _AES.FeedbackSize = 128;
            _AES.Key = Encoding.UTF8.GetBytes(this.Key);
            _AES.IV = Encoding.UTF8.GetBytes(this.IV);
            _AES.Mode = CipherMode.CBC;
            _AES.Padding = PaddingMode.PKCS7;
            // The input is UTF-8 encoded and padded to whole 16-byte blocks. For example, 5 bytes
            // become one 16-byte block, which Base64 turns into 24 characters, while exactly 16
            // bytes gain a full extra padding block.
            byte[] EncryptBytes = _AES.CreateEncryptor().TransformFinalBlock(Encoding.UTF8.GetBytes(plainStr), 0, Encoding.UTF8.GetBytes(plainStr).Length);
            outresult = Convert.ToBase64String(EncryptBytes);
            // Clear releases the key material held by the cipher object.
            _AES.Clear();
            return outresult;
        }
        #endregion


        #region AESEncrypt(字符串加密,返回null)
        /// <summary>
        /// 字符串加密,返回null
        /// </summary>
        /// <param name="plainStr"></param>
        /// <param name="returnNull"></param>
        /// <returns></returns>
        public string AESEncrypt(string plainStr, bool returnNull)
        {
            // The bool argument is never read; this null return on empty input is the only
            // difference from the one-argument overload.
            if (string.IsNullOrEmpty(plainStr))
            {
                return null;
            }
            string outresult = "";
            RijndaelManaged _AES = new RijndaelManaged();
            _AES.BlockSize = 128;
            _AES.KeySize = 128;
            _AES.FeedbackSize = 128;
            _AES.Key = Encoding.UTF8.GetBytes(this.Key);
            _AES.IV = Encoding.UTF8.GetBytes(this.IV);
            _AES.Mode = CipherMode.CBC;
            _AES.Padding = PaddingMode.PKCS7;
            byte[] EncryptBytes = _AES.CreateEncryptor().TransformFinalBlock(Encoding.UTF8.GetBytes(plainStr), 0, Encoding.UTF8.GetBytes(plainStr).Length);
            outresult = Convert.ToBase64String(EncryptBytes);
            _AES.Clear();
            return outresult;
        }
        #endregion


        #region AESDecrypt(字符串解密)
        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <returns></returns>
        public string AESDecrypt(string encryptStr)
        {
            // Null or empty input is returned as is, so decrypting "" gives "".
            if (string.IsNullOrEmpty(encryptStr))
            {
                return encryptStr;
            }
            RijndaelManaged _AES = new RijndaelManaged();
            _AES.BlockSize = 128;
            _AES.KeySize = 128;
            _AES.FeedbackSize = 128;
            _AES.Key = Encoding.UTF8.GetBytes(this.Key);
            _AES.IV = Encoding.UTF8.GetBytes(this.IV);
            _AES.Mode = CipherMode.CBC;
            _AES.Padding = PaddingMode.PKCS7;
            string plainStr = "";
            try
            {
                // Invalid Base64, a wrong key or IV, or bad padding all end in the catch, so a
                // failure yields an empty string rather than an exception.
                byte[] DecryptBytes = _AES.CreateDecryptor().TransformFinalBlock(Convert.FromBase64String(encryptStr), 0, Convert.FromBase64String(encryptStr).Length);
                plainStr = Encoding.UTF8.GetString(DecryptBytes);
            }
            catch
            {
                plainStr = "";
            }
            _AES.Clear();
            return plainStr;
        }
        #endregion


        #region AESDecrypt(字符串解密返回null)
        /// <summary>
        /// 字符串解密返回null
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <param name="returnNull"></param>
        /// <returns></returns>
        public string AESDecrypt(string encryptStr, bool returnNull)
        {
            // Null is returned only for empty input; a failed decryption below still yields an
            // empty string.
            if (string.IsNullOrEmpty(encryptStr))
            {
                return null;
            }
            RijndaelManaged _AES = new RijndaelManaged();
            _AES.BlockSize = 128;
            _AES.KeySize = 128;
            _AES.FeedbackSize = 128;
            _AES.Key = Encoding.UTF8.GetBytes(this.Key);
            _AES.IV = Encoding.UTF8.GetBytes(this.IV);
            _AES.Mode = CipherMode.CBC;
            _AES.Padding = PaddingMode.PKCS7;
            string plainStr = "";
            try
            {
                byte[] DecryptBytes = _AES.CreateDecryptor().TransformFinalBlock(Convert.FromBase64String(encryptStr), 0, Convert.FromBase64String(encryptStr).Length);
                plainStr = Encoding.UTF8.GetString(DecryptBytes);
            }
            catch
            {
                plainStr = "";
            }
            _AES.Clear();
            return plainStr;
        }
        #endregion

        #endregion
    }
}
