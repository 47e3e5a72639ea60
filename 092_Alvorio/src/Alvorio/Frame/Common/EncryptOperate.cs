/*
 * Groups several independent encryption helpers. A process-wide Rijndael instance, keyed from
 * lookup strings, turns text into Base64 and back. RSA helpers keep a key pair in a named machine
 * container and use it to wrap a fresh Rijndael key and IV for transport. DES helpers exchange hex
 * strings under a caller-given key. Certificate helpers load an X509 certificate from a file or a
 * store, as set in the application settings. A few one-way hashes cover passwords and timestamps.
 */
using Resources;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.Frame.Common
{
    public class EncryptOperate
    {
        /// <summary>
        /// Created once in the static constructor. Its Key and IV are replaced there by values
        /// derived from the lookup strings, so every call to EncryptWithSymmKey or
        /// DecryptedDataWithSymmKey uses the same key and IV.
        /// </summary>
        private static RijndaelManaged rm;

        static EncryptOperate()
        {
            EncryptOperate.rm = new RijndaelManaged();
            EncryptOperate.rm.Key = EncryptOperate.GetKey();
            EncryptOperate.rm.IV = EncryptOperate.GetIV();
        }

        /// <summary>
        /// GenerateKey runs only to learn the instance's key length. The lookup string is then cut
        /// or space-padded to that many characters before its bytes become the key. GetIV follows
        /// the same steps for the IV length.
        /// </summary>
        private static byte[] GetKey()
        {
            string value = StringLookup.whypibP9yf(16826);
            EncryptOperate.rm.GenerateKey();
            byte[] key = EncryptOperate.rm.Key;
            int length = key.Length;
            if (value.Length > length)
            {
                value = value.Substring(0, length);
            }
            else
            {
                if (value.Length < length)
                {
                    value = value.PadRight(length, ' ');
                }
            }
            return Encoding.Default.GetBytes(value);
        }

        private static byte[] GetIV()
        {
            string value = StringLookup.whypibP9yf(16958);
            EncryptOperate.rm.GenerateIV();
            byte[] iV = EncryptOperate.rm.IV;
            int length = iV.Length;
            if (value.Length > length)
            {
                value = value.Substring(0, length);
            }
            else
            {
                if (value.Length < length)
                {
                    value = value.PadRight(length, ' ');
                }
            }
            return Encoding.Default.GetBytes(value);
        }

        public static string EncryptWithSymmKey(string strData)
        {
            // Text is encoded as UTF-16 before encryption. DecryptStreamWithKey decodes with the
            // same encoding, so the two methods round-trip.
            MemoryStream memoryStream = EncryptOperate.Encrypt_ByteData_WithSymmKey_Return_Stream(Encoding.Unicode.GetBytes(strData), EncryptOperate.rm);
            byte[] array = memoryStream.ToArray();
            memoryStream.Close();
            return Convert.ToBase64String(array);
        }

        public static string DecryptedDataWithSymmKey(string strSource)
        {
            string result = "";
            // Turns spaces back into '+' first. Base64 text that went through form-URL decoding,
            // which turns '+' into spaces, still decodes to the same bytes.
            byte[] array = Convert.FromBase64String(strSource.Replace(" ", "+"));
            MemoryStream stream = new MemoryStream(array, 0, array.Length);
            result = EncryptOperate.DecryptStreamWithKey(stream, EncryptOperate.rm);
            return result;
        }

        private static string DecryptStreamWithKey(Stream streamTemp, RijndaelManaged rm)
        {
            return Encoding.Unicode.GetString(EncryptOperate.DecryptAffix_with_SymmKey_To_Byte(streamTemp, rm));
        }

        /// <summary>
        /// Builds a Rijndael instance from a key and IV the caller already holds, such as ones
        /// recovered with DecryptSymmKeyIV.
        /// </summary>
        public static RijndaelManaged getSymmetricKeyFromKeyIV(byte[] key, byte[] IV)
        {
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = key;
            rijndaelManaged.IV = IV;
            return rijndaelManaged;
        }

        /// <summary>
        /// Wraps the text unchanged in a MESSAGE element with a fixed namespace. The text goes in
        /// as it is, so any markup it contains becomes child content of the element.
        /// </summary>
        public static string EscapeMessage(string Message)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<MESSAGE xmlns=\"htTp://AlvorioSoap.org/\">");
            stringBuilder.Append(Message);
            stringBuilder.Append("</MESSAGE>");
            return stringBuilder.ToString();
        }

        public static Microsoft.Web.Services.Security.X509SecurityToken GetFirstX509Token(Microsoft.Web.Services.Security.Security sec)
        {
            Microsoft.Web.Services.Security.X509SecurityToken result = null;
            // Returns the first token that is an X509SecurityToken, or null when there are no
            // tokens or none of them is one.
            if (sec.Tokens.Count > 0)
            {
                foreach (Microsoft.Web.Services.Security.SecurityToken securityToken in sec.Tokens)
                {
                    result = (securityToken as Microsoft.Web.Services.Security.X509SecurityToken);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the RSA key pair kept under the "AlvorioKey" container in the machine key store,
        /// creating it if it doesn't exist. getMyPublicKey builds the same provider, so both return
        /// the same persisted key pair on this machine.
        /// </summary>
        public static System.Security.Cryptography.RSACryptoServiceProvider generate_Asyc_Key()
        {
            System.Security.Cryptography.CspParameters cspParameters = new System.Security.Cryptography.CspParameters();
            cspParameters.KeyContainerName = "AlvorioKey";
            cspParameters.Flags = System.Security.Cryptography.CspProviderFlags.UseMachineKeyStore;
            return new System.Security.Cryptography.RSACryptoServiceProvider(cspParameters)
            {
                KeySize = 1024
            };
        }

        /// <summary>
        /// The new Rijndael instance comes with a random key and IV. Both are encrypted with the
        /// RSA key using PKCS#1 v1.5 padding, since OAEP is off. The wrapped bytes go out through
        /// the out parameters, and the plain instance is returned so the caller can encrypt data
        /// with it.
        /// </summary>
        public static RijndaelManaged EncryptSymmKeyIV(System.Security.Cryptography.RSACryptoServiceProvider rsa, out byte[] EncryptKey, out byte[] EncryptIV)
        {
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            EncryptKey = rsa.Encrypt(rijndaelManaged.Key, false);
            EncryptIV = rsa.Encrypt(rijndaelManaged.IV, false);
            return rijndaelManaged;
        }

        /// <summary>
        /// Reads the whole stream into one buffer and RSA-decrypts it. The stream must hold exactly
        /// one ciphertext produced by EncryptSymmKeyIV with the matching key pair.
        /// </summary>
        public static byte[] DecryptSymmKeyIV(Stream streamTemp, System.Security.Cryptography.RSACryptoServiceProvider rsa)
        {
            int num = (int)streamTemp.Length;
            byte[] array = new byte[num];
            int num2 = streamTemp.Read(array, 0, num);
            return rsa.Decrypt(array, false);
        }

        public static byte[] DecryptAffix_with_SymmKey_To_Byte(Stream streamTemp, RijndaelManaged symmKey)
        {
            // The ciphertext is read whole from the current position, and decryption then runs
            // over an in-memory copy of it.
            byte[] array = new byte[(int)streamTemp.Length];
            int num = streamTemp.Read(array, 0, (int)streamTemp.Length);
            ICryptoTransform transform = symmKey.CreateDecryptor(symmKey.Key, symmKey.IV);
            MemoryStream stream = new MemoryStream(array);
            CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read);
            // With padding, the plaintext is never longer than the ciphertext, so a buffer of that
            // size is enough. For example, "abc" in UTF-16 is 6 bytes and encrypts to one 16-byte
            // block. The loop reads back 6 bytes, and the resize trims the buffer from 16 to 6.
            byte[] array2 = new byte[array.Length];
            int num2 = 0, num3;
            while ((num3 = cryptoStream.Read(array2, num2, array2.Length - num2)) > 0) num2 += num3;
            Array.Resize(ref array2, num2);
            return array2;
        }

        public static MemoryStream EncryptWithSymmKey_Return_Stream(string strData, RijndaelManaged symmKey)
        {
            // Encrypts the UTF-16 bytes of the text. The CryptoStream is left open because closing
            // it would also close the returned MemoryStream. FlushFinalBlock writes the padded
            // last block, without which the ciphertext would be cut short.
            ICryptoTransform transform = symmKey.CreateEncryptor(symmKey.Key, symmKey.IV);
            MemoryStream stream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write);
            byte[] bytes = Encoding.Unicode.GetBytes(strData);
            cryptoStream.Write(bytes, 0, bytes.Length);
            cryptoStream.FlushFinalBlock();
            return stream;
        }

        /// <summary>
        /// Does the same as EncryptWithSymmKey_Return_Stream but for raw bytes. The returned stream
        /// is positioned at its end, so callers take the bytes with ToArray rather than by reading.
        /// </summary>
        public static MemoryStream Encrypt_ByteData_WithSymmKey_Return_Stream(byte[] byteData, RijndaelManaged symmKey)
        {
            ICryptoTransform transform = symmKey.CreateEncryptor(symmKey.Key, symmKey.IV);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            cryptoStream.Write(byteData, 0, byteData.Length);
            cryptoStream.FlushFinalBlock();
            return memoryStream;
        }

        public static Microsoft.Web.Services.Security.X509.X509Certificate getMyCert()
        {
            // When the CertificateFlag setting equals "FilePath", the certificate is loaded from
            // the file named in CertificateFilePath. Otherwise it is looked up in a current-user
            // store by the Base64 key identifier in CertificateSerialNumber.
            if (ConfigurationManager.AppSettings["CertificateFlag"] == "FilePath")
            {
                object obj = ConfigurationManager.AppSettings["CertificateFilePath"];
                Microsoft.Web.Services.Security.X509.X509Certificate result = Microsoft.Web.Services.Security.X509.X509Certificate.CreateCertFromFile(obj.ToString());
                return result;
            }
            Microsoft.Web.Services.Security.X509.X509CertificateStore x509CertificateStore = Microsoft.Web.Services.Security.X509.X509CertificateStore.CurrentUserStore(StringLookup.whypibP9yf(17438).ToString());
            bool flag = x509CertificateStore.OpenRead();
            Microsoft.Web.Services.Security.X509.X509CertificateCollection x509CertificateCollection = x509CertificateStore.FindCertificateByKeyIdentifier(Convert.FromBase64String(ConfigurationManager.AppSettings["CertificateSerialNumber"]));
            Microsoft.Web.Services.Security.X509.X509Certificate result2 = null;
            // An empty search result makes the indexer throw. The catch turns that case into a
            // null return.
            try
            {
                result2 = x509CertificateCollection[0];
            }
            catch
            {
            }
            return result2;
        }

        public static Microsoft.Web.Services.Security.X509.X509Certificate getMyCert(string FilePathName)
        {
            Microsoft.Web.Services.Security.X509.X509Certificate result = Microsoft.Web.Services.Security.X509.X509Certificate.CreateCertFromFile(FilePathName);
            return result;
        }

        public static System.Security.Cryptography.RSACryptoServiceProvider getMyPublicKey()
        {
            System.Security.Cryptography.CspParameters cspParameters = new System.Security.Cryptography.CspParameters();
            cspParameters.KeyContainerName = "AlvorioKey";
            cspParameters.Flags = System.Security.Cryptography.CspProviderFlags.UseMachineKeyStore;
            return new System.Security.Cryptography.RSACryptoServiceProvider(cspParameters)
            {
                KeySize = 1024
            };
        }

        public static byte[] DecryptSymmKeyIV(Stream streamTemp, bool blnKey, System.Security.Cryptography.RSACryptoServiceProvider rsa)
        {
            int num = (int)streamTemp.Length;
            byte[] array = new byte[num];
            int num2 = streamTemp.Read(array, 0, num);
            // Both branches make the same call, decrypting the whole stream content with PKCS#1
            // v1.5 padding.
            if (blnKey)
            {
                return rsa.Decrypt(array, false);
            }
            return rsa.Decrypt(array, false);
        }

        public static string authPassword(string oriPassWrd)
        {
            // Returns the MD5 hash of the password as a hex string, produced by the
            // FormsAuthentication helper.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(oriPassWrd, "md5");
        }

        public static string SHA1Encrypt(DateTime time)
        {
            System.Security.Cryptography.SHA1 sHA = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            // Hashes the same instant written three ways (with milliseconds, with seconds, date
            // only), joined by '|'. Two DateTime values give the same hash only when they agree
            // down to the millisecond.
            byte[] value = sHA.ComputeHash(Encoding.Default.GetBytes(string.Format("{0}|{1}|{2}", time.ToString("yyyy-MM-dd HH:mm:ss fff"), time.ToString("yyyy-MM-dd HH:mm:ss"), time.ToString("yyyy-MM-dd"))));
            sHA.Clear();
            return Convert.ToBase64String(value);
        }

        /// <summary>
        /// The ASCII bytes of sKey serve as both the DES key and the IV. DES takes 8-byte keys, so
        /// sKey must be 8 ASCII characters, otherwise setting Key throws.
        /// </summary>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
            byte[] value = Encoding.Default.GetBytes(pToEncrypt);
            dESCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(sKey);
            dESCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream stream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(stream, dESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(value, 0, value.Length);
            cryptoStream.FlushFinalBlock();
            StringBuilder stringBuilder = new StringBuilder();
            byte[] array = stream.ToArray();
            // Writes each cipher byte as two uppercase hex digits. A 5-byte input pads to one
            // 8-byte block and gives 16 characters. An 8-byte input gains a full padding block and
            // gives 32 characters.
            foreach (byte b in array)
            {
                stringBuilder.AppendFormat("{0:X2}", b);
            }
            return stringBuilder.ToString();
        }

        public static string Decrypt(string pToDecrypt, string sKey)
        {
            // An empty string comes back empty without touching DES.
            if (pToDecrypt == "")
            {
                return "";
            }
            DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
            // Parses the hex from Encrypt two characters at a time. A trailing odd character is
            // dropped, because the byte count is Length / 2 rounded down.
            byte[] value = new byte[pToDecrypt.Length / 2];
            for (int i = 0; i < pToDecrypt.Length / 2; i++)
            {
                int num = Convert.ToInt32(pToDecrypt.Substring(i * 2, 2), 16);
                value[i] = (byte)num;
            }
            dESCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(sKey);
            dESCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream stream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(stream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(value, 0, value.Length);
            // FlushFinalBlock strips the padding, and throws a CryptographicException if the key
            // doesn't match or the input is damaged. The result is decoded with Encoding.Default,
            // the same encoding Encrypt used.
            cryptoStream.FlushFinalBlock();
            return Encoding.Default.GetString(stream.ToArray());
        }
    }
}
