// Own code written for the build: the small helpers 044's UserInfoViewModel (the price-file editor) calls from
// Common, Common.UtilsLib and Common.Http, which no part holds: the info message box, the text lengths, the DES and
// MD5 of the saved file, the signed-in certificate's code, deep copies and the config texts.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Common.UtilsLib
{
    /// <summary>Shows the program's message box.</summary>
    public static class MessageService_Ex
    {
        public static void MessageBox_ShowInfo(string message)
        {
            MessageBoxEx.Show(message);
        }

        public static void MessageBox_ShowInfo(string message, string caption)
        {
            MessageBoxEx.Show(message, caption);
        }
    }

    public static class StringUtils
    {
        /// <summary>The length of the text in bytes (the system's encoding).</summary>
        public static int GetBytesLength(string text)
        {
            return text == null ? 0 : Encoding.Default.GetByteCount(text);
        }
    }

    public class Encrypt
    {
        /// <summary>The text DES-encrypted (CBC, key and IV the first 8 bytes of the key text), as Base64.</summary>
        public string DES_Encrypt(string text, string keyText)
        {
            byte[] key = Encoding.UTF8.GetBytes((keyText ?? string.Empty).PadRight(8).Substring(0, 8));
            byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (var des = DES.Create())
            using (ICryptoTransform t = des.CreateEncryptor(key, key))
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
        }
    }

    public static class MD5Encrypt
    {
        /// <summary>The MD5 checksum of the text, as 32 hex digits.</summary>
        public static string CalCountSum(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)).Select(b => b.ToString("x2")));
        }
    }

    public static class UtilsExtensions
    {
        public static bool IsNull(this object obj)
        {
            return obj == null;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source.ToList())
                action(item);
        }

        /// <summary>A copy of the list whose items are copies too (through their JSON form).</summary>
        public static List<T> DeepCopyObjToList<T>(this IEnumerable<T> source)
        {
            return JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(source.ToList()));
        }

        /// <summary>The config's text for the key (appSettings), or the key itself when it has none.</summary>
        public static string GetValueFromConfig(this string key)
        {
            return ConfigurationManager.AppSettings[key] ?? key;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Common.Http
{
    /// <summary>Who the program acts as on the web services.</summary>
    public static class UserAgent
    {
        /// <summary>The code of the signed-in certificate; empty until one signs in.</summary>
        public static string CACode { get; set; } = string.Empty;
    }
}
