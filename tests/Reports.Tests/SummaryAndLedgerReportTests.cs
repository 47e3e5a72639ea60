using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Summary, ledger and provisional-sum tables of 104 (PdfReports2, PdfReports3), each written
    /// from a made bid XML as the drivers drive a section writer (cache.chap set, the writer
    /// called, the chapter added), and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class SummaryAndLedgerReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true, unitNumber: ""));
        }

        /// <summary>
        /// The provisional-sum table (PdfReports2.TotalsReportWriter) lists the 暂列金额 entries of
        /// the project file and totals their amounts.
        /// </summary>
        [Fact]
        public void ProvisionalSumEntriesAreListedAndTotalled()
        {
            string xml = "<工程信息文件><其它信息><数据项目>" +
                         "<暂列金额 标项号=\"1\" 预算控制项目=\"Contingency\" 费额基数=\"100\" 金额=\"1234.5\" />" +
                         "<暂列金额 标项号=\"2\" 预算控制项目=\"Reserve\" 费额基数=\"200\" 金额=\"765.25\" />" +
                         "</数据项目></其它信息></工程信息文件>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.TotalsReportWriter.WriteZlje(pdf, cache));
            Assert.Contains("1Contingency1001234.50", text);
            Assert.Contains("2Reserve200765.25", text);
            Assert.Contains("1999.75", text);
        }

        /// <summary>
        /// The bill-of-works ledger (PdfReports3.LedgerSectionWriter) writes each lot under the root
        /// node (PID 0) with its detail rows, and the grand total adds the detail amounts.
        /// </summary>
        [Fact]
        public void LedgerListsLotsUnderTheRootAndTotalsThem()
        {
            string xml = "<root><nodetype ID=\"0\" PID=\"-1\" HZQDMC=\"Root\" />" +
                         "<nodetype ID=\"7\" PID=\"0\" HZQDMC=\"LotA\" />" +
                         "<DataNode_ExcelData PID=\"7\" WJLX=\"1\" X5=\"Earthworks\" X7=\"m3\" X6=\"250.5\" X9=\"n1\" />" +
                         "<DataNode_ExcelData PID=\"7\" WJLX=\"1\" X5=\"Paving\" X7=\"m2\" X6=\"100.25\" X9=\"n2\" />" +
                         "</root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports3.LedgerSectionWriter.WriteZlje(pdf, cache, false));
            Assert.Contains("LotA", text);
            Assert.Contains("1Earthworksm3250.50n1", text);
            Assert.Contains("2Pavingm2100.25n2", text);
            Assert.Contains("350.75", text);
        }

        /// <summary>
        /// The recommended-candidates chapter (PdfReports3.CbrJgzsWriter) writes a row for every
        /// bidder, also where fewer candidates are ranked than bidders are listed.
        /// </summary>
        [Fact]
        public void CandidateResultsChapterWritesTheBidderRow()
        {
            string xml = "<root><投标人列表>" +
                         "<投标人 标书编号=\"B-01\" 投标单位单位名=\"Acme\" 投标单位注册地址=\"Dock7\" 开标标价=\"1000.5\" 投标单位资质=\"1\" 投标单位业绩=\"2\" 备注=\"ok\" />" +
                         "<投标人 标书编号=\"B-02\" 投标单位单位名=\"Brick\" 投标单位注册地址=\"Pier9\" 开标标价=\"2000\" 投标单位资质=\"3\" 投标单位业绩=\"4\" 备注=\"no\" />" +
                         "</投标人列表><评标结果><推荐的中标候选人><候选人 排名=\"1\" 总得分=\"88.5\" /></推荐的中标候选人></评标结果></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports3.CbrJgzsWriter.WriteCbrJgzs(pdf, cache));
            Assert.Contains("B-01Acme", text);
            Assert.Contains("1000.501.002.00ok", text);
            Assert.Contains("B-02Brick", text);
        }

        /// <summary>
        /// The unit-works price table (PdfReports3.DwgcReport, DwgcAltReport) shows each division
        /// with its own summary amount and its own bill items, not those of the shared summary list.
        /// </summary>
        [Theory]
        [InlineData("PdfReports3.DwgcReport")]
        [InlineData("PdfReports3.DwgcAltReport")]
        public void DivisionRowsShowTheirOwnSummaryAndItems(string writer)
        {
            string xml = "<Bid><tFBFXList>" +
                         "<FBFX Type=\"tFB\" xh=\"1\" mc=\"Earth\" je=\"100\"><GCLKBTZHXX je=\"111.11\" />" +
                         "<QD xh=\"1.1\" mc=\"Dig\" je=\"40\"><GCLKBTZHXX je=\"44\" /></QD></FBFX>" +
                         "<FBFX Type=\"tFB\" xh=\"2\" mc=\"Road\" je=\"200\"><GCLKBTZHXX je=\"222.22\" />" +
                         "<QD xh=\"2.1\" mc=\"Pave\" je=\"60\"><GCLKBTZHXX je=\"66\" /></QD></FBFX>" +
                         "</tFBFXList><tZHXXList><GCLKBTZHXX je=\"999\" /></tZHXXList></Bid>";
            string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter(writer, "WriteDWGC", pdf, cache));
            Assert.Contains("1Earth100.00111.111.1Dig40.0044.00", text);
            Assert.Contains("2Road200.00222.222.1Pave60.0066.00", text);
            Assert.DoesNotContain("999.00", text);
        }

        /// <summary>
        /// The non-standard items table (PdfReports2.SectionItemReport) rounds the contract amount,
        /// contract unit price times quantity, half away from zero: 11.5 x 0.09 is 1.035 and shows
        /// 1.04, in a 单项工程 group or at the top level, and in the total.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ContractAmountRoundsTheHalfCentUp(bool inGroup)
        {
            string item = "<Item 非标准项名称=\"Fence\" 图纸编号=\"D1\" 项目特征及技术描述=\"Steel\" 计量单位=\"m\" 数量=\"0.09\" 综合单价=\"11.5\" 合价=\"5\" 合同综合单价=\"11.5\" />";
            string xml = "<root><NonStandard>" + (inGroup ? "<单项工程>" + item + "</单项工程>" : item) + "</NonStandard></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.SectionItemReport.WriteFbfx(pdf, cache));
            Assert.Contains("1FenceD1Steelm0.0911.505.001.04", text);
            Assert.Contains("合计5.001.04", text);
        }

        /// <summary>
        /// The provisional-sum and estimate tables (PdfReports3.ConditionalSummaryWriter,
        /// FiveColumnSummaryWriter) put each item's unit under the unit header and its amount, and
        /// the total, under the amount header.
        /// </summary>
        [Theory]
        [InlineData("PdfReports3.ConditionalSummaryWriter")]
        [InlineData("PdfReports3.FiveColumnSummaryWriter")]
        public void ProvisionalAmountSitsUnderTheAmountHeader(string writer)
        {
            string xml = "<QDWesternCost><DBGF><QTXM>" +
                         "<item ItemName=\"暂列金额\"><item ItemOrder=\"1\" ItemName=\"Contingency\" ItemUnit=\"0\" BUDGET=\"1234.5\" Note=\"Reserve\" /></item>" +
                         "<item ItemName=\"暂估价\"><item ItemOrder=\"1\" ItemName=\"Contingency\" ItemUnit=\"0\" BUDGET=\"1234.5\" Note=\"Reserve\" /></item>" +
                         "</QTXM></DBGF></QDWesternCost>";
            byte[] pdfBytes = ReportPdf.Write(xml, (pdf, cache) => ReportPdf.RunWriter(writer, "WriteQtxm", pdf, cache), addChapter: true);
            Assert.Contains("1Contingency01234.50Reserve", ReportPdf.Text(pdfBytes));
            List<KeyValuePair<string, double>> words = ReportPdf.Words(pdfBytes);
            KeyValuePair<string, double> header = words.First(w => w.Key.StartsWith("暂列金额"));
            KeyValuePair<string, double> note = words.First(w => w.Key == "Reserve");
            List<double> amounts = words.Where(w => w.Key == "1234.50").Select(w => w.Value).ToList();
            // The row's amount and the total: both right-aligned in the fourth column, between its
            // centred header and the remark column.
            Assert.Equal(2, amounts.Count);
            Assert.All(amounts, x => Assert.InRange(x, header.Value, note.Value));
        }
    }
}
