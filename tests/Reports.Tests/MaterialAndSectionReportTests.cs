using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTB.Core;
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
            return ReportPdf.Words(ReportPdf.Write(bidXml, write, addChapter: true));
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
