// Own code no part holds (the bid data cipher), written from 011's calls in BranoViaEncrypt:
//  - Encry / Decry: text under the shared system key (the key text is given by the caller);
//  - E_B_K / D_B_K: text under a per-project key (a key made by I_B_K and stored in ZHGL_EKey);
//  - I_B_K: makes the keys of a new project (business guid);
//  - G_K: picks, from the keys stored for a project, the one to use.
// The cipher is AES-256-CBC with a random IV in front of the cipher text, the key being the SHA-256
// of the key text; results are Base64.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BranoViaSecurity
{
    public class Pro
    {
        /// <summary>Encrypts s under the system key k; time is the moment of the call.</summary>
        public string Encry(string s, string k, DateTime time)
        {
            return Encrypt(s, "S|" + k);
        }

        public string Decry(string s, string k, DateTime time)
        {
            return Decrypt(s, "S|" + k);
        }

        /// <summary>Encrypts s under a project key.</summary>
        public string E_B_K(string s, string k)
        {
            return Encrypt(s, "B|" + k);
        }

        public string D_B_K(string s, string k)
        {
            return Decrypt(s, "B|" + k);
        }

        /// <summary>The keys of a new project: one random key, bound to its guid.</summary>
        public string[] I_B_K(string outGuid)
        {
            byte[] random = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(random);
            return new string[] { outGuid + ":" + Convert.ToBase64String(random) };
        }

        /// <summary>The project's key among the stored ones: the first made for that guid, else "".</summary>
        public string G_K(string outGuid, List<string> keys)
        {
            foreach (string key in keys)
            {
                if (!string.IsNullOrEmpty(key) && key.StartsWith(outGuid + ":", StringComparison.Ordinal))
                    return key;
            }
            return "";
        }

        private static byte[] KeyBytes(string keyText)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(keyText));
        }

        private static string Encrypt(string s, string keyText)
        {
            if (string.IsNullOrEmpty(s)) return s;
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyBytes(keyText);
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(s);
                        cs.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        private static string Decrypt(string s, string keyText)
        {
            if (string.IsNullOrEmpty(s)) return s;
            byte[] data = Convert.FromBase64String(s);
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyBytes(keyText);
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, 16, data.Length - 16);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
