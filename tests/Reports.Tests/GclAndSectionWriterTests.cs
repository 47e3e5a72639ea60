using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Item, bill and fee tables of PdfReports2, each written from a made bid XML as the drivers
    /// drive a section writer (cache.chap set, the writer called, the chapter added), and read back
    /// with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class GclAndSectionWriterTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true));
        }

        // Two main questions, each followed by sub-items (wtlb 3); only main rows carry into the total.
        private const string QuestionXml = "<tbbjb><other>" +
            "<wt wtlb=\"1\" Content=\"MainA\" xrts=\"1.5\" /><wt wtlb=\"3\" Content=\"SubA1\" xrts=\"0.5\" />" +
            "<wt wtlb=\"3\" Content=\"SubA2\" xrts=\"0.5\" /><wt wtlb=\"1\" Content=\"MainB\" xrts=\"2.25\" />" +
            "<wt wtlb=\"3\" Content=\"SubB1\" xrts=\"0.5\" /></other></tbbjb>";

        /// <summary>
        /// The question list (ItemListReportWriter) numbers sub-items under their own main row:
        /// the first sub-item of the second main row is 2.1, not 2.3.
        /// </summary>
        [Fact]
        public void QuestionSubItemsRestartUnderEachMainRow()
        {
            string text = WritePdf(QuestionXml, (pdf, cache) => PdfReports2.ItemListReportWriter.WriteQtxm(pdf, cache, "1"));
            Assert.Contains("1.2SubA20.50", text);
            Assert.Contains("2.1SubB10.50", text);
        }

        /// <summary>The question list's total row shows the sum of the main rows' counts (1.5 + 2.25).</summary>
        [Fact]
        public void QuestionTotalRowShowsTheSum()
        {
            string text = WritePdf(QuestionXml, (pdf, cache) => PdfReports2.ItemListReportWriter.WriteQtxm(pdf, cache, "1"));
            Assert.Contains("3合计3.75", text);
        }

        /// <summary>
        /// The bill summary (PsqdWriter) lists a bill item found under Fb once, and the total is
        /// the sum of the listed items: 100.5 + 20 + 7.
        /// </summary>
        [Fact]
        public void BillItemUnderFbIsListedAndSummedOnce()
        {
            string xml = "<Root><Fb>" +
                         "<Gclqd Kglx=\"false\" Fbbm=\"F1\" Gcmc=\"Wall\" Tbhj=\"100.5\" />" +
                         "<Fbfx><Gclqd Kglx=\"false\" Fbbm=\"F2\" Gcmc=\"Roof\" Tbhj=\"20\" /></Fbfx>" +
                         "</Fb><Extra><Gclqd Kglx=\"false\" Gcbh=\"G3\" Gcmc=\"Gate\" Tbhj=\"7\" /></Extra></Root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.PsqdWriter.WritePsqd(pdf, cache, "1"));
            Assert.Equal(1, ReportPdf.Count(text, "Wall"));
            Assert.Equal(1, ReportPdf.Count(text, "Roof"));
            Assert.Contains("3G3Gate", text);
            Assert.Contains("127.50", text);
        }

        // A category with one item whose nested items go two levels deep.
        private const string FeeXml = "<Root><Node Id=\"C1\" OrderName=\"CatOne\" />" +
            "<Node Id=\"I1\" ParentId=\"C1\" Del=\"0\" flag=\"1\" OrderName=\"ItemA\" Price=\"10\">" +
            "<Node Id=\"I2\" Del=\"0\" flag=\"1\" OrderName=\"ItemB\" Price=\"5\">" +
            "<Node Id=\"I3\" Del=\"0\" flag=\"1\" OrderName=\"ItemC\" Price=\"2\" /></Node></Node></Root>";

        /// <summary>
        /// The agency fee table (SectionWriter) prints an item nested two levels deep once, with
        /// the next number.
        /// </summary>
        [Fact]
        public void FeeItemNestedTwoLevelsIsPrintedOnce()
        {
            string text = WritePdf(FeeXml, (pdf, cache) => PdfReports2.SectionWriter.WriteZlje(pdf, cache, false));
            Assert.Equal(1, ReportPdf.Count(text, "ItemC"));
            Assert.Contains("3ItemC", text);
        }

        /// <summary>The agency fee total adds the nested items it prints: 10 + 5 + 2.</summary>
        [Fact]
        public void FeeTotalIncludesNestedItems()
        {
            string text = WritePdf(FeeXml, (pdf, cache) => PdfReports2.SectionWriter.WriteZlje(pdf, cache, false));
            Assert.Contains("合计：17.00", text);
        }

        /// <summary>
        /// The full-price chapter (ReportSectionWriter) with a measure node selects the priced
        /// items of that measure's lot and writes them instead of failing.
        /// </summary>
        [Fact]
        public void FullPriceChapterWritesMeasureItems()
        {
            string xml = "<标段信息表><标段 id=\"B1\"><措施项目 标段唯一编号=\"B1\" />" +
                         "<清单项组价 mc=\"Outer\"><清单项组价 编码=\"M77\" mc=\"Fence\" 单位=\"m\" 工程量=\"3\" /></清单项组价>" +
                         "</标段></标段信息表>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.ReportSectionWriter.WriteSectionOne(pdf, cache));
            Assert.Contains("1M77Fence", text);
            Assert.Contains("m3.00", text);
        }

        /// <summary>
        /// The equipment list (GclReportWriter) reads the items inside a CheckType2 wrapper of the
        /// second group and numbers them on from the first group.
        /// </summary>
        [Fact]
        public void SecondGroupWrapperItemsAreListed()
        {
            string xml = "<设备供货一览表><CheckType1S><CheckType1><I DWCZMC=\"Pump\" SL=\"2\" DJ=\"10\" /></CheckType1></CheckType1S>" +
                         "<CheckType2s><CheckType2><I DWCZMC=\"Valve\" SL=\"3\" DJ=\"4\" /></CheckType2></CheckType2s></设备供货一览表>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.GclReportWriter.WriteGclQd1(pdf, cache));
            Assert.Contains("1Pump", text);
            Assert.Contains("2Valve", text);
            Assert.Contains("3.004.00", text);
        }

        /// <summary>
        /// The social-insurance table (RiskReportSectionWriter): in the actual-amount block each
        /// base row keeps its seven values on one line, left to right, so no value spills into the
        /// next row.
        /// </summary>
        [Fact]
        public void ActualAmountRowKeepsItsValuesOnOneLine()
        {
            string[] names = { "xsjcf", "ylbxf", "dj_ylbxf", "yilbxf", "sybxf", "gsbxf", "syubxf", "mbzxjs" };
            string fields = string.Concat(names.Select((n, i) => "<" + n + " base=\"" + (40 + i) + "\" rate=\"" + (50 + i) + "\" amount=\"" + (60 + i) + "\" />"));
            string xml = "<Details><Sheets><aqwmsgffys /><sjjequ><Fields>" + fields + "</Fields></sjjequ></Sheets></Details>";
            List<KeyValuePair<string, double>> words = ReportPdf.Words(ReportPdf.Write(xml, (pdf, cache) => PdfReports2.RiskReportSectionWriter.WriteReportSection(pdf, cache), addChapter: true));
            for (int row = 40; row <= 60; row += 10)
            {
                // ylbxf (index 1) to mbzxjs (index 7) of this row; a value that spilled into the
                // next row would start again at its left.
                List<double> lefts = Enumerable.Range(1, 7).Select(i => words.Single(w => w.Key == (row + i) + ".00").Value).ToList();
                for (int i = 1; i < lefts.Count; i++)
                    Assert.True(lefts[i] > lefts[i - 1]);
            }
        }
    }
}
