using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// Unpacks zip files through SharpZipLib (the tender import here and 009's plug-in downloads).
    /// </summary>
    public class ZipFile
    {
        public enum UnzipType
        {
            /// <summary>Each X.zip is unpacked into the folder X beside it.</summary>
            ToNewDirctory
        }

        public static void UnZipFile(string zipFile, string unzipPath, string password)
        {
            FastZip fastZip = new FastZip();
            if (!string.IsNullOrEmpty(password))
            {
                fastZip.Password = password;
            }
            fastZip.ExtractZip(zipFile, unzipPath, null);
        }

        public void UnZip(UnzipType type, string[] zipFiles)
        {
            foreach (string zipFile in zipFiles)
            {
                string folder = zipFile.Substring(0, zipFile.Length - Path.GetExtension(zipFile).Length);
                UnZipFile(zipFile, folder, "");
            }
        }
    }
}
