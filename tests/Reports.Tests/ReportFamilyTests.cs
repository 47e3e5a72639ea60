using System;
using System.Text;
using System.Xml;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// One PDF per report family (cover, summary, progress report), each written by a 104 writer
    /// from a made bid XML as the ElvaLio drivers drive them, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ReportFamilyTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (a section writer fills cache.chap, which the driver then adds) and gives the text of each page.</summary>
        private static string[] WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Pages(ReportPdf.Write(bidXml, write, worksName: "Works 1"));
        }

        /// <summary>
        /// The budget cover (Reports.Covers.BDCover_New) prints the approved total and, under 大写,
        /// the same amount in capital numerals (PDFCommon.MoneyChange): 角/分 kept, 整 for whole
        /// yuan, 零 for skipped places, 负 for a negative total.
        /// </summary>
        [Theory]
        [InlineData("1234.5", "壹仟贰佰叁拾肆元伍角")]
        [InlineData("10001", "壹万零壹元整")]
        [InlineData("1.05", "壹元零伍分")]
        [InlineData("-5", "负伍元整")]
        public void CoverPrintsTheTotalInCapitalNumerals(string total, string capital)
        {
            string xml = "<DataSet 标段名称=\"Lot7\" 项目编号=\"P-0042\" 项目经理=\"Wang\">" +
                         "<Data><E_dwgc><E36 总金额=\"" + total + "\" /></E_dwgc></Data></DataSet>";
            string[] pages = WritePdf(xml, (pdf, cache) => global::Reports.Covers.BDCover_New.WriteCover(pdf, cache));
            string text = string.Join("\n", pages);
            Assert.Contains(capital, text);
            Assert.Contains("P-0042", text);
            Assert.Contains("Lot7", text);
        }

        /// <summary>
        /// The cost summary (TB.tJSCS1_New, 工程造价汇总表) over enough rows to span pages: each page
        /// carries its number and the page count (TableEvent1), amounts print with two decimals,
        /// and the total adds the processed-material amounts (JGCLFJE) of every row.
        /// </summary>
        [Fact]
        public void SummaryNumbersEveryPageAndTotalsTheRows()
        {
            StringBuilder rows = new StringBuilder();
            for (int i = 1; i <= 90; i++)
            {
                rows.Append("<Item CBGCFL12=\"" + i + "\" AA1=\"row" + i + "\" ZHJ=\"10\" CLF=\"2.5\" JGCLFJE=\"1.25\" />");
            }
            string xml = "<JSQD1><Content1Item><Content2Item AA1=\"Group\">" + rows + "</Content2Item></Content1Item></JSQD1>";
            string[] pages = WritePdf(xml, (pdf, cache) =>
            {
                TB.tJSCS1_New.WriteJscs1(pdf, cache);
                pdf.AddInChapter(cache.chap, true);
            });
            int n = pages.Length;
            Assert.True(n >= 2);
            Assert.Contains("页码：1/" + n, pages[0]);
            Assert.Contains("页码：" + n + "/" + n, pages[n - 1]);
            string text = string.Join("\n", pages);
            Assert.Contains("row90", text);
            Assert.Contains("2.50", text);
            Assert.Contains("合计112.50", text);
        }

        /// <summary>
        /// The cost summary of the progress report (App.Pdf.Sections.ProgressPaymentReport): one row
        /// per listed category, the investment in range written out in capital numerals, a blank
        /// amount read as 0, and the revised-estimate wording for an ordinary file type.
        /// </summary>
        [Fact]
        public void ProgressReportStatesTheInvestmentInCapitalNumerals()
        {
            string xml = "<Root>" +
                         "<第一层 分类=\"计范围内投资\" 费用名称=\"Building\" 计算金额=\"120.5\" 备注=\"note\" />" +
                         "<第一层 分类=\"计费范围内投资\" 费用名称=\"In range\" 计算金额=\"300\" />" +
                         "<第一层 分类=\"其中安全生产费\" 费用名称=\"Safety\" 计算金额=\"\" />" +
                         "</Root>";
            string[] pages = WritePdf(xml, (pdf, cache) =>
            {
                cache.TbrDFSS = "12万3亿4千";   // the tenderer's split figures, as the driver sets them
                App.Pdf.Sections.ProgressPaymentReport.WriteReport(pdf, cache, "ordinary");
                pdf.AddInChapter(cache.chap, true);
            });
            string text = string.Join("\n", pages);
            Assert.Contains("工程费用汇总表", text);
            Assert.Contains("Building", text);
            Assert.Contains("120.50", text);
            Assert.Contains("叁佰元整万元", text);
            Assert.Contains("其中安全生产费0.00", text);
            Assert.Contains("经修正概算核对", text);
            Assert.Contains("万元12万元万万元3万元亿万元4万元千", text);
        }

        /// <summary>
        /// The bid amount summary (App.Reporting.JrgReport): the group's subtotal row and the 汇总
        /// row carry the sum of the rows' amounts.
        /// </summary>
        [Fact]
        public void BidAmountSummaryTotalsTheRows()
        {
            string xml = "<Root><Resjrghzb><ITEM><DATA><投标报价><DATA>" +
                         "<ITEM 值1=\"1\" 值2=\"Unit\">" +
                         "<DATA 值1=\"1.1\" 值2=\"Part A\" 值4=\"100\" />" +
                         "<DATA 值1=\"1.2\" 值2=\"Part B\" 值4=\"50.5\" />" +
                         "</ITEM></DATA></投标报价></DATA></ITEM></Resjrghzb></Root>";
            string[] pages = WritePdf(xml, (pdf, cache) =>
            {
                App.Reporting.JrgReport.WriteJrg(pdf, cache);
                pdf.AddInChapter(cache.chap, true);
            });
            string text = string.Join("\n", pages);
            Assert.Contains("Unit小计150.50", text);
            Assert.Contains("汇总150.50", text);
        }

        /// <summary>
        /// The cost-change analysis (App.Pdf.Sections.DivisionItemsReport) is written when the
        /// preparation date is left blank: its parts print empty.
        /// </summary>
        [Fact]
        public void CostChangeAnalysisTakesABlankPreparationDate()
        {
            string xml = "<data><单位工程 类别=\"单项工程\" 专业=\"0\">" +
                         "<分部分项 专业=\"1\" 项目编码=\"010101\" 项目名称=\"Earthwork\" 预算合计金额=\"12\" />" +
                         "</单位工程></data>";
            string[] pages = WritePdf(xml, (pdf, cache) =>
            {
                cache.strTBDW = "Builder";
                cache.TbrDFSS = "";
                App.Pdf.Sections.DivisionItemsReport.WriteFbfx(pdf, cache, "预算");
                pdf.AddInChapter(cache.chap, true);
            });
            string text = string.Join("\n", pages);
            Assert.Contains("Earthwork", text);
            Assert.Contains("编制日期", text);
        }

        /// <summary>
        /// The equipment list (App.Reports.SbqdReportWriter) prices each row as quantity (SL) times
        /// unit price (DJ).
        /// </summary>
        [Fact]
        public void EquipmentListPricesQuantityTimesUnitPrice()
        {
            string xml = "<Params><QDInfo><SBQD><Table1>" +
                         "<Row SBMC=\"Pump\" SL=\"4\" DJ=\"2.5\" YT=\"7\" />" +
                         "</Table1></SBQD></QDInfo></Params>";
            string[] pages = WritePdf(xml, (pdf, cache) =>
            {
                App.Reports.SbqdReportWriter.WriteSbqd(pdf, cache);
                pdf.AddInChapter(cache.chap, true);
            });
            string text = string.Join("\n", pages);
            Assert.Contains("Pump", text);
            Assert.Contains("10.00", text);
        }

        /// <summary>
        /// The project cost summary (App.Reports2.DrawingReportWriter): each group's closing row
        /// adds up its children's 费率, and the grand total row adds up the groups.
        /// </summary>
        [Fact]
        public void CostSummaryTotalsEachGroupAndTheWhole()
        {
            string xml = "<标段信息><单项工程列表><单项工程 type=\"yj\">" +
                         "<G type=\"P\" xh=\"1\" mc=\"Group\">" +
                         "<I xh=\"1.1\" 费用名称=\"a\" 单位=\"项\" 费率=\"10\" />" +
                         "<I xh=\"1.2\" 费用名称=\"b\" 单位=\"项\" 费率=\"5.5\" />" +
                         "</G></单项工程></单项工程列表></标段信息>";
            string[] pages = WritePdf(xml, (pdf, cache) =>
            {
                App.Reports2.DrawingReportWriter.WriteJrg(pdf, cache);
                pdf.AddInChapter(cache.chap, true);
            });
            string text = string.Join("\n", pages);
            Assert.Contains("合计15.50", text);
            Assert.Contains("总计15.50", text);
        }

        /// <summary>
        /// The bid document cover (BD.BDCover1_20DE) for a bidder whose FirstName is a company
        /// name is written, with that name as the bidding unit.
        /// </summary>
        [Fact]
        public void CoverTakesACompanyNameAsTheBiddingUnit()
        {
            string xml = "<Root><TBProject Name=\"Lot7\" /><TBItem FirstName=\"AcmeBuild\" TZR=\"Wang\" /></Root>";
            string[] pages = WritePdf(xml, (pdf, cache) => BD.BDCover1_20DE.WriteCover(pdf, cache));
            string text = string.Join("\n", pages);
            Assert.Contains("AcmeBuild", text);
            Assert.Contains("Lot7", text);
        }

        /// <summary>
        /// The section summary of the bill check (App.Reports2.SummaryReportWriter.WriteDxhz) over
        /// two sections: each row shows its own section's bid price, and the total adds both.
        /// </summary>
        [Fact]
        public void SectionSummaryShowsEachSectionsOwnPrice()
        {
            string section = "<BDs bdmc=\"{0}\"><BiaoduanTbl><V valuename=\"qtjssj\" value=\"{1}\" /></BiaoduanTbl><TbXianXiang /><Fgs /></BDs>";
            string xml = "<QDPrintXml><XMHZ>" + string.Format(section, "S1", "100") + string.Format(section, "S2", "200") + "</XMHZ></QDPrintXml>";
            string[] pages = WritePdf(xml, (pdf, cache) => App.Reports2.SummaryReportWriter.WriteDxhz(pdf, cache));
            string text = string.Join("\n", pages);
            Assert.Contains("S1100.00", text);
            Assert.Contains("S2200.00", text);
            Assert.Contains("原投标价总计（万元）300.00", text);
        }
    }
}
