// Written for TorveRex.Bizlogic: the node entries of the bid XML that the areas' builds
// (CreatXMLFilesV30 of 022, 025, 027, 028, 030-035, 045) take from the base: one TBFiles entry per
// document node, with its PDF copied into the build's BiaoShu folder (022's CreatXMLElt_PreviewPDF
// writes the same entry for a preview PDF), the technical and BIM sub-documents, and the chosen
// member materials (网上资料).
using System.Data;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class BiaoShuManage
    {
        /// <summary>
        /// The TBFiles entry of a document node: its PDF (ProjectFileInfo.GetPDFFile) is copied under a
        /// free name into BiaoShuPath, Ehash is the PDF's hash and TenderName the copy's name. Without
        /// BiaoShuPath nothing is copied and the entry carries no hash. Null when the node has no PDF.
        /// </summary>
        public virtual XmlElement CreatXMLElt(XmlDocument MainXML, string strFileName, string strFileLx, string strDisPlayType, string nFileCatalog, string BiaoShuPath)
        {
            string pdf = TBContext.ProjectFileInfo.GetPDFFile(strFileName, nFileCatalog);
            if (string.IsNullOrEmpty(pdf) || !File.Exists(pdf))
            {
                return null;
            }
            return CreatTBFilesElt(MainXML, pdf, ComFunction.ReplaceFileName(strFileName), strFileLx, nFileCatalog, BiaoShuPath);
        }

        /// <summary>The TBFiles entry of a technical sub-document (TechTreeList/TechTreeList1 row), kept as TemplateSavaPath\Tech\FileName.</summary>
        public virtual XmlNode CreatTechOtherXMLElt(XmlDocument MainXML, string strNodeName, string strFileName, string nFileCatalog, string strFileLx, string BiaoShuPath)
        {
            return CreatOtherXMLElt(MainXML, "Tech", strNodeName, strFileName, nFileCatalog, strFileLx, BiaoShuPath);
        }

        /// <summary>CreatTechOtherXMLElt for the node of display type strDisplayType (the entry is the same for every type).</summary>
        public virtual XmlNode CreatTechOtherXMLElt(XmlDocument MainXML, string strNodeName, string strFileName, string nFileCatalog, string strFileLx, string BiaoShuPath, string strDisplayType)
        {
            return CreatTechOtherXMLElt(MainXML, strNodeName, strFileName, nFileCatalog, strFileLx, BiaoShuPath);
        }

        /// <summary>The entry of a file added to a technical chapter (TechTreeList1 row, shown under strNodeName) in the technical part's own XML.</summary>
        public virtual XmlNode CreatTechExtendXMLElt(XmlDocument MainXML, string strNodeName, string strFileName, string nFileCatalog, string strFileLx, string BiaoShuPath, string strDisplayType)
        {
            return CreatOtherXMLElt(MainXML, "Tech", strNodeName, strFileName, nFileCatalog, strFileLx, BiaoShuPath);
        }

        /// <summary>Entries an area adds to the bid's extra information (TBExtInfoMX) after the machine key (numbered from ItemXH + 2); the common build adds none.</summary>
        public virtual void AddTBExtInfo(XmlDocument MainXML, int ItemXH, XmlNode TBExtInfoMX, XmlNode lastNode)
        {
        }

        /// <summary>The TBFiles entry of a BIM sub-document (BIMTreeList1 row), kept as TemplateSavaPath\BIM\FileName.</summary>
        public virtual XmlNode CreateBIMOtherXMLElt(XmlDocument MainXML, string strNodeName, string strFileName, string nFileCatalog, string strFileLx, string BiaoShuPath)
        {
            return CreatOtherXMLElt(MainXML, "BIM", strNodeName, strFileName, nFileCatalog, strFileLx, BiaoShuPath);
        }

        /// <summary>Entries an area adds after a node (its attachments and the like); the common build adds none.</summary>
        public virtual void CreatExternXMLElt(XmlDocument MainXML, XmlNode parent, string strFileName, string strFileLx, string strDisPlayType, string nFileCatalog, string BiaoShuPath)
        {
        }

        /// <summary>
        /// The member materials (网上资料) chosen for the bid: a TBNetFile element (name chosen) holding
        /// GenNetFileInfo's entries for each credential table; null when nothing is chosen.
        /// </summary>
        public virtual XmlElement CreatXMLNetFileInfo(XmlDocument MainXML)
        {
            XmlElement ret = MainXML.CreateElement("TBNetFile");
            string done = ";";
            foreach (string[] kind in HyZhiLiaoManage.Kinds)
            {
                if (done.Contains(";" + kind[1] + ";"))
                {
                    continue;
                }
                done += kind[1] + ";";
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + kind[1] + " where IsNode=0 and IsChoose=true") == 0)
                {
                    continue;
                }
                if (kind[1] == "QyYeJiList")
                {
                    GenNetFileInfo7(MainXML, ret, "", kind[1], kind[3]);
                }
                else
                {
                    GenNetFileInfo(MainXML, ret, "", kind[1], kind[3]);
                }
            }
            return ret.HasChildNodes ? ret : null;
        }

        private XmlNode CreatOtherXMLElt(XmlDocument MainXML, string folder, string strNodeName, string strFileName, string nFileCatalog, string strFileLx, string BiaoShuPath)
        {
            string file = TBContext.TemplateSavaPath + folder + "\\" + strFileName;
            if (string.IsNullOrEmpty(strFileName) || !File.Exists(file))
            {
                return null;
            }
            return CreatTBFilesElt(MainXML, file, ComFunction.ReplaceFileName(strNodeName), strFileLx, nFileCatalog, BiaoShuPath);
        }

        private XmlElement CreatTBFilesElt(XmlDocument MainXML, string file, string name, string strFileLx, string nFileCatalog, string BiaoShuPath)
        {
            XmlElement elt = MainXML.CreateElement("TBFiles");
            elt.Attributes.Append(CreateAttrib(MainXML, "Xh", "1"));
            elt.Attributes.Append(CreateAttrib(MainXML, "FileName", name));
            elt.Attributes.Append(CreateAttrib(MainXML, "TBFileLx", strFileLx));
            elt.Attributes.Append(CreateAttrib(MainXML, "FileType", "1"));
            elt.Attributes.Append(CreateAttrib(MainXML, "FileCatalog", nFileCatalog));
            elt.Attributes.Append(CreateAttrib(MainXML, "FileSignature", " "));
            elt.Attributes.Append(CreateAttrib(MainXML, "PbSignatureKey", " "));
            elt.Attributes.Append(CreateAttrib(MainXML, "BinFile", ""));
            if (!string.IsNullOrEmpty(BiaoShuPath))
            {
                DirectoryOpi.Exists(BiaoShuPath, true);
                string copy = FileOpi.GetAvailableFileName(BiaoShuPath + "\\" + name + Path.GetExtension(file));
                File.Copy(file, copy);
                elt.Attributes.Append(CreateAttrib(MainXML, "Ehash", FileOpi.HashFile(file)));
                elt.Attributes.Append(CreateAttrib(MainXML, "TenderName", Path.GetFileName(copy)));
            }
            return elt;
        }
    }
}
