using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The bid-price cover (Reports.tCover_xml), the measure-item price analysis
    /// (Reports2.ProjectItemSection) and the Jiangsu measure list (Reports.XmlPdfReportWriter) of
    /// 104, each written from a made bid XML and read back with PdfPig: every value stands in its
    /// own place.
    /// </summary>
    [Collection("iTextSharp")]
    public class CoverAndMeasureItemReportTests
    {
        /// <summary>The cover's note on the submission register follows the date line instead of overlapping it.</summary>
        [Fact]
        public void CoverNoteFollowsTheDateLine()
        {
            string xml = "<flow><dataitem><E表_1_投标人工程量单价汇总 attr_GCMC=\"Project X\">" +
                         "<A5_10_总报价 attr_BJZJ=\"12.5\" attr_TBDW=\"Bidder\" attr_BJSJ=\"P-01\" attr_GQ=\"2024-05-06\" attr_LXR=\"Li\" />" +
                         "</E表_1_投标人工程量单价汇总></dataitem></flow>";
            List<KeyValuePair<string, double>> words = ReportPdf.Words(ReportPdf.Write(xml, (pdf, cache) => Reports.tCover_xml.WriteCover(pdf, cache)));
            Assert.True(ReportPdf.Left(words, "（详见") > ReportPdf.Left(words, "投标时间") + 100);
        }

        /// <summary>
        /// A measure-item row with no price child and one with two still fill their nine columns,
        /// so each remark stands under the remark heading.
        /// </summary>
        [Fact]
        public void MeasureItemRowsKeepNineColumns()
        {
            string xml = "<data><con id=\"措施项目综合单价分析\"><qdr QDMX_BH=\"G1\" QDMX_NAME=\"Group\">" +
                         "<tr QDMX_STATUS=\"1\" QDMX_BH=\"A1\" QDMX_NAME=\"NoPrice\" 备注=\"RemarkA\" />" +
                         "<tr QDMX_STATUS=\"1\" QDMX_BH=\"A2\" QDMX_NAME=\"TwoPrices\" 备注=\"RemarkB\">" +
                         "<tr QDMX_ZJFX=\"Desc1\" QDMX_ZHDJ=\"3.5\" /><tr QDMX_ZJFX=\"Desc2\" QDMX_ZHDJ=\"4.5\" /></tr>" +
                         "</qdr></con></data>";
            List<KeyValuePair<string, double>> words = ReportPdf.Words(ReportPdf.Write(xml, (pdf, cache) => Reports2.ProjectItemSection.WriteCsxm1(pdf, cache), addChapter: true));
            double lastHeading = ReportPdf.Left(words, "最高");
            Assert.True(ReportPdf.Left(words, "RemarkA") > lastHeading);
            Assert.True(ReportPdf.Left(words, "RemarkB") > lastHeading);
        }

        /// <summary>A measure sub-item shows its name under the item-name heading and its unit under the unit heading.</summary>
        [Fact]
        public void MeasureSubItemShowsNameAndUnit()
        {
            string xml = "<ROOT><std_temp><QDTemplate><Bill><Project><SingleObject><Bill_Q>" +
                         "<BillItem BelongSection=\"S1\" BQTypeOfWorkName=\"Works\" USize=\"item\" SBQTaxProfit=\"5\">" +
                         "<QdItem BQCode=\"010101\" BQTypeOfWorkName=\"Dig\" USize=\"m3\" BelongSection=\"S1\" BQPrjQuantity=\"2\" SBQTaxProfit=\"5\" />" +
                         "</BillItem></Bill_Q></SingleObject></Project></Bill></QDTemplate></std_temp></ROOT>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => Reports.XmlPdfReportWriter.WriteCsxm2JS(pdf, cache), addChapter: true));
            Assert.Contains("1010101Digm3", text);
        }
    }
}
