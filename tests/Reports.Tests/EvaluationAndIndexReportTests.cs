using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Index, budget and measure tables of 104 written from a made bid XML and read back with
    /// PdfPig, and the page extraction of the PDF tools.
    /// </summary>
    [Collection("iTextSharp")]
    public class EvaluationAndIndexReportTests
    {
        private static List<KeyValuePair<string, double>> Words(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Words(ReportPdf.Write(bidXml, write, addChapter: true));
        }

        /// <summary>
        /// The budget table (Reporting.Cost.BudgetReportWriter): a priced section inside a nested
        /// row group is written once.
        /// </summary>
        [Fact]
        public void NestedRowGroupSectionIsWrittenOnce()
        {
            string xml = "<root><rptydlist01_1grid1Grid /><rowgroup><rowgroup>" +
                         "<nvlabodytprule1 templateno=\"Jzgcdj12\" NAME=\"SecX\" CODE=\"C7\" fbxjje=\"11\" XJ=\"123.45\"><rule_fbxjje /></nvlabodytprule1>" +
                         "</rowgroup></rowgroup></root>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => global::Reporting.Cost.BudgetReportWriter.WriteBudgetReport(pdf, cache), addChapter: true));
            Assert.Single(Regex.Matches(text, "SecX"));
            Assert.Single(Regex.Matches(text, "123.45"));
        }

        /// <summary>
        /// The measures table (Reporting.Pdf.CostSummaryWriter): a measure's unit and amount stand
        /// under the unit and amount headings.
        /// </summary>
        [Fact]
        public void MeasureUnitAndAmountSitUnderTheirHeadings()
        {
            string xml = "<QD_GCLQD_INFO><Item ORDERNUM=\"1\" PROJANAME=\"Scaffold\" UNIT=\"UQ\" AMOUNT=\"12.5\" /></QD_GCLQD_INFO>";
            List<KeyValuePair<string, double>> words = Words(xml, (pdf, cache) => global::Reporting.Pdf.CostSummaryWriter.WriteCsxm1(pdf, cache));
            double unit = ReportPdf.Left(words, "UQ");
            Assert.True(unit >= ReportPdf.Left(words, "单位") - 20 && unit < ReportPdf.Left(words, "金额"), "the unit is not under its heading");
            Assert.True(ReportPdf.Left(words, "12.5") > ReportPdf.Left(words, "金额") - 40, "the amount is not under its heading");
        }

        /// <summary>
        /// The item tree table (Reporting.Pdf.ItemTreeReport): a detail row's unit stands under the
        /// unit heading, left of the quantity heading.
        /// </summary>
        [Fact]
        public void ItemTreeUnitSitsUnderItsHeading()
        {
            string xml = "<文档><单位工程><分部分项工程量清单><分部工程>" +
                         "<清单项目 编码=\"AB01\" 名称=\"Pipe\" 规格型号=\"DN50\" 特征描述=\"Steel\" 单位=\"UQ\" 工程量汇总=\"12\" 暂估价=\"345\" 备注=\"R9\" />" +
                         "</分部工程></分部分项工程量清单></单位工程></文档>";
            List<KeyValuePair<string, double>> words = Words(xml, (pdf, cache) => global::Reporting.Pdf.ItemTreeReport.WriteFbfx(pdf, cache));
            double unit = ReportPdf.Left(words, "UQ");
            Assert.True(unit > ReportPdf.Left(words, "项目特征") && unit < ReportPdf.Left(words, "工程数"), "the unit is not under its heading");
        }

        /// <summary>
        /// The measure fee table (PdfReports3.tFbr_New): an item's amount stands in the amount
        /// column, left of the next heading.
        /// </summary>
        [Fact]
        public void MeasureFeeAmountSitsUnderAmountHeading()
        {
            string xml = "<content><clfbjx><body><cshgcs><xmqd>" +
                         "<clbfzcscAndAQFjdy no=\"N1\" name=\"Fence\" col3=\"C3X\" je=\"456.78\" col5=\"9\" col6=\"C6\" col7=\"C7\" col8=\"C8\" />" +
                         "</xmqd></cshgcs></body></clfbjx></content>";
            List<KeyValuePair<string, double>> words = Words(xml, (pdf, cache) => global::PdfReports3.tFbr_New.WriteFbrCl(pdf, cache));
            Assert.True(ReportPdf.Left(words, "456.78") < ReportPdf.Left(words, "限价项目"), "the amount is not in the amount column");
            Assert.True(ReportPdf.Left(words, "C3X") > ReportPdf.Left(words, "金额"), "col3 is not right of the amount column");
        }

        /// <summary>
        /// The unsuccessful-supplier chapter (Reporting.Pdf.DrawingIndexWriter) prints the unit's
        /// name after the name label and its number after the number label.
        /// </summary>
        [Fact]
        public void SupplierChapterLabelsNameAndNumber()
        {
            string text = ReportPdf.Text(ReportPdf.Write("<BiaoWWTemp />", (pdf, cache) => global::Reporting.Pdf.DrawingIndexWriter.WriteJrg(pdf, cache),
                addChapter: true, unitName: "UnitA", unitNumber: "N-77"));
            Assert.Contains("项目名称：UnitA", text);
            Assert.Contains("项目编号：N-77", text);
        }

        /// <summary>
        /// Page extraction (PdfTools.PdfPageTools.ExtractPdfPages) of a PDF with bookmarks writes
        /// the new PDF with the kept page and its bookmark.
        /// </summary>
        [Fact]
        public void PageExtractionKeepsBookmarkedPage()
        {
            byte[] source = ReportPdf.Write("<root />", (pdf, cache) =>
            {
                iTextSharp.text.Section section = pdf.CreateSection("S1", 1, cache.chap);
                pdf.AddInSection(pdf.CreateParagraph(0, "Page9"), section);
            }, addChapter: true);
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string oldPdf = Path.Combine(dir, "old.pdf");
                string newPdf = Path.Combine(dir, "new.pdf");
                File.WriteAllBytes(oldPdf, source);
                ReportPdf.RunStatic("PdfTools.PdfPageTools", "ExtractPdfPages", oldPdf, newPdf, Path.Combine(dir, "bm.xml"), new List<int> { 1 });
                string[] pages = ReportPdf.Pages(File.ReadAllBytes(newPdf));
                Assert.True(pages.Length >= 1);
                Assert.Contains("Page9", pages[0]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
