using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Unit-price, item, measured-quantity and bid-record tables of 104, each written from a made
    /// bid XML as the ElvaLio drivers drive a section writer, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class UnitPriceAndItemReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = true)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: addChapter, unitNumber: ""));
        }

        /// <summary>
        /// The review-result table (Reports.Gcdj.UnitPriceReportWriter) of a list with rows writes
        /// the list's chapter line and its rows.
        /// </summary>
        [Fact]
        public void UnitPriceListWithRowsIsWritten()
        {
            string xml = "<清单报价><Qdfb><Qd 名称=\"L1\" 序号=\"1\" 说明=\"S\">" +
                         "<Row 章无表=\"1\" 序号=\"7\" 名称=\"Earthworks\" 金额=\"1234.5\" /></Qd></Qdfb>" +
                         "<Jyfbdjb><Fbb /></Jyfbdjb></清单报价>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Gcdj.UnitPriceReportWriter.WriteReport(pdf, cache));
            Assert.Contains("7Earthworks", text);
            Assert.Contains("1234.50", text);
        }

        /// <summary>
        /// The bill pricing table (Reports.ItemReportWriter) lists the line items of a GCLB node
        /// under GCXMLB, and the unit total sums their amounts.
        /// </summary>
        [Fact]
        public void BillPricingTableListsLineItemsOfGroupedUnits()
        {
            string xml = "<XMLX><GCWZB><GLGX><R BH=\"Z\" XMFL=\"1\" XMBH=\"\" PARENTXM=\"\" XMMC=\"\" CLF=\"\" /></GLGX></GCWZB>" +
                         "<GCXMLB><GCLB DWBH=\"U1\" XMBH=\"P1\" XMMC=\"S1\" GCL=\"1\" HJ=\"99\" SJ=\"9\">" +
                         "<GCLLBS><L DWBH=\"D9\" XMBH=\"Item-77\" XMMC=\"Pipe\" GCL=\"2\" SGFBF=\"10.5\" /></GCLLBS>" +
                         "</GCLB></GCXMLB><XMKJB /></XMLX>";
            string text = WritePdf(xml, (pdf, cache) => Reports.ItemReportWriter.WriteGclZhdj(pdf, cache), addChapter: false);
            Assert.Contains("Item-77", text);
            // SGFBF 10.5 times GCL 2 is the row's amount and the unit total.
            Assert.Contains("21.00", text);
        }

        private const string MeasuredXml =
            "<xmlroot><data>" +
            "<分部工程 数据类型_分部工程=\"_单项工程\" 分部工程ID=\"T1\" 施测部位名称2_3_3=\"Top\" 计量单位2_3_3=\"set\">" +
            "<分部工程 数据类型_分部工程=\"3\" 分部工程ID=\"L1\" 施测部位名称2_3_3=\"Leaf\" 计量单位2_3_3=\"m3\" 设计图纸量2_3_3=\"12.5\">" +
            "<位置出入记录_分部工程 分部工程ID=\"T1\" 位置监理审批量=\"3\" 位置承包方当期累计已完工程量=\"7.25\" 位置发包方核实工程量=\"4\" />" +
            "</分部工程></分部工程></data></xmlroot>";

        /// <summary>
        /// The measured-quantities summary (Reports.Gclqd.GclqdDetailSection) expands a top-level
        /// node whose data type is the single-works value into its leaf rows.
        /// </summary>
        [Fact]
        public void MeasuredSummaryExpandsSingleWorksNodes()
        {
            string text = WritePdf(MeasuredXml, (pdf, cache) => Reports.Gclqd.GclqdDetailSection.WriteGclqd1(pdf, cache));
            Assert.Contains("1Leafm3", text);
            Assert.Contains("12.50", text);
        }

        /// <summary>
        /// In the same summary a location record's row shows the record's own contractor quantity.
        /// </summary>
        [Fact]
        public void MeasuredSummaryLocationRowShowsRecordQuantities()
        {
            string text = WritePdf(MeasuredXml, (pdf, cache) => Reports.Gclqd.GclqdDetailSection.WriteGclqd1(pdf, cache));
            Assert.Contains("2Topset3.007.254.00", text);
        }

        /// <summary>
        /// The measured-quantities list (Reports.Gclqd.GclqdSectionOne) numbers each row and puts the
        /// location name and unit under their own headers.
        /// </summary>
        [Fact]
        public void MeasuredListRowsAreNumbered()
        {
            string xml = "<xmlroot><data>" +
                         "<详图信息 施测部位名称4_4_3=\"Pier2\" 计量单位2_3_3=\"m3\" 设计图纸量4_4_3=\"9\" />" +
                         "<详图信息 施测部位名称4_4_3=\"Pier3\" 计量单位2_3_3=\"t\" 设计图纸量4_4_3=\"4\" />" +
                         "</data></xmlroot>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Gclqd.GclqdSectionOne.WriteGclqd1(pdf, cache));
            Assert.Contains("1Pier2m39.00", text);
            Assert.Contains("2Pier3t4.00", text);
        }

        /// <summary>
        /// The provisional-materials table (Reports.Gclqd.ItemListReport) shows quantity times unit
        /// price in the total-price column.
        /// </summary>
        [Fact]
        public void ProvisionalMaterialTotalIsQuantityTimesPrice()
        {
            string xml = "<Gczj><工程清单><分部><List><Item IsShiyong=\"是\"><List>" +
                         "<Item qdfl=\"暂估材料\" 分类=\"材料\" Guige=\"Steel\" Unit=\"t\" Quantity=\"3\" Price=\"12.5\" zgjhj=\"5\" />" +
                         "</List></Item></List></分部></工程清单></Gczj>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Gclqd.ItemListReport.WriteClzg(pdf, cache));
            Assert.Contains("1Steelt3.0037.505.00", text);
        }

        private const string BidRecordXml =
            "<root><BidderRecord BidderGUID=\"B1\" IsRecommend=\"1\" BidStatus=\"OK\" Description=\"D\">" +
            "<OneBiddersEntity BidderGUID=\"M1\" tjje=\"2.5\" /><OneBiddersEntity BidderGUID=\"M2\" tjje=\"88.5\" />" +
            "</BidderRecord><SuccinctSuggestion><OneBidderDescription TempLength=\"Lot1\" Bz=\"\">" +
            "<OneBiddersEntity BidderGUID=\"B1\" /></OneBidderDescription></SuccinctSuggestion></root>";

        /// <summary>The bid record table (Reports.Pdf.ChapterWriter) for <see cref="BidRecordXml"/>, entity M1 typed "商务分" in <paramref name="m1Unit"/>, M2 "总分".</summary>
        private static string WriteBidRecord(string m1Unit)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<m><X Data=\"" + m1Unit + "\" TempLength=\"商务分\" /><X Data=\"\" TempLength=\"总分\" /></m>");
            Dictionary<string, XmlNode> mx = new Dictionary<string, XmlNode>
            {
                { "M1", doc.DocumentElement.ChildNodes[0] },
                { "M2", doc.DocumentElement.ChildNodes[1] }
            };
            return WritePdf(BidRecordXml, (pdf, cache) => Reports.Pdf.ChapterWriter.WritePbzc(pdf, cache, mx));
        }

        /// <summary>An amount in ten-thousands of yuan (万元) is summed as yuan: 2.5 gives 25000.</summary>
        [Fact]
        public void BidRecordScalesTenThousandYuanAmounts()
        {
            Assert.Contains("1Lot125000.00", WriteBidRecord("万元"));
        }

        /// <summary>The total-score entity fills the total column.</summary>
        [Fact]
        public void BidRecordSumsTotalScore()
        {
            Assert.Contains("2.500.000.000.0088.50D", WriteBidRecord(""));
        }
    }
}
