// Written from its callers (QingBiaoCommonHelper.PrepareZBTBBDFile,
// DecompressFile, SplitUnencryptedTBFile): unpacks a tender/bid file the way QBFileTypeHelper
// names ("0" plain, "1" zip, "2" zlib) and gives the path of the bill to check.
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Alvorio.QB.QingBiaoHelper
{
    public class QBFileDecompressHelper
    {
        /// <summary>
        /// The bill of the file: plain files are copied to decompressedFilePath, zlib streams inflated
        /// to it; a zip package is unpacked into zlibTempPath and its first .xml bill returned.
        /// </summary>
        public string GetDecompressFilePath(string type, string filePath, string zlibTempPath, string decompressedFilePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(decompressedFilePath));
            switch (type)
            {
                case "0":
                    File.Copy(filePath, decompressedFilePath, true);
                    return decompressedFilePath;
                case "1":
                    string found = Unzip(filePath, zlibTempPath, "*.xml");
                    return found ?? "";
                case "2":
                    using (FileStream input = File.OpenRead(filePath))
                    using (FileStream output = File.Create(decompressedFilePath))
                    {
                        input.ReadByte();
                        input.ReadByte();
                        using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
                        {
                            inflate.CopyTo(output);
                        }
                    }
                    return decompressedFilePath;
            }
            return "";
        }

        /// <summary>
        /// Unpacks an unencrypted technical bid (a zip package) into the folder; the economic part,
        /// EcoAna_gcl.db3, is the file returned (the package itself when it has none).
        /// </summary>
        public string UnEncryptedTBDecompress(string filePath, string decompressPath)
        {
            string found = Unzip(filePath, decompressPath, "EcoAna_gcl.db3");
            return found ?? filePath;
        }

        private static string Unzip(string zipPath, string toDir, string pattern)
        {
            Directory.CreateDirectory(toDir);
            System.IO.Compression.ZipFile.ExtractToDirectory(zipPath, toDir);
            return Directory.GetFiles(toDir, pattern, SearchOption.AllDirectories).OrderBy(f => f).FirstOrDefault();
        }
    }
}
