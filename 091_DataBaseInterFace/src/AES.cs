/*
 * Encrypts strings to Base64 and decrypts them back with Rijndael, using the Key and IV strings as
 * UTF-8 bytes. Both directions write through a CryptoStream into a MemoryStream and return null
 * when anything inside the try throws. The bool overloads choose between passing that null on or
 * turning it into an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DataBaseInterFace
{
    class AES
    {
        private string m_key = "PLACEHOLDER_AES_KEY_32_CHARS_XXX";
        private string m_IV = "PLACEHOLDER_IV16";

        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        public string IV
        {
            set { m_IV = value; }
            get { return m_IV; }
        }

        public string AESEncrypt(string plainStr)
        {
            // The key must be 16, 24 or 32 bytes and the IV 16 bytes, the default Rijndael block.
            // Any other length makes CreateEncryptor throw, which ends as null. A non-ASCII
            // character takes more than one UTF-8 byte.
            byte[] key = System.Text.Encoding.UTF8.GetBytes(Key);
            byte[] iv = System.Text.Encoding.UTF8.GetBytes(IV);

            // A null plainStr throws here, outside the try, so the exception reaches the caller.
            byte[] byteEncry = System.Text.Encoding.UTF8.GetBytes(plainStr);
            string encrypt = null;
            try
            {
                using (Rijndael aes = Rijndael.Create())
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        using (CryptoStream ctStream = new CryptoStream(mStream, aes.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                        {
                            ctStream.Write(byteEncry, 0, byteEncry.Length);
                            // FlushFinalBlock writes the padded last block before ToArray reads
                            // the stream. With the default PKCS7 padding, a 5-byte input becomes
                            // 16 bytes, which is 24 Base64 characters.
                            ctStream.FlushFinalBlock();
                            encrypt = Convert.ToBase64String(mStream.ToArray());
                        }
                    }
                }
            }
            catch
            {
            }

            return encrypt;
        }

        public string AESEncrypt(string plainStr, bool returnNull)
        {
            string ret = AESEncrypt(plainStr);

            // true returns null on failure; false returns string.Empty instead.
            if (returnNull)
            {
                return ret;
            }
            else
            {
                return ret == null ? string.Empty : ret;
            }
        }

        public string AESDecrypt(string encryptStr)
        {
            byte[] key = System.Text.Encoding.UTF8.GetBytes(Key);
            byte[] iv = System.Text.Encoding.UTF8.GetBytes(IV);
            // Invalid Base64 throws FormatException here, before the try. Only decryption errors,
            // such as a wrong key or bad padding, become null.
            byte[] byteEncry = Convert.FromBase64String(encryptStr);
            string decrypt = null;
            try
            {
                using (Rijndael aes = Rijndael.Create())
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        using (CryptoStream ctStream = new CryptoStream(mStream, aes.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                        {
                            ctStream.Write(byteEncry, 0, byteEncry.Length);
                            ctStream.FlushFinalBlock();
                            decrypt = System.Text.Encoding.UTF8.GetString(mStream.ToArray());
                        }
                    }
                }
            }
            catch
            {
            }

            return decrypt;
        }

        /// <summary>
        /// Makes the same null-or-empty choice as the encrypt overload.
        /// </summary>
        public string AESDecrypt(string encryptStr, bool returnNull)
        {
            string ret = AESDecrypt(encryptStr);

            if (returnNull)
            {
                return ret;
            }
            else
            {
                return ret == null ? string.Empty : ret;
            }
        }
    }
}
