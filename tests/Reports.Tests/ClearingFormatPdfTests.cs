using System;
using System.IO;
using System.Linq;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using Xunit;

namespace Reports.Tests
{
    // The tests that write PDFs share one collection, so they run one after another: iTextSharp's
    // first type loads, run from parallel tests under Mono 6.8, now and then fail with
    // BadImageFormatException ("Method has zero rva").
    [Collection("iTextSharp")]
    public class ClearingFormatPdfTests
    {
        private const string BidXml =
            "<标段文件><商务标><清标格式>" +
            "<封面页 清标_序号=\"1\" 清标_投标人=\"Bidder A\" 清标_二级明细=\"Detail-01\" 清标_材费=\"2345.6\" />" +
            "<工程量清单与计价表页 清标_序号=\"2\" 清标_投标人=\"Bidder B\" 清标_二级明细=\"Detail-02\" 清标_材费=\"\" />" +
            "</清标格式></商务标></标段文件>";

        /// <summary>
        /// The bill-pricing chapter in the clearing format (Reports.Pdf2.FbfxChapterWriter): one row per
        /// cover-page and bill-page node of the bid XML, the material cost printed with two decimals.
        /// </summary>
        [Fact]
        public void ClearingFormatChapterWritesOneRowPerNode()
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "bid.xml");
            string pdfPath = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, BidXml);

            ElvaLio.GlobalCache cache = new ElvaLio.GlobalCache();
            cache.strXMMC = "Project X";
            cache.strDwgcBH = "BD-7";
            PDFGenerate pdf = new PDFGenerate();
            FileStream fs;
            pdf.NewDocumentFor416(pdfPath, out fs);
            try
            {
                pdf.OpenPdf();
                cache.InitXML(xmlPath);
                global::Reports.Pdf2.FbfxChapterWriter.WriteFbfx(pdf, cache);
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
            Assert.Contains("Bidder A", text);
            Assert.Contains("Detail-02", text);
            Assert.Contains("2345.60", text);
            Assert.Contains("BD-7", text);
            Assert.Contains("分部分项工程和单价措施项目清单与计价表", text);
        }
    }
}
