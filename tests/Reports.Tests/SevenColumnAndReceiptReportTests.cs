using System;
using System.Linq;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Tables and covers of 104 (PdfReports3, PdfReports4), each written from a made bid XML as the
    /// ElvaLio drivers drive a writer, read back with PdfPig: rows sit under their headings, totals
    /// add the rows, every item is listed, and the covers are completed with their values in place.
    /// </summary>
    [Collection("iTextSharp")]
    public class SevenColumnAndReceiptReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (cache.chap added afterwards) and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true));
        }

        /// <summary>
        /// The provisional materials table (PdfReports3.SevenColumnSummaryWriter) writes unit, unit
        /// price and quantity in the order of their headings, for a top-level item and for its
        /// nested item, whose unit price is formatted as at the top level.
        /// </summary>
        [Fact]
        public void SevenColumnRowsPutUnitThenUnitPriceThenQuantity()
        {
            string xml = "<QDWesternCost><YBGF><ZCBFWF><item>" +
                         "<item ItemOrder=\"1\" ItemName=\"Pump\" ItemUnit=\"set\" ItemUnitPrice=\"12.5\" ItemQuantity=\"3\" ItemQuantityPrice=\"37.5\" BUDGET=\"40\">" +
                         "<item ItemOrder=\"1.1\" ItemName=\"Valve\" ItemUnit=\"pcs\" ItemUnitPrice=\"2.5\" ItemQuantity=\"4\" ItemQuantityPrice=\"10\" BUDGET=\"10\" />" +
                         "</item></item></ZCBFWF></YBGF></QDWesternCost>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports3.SevenColumnSummaryWriter.WriteDetailSection(pdf, cache));
            Assert.Contains("1Pumpset12.50337.5040.00", text);
            Assert.Contains("1.1Valvepcs2.50410.0010.00", text);
        }

        /// <summary>
        /// The compact service-fee table (PdfReports4.CompactSevenColumnReportWriter) lists every
        /// top-level item under scopeWorkBill, each followed by its sub-items.
        /// </summary>
        [Fact]
        public void CompactSevenColumnListsEveryTopLevelItem()
        {
            string xml = "<bill><scopeWorkBill>" +
                         "<children ID=\"1\" name=\"Earthwork\" ZBPrice=\"100\" unit=\"m3\" amount=\"5\">" +
                         "<children ID=\"1.1\" name=\"Digging\" ZBPrice=\"60\" unit=\"m3\" amount=\"3\" /></children>" +
                         "<children ID=\"2\" name=\"Walling\" ZBPrice=\"80\" unit=\"m2\" amount=\"4\">" +
                         "<children ID=\"2.1\" name=\"Bricking\" ZBPrice=\"30\" unit=\"m2\" amount=\"2\" /></children>" +
                         "</scopeWorkBill></bill>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports4.CompactSevenColumnReportWriter.WriteCompactSevenColumnSection(pdf, cache));
            int[] at = new[] { "1Earthwork100.00", "1.1Digging60.00", "2Walling80.00", "2.1Bricking30.00" }.Select(s => text.IndexOf(s)).ToArray();
            Assert.All(at, i => Assert.True(i >= 0));
            Assert.Equal(at.OrderBy(i => i), at);
        }

        /// <summary>
        /// The applied-fees list (PdfReports3.SummarySectionWriter.WriteSqqd) ends with the sum of
        /// the items' BJJE amounts.
        /// </summary>
        [Fact]
        public void AppliedFeesTotalAddsTheItems()
        {
            string xml = "<xfzbfi><FBhz><FB>" +
                         "<item FBBH=\"B1\" MC=\"LotA\" XMFZR=\"Lee\" BJJE=\"100.5\" />" +
                         "<item FBBH=\"B2\" MC=\"LotB\" XMFZR=\"Wu\" BJJE=\"200.25\" />" +
                         "</FB></FBhz></xfzbfi>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports3.SummarySectionWriter.WriteSqqd(pdf, cache));
            Assert.Contains("B1LotALee100.50", text);
            Assert.Contains("300.75", text);
        }

        /// <summary>
        /// The labour bill (PdfReports4.ReceiptDetailSection and its copy ReceiptDetailAltSection)
        /// shows the sum of the items' bz1 amounts in both of its total rows.
        /// </summary>
        [Theory]
        [InlineData("PdfReports4.ReceiptDetailSection")]
        [InlineData("PdfReports4.ReceiptDetailAltSection")]
        public void ReceiptTotalRowsShowTheSumOfTheItems(string writer)
        {
            string xml = "<Document><DataItems><RGQDBJSECTION>" +
                         "<RGQDBJITEM TreeCode=\"1\" ItemName=\"Mason\" bz1=\"300\" bz2=\"1\" bz3=\"2\" bz5=\"r1\" />" +
                         "<RGQDBJITEM TreeCode=\"2\" ItemName=\"Joiner\" bz1=\"500\" bz2=\"3\" bz3=\"4\" bz5=\"r2\" />" +
                         "</RGQDBJSECTION></DataItems></Document>";
            string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter(writer, "WriteCbrJgzs", pdf, cache));
            Assert.Contains("1.Mason300.00", text);
            Assert.Equal(2, ReportPdf.Count(text, "800.00"));
        }

        /// <summary>
        /// The unit-works summary (PdfReports3.SummaryReportWriter2) is written when the GSB node
        /// holds a comment among its children, with the project totals in its last row.
        /// </summary>
        [Fact]
        public void UnitWorksSummarySkipsACommentInTheProjectNode()
        {
            string xml = "<root><GSB bhsjhj=\"7.5\"><!-- no units yet --></GSB><TZ OutCheng=\"1.5\" OutCheng2=\"2.25\" /></root>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => PdfReports3.SummaryReportWriter2.WriteDwhz(pdf, cache, "")));
            Assert.Contains("7.500.001.502.25", text);
        }

        /// <summary>
        /// The response-file cover (PdfReports3.tCover_zentatec) is completed for a bid amount, with
        /// the project name on the project-name line (148 points below the top) and the supplier
        /// on the supplier line (248 below).
        /// </summary>
        [Fact]
        public void ResponseCoverPutsProjectAndSupplierOnTheirLines()
        {
            string xml = "<root><project project_name=\"ProjAlpha\" />" +
                         "<tendererBasicInfo tenderer_name=\"TenCo\" tenderer_address=\"Addr\" />" +
                         "<gys_basic gys_name=\"SupplierBeta\" />" +
                         "<tenderer pj_manager=\"1234\" certificate_number=\"C1\" construction_time=\"\" /></root>";
            byte[] pdfBytes = ReportPdf.Write(xml, (pdf, cache) => PdfReports3.tCover_zentatec.WriteCover(pdf, cache));
            using (PdfDocument doc = PdfDocument.Open(pdfBytes))
            {
                Page page = doc.GetPage(1);
                Word project = page.GetWords().First(w => w.Text.Contains("ProjAlpha"));
                Word supplier = page.GetWords().First(w => w.Text.Contains("SupplierBeta"));
                Assert.Equal(page.Height - 148, project.Letters[0].StartBaseLine.Y, 0);
                Assert.Equal(page.Height - 248, supplier.Letters[0].StartBaseLine.Y, 0);
            }
        }

        /// <summary>
        /// The tender cover (PdfReports3.tCover_calmerix) writes the estimate 123 in capital
        /// numerals with its hundreds, tens and units in that order.
        /// </summary>
        [Fact]
        public void TenderCoverWritesTheEstimateWithItsUnits()
        {
            string xml = "<root><S_ZJXMMC value=\"ProjC\" /><S_ZBLRDW value=\"AgentCo\" T_ZBLXRDH=\"555\" />" +
                         "<S_ZJFKJS value=\"N1\" /><S_ZZSJKFJG bdfzje=\"123\" zfbz=\"Z\" value=\"2024-01-01\" /></root>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => PdfReports3.tCover_calmerix.WriteCover(pdf, cache)));
            Assert.Contains("壹佰贰拾叁", text);
        }
    }
}
