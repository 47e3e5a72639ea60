// Written from its callers (OldQingDanPlug; 103's ChooseFile): takes the bill
// file out of a packed tender/bid file (a zip package; names ending HB or QD) into a folder beside
// it, and tells whether a bid package holds more than one bill.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Alvorio.QB.QingBiaoCommon
{
    public class SplitZTBFileUtil
    {
        /// <summary>
        /// The bill file of a tender file: a packed file is unpacked into "&lt;name&gt;_split" beside it
        /// and its first .xml entry returned; any other file is its own bill.
        /// </summary>
        public string GetZBQDFile(string zbFilePath)
        {
            if (!IsPackage(zbFilePath)) return zbFilePath;
            string dir = Path.Combine(Path.GetDirectoryName(zbFilePath), Path.GetFileNameWithoutExtension(zbFilePath) + "_split");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            System.IO.Compression.ZipFile.ExtractToDirectory(zbFilePath, dir);
            string qd = Directory.GetFiles(dir, "*.xml", SearchOption.AllDirectories).OrderBy(f => f).FirstOrDefault();
            return qd ?? zbFilePath;
        }

        /// <summary>True when the bid file is a package holding more than one bill (.xml) entry.</summary>
        public bool JudgeNXTBMultiQD(string tbFilePath)
        {
            if (!IsPackage(tbFilePath)) return false;
            using (ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(tbFilePath))
            {
                return zip.Entries.Count(e => e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) > 1;
            }
        }

        private static bool IsPackage(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return false;
            byte[] head = new byte[2];
            using (FileStream fs = File.OpenRead(path))
            {
                if (fs.Read(head, 0, 2) < 2) return false;
            }
            return head[0] == (byte)'P' && head[1] == (byte)'K';
        }
    }
}
