using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using Xunit;

namespace Reports.Tests
{
    [Collection("iTextSharp")]
    public class BidXmlPdfTests
    {
        private const string BidXml =
            "<JingJiBiao Htdbh=\"HT-01\" Htdmc=\"Lot A\">" +
            "<Gczj>" +
            "<Qdbt Xmbh=\"1\" Xmbm=\"0101\" Xmmc=\"Earthwork\" Dw=\"\" Sl=\"\" Dj=\"\" Hj=\"1250.5\" Bz=\"\">" +
            "<Qdmx Xmbh=\"1.1\" Xmbm=\"010101001\" Xmmc=\"Excavation\" Dw=\"m3\" Sl=\"100\" Dj=\"12.505\" Hj=\"1250.5\" Bz=\"note1\" />" +
            "</Qdbt>" +
            "</Gczj>" +
            "</JingJiBiao>";

        /// <summary>
        /// The grouped bill-pricing section (分组工程量清单计价表) from a made bid XML, driven as the
        /// ElvaLio driver drives it, through PDFGenerate into a PDF whose text holds the table values.
        /// </summary>
        [Fact]
        public void GroupedBillSectionWritesTheBidValuesIntoThePdf()
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "bid.xml");
            string pdfPath = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, BidXml);

            ElvaLio.GlobalCache cache = new ElvaLio.GlobalCache();
            cache.strPath = pdfPath;
            cache.strXml = xmlPath;
            PDFGenerate pdf = new PDFGenerate();
            FileStream fs;
            pdf.NewDocumentFor416(cache.strPath, out fs);
            try
            {
                pdf.OpenPdf();
                cache.InitXML(cache.strXml);
                XmlElement root = (XmlElement)cache.ReadNode("/JingJiBiao");
                cache.strDwgcBH = root.GetAttribute("Htdbh");
                cache.strDwgcMC = root.GetAttribute("Htdmc");
                cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                Type writer = typeof(ElvaLio.GlobalCache).Assembly.GetType("Boq.Reports.GroupedBoqPricingReport", true);
                writer.GetMethod("WriteSLFZGCLQD", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { pdf, cache });
            }
            finally
            {
                pdf.ClosePdf();
                fs.Close();
            }

            string text;
            using (PdfDocument doc = PdfDocument.Open(pdfPath))
            {
                text = string.Join("\n", doc.GetPages().Select(p => p.Text));
            }
            Assert.Contains("010101001", text);
            Assert.Contains("Excavation", text);
            Assert.Contains("12.51", text);     // unit price through StrConvert: two decimals, half away from zero
            Assert.Contains("1250.50", text);
            Assert.Contains("HT-01", text);
            Assert.Contains("分组工程量清单计价表", text);
        }
    }
}
