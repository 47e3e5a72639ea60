// Own code written for the build (no part holds it): the file helpers the province plug-in calls (065:
// CloudFunction_Hun, ZaoJia_GC_Gcxx, UpdateZbViewModel_Hun), written from those callers.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static partial class FileHelper
    {
        /// <summary>The program's folder, ending in a separator.</summary>
        public static string AppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static bool FileExists(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        /// <summary>Whether the text can be a file name: not empty and without characters file names may not hold.</summary>
        public static bool IsFileNameValid(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Restores a text stored DES-encrypted (Base64) under the key (its first 8 bytes are key and IV); a text
        /// that is not such a cipher is returned as it is.
        /// </summary>
        public static string FileDesEncrypt(string content, string key)
        {
            if (string.IsNullOrEmpty(content)) return content;
            try
            {
                byte[] k = new byte[8];
                Array.Copy(Encoding.UTF8.GetBytes(key ?? ""), k, Math.Min(8, Encoding.UTF8.GetByteCount(key ?? "")));
                using (DES des = DES.Create())
                using (ICryptoTransform t = des.CreateDecryptor(k, k))
                {
                    byte[] data = Convert.FromBase64String(content);
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException)
            {
                return content;
            }
            catch (CryptographicException)
            {
                return content;
            }
        }
    }

    public partial class CostItem3
    {
        /// <summary>The quota's stored XML (kept encrypted; CloudFunction.DealDeXml restores it).</summary>
        public string DE_XML { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The unit project's pricing method (计价方法), as the cloud functions report it.</summary>
        public string EVALUATION_SORT { get; set; }
    }
}
