using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Xml;
using iTextSharp.text.pdf;

namespace PdfWriterDialog
{
    /// <summary>
    /// The rest of the per-report state (the stub in GlobalCache.cs holds four fields): the bid
    /// XML being reported on, the names of the project and unit project, the output paths, and
    /// the XPath helpers the section writers read the XML with.
    /// </summary>
    public partial class GlobalCache
    {
        /// <summary>The bid XML file (or text) that InitXML loads.</summary>
        public string strXml;
        public string strXmlPath;
        /// <summary>The PDF being written.</summary>
        public string strPath;
        /// <summary>A PDF to read pages from.</summary>
        public string strPdfPath;
        public string strXMMC;
        public string strXMBH;
        public string strDXGCMC;
        public string strTBDW;
        public string strBZR;
        public string strQingDanGF;
        public string DQInfo = "";
        public string TbrDFSS = "";
        /// <summary>Paths of PDFs the bid-document writers insert when set (blank: none).</summary>
        public string TbrHNT = "";
        public string RgfDjhzb = "";
        public string Gcdjjs = "";
        public string ZjxmFl = "";
        public string ZbrTgsgJx = "";
        public string TbrZbSgJx = "";
        public string QtExcel = "";

        /// <summary>Fonts the writers pass to PDFGenerate.SetFont (see PDFGenerate.GetBaseFont).</summary>
        public static string Font_SIM_BASE_FILE = "c:/windows/fonts/simsun.ttc,0";
        public static string FontName = "宋体";
        public static string FONT = "宋体";
        public static string yht = "微软雅黑";
        public string font5 = "宋体";
        public string fontpath = "c:/windows/fonts/simsun.ttc,0";
        public string songti_path = "c:/windows/fonts/simsun.ttc,0";
        public string mdbPath;
        public XmlDocument xmlDoc;
        public OleDbConnection Conn;
        public PdfWriter pdfWriter;

        /// <summary>Loads the bid XML (a file path, or the XML text itself) into doc_temp.</summary>
        public void InitXML(string xml)
        {
            doc_temp = new XmlDocument();
            if (!string.IsNullOrEmpty(xml) && xml.TrimStart().StartsWith("<"))
                doc_temp.LoadXml(xml);
            else
                doc_temp.Load(xml);
            xmlDoc = doc_temp;
        }

        /// <summary>
        /// The first node at <paramref name="xpath"/>: an absolute path from the document, a
        /// relative one from the root element, else the first such element anywhere.
        /// </summary>
        public XmlNode ReadNode(string xpath)
        {
            return Find(doc_temp, xpath);
        }

        public XmlNodeList ReadNodes(string xpath)
        {
            if (xpath.StartsWith("/") || doc_temp.DocumentElement == null) return doc_temp.SelectNodes(xpath);
            XmlNodeList list = doc_temp.DocumentElement.SelectNodes(xpath);
            return list.Count > 0 ? list : doc_temp.SelectNodes("//" + xpath);
        }

        /// <summary>As ReadNode, on doc_temp.</summary>
        public XmlNode ReadNode_Temp(string xpath)
        {
            return Find(doc_temp, xpath);
        }

        private static XmlNode Find(XmlDocument doc, string xpath)
        {
            if (doc == null) return null;
            if (xpath.StartsWith("/") || doc.DocumentElement == null) return doc.SelectSingleNode(xpath);
            return doc.DocumentElement.SelectSingleNode(xpath) ?? doc.SelectSingleNode("//" + xpath);
        }

        /// <summary>A number from the XML; blank or non-numeric text is 0.</summary>
        public static decimal ToDecimal(string value)
        {
            decimal d;
            if (string.IsNullOrEmpty(value)) return 0m;
            return decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }
    }
}

namespace PdfWriterDialog2
{
    /// <summary>The same per-report state under the name these writers use (see PdfWriterDialog.GlobalCache).</summary>
    public class GlobalCache : ReportWriterDialog.GlobalCache
    {
    }
}

namespace ReportWriterDialog
{
    /// <summary>The same per-report state under the name these writers use (see PdfWriterDialog.GlobalCache).</summary>
    public class GlobalCache : ReportDialog.GlobalCache
    {
    }
}

namespace ReportDialog
{
    /// <summary>The same per-report state under the name these writers use (see PdfWriterDialog.GlobalCache).</summary>
    public class GlobalCache : PdfWriterDialog.GlobalCache
    {
    }
}

namespace ElvaLio
{
    /// <summary>
    /// The per-report state the ElvaLio drivers create and hand to every section writer. The
    /// writers name it under several namespaces (PdfWriterDialog, ReportDialog,
    /// ReportWriterDialog, PdfWriterDialog2, ElvaLio); each name is a class of this one chain,
    /// so the instance the driver makes is accepted by all of them.
    /// </summary>
    public class GlobalCache : PdfWriterDialog2.GlobalCache
    {
    }
}
