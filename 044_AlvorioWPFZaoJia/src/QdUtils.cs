// QdUtils.CheckDecrypt: the bill-file decryption that Decode (a decrypted temporary file's path) and ObraVan.qdEncrypt
// (the decrypted bytes) call. No part holds its cipher and nothing gives it, and by the owner's rule no decoder is
// written: it refuses, and both callers' own error paths (catch: "" or null) show.
using System;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public static class QdUtils
    {
        /// <summary>The full path of a file under the program's folder (a template such as "templates\\总表.gczhb").</summary>
        public static string GetTemplatePath(string relativePath)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
        }

        public static string CheckDecrypt(byte[] data)
        {
            throw new NotSupportedException("The bill-file decryption is not available in this build.");
        }
    }
}

namespace ObraVan
{
    public static class QdUtils
    {
        public static byte[] CheckDecrypt(byte[] data)
        {
            throw new NotSupportedException("The bill-file decryption is not available in this build.");
        }
    }
}
