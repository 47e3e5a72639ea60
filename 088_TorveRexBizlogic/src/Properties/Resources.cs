// Written for TorveRex.Bizlogic: Properties.Resources (the .resx and its files are not in
// the repository). Images are blank placeholders; record is an empty history database with the one
// table HistoryService writes (FileOpenHistory: FilePath, OpenTime); the check and optimize
// configurations, whose contents are not in the sources, are empty lists.
using System.Drawing;
using System.IO;
using System.Text;

namespace TorveRex.Bizlogic.Properties
{
    public static partial class Resources
    {
        static System.Resources.ResourceManager resourceMan;

        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("TorveRex.Bizlogic.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static Bitmap blueTip { get { return new Bitmap(1, 1); } }

        public static Bitmap noImportFile { get { return new Bitmap(1, 1); } }

        public static Bitmap backbase { get { return new Bitmap(1, 1); } }

        public static Bitmap close { get { return new Bitmap(1, 1); } }

        public static Bitmap topBackImg { get { return new Bitmap(1, 1); } }

        /// <summary>
        /// Bid self-check configuration (XML: Data/CheckBS, one Title per check, Tag as in
        /// CheckBS.CheckBSClassTag, one Item per result key of its check class). Its content is not in
        /// the sources: this is the plainest tree the check classes answer (names chosen).
        /// </summary>
        public static string CheckBS
        {
            get
            {
                return "<Data><CheckBS>" +
                    "<Title Title=\"经济标\" Tag=\"-1\" Icon=\"\">" +
                    EconItem("清单一致性检查", "dqJianChaGn") + EconItem("措施项目检查", "dqJianChaJs") + EconItem("其他项目检查", "dqJianChaQd") +
                    EconItem("取费检查", "dqJianChaQdCs") + EconItem("计算错误检查", "dqJianChaXm") + "</Title>" +
                    "<Title Title=\"资格审查\" Tag=\"1\" Icon=\"\">" + Item("投标单位", "TBDW") + Item("项目经理", "XMJL") + "</Title>" +
                    "<Title Title=\"形式审查\" Tag=\"Modality\" Icon=\"\">" + Item("投标文件逐页签章", "PDFSigned") + Item("投标文件签章有效", "PDFSealValid") + "</Title>" +
                    "<Title Title=\"响应性审查\" Tag=\"Responsiveness\" Icon=\"\">" + Item("开标一览表响应", "KBInfo") + "</Title>" +
                    "<Title Title=\"控制价检查\" Tag=\"FinancialBid\" Icon=\"\">" + Item("综合单价超控制价", "OKZJ") + Item("总价超控制价", "OKZJOVER") + "</Title>" +
                    "<Title Title=\"其他检查\" Tag=\"OtherCheck\" Icon=\"\">" + Item("投标文件超链接检查", "PDFLink") + Item("投标文件组成检查", "TBFileForm") + Item("投标文件签章检查", "PDFSign") + "</Title>" +
                    "<Title Title=\"技术标\" Tag=\"TechApp\" Icon=\"\"></Title>" +
                    "</CheckBS></Data>";
            }
        }

        static string Item(string name, string tag)
        {
            return "<Item Name=\"" + name + "\" Tag=\"" + tag + "\" DefaultState=\"1\" RelateProcessMsg=\"\" CheckTime=\"0\" Icon=\"\" XMType=\"\" />";
        }

        /// <summary>A bill check item: it applies to every project type (XMType 1-7).</summary>
        static string EconItem(string name, string tag)
        {
            return Item(name, tag).Replace("XMType=\"\"", "XMType=\"1,2,3,4,5,6,7\"");
        }

        /// <summary>Empty file-history database (record.db).</summary>
        public static byte[] record
        {
            get
            {
                using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("TorveRex.Bizlogic.Resources.record.db"))
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>Region check-item list (XML, root Data); its entries are not in the sources.</summary>
        public static string DQCheckItem { get { return "<Data></Data>"; } }

        /// <summary>Region search-item list (XML, root SearchSql); its entries are not in the sources.</summary>
        public static string DQCheckSearchItem { get { return "<SearchSql></SearchSql>"; } }

        public static byte[] OptimizeFormat { get { return Encoding.UTF8.GetBytes("[]"); } }

        public static byte[] OptimizeShowFormat { get { return Encoding.UTF8.GetBytes("[]"); } }

        /// <summary>
        /// The page hosting the PDF/signing control (EpHtml\ControlPage.html); its content is not in
        /// the sources: an empty page.
        /// </summary>
        public static string ControlPage { get { return "<html><head><meta charset=\"utf-8\"></head><body></body></html>"; } }

        /// <summary>Event script of a PDF viewer type (resource "PDF" + type); the scripts are not in the sources: "".</summary>
        public static string GetPdfScript(string name) { return ""; }

        /// <summary>An empty Word document (the Word-to-PDF check converts it); the original file is not in the sources: an empty RTF document, which Word opens as .doc.</summary>
        public static byte[] EmptyDoc { get { return Encoding.ASCII.GetBytes("{\\rtf1\\ansi }"); } }
    }
}
