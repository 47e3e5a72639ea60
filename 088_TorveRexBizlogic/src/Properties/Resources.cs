// Missing own code of TorveRex.Bizlogic: Properties.Resources (the .resx and its files are not in
// the repository). Images are blank placeholders; record is an empty history database with the one
// table HistoryService writes (FileOpenHistory: FilePath, OpenTime); the check and optimize
// configurations, whose contents are not in the sources, are empty lists.
using System.Drawing;
using System.IO;
using System.Text;

namespace TorveRex.Bizlogic.Properties
{
    public static class Resources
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

        /// <summary>Bid self-check configuration (XML); its content is not in the sources.</summary>
        public static string CheckBS { get { return "<CheckBS></CheckBS>"; } }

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
