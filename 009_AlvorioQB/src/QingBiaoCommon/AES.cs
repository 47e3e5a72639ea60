/*
 * Encrypts and decrypts strings with Rijndael (AES), turning a string into Base64 ciphertext and
 * back. The Key and IV properties are read again on every call and converted to UTF-8 bytes, so
 * changing them affects every call after the change. Any failure inside the crypto block is
 * swallowed and shows up as a null result. The overloads that take returnNull turn that null into
 * an empty string when returnNull is false.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Alvorio.QB.QingBiaoCommon
{
    public class AES
    {
        private string _Key;
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _IV;
        public string IV
        {
            get { return _IV; }
            set { _IV = value; }
        }

        /// <summary>
        /// Sets the default key and IV. In UTF-8, each must come to a byte length that Rijndael
        /// accepts, or every call returns null.
        /// </summary>
        public AES()
        {
            this.Key = "AES_KEY_16_BYTES";
            this.IV = "AES_IV_16_BYTES_";
        }

        public string AESEncrypt(string plainStr)
        {
            byte[] key = Encoding.UTF8.GetBytes(Key);

            byte[] iv = Encoding.UTF8.GetBytes(IV);

            // A null plainStr throws here, before the try block, so the caller sees the exception
            // instead of a null result.
            byte[] bPlainStr = Encoding.UTF8.GetBytes(plainStr);

            string encrypt = null;
            try
            {
                using (var aes = Rijndael.Create())
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        using (CryptoStream cStream = new CryptoStream(mStream, aes.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                        {
                            cStream.Write(bPlainStr, 0, bPlainStr.Length);
                            // Pads and writes the last block, so the memory stream must be read
                            // only after this call.
                            cStream.FlushFinalBlock();
                            encrypt = Convert.ToBase64String(mStream.ToArray());
                        }
                    }
                }
            }
            catch { }
            return encrypt;
        }

        /// <summary>
        /// With returnNull false, a failed encryption gives an empty string instead of null.
        /// </summary>
        public string AESEncrypt(string plainStr, bool returnNull)
        {
            string encrypt = AESEncrypt(plainStr);
            return returnNull ? encrypt : (encrypt == null ? string.Empty : encrypt);
        }

        public string AESDecrypt(string encryptStr)
        {
            byte[] key = Encoding.UTF8.GetBytes(Key);
            byte[] iv = Encoding.UTF8.GetBytes(IV);
            // Decoding happens outside the try block, so a null or malformed Base64 string throws
            // instead of returning null.
            byte[] bEncryptStr = Convert.FromBase64String(encryptStr);
            string decrypt = null;
            try
            {
                using (var aes = Rijndael.Create())
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        using (CryptoStream cStream = new CryptoStream(mStream, aes.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                        {
                            cStream.Write(bEncryptStr, 0, bEncryptStr.Length);
                            cStream.FlushFinalBlock();
                            // A wrong key, a wrong IV or corrupt ciphertext usually fails at
                            // FlushFinalBlock with a padding error, and the catch below turns that
                            // into null.
                            decrypt = Encoding.UTF8.GetString(mStream.ToArray());
                        }
                    }
                }
            }
            catch { }
            return decrypt;
        }

        public string AESDecrypt(string encryptStr, bool returnNull)
        {
            string decrypt = AESDecrypt(encryptStr);
            return returnNull ? decrypt : (decrypt == null ? string.Empty : decrypt);
        }
    }
}
