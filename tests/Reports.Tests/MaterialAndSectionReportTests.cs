using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Material and section tables of 104 (PdfReports), written from a made bid XML and read back
    /// with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class MaterialAndSectionReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (a section writer fills cache.chap, which the driver then adds) and gives the words of every page with their left edge.</summary>
        private static List<KeyValuePair<string, double>> WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "bid.xml");
            string pdfPath = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, bidXml, Encoding.UTF8);
            ElvaLio.GlobalCache cache = new ElvaLio.GlobalCache();
            cache.strXMMC = "Project X";
            cache.strDwgcMC = "Unit A";
            PDFGenerate pdf = new PDFGenerate();
            FileStream fs;
            pdf.NewDocumentFor416(pdfPath, out fs);
            try
            {
                pdf.OpenPdf();
                cache.strXml = xmlPath;
                cache.InitXML(xmlPath);
                cache.chap = pdf.CreateChapter("T");
                write(pdf, cache);
                pdf.AddInChapter(cache.chap, true);
            }
            catch
            {
                fs.Close();
                throw;
            }
            pdf.ClosePdf();
            fs.Close();
            using (PdfDocument doc = PdfDocument.Open(pdfPath))
            {
                List<KeyValuePair<string, double>> words = doc.GetPages().SelectMany(p => p.GetWords())
                    .Select(w => new KeyValuePair<string, double>(w.Text, w.BoundingBox.Left)).ToList();
                Directory.Delete(dir, true);
                return words;
            }
        }

        /// <summary>
        /// The proposed material changes table (MaterialReportWriter2) reads a blank JSE or ZGDJ
        /// price as zero: the table is written, and the total is the taxed price 12.5 times 2 × 3.
        /// </summary>
        [Fact]
        public void MaterialChangesTakeABlankPriceAsZero()
        {
            string xml = "<CalculatResult>" +
                         "<ZYCLHJB><Row CPR_ID=\"7\" CPR_NAME=\"Cement\" 标段=\"t\" JSE=\"\" ZGDJ=\"12.5\" CJHDM=\"CatA\" CPR_NUMBER=\"M-7\" />" +
                         "<Row CPR_ID=\"8\" CPR_NAME=\"Sand\" 标段=\"t\" JSE=\"4\" ZGDJ=\"\" CJHDM=\"CatB\" CPR_NUMBER=\"M-8\" /></ZYCLHJB>" +
                         "<Child><Row XMSchs=\"1\" JSDW=\"J\" 标段=\"B\" CPR_NAME=\"P\"><ZYCLHJB><Row XMSchs=\"2\"><Row RCJID=\"7\" XMRCJHJ=\"3\" /><Row RCJID=\"8\" XMRCJHJ=\"5\" /></Row></ZYCLHJB></Row></Child>" +
                         "</CalculatResult>";
            List<KeyValuePair<string, double>> words = WritePdf(xml, (pdf, cache) => global::PdfReports.MaterialReportWriter2.WriteReport(pdf, cache));
            Assert.Contains(words, w => w.Key == "Sand");
            Assert.Equal(2, words.Count(w => w.Key == "75.00"));
        }
    }
}
