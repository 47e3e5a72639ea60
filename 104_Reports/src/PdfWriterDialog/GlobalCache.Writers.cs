using System.Collections;
using System.Data;
using System.Xml;

namespace PdfWriterDialog
{
    /// <summary>
    /// Members of the per-report state that the remaining section writers read (see GlobalCache.Members.cs).
    /// Names of columns, XPaths and labels were chosen: each is the member's own name (the level
    /// numbers are 1…10 in the order the tree writer tests them); every use agrees and no two siblings share one.
    /// </summary>
    public partial class GlobalCache
    {
        // Levels of the bill-item tree (QDXiangMuNeiRong.TREE_CUR_LEVER).
        public static string CurLevelNo_WBGCL = "1";
        public static string CurLevelNo_BXGCL = "2";
        public static string CurLevelNo_ZYGCL = "3";
        public static string CurLevelNo_GCLZJ = "4";
        public static string CurLevelNo_WGMXZYYX = "5";
        public static string CurLevelNo_FBZXMZYYX = "6";
        public static string CurLevelNo_XJFBGCL = "7";
        public static string CurLevelNo_XJFBZYGCL = "8";
        public static string CurLevelNo_BXGCZGCL = "9";
        public static string CurLevelNo_BXGCZYGCL = "10";

        // Columns of the bill-item table.
        public static string QDXiangMuNeiRong_TREE_CUR_LEVER = "TREE_CUR_LEVER";
        public static string QDXiangMuNeiRong_LEVEL_TYPE = "LEVEL_TYPE";
        public static string QDXiangMuNeiRong_GCLMC = "GCLMC";
        public static string QDXiangMuNeiRong_DW = "DW";
        public static string QDXiangMuNeiRong_SL = "SL";
        public static string QDXiangMuNeiRong_ZHDJ = "ZHDJ";
        public static string QDXiangMuNeiRong_HJ = "HJ";

        // Column labels of the bid-section information table.
        public static string REPORT_SECTION_BDXX_COL2 = "REPORT_SECTION_BDXX_COL2";
        public static string REPORT_SECTION_BDXX_COL3 = "REPORT_SECTION_BDXX_COL3";
        public static string REPORT_SECTION_BDXX_COL4 = "REPORT_SECTION_BDXX_COL4";
        public static string REPORT_SECTION_BDXX_COL5 = "REPORT_SECTION_BDXX_COL5";
        public static string REPORT_SECTION_BDXX_COL6 = "REPORT_SECTION_BDXX_COL6";
        public static string REPORT_SECTION_BDXX_COL7 = "REPORT_SECTION_BDXX_COL7";
        public static string REPORT_SECTION_BDXX_COL8 = "REPORT_SECTION_BDXX_COL8";
        public static string REPORT_SECTION_BDXX_COL9 = "REPORT_SECTION_BDXX_COL9";
        public static string REPORT_SECTION_BDXX_COL10 = "REPORT_SECTION_BDXX_COL10";
        public static string REPORT_SECTION_BDXX_COL11 = "REPORT_SECTION_BDXX_COL11";
        public static string REPORT_SECTION_BDXX_COL12 = "REPORT_SECTION_BDXX_COL12";
        public static string REPORT_SECTION_BDXX_COL13 = "REPORT_SECTION_BDXX_COL13";
        public static string REPORT_SECTION_BDXX_COL19 = "REPORT_SECTION_BDXX_COL19";
        public static string REPORT_SECTION_BDXX_COL20 = "REPORT_SECTION_BDXX_COL20";
        public static string REPORT_SECTION_BDXX_COL21 = "REPORT_SECTION_BDXX_COL21";
        public static string REPORT_SECTION_BDXX_COMPANY_DXNAME = "REPORT_SECTION_BDXX_COMPANY_DXNAME";
        public static string REPORT_SECTION_BDXX_COMPANY_TZRNAME = "REPORT_SECTION_BDXX_COMPANY_TZRNAME";

        // Element names and XPaths of the bid XML.
        public static string QDHT_CSXM = "QDHT_CSXM";
        public static string ZBHT_CSXM = "ZBHT_CSXM";
        public static string XPath_GCDZSP_CONTENT_DXHZ_SHEET = "XPath_GCDZSP_CONTENT_DXHZ_SHEET";
        public string TABLE_USER = "TABLE_USER";

        /// <summary>The font the writers that read it from the cache set (see PDFGenerate.GetBaseFont).</summary>
        public string baseFont = "宋体";

        /// <summary>The section being written, whose name titles it.</summary>
        public SectionInfo choosedSection = new SectionInfo();

        /// <summary>The labour/material/machine summary rows (人材机汇总明细) the material writers look names up in.</summary>
        public DataTable dv_RcjhzMx = new DataTable();

        /// <summary>Values and tables the driver puts into the cache by key for the writers to read.</summary>
        public Hashtable Values = new Hashtable();
        public Hashtable Tables = new Hashtable();

        /// <summary>
        /// A value by key: the one the driver put into Values, else the attribute of that name on
        /// the bid XML's root element, else "".
        /// </summary>
        public string GetValue(string key)
        {
            if (Values.ContainsKey(key)) return System.Convert.ToString(Values[key]);
            XmlElement root = doc_temp != null ? doc_temp.DocumentElement : null;
            return root != null ? root.GetAttribute(key) : "";
        }

        /// <summary>A table by key, as the driver put it into Tables; an empty table when there is none.</summary>
        public DataTable GetTable(string key)
        {
            return Tables[key] as DataTable ?? new DataTable(key);
        }

        /// <summary>The bid XML read through XPath (see xmlHelper).</summary>
        public XmlReadHelper xmlHelper { get { return new XmlReadHelper(this); } }

        /// <summary>The project held by the cache (see GCloud.PBProj).</summary>
        public CloudInfo GCloud { get { return new CloudInfo(this); } }

        public class SectionInfo
        {
            public string SectionName = "";
        }

        public class XmlReadHelper
        {
            private readonly GlobalCache cache;
            public XmlReadHelper(GlobalCache cache) { this.cache = cache; }

            /// <summary>The text of the first node at <paramref name="xpath"/> (an element's inner text, an attribute's value); "" when there is none.</summary>
            public string GetTextSimple(string xpath)
            {
                XmlNode n = cache.doc_temp != null ? cache.doc_temp.SelectSingleNode(xpath) : null;
                return n == null ? "" : (n.NodeType == XmlNodeType.Attribute ? n.Value : n.InnerText);
            }
        }

        public class CloudInfo
        {
            private readonly GlobalCache cache;
            public CloudInfo(GlobalCache cache) { this.cache = cache; }
            public CloudInfo PBProj { get { return this; } }

            /// <summary>The project's base information by key (xmmc, xmbm…), as GlobalCache.GetValue gives it.</summary>
            public string BaseInfo(string key) { return cache.GetValue(key); }

            /// <summary>A value of the unit project's detail categories by key (see GlobalCache.GetValue).</summary>
            public string GetDWGCMXLBValue(string key) { return cache.GetValue(key); }

            /// <summary>The rows of a query on the report database (see DataAccess.ReportDb).</summary>
            public DataTable Query_Dt(string sql) { return global::DataAccess.ReportDb.Table(cache, sql); }
        }
    }
}
