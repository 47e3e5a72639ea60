// Written for TorveRex.Bizlogic: the BasicDB members 081's Pro windows use (batch signing,
// the file viewer, the technical check). No part gives the constants' values: the yes/no flags are
// "1"/"0" as the settings are compared elsewhere (T_SHOW_QUrl == "1"); the others were chosen.
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        public const string T_TYPE_YES = "1";
        public const string T_TYPE_NO = "0";
        /// <summary>What a signing call returns when it succeeded (any other text is the reason it failed; chosen).</summary>
        public const string T_SUCCESS = "success";
        public const string T_EXTENSION_DOC = ".doc";
        public const string T_EXTENSION_DOCX = ".docx";
        /// <summary>The archive kinds a bid for the technical check comes in ("*rar、*zip等压缩包"; chosen).</summary>
        public const string ArchivesType = ".zip";
        public const string ArchivesTypeOld = ".rar";

        /// <summary>
        /// Puts the program's PDF view on the current PdfOpenType: the embedded browser (H5) for a
        /// viewer type shown there, else the viewer control.
        /// </summary>
        public void SwitchPdfOpenType()
        {
            if (TBContext.Instance != null)
            {
                TBContext.Instance.IsShowH5 = new TorveRex.Bizlogic.Common.PDFShowHelper().IsCefPdfType(PdfOpenType);
            }
        }
    }

    public partial class ProjectFileInfo
    {
        /// <summary>Sets the PDF viewer type back to the given one, or (empty) to the configured default, and switches the view to it.</summary>
        public virtual void ResetPdfOpenType(string pdfOpenType)
        {
            BasicDB.Instance.PdfOpenType = string.IsNullOrEmpty(pdfOpenType) ? BasicDB.Instance.OrgPdfOpenType : pdfOpenType;
            BasicDB.Instance.SwitchPdfOpenType();
        }
    }

    public partial class ZBFileInfo
    {
        /// <summary>Where the tender's bill keeps its lock (the bill's ZBQdLocked path), as the file-analysis page hands it back.</summary>
        public string[] ZBQdLockConfig { get; set; }

        /// <summary>The tender documents of the tender unpacked in tmpPath (its ZB\PBZB.xml).</summary>
        public virtual System.Data.DataView GetZBFileTender(string tmpPath)
        {
            return GetBDFileTender(tmpPath + "\\ZB\\PBZB.xml");
        }

        /// <summary>The drawings (CAD) of the tender unpacked in tmpPath; null when it has none.</summary>
        public virtual System.Xml.XmlNode GetZBFileCAD(string tmpPath)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(tmpPath + "\\ZB\\PBZB.xml");
            return doc.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBFileCAD");
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class TBFileInfo
    {
        /// <summary>When the bid was finished (TB.xml's EndBiaoShuDate, as BiaoShuManage writes it).</summary>
        public string EndBiaoShuDate = "";
    }
}

namespace TorveRex.Bizlogic.Helper
{
    public partial class AnalysisHelper
    {
        /// <summary>The script address the file-analysis page's notices are evaluated under (none given: empty, chosen).</summary>
        protected string JsCallFunctionPath = "";
    }
}
