/*
 * Provides symmetric and hybrid string encryption for the online registration API. EncryInfo and
 * DecryInfo form a 3DES-CBC pair that hashes any key string into a 24-byte key; Decry3DES first
 * derives that key string from a token, and EncryptString encrypts content under a fresh GUID and
 * RSA-encrypts the GUID. Ciphertext always travels as Base64 and plaintext as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.Web.Security;
using System.IO;

namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    ///互联网报名 API
    /// </summary>
    public class InterFaceFunction
    {
        /// <summary>
        /// 3DES解密
        /// </summary>
        /// <param name="Token">密钥</param>
        /// <param name="Params">内容</param>
        /// <returns></returns>
        public static string Decry3DES(string Token, string Params)
        {
            try
            {
                // The hash is 32 hex digits; lowercasing and Substring(32 - 6 = 26) keep the last
                // six, which become DecryInfo's key string, so the sender must have used EncryInfo
                // with that same six-character string.
                string midkey = GetMD5(Token).ToLower();
                string newKey = midkey.Substring(midkey.Length - 6);
                return DecryInfo(Params, newKey);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #region
        /// <summary>
        /// 解密串
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Key">秘钥</param>
        /// <returns></returns>
        public static string DecryInfo(string Value, string Key)
        {
            // The 32 lowercase hex digits are all valid Base64 characters, so decoding them gives
            // 32 / 4 * 3 = 24 bytes, the length of a three-key 3DES key.
            string _Key = GetMD5_Str(Key);
            // The IV must equal the one in EncryInfo and decode to 8 bytes, the 3DES block size.
            string _IV = "QqaWnT/5GaA=";
            //-------------------------------------------------
            SymmetricAlgorithm mCSP = new TripleDESCryptoServiceProvider();
            mCSP.Key = Convert.FromBase64String(_Key);
            mCSP.IV = Convert.FromBase64String(_IV);
            mCSP.Mode = CipherMode.CBC;
            mCSP.Padding = PaddingMode.PKCS7;
            //-------------------------------------------------
            ICryptoTransform ct;
            ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);
            byte[] byt;

            // Value must be Base64; any other text makes FromBase64String throw before decryption
            // starts.
            byt = Convert.FromBase64String(Value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            // FlushFinalBlock processes the last block and checks and strips the PKCS7 padding
            // before the plaintext is read from the stream.
            cs.FlushFinalBlock();
            cs.Close();
            mCSP.Clear();
            ct.Dispose();
            string str = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            return str;
        }
        #endregion

        #region
        /// <summary>
        /// 加密串
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Key">秘钥</param>
        /// <returns></returns>
        public static string EncryInfo(string Value, string Key)
        {
            string _Key = GetMD5_Str(Key);
            string _IV = "QqaWnT/5GaA=";
            //-------------------------------------------------
            SymmetricAlgorithm mCSP = new TripleDESCryptoServiceProvider();
            mCSP.Key = Convert.FromBase64String(_Key);
            mCSP.IV = Convert.FromBase64String(_IV);
            mCSP.Mode = CipherMode.CBC;
            mCSP.Padding = PaddingMode.PKCS7;
            //-------------------------------------------------

            ICryptoTransform ct;
            ct = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
            byte[] byt;
            // Mirrors DecryInfo step for step, so EncryInfo(text, k) is reversed by
            // DecryInfo(result, k).
            byt = Encoding.UTF8.GetBytes(Value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            cs.FlushFinalBlock();
            cs.Close();
            mCSP.Clear();
            ct.Dispose();
            string str = Convert.ToBase64String(ms.ToArray());
            ms.Close();
            return str;
        }
        /// <summary>
        /// MD5密钥
        /// </summary>
        /// <param name="str">密钥原</param>
        /// <returns></returns>
        private static string GetMD5_Str(string str)
        {
            // Produces the 16-byte MD5 of the UTF-8 input as 32 lowercase hex digits through the
            // x2 format.
            MD5 md = MD5.Create();
            byte[] b = Encoding.UTF8.GetBytes(str);
            byte[] bS = md.ComputeHash(b);
            StringBuilder sb = new StringBuilder();
            foreach (byte item in bS)
            {
                sb.Append(item.ToString("x2"));
            }
            md.Clear();
            return sb.ToString();
        }
        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="orgdata"></param>
        /// <returns></returns>
        public static Dictionary<string, string> EncryptString(string orgdata)
        {
            // A new GUID per call is the one-time 3DES key string, so encrypting the same text
            // twice yields different ContentJM values.
            string guid = Guid.NewGuid().ToString();
            Dictionary<string, string> keyValues = new Dictionary<string, string>();
            try
            {
                string token = InterFaceFunction.EncryInfo(orgdata, guid);
                // Only the RSA-encrypted GUID travels with the content, so a holder of the
                // matching private key can recover it and pass it to DecryInfo.
                string guid_encry = InterFaceFunction.RSAEncrypt("<RSAKeyValue><Modulus>YOUR_RSA_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>", guid);
                keyValues.Add("SafetyToken", guid_encry);
                keyValues.Add("ContentJM", token);
            }
            catch (Exception ex)
            {
                // A failure in either step is rethrown as a plain Exception whose message holds
                // this prefix and the full original exception text.
                throw new Exception("秘钥加密错误：" + ex.ToString());
            }
            return keyValues;
        }
        #endregion
       

        #region RSA加密方式
        /// <summary>
        /// RSA加密
        /// </summary>
        /// <param name="publickey">公钥</param>
        /// <param name="content">密钥密文</param>

        public static string RSAEncrypt(string publickey, string content)
        {           
            System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider();
            rsa.FromXmlString(publickey);          
            // false selects PKCS#1 v1.5 padding, which caps content at the modulus size in bytes
            // minus 11; the 36-character GUID from EncryptString becomes 36 UTF-8 bytes.
            return Convert.ToBase64String(rsa.Encrypt(System.Text.Encoding.UTF8.GetBytes(content), false));
        }
        #endregion
        /// <summary>
        /// 密钥进行MD5加密
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string GetMD5(string key)
        {
            try
            {
                // This helper returns uppercase hex, which is why Decry3DES lowercases the result
                // before slicing it.
                return FormsAuthentication.HashPasswordForStoringInConfigFile(key, "MD5");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }



}
