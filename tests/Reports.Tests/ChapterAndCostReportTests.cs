using System;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Cost and unit-works tables of 104, each written from a made bid XML as the ElvaLio drivers
    /// drive a section writer (cache.chap set, the writer called, the chapter added), and read
    /// back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ChapterAndCostReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true, unitNumber: ""));
        }

        private static string Repeat(string s, int n)
        {
            return string.Concat(Enumerable.Repeat(s, n));
        }

        /// <summary>
        /// The review-factor table (CostReport.CostReportBuilder) ends with the sum of the group
        /// scores; a second report written in the same process shows its own sum, not one added
        /// to the first report's.
        /// </summary>
        [Fact]
        public void ReviewFactorTotalIsPerReport()
        {
            string xml = "<in><PB27JBXXReport ProxyRepresentation=\"Agent\" dwcMC=\"Lot7\"><PDWPrincipals><dwcbh />" +
                         "<G order=\"1\" kind=\"Price\" name=\"Lot7\" valmoney=\"60.5\">" +
                         "<I order=\"1.1\" kind=\"Bid\" duixiang=\"Lead\" money=\"12.34567\" valmoney=\"60.5\" total=\"60.5\" />" +
                         "</G></PDWPrincipals></PB27JBXXReport></in>";
            for (int run = 1; run <= 2; run++)
            {
                string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter("CostReport.CostReportBuilder", "BuildCostSection", pdf, cache));
                Assert.Contains("12.346", text);
                Assert.Contains("主要评审因素标段总得分合计60.5", text);
            }
        }

        /// <summary>
        /// The land and fee table (CostReport.CostSectionWriter): each row's fee columns are its own
        /// items' quantity times rate, and a row without items shows zero fee subtotal and total
        /// rather than the previous row's.
        /// </summary>
        [Fact]
        public void CostRowWithoutItemsShowsZeroFees()
        {
            string xml = "<base>" +
                         "<r plug=\"flx\" XH=\"3\" subplug=\"0\" txt=\"1\" txt2=\"Pumphouse\" CellValue3=\"1\">" +
                         "<items><i yjflx=\"L1\" INPUT1=\"2\" /><i yjflx=\"L2\" INPUT1=\"3\" /></items></r>" +
                         "<r plug=\"flx\" XH=\"3\" subplug=\"0\" txt=\"2\" txt2=\"Gate\"><items /></r>" +
                         "<r doc_id=\"L1\" doc_content=\"6958\" doc_value=\"\" CellValue3=\"10\" />" +
                         "<r doc_id=\"L2\" doc_content=\"6944\" doc_value=\"\" CellValue3=\"5\" />" +
                         "</base>";
            string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter("CostReport.CostSectionWriter", "WriteCostSection", pdf, cache));
            // The four land cells and the first fee cell are 0; L2 (3 x 5) fills the second fee
            // column and L1 (2 x 10) the fourth; the fee subtotal and the total are 35.
            Assert.Contains("11Pumphouse" + Repeat("0.00", 5) + "15.000.0020.000.000.0035.0035.00", text);
            Assert.Contains("22Gate" + Repeat("0.00", 12), text);
        }

        /// <summary>
        /// The labour/material/machine summary (CostReports.RcjhzSectionWriter) numbers its rows and
        /// puts code, name, unit and the rounded quantity under their own headers, followed by
        /// the budget and reference prices.
        /// </summary>
        [Fact]
        public void ResourceSummaryCellsSitUnderTheirHeaders()
        {
            string xml = "<xml><sectionScope><sectionInfo><addInfo>" +
                         "<biaoInfo bh=\"C001\" mc=\"Cement\" dw=\"t\" sl=\"2.5\" dj=\"400\" hj=\"1000\" />" +
                         "<biaoInfo bh=\"S002\" mc=\"Sand\" dw=\"m3\" sl=\"1.2345\" dj=\"80\" hj=\"98.76\" />" +
                         "</addInfo></sectionInfo></sectionScope></xml>";
            string text = WritePdf(xml, (pdf, cache) => CostReports.RcjhzSectionWriter.WriteRcjhz(pdf, cache));
            Assert.Contains("1C001Cementt2.50400.001000.00400.001000.00", text);
            Assert.Contains("2S002Sandm31.2480.0098.7680.0098.76", text);
        }

        /// <summary>
        /// The unit-works table (CoverDocuments.DwgcPdfWriter.WriteDWGC_New) lists each level-1 file
        /// with the joined items under it, then the two totals rows.
        /// </summary>
        [Fact]
        public void UnitWorksTableListsLevelOneFilesAndTheirItems()
        {
            string xml = "<DATA_RESULT><FILELIST>" +
                         "<FILE level=\"1\" XMBH=\"1\" XMMC=\"Roadworks\" XMJE=\"100\" />" +
                         "<FILE level=\"0\" XMBH=\"2\" XMMC=\"合计\" XMJE=\"100\" />" +
                         "</FILELIST><JoinFile><FILE level=\"2\" XMBH=\"1\" XMMC=\"Earthwork\" XMJE=\"60\" /></JoinFile></DATA_RESULT>";
            string text = WritePdf(xml, (pdf, cache) => CoverDocuments.DwgcPdfWriter.WriteDWGC_New(pdf, cache));
            Assert.Contains("1Roadworks100.00", text);
            Assert.Contains("1-1Earthwork60.00", text);
            Assert.Contains("3合计100.00", text);
        }
    }
}
