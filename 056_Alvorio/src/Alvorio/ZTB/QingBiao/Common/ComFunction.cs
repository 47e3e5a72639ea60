using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// Helpers of the area classes: the area's bill-check settings (from AlvoRioQD.context), and
    /// reading bill files whatever their storage form (plain XML, zlib-packed, zip, Access).
    /// </summary>
    public static class ComFunction
    {
        public static string GetEconGCInfo()
        {
            return AlvoRioQD.context.EconGCInfo;
        }

        public static string GetQDFilter()
        {
            return AlvoRioQD.context.QDFilter;
        }

        public static string GetZBQDFilter()
        {
            return AlvoRioQD.context.ZBQDFilter;
        }

        public static string GetTips()
        {
            return AlvoRioQD.context.Tips;
        }

        /// <summary>A copy of the configured node table (the caller adds to it).</summary>
        public static Dictionary<string, string[]> GetQDHashTable()
        {
            return new Dictionary<string, string[]>(AlvoRioQD.context.QDHashTable);
        }

        /// <summary>The first XPath configured for the node, or "".</summary>
        public static string GetQDHashTableByNode(string nodeName)
        {
            string[] value;
            if (AlvoRioQD.context.QDHashTable.TryGetValue(nodeName, out value) && value.Length > 0)
            {
                return value[0];
            }
            return "";
        }

        public static Dictionary<string, string> GetQDVersionAttr()
        {
            return new Dictionary<string, string>(AlvoRioQD.context.QDVersionAttr);
        }

        /// <summary>True when the file starts with a zlib header.</summary>
        public static bool IsZlibFile(string path)
        {
            byte[] head = ReadHead(path, 2);
            return head.Length == 2 && head[0] == 0x78 && ((head[0] << 8) | head[1]) % 31 == 0;
        }

        /// <summary>The value of the attribute on the first element of that name ("" when absent).</summary>
        public static string XmlReaderGetAttribute(XmlReader reader, string elementName, string attributeName)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == elementName)
                {
                    return reader.GetAttribute(attributeName) ?? "";
                }
            }
            return "";
        }

        /// <summary>
        /// The storage form of a bill file. For a zlib-packed or zipped file tmpPath is the
        /// unpacked XML, else "".
        /// </summary>
        public static TBContext.EconType XmlReaderGetQDType(string path, out string tmpPath)
        {
            tmpPath = "";
            if (IsZlibFile(path))
            {
                tmpPath = Unpack(TBContext.EconType.DotZLib, path);
                return TBContext.EconType.DotZLib;
            }
            byte[] head = ReadHead(path, 19);
            if (head.Length >= 2 && head[0] == (byte)'P' && head[1] == (byte)'K')
            {
                tmpPath = Unpack(TBContext.EconType.OCXZip, path);
                return TBContext.EconType.OCXZip;
            }
            if (head.Length >= 19 && Encoding.ASCII.GetString(head, 4, 15) == "Standard Jet DB")
            {
                return TBContext.EconType.mdb;
            }
            if (string.Equals(Path.GetExtension(path), ".dat", StringComparison.OrdinalIgnoreCase))
            {
                return TBContext.EconType.dat;
            }
            return TBContext.EconType.Unknown;
        }

        /// <summary>The bill XML of a bid file: unpacked to a temporary file when packed, else the file itself.</summary>
        public static string GetEconTBFile(string path)
        {
            string tmpPath;
            XmlReaderGetQDType(path, out tmpPath);
            return string.IsNullOrEmpty(tmpPath) ? path : tmpPath;
        }

        /// <summary>The bill file of the given storage form: zlib and zip files are unpacked, other forms are read in place.</summary>
        public static string GetEconTBFile(TBContext.EconType econType, string path)
        {
            if (econType == TBContext.EconType.DotZLib || econType == TBContext.EconType.OCXZip)
            {
                return Unpack(econType, path);
            }
            return path;
        }

        private static string Unpack(TBContext.EconType econType, string path)
        {
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            using (FileStream source = File.OpenRead(path))
            {
                if (econType == TBContext.EconType.DotZLib)
                {
                    source.ReadByte();
                    source.ReadByte();
                    using (DeflateStream inflate = new DeflateStream(source, CompressionMode.Decompress))
                    using (FileStream output = File.Create(target))
                    {
                        inflate.CopyTo(output);
                    }
                }
                else
                {
                    using (ZipArchive zip = new ZipArchive(source, ZipArchiveMode.Read))
                    {
                        ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                            ?? zip.Entries.First(e => e.Length > 0);
                        using (Stream input = entry.Open())
                        using (FileStream output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                    }
                }
            }
            return target;
        }

        private static byte[] ReadHead(string path, int count)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                byte[] buffer = new byte[count];
                int read = fs.Read(buffer, 0, count);
                Array.Resize(ref buffer, read);
                return buffer;
            }
        }
    }

    /// <summary>
    /// Reads the bill XML out of an exported (zlib-packed) bill file. The export's encryption
    /// generations are not in the repo: a file that does not unpack to XML gives "", the callers'
    /// "cannot be read / wrong version" result.
    /// </summary>
    public class CheckHashQD
    {
        public enum EncryptGeneration
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth
        }

        public string GetXmlFromFile(string path, int mode)
        {
            return ReadXml(path);
        }

        public static string GetXmlFromFileNew(string path, int mode, EncryptGeneration generation)
        {
            return ReadXml(path);
        }

        private static string ReadXml(string path)
        {
            try
            {
                if (!ComFunction.IsZlibFile(path))
                {
                    return "";
                }
                string xml = File.ReadAllText(ComFunction.GetEconTBFile(TBContext.EconType.DotZLib, path));
                new XmlDocument().LoadXml(xml);
                return xml;
            }
            catch
            {
                return "";
            }
        }
    }

    /// <summary>The reader of the water-works exports; same file form as CheckHashQD.</summary>
    public class CheckHashSL : CheckHashQD
    {
    }

    /// <summary>Bill version names compared with context.QDVersion.</summary>
    public static class QDVersion
    {
        public const string QDSJ2014 = "QDSJ2014";
        public const string QDSJ2017 = "QDSJ2017";
    }
}
