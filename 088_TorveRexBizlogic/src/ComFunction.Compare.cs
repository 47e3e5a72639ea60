// Written for TorveRex.Bizlogic (ComFunction, continued): the extracts the clarification-file
// comparisons (DYFileCompare of 018, 020, 025, 031-033, 061) hash to see whether a part of the tender
// changed. Each Get*FilePath writes one section of a PBZB.xml into FilePath as its only root and returns
// that path, or "NoNode" when the section is absent or empty (an old extract is deleted first), as 033's
// own GetQDItemFilePath does. The goods list (QdCSNew), the technical scoring items (PFMethod/XXPS) and
// the scanned items of a bid node (its TBFileMx children) are the sections chosen for HWQD, Tech and SMJ.
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>The scanned-item list of the bid node FileCatalog.</summary>
        public static string GetSMJFilePath(string FilePath, string PBZBXml, string FileCatalog)
        {
            return ExtractNode(FilePath, PBZBXml, "/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + FileCatalog.Replace("'", "") + "']", true);
        }

        /// <summary>The goods list (货物清单).</summary>
        public static string GetHWQDFilePath(string FilePath, string PBZBXml)
        {
            return ExtractNode(FilePath, PBZBXml, "/XiangMuInfo/JingJiBiao/QdCSNew", false);
        }

        /// <summary>The bid-opening summary settings (开标一览表).</summary>
        public static string GetKBInfoFilePath(string FilePath, string PBZBXml)
        {
            return ExtractNode(FilePath, PBZBXml, "/XiangMuInfo/JingJiBiao/KBInfo", false);
        }

        /// <summary>The technical scoring items.</summary>
        public static string GetTechFilePath(string FilePath, string PBZBXml)
        {
            return ExtractNode(FilePath, PBZBXml, "/XiangMuInfo/BiaoShu/PFMethod/XXPS", false);
        }

        /// <summary>True when the two extracts differ ("NoNode" on one side only counts as a difference).</summary>
        public static bool CompareXML2(string FirstXml, string SecondXml)
        {
            bool firstNone = FirstXml == "NoNode" || !File.Exists(FirstXml);
            bool secondNone = SecondXml == "NoNode" || !File.Exists(SecondXml);
            if (firstNone || secondNone)
            {
                return firstNone != secondNone;
            }
            XmlDocument first = new XmlDocument();
            first.Load(FirstXml);
            XmlDocument second = new XmlDocument();
            second.Load(SecondXml);
            return first.DocumentElement.OuterXml != second.DocumentElement.OuterXml;
        }

        /// <summary>Saves the node at xpath (its children only, without its contents' Base64, when
        /// childrenOnly) as the only root of FilePath.</summary>
        private static string ExtractNode(string FilePath, string PBZBXml, string xpath, bool childrenOnly)
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(PBZBXml);
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node == null || node.ChildNodes.Count == 0)
            {
                return "NoNode";
            }
            if (childrenOnly)
            {
                node.Attributes.RemoveAll();
            }
            doc.RemoveAll();
            doc.AppendChild(node);
            doc.Save(FilePath);
            return FilePath;
        }
    }
}
