// Written from its callers: hashing and certificate helpers used by
// the facade and the vendor classes that build bid files themselves; the digests by bid-file hash
// mode (area BiaoShuManage check numbers, 088's SimulateDecrypt) and the decryption of the
// tenderer's public key kept in a bid file (088 SimulateDecrypt, 081 MNJM2Form).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using HashMode = NorvoBex.AlvorioCAType.EpCreateTBFileHashMode;

namespace NorvoBex
{
    public static class ComFunction
    {
        /// <summary>MD5 of the UTF-8 text, 32 lower-case hex digits.</summary>
        public static string GetMD5(string str)
        {
            using (MD5 md5 = MD5.Create())
                return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(str)));
        }

        /// <summary>SHA1 of the file's bytes (WindowsFormsApplication2.HashHelper.ComputeSHA1).</summary>
        public static string GetSHA1Hash(string fileName)
        {
            return WindowsFormsApplication2.HashHelper.ComputeSHA1(fileName);
        }

        /// <summary>SHA1 of the UTF-8 text, lower-case hex, like GetSHA1Hash for files.</summary>
        public static string HashString(string str)
        {
            using (SHA1 sha1 = SHA1.Create())
                return Hex(sha1.ComputeHash(Encoding.UTF8.GetBytes(str)));
        }

        /// <summary>The certificate file's DER content as Base64.</summary>
        public static string GetCertContent(string certPath)
        {
            X509Certificate cert = new X509Certificate(certPath);
            return Convert.ToBase64String(cert.GetRawCertData());
        }

        /// <summary>
        /// Base64 of the first len bytes of src, written as ASCII into dst; returns the number of
        /// bytes written.
        /// </summary>
        public static int Base64Enc(byte[] src, byte[] dst, int len)
        {
            string b64 = Convert.ToBase64String(src, 0, len);
            return Encoding.ASCII.GetBytes(b64, 0, b64.Length, dst, 0);
        }

        /// <summary>
        /// Digest of the text in the given encoding, lower-case hex, by hash mode: 0 SHA1 (as
        /// HashString(str)), TBHashForCommon MD5, SHA256, HASHMODE_SM3 SM3.
        /// </summary>
        public static string HashString(string str, Encoding encoding, AlvorioCAType.EpCreateTBFileHashMode hashMode)
        {
            return Hex(Digest(encoding.GetBytes(str), hashMode));
        }

        /// <summary>
        /// Digest of the file's bytes by hash mode, lower-case hex; SHA1 and MD5 as
        /// WindowsFormsApplication2.HashHelper gives them (empty for a missing file).
        /// </summary>
        public static string HashFile(string fileName, AlvorioCAType.EpCreateTBFileHashMode hashMode)
        {
            if ((int)hashMode == 0)
                return WindowsFormsApplication2.HashHelper.ComputeSHA1(fileName);
            if (hashMode == HashMode.TBHashForCommon)
                return WindowsFormsApplication2.HashHelper.ComputeMD5(fileName);
            if (!File.Exists(fileName))
                return string.Empty;
            return Hex(Digest(File.ReadAllBytes(fileName), hashMode));
        }

        static byte[] Digest(byte[] data, AlvorioCAType.EpCreateTBFileHashMode hashMode)
        {
            switch (hashMode)
            {
                case HashMode.TBHashForCommon:
                    using (MD5 md5 = MD5.Create())
                        return md5.ComputeHash(data);
                case HashMode.myEpCreateTBFileHashModeSHA256:
                    using (SHA256 sha256 = SHA256.Create())
                        return sha256.ComputeHash(data);
                case HashMode.HASHMODE_SM3:
                    SM3Digest sm3 = new SM3Digest();
                    sm3.BlockUpdate(data, 0, data.Length);
                    byte[] result = new byte[sm3.GetDigestSize()];
                    sm3.DoFinal(result, 0);
                    return result;
                default:
                    using (SHA1 sha1 = SHA1.Create())
                        return sha1.ComputeHash(data);
            }
        }

        /// <summary>
        /// TripleDES (ECB, PKCS7) decryption of Base64 text to UTF-8 text. The key is the first 24
        /// bytes of the key text (callers pass the 32-digit MD5 of the section code), zero-padded
        /// when shorter.
        /// </summary>
        public static string Decrypt3DES(string data, string key)
        {
            using (TripleDES des = TripleDES.Create())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                des.Key = KeyBytes(key, 24);
                byte[] cipher = Convert.FromBase64String(data);
                using (ICryptoTransform ct = des.CreateDecryptor())
                    return Encoding.UTF8.GetString(ct.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        /// <summary>
        /// SM4 (ECB, PKCS7, as the suite's other SM4 helpers) decryption of Base64 text to UTF-8
        /// text. The key is the first 16 bytes of the key text (callers pass the section code),
        /// zero-padded when shorter.
        /// </summary>
        public static string DecryptSM4(string data, string key)
        {
            byte[] cipher = Convert.FromBase64String(data);
            IBufferedCipher sm4 = new PaddedBufferedBlockCipher(new SM4Engine(), new Pkcs7Padding());
            sm4.Init(false, new KeyParameter(KeyBytes(key, 16)));
            return Encoding.UTF8.GetString(sm4.DoFinal(cipher));
        }

        static byte[] KeyBytes(string key, int length)
        {
            byte[] text = Encoding.UTF8.GetBytes(key ?? "");
            byte[] result = new byte[length];
            Array.Copy(text, result, Math.Min(text.Length, length));
            return result;
        }

        static string Hex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
