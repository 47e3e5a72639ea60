// Stands in for XceedZipLib.XceedZipClass (the Xceed Zip COM component): lists and unzips a zip
// file with the properties the callers set. The component's own licence check is not reproduced;
// License only keeps the key it is given.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace XceedZipLib
{
    public class XceedZipClass
    {
        public string LicenseKey { get; private set; }
        public string ZipFilename { get; set; }
        public string FilesToProcess { get; set; }
        public string UnzipToFolder { get; set; }
        public bool ProcessSubfolders { get; set; }
        public bool PreservePaths { get; set; }
        public bool SkipIfExisting { get; set; }
        public bool SkipIfNotExisting { get; set; }
        public bool SkipIfOlderDate { get; set; }
        public bool SkipIfOlderVersion { get; set; }
        public string EncryptionPassword { get; set; }

        public bool License(string key)
        {
            LicenseKey = key;
            return true;
        }

        /// <summary>The names of the entries in ZipFilename.</summary>
        public List<string> ListZipContents()
        {
            List<string> names = new List<string>();
            using (ZipFile zip = new ZipFile(ZipFilename))
            {
                foreach (ZipEntry entry in zip)
                {
                    names.Add(entry.Name);
                }
            }
            return names;
        }

        /// <summary>Extracts the entries matching FilesToProcess (wildcards; empty = all) into UnzipToFolder.</summary>
        public void Unzip()
        {
            string pattern = string.IsNullOrEmpty(FilesToProcess) ? ".*" : "^" + Regex.Escape(FilesToProcess).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            using (ZipFile zip = new ZipFile(ZipFilename))
            {
                if (!string.IsNullOrEmpty(EncryptionPassword))
                {
                    zip.Password = EncryptionPassword;
                }
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    string name = PreservePaths ? entry.Name : Path.GetFileName(entry.Name);
                    if (!Regex.IsMatch(Path.GetFileName(entry.Name), pattern, RegexOptions.IgnoreCase))
                    {
                        continue;
                    }
                    string target = Path.Combine(UnzipToFolder, name);
                    if (SkipIfExisting && File.Exists(target))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(target))
                    {
                        input.CopyTo(output);
                    }
                }
            }
        }
    }
}
