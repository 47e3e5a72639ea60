// Missing own code of NorvoBex, written from its callers: hashing and certificate helpers used by
// the facade and the vendor classes that build bid files themselves.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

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

        static string Hex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
