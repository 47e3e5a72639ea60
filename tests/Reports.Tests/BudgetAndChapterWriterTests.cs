using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Budget, chapter and cover writers of 104 (PdfReports2), each written from a made bid XML
    /// as the ElvaLio drivers drive a section writer, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class BudgetAndChapterWriterTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true, unitNumber: ""));
        }

        /// <summary>
        /// The cost summary (CostSummaryReport) ends with a totals row of all twelve columns, the
        /// three computed totals under the last three columns.
        /// </summary>
        [Fact]
        public void CostSummaryTotalsRowIsPrinted()
        {
            PdfReports2.CostSummaryReport.JafAll = 0;
            PdfReports2.CostSummaryReport.Xxse = 0;
            PdfReports2.CostSummaryReport.TotalThirdAmount = 0;
            string xml = "<预算书><项目><项目><单位工程 />" +
                         "<子单位工程 sourceid=\"1\" BH=\"1\" MC=\"Hall\" GCL=\"2\">" +
                         "<措施项目管理计税工程费 BH=\"1.1\" MC=\"Wall\" GCL=\"2\" JE=\"3\" JAF=\"4\" ZEXC=\"5\" />" +
                         "</子单位工程></项目></项目></预算书>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.CostSummaryReport.WriteCostSummary(pdf, cache));
            Assert.Contains("合计6.008.0010.00", text);
        }

        /// <summary>
        /// Appendix 4 (BudgetSummaryWriter) shows the stored other fee, and adds it to the total,
        /// also when the document has no detail records.
        /// </summary>
        [Fact]
        public void BudgetOtherFeeShownWithoutRecords()
        {
            string xml = "<root><zCbrJgzsTemp 其他费用=\"12.5\" /></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.BudgetSummaryWriter.WriteCbrJgzs(pdf, cache));
            Assert.Contains("其他费用12.50合计12.50", text);
        }

        /// <summary>
        /// The investment estimate (ChapterReportWriter) puts the remark last and no other
        /// attribute in the row; the total stands under the estimate column, left of the building
        /// cost column.
        /// </summary>
        [Fact]
        public void ChapterEstimateRemarkLastAndTotalUnderEstimate()
        {
            string xml = "<root><item 编号=\"Y1.1\" 名称=\"Hall\" 备注=\"Note\" 原型文件路径=\"Path\" /></root>";
            byte[] pdf = ReportPdf.Write(xml, (p, cache) => PdfReports2.ChapterReportWriter.WriteChapter(p, cache, "建筑安装"), addChapter: true, unitNumber: "");
            Assert.Contains("Y1.1HallNote合计0.00", ReportPdf.Text(pdf));
            List<KeyValuePair<string, double>> words = ReportPdf.Words(pdf);
            Assert.True(words.First(w => w.Key == "0.00").Value < words.First(w => w.Key == "建筑工程费").Value);
        }

        /// <summary>
        /// The preliminary review (CsxmReportWriter) sums the submitted and reduction nodes nested
        /// under the usual root.
        /// </summary>
        [Fact]
        public void ReviewTotalsReadNestedNodes()
        {
            string xml = "<root><list><CSXMZS XMMC=\"100.5\" /></list><list><CSXMLY XMMC=\"-20\" /></list></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.CsxmReportWriter.WriteCsxm(pdf, cache));
            Assert.Contains("送审金额100.50", text);
            Assert.Contains("审减金额-20.00", text);
            Assert.Contains("审定金额80.50", text);
        }

        /// <summary>
        /// The bill detail (DwgcReport.WriteDWGCNew) lists the sub-items of a single-item row
        /// under it, numbered from the row's label.
        /// </summary>
        [Fact]
        public void BillRowListsItsSubItems()
        {
            string xml = "<root><Children><TemplateXmlInfo>" +
                         "<Children Name=\"ZTBFBFX_DXDE\" FieldName=\"0\" FieldValue=\"A\" FieldCode=\"Works\" FieldPrice=\"100\" FieldQTPrice=\"90\">" +
                         "<Children Name=\"ZTBFBFX_DXDE_XMB\" FieldCode=\"Pile\" FieldPrice=\"40\" FieldQTPrice=\"30\" />" +
                         "</Children></TemplateXmlInfo></Children></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.DwgcReport.WriteDWGCNew(pdf, cache));
            Assert.Contains("AWorks100.0090.00A-1Pile40.0030.00", text);
        }

        /// <summary>
        /// The general-contract service fee table (DetailListReportWriter) shows the total quantity
        /// under its header, then the self-supplied quantity.
        /// </summary>
        [Fact]
        public void ServiceFeeShowsTotalQuantity()
        {
            string xml = "<工程信息文件><其它信息><数据项目>" +
                         "<总承包服务费 标项号=\"1\" 预算控制项目=\"Fence\" 总工程量=\"25\" 自带材料工程量=\"7\" />" +
                         "</数据项目></其它信息></工程信息文件>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports2.DetailListReportWriter.WriteDetailList(pdf, cache));
            Assert.Contains("1Fence25.007", text);
        }

        /// <summary>
        /// The evaluation cover (Cover1_10) draws the start time after its label, the end time after
        /// its label, and the responsible person below them.
        /// </summary>
        [Fact]
        public void EvaluationCoverTimesAndPersonInPlace()
        {
            string xml = "<root><row CODENAME=\"Bid7\" BCJZFZKSSJ=\"0800\" BCJZFZJSSJ=\"1700\" JZFZRNAME=\"Lee\" /></root>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => PdfReports2.Cover1_10.WriteCover(pdf, cache)));
            Assert.Contains("开评标开始时间：0800开评标结束时间：1700Lee", text);
        }
    }
}
