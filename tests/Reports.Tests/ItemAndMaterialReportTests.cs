using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Item and material tables of 104 (PdfReports), each written from a made bid XML as the ElvaLio
    /// drivers drive a section writer, read back with PdfPig: the rows are there, and each value
    /// stands in the column of its heading.
    /// </summary>
    [Collection("iTextSharp")]
    public class ItemAndMaterialReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (a section writer fills cache.chap, which the driver then adds) and gives the words of every page with their left edge.</summary>
        private static List<KeyValuePair<string, double>> WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Words(ReportPdf.Write(bidXml, write, addChapter: true));
        }

        /// <summary>
        /// The provisional-sums table (GclReport) lists each GclGr group of the GclHz/GclGroup node
        /// with its items under it.
        /// </summary>
        [Fact]
        public void ProvisionalSumsListTheGroupsAndTheirItems()
        {
            string xml = "<root><GclHz><GclGroup>" +
                         "<GclGr 序号=\"1\" 工程名称=\"GroupOne\" 汇总.控制价=\"300\">" +
                         "<GclItem 工程项目名称=\"ItemA\" 工程名称=\"NameA\" 工作内容=\"WorkA\" 控制价=\"100\" 汇总.控制价=\"120\" />" +
                         "</GclGr></GclGroup></GclHz></root>";
            string text = string.Join(" ", WritePdf(xml, (pdf, cache) => global::PdfReports.GclReport.WriteGclReport(pdf, cache)).Select(w => w.Key));
            Assert.Contains("GroupOne", text);
            Assert.Contains("300.00", text);
            Assert.Contains("ItemA", text);
            Assert.Contains("WorkA", text);
            Assert.Contains("120.00", text);
        }

        /// <summary>
        /// The safety-measure cost table (ItemListReport.WriteClzg): its header fills the thirteen
        /// columns exactly, so each item's number stands in the first column and its remark in the
        /// last, and the total row adds the quantities.
        /// </summary>
        [Fact]
        public void SafetyMeasureRowsStayUnderTheirHeadings()
        {
            string item = "<Item BO_ID=\"BUDGET_BASE_B65\" ORDERID=\"N{0}\" CODING=\"C{0}\" XMMC=\"Name{0}\" UNIT=\"U{0}\" GR=\"5\" WZ=\"6\" QTY=\"{1}\" RFQSZZ=\"R{0}\" />";
            string xml = "<root><Datasheet>" + string.Format(item, 1, "7") + string.Format(item, 2, "8") + "</Datasheet></root>";
            List<KeyValuePair<string, double>> words = WritePdf(xml, (pdf, cache) => global::PdfReports.ItemListReport.WriteClzg(pdf, cache));
            Assert.True(ReportPdf.Left(words, "N1") < ReportPdf.Left(words, "风险工程"), "the item number is not in the first column");
            Assert.True(ReportPdf.Left(words, "N2") < ReportPdf.Left(words, "风险工程"), "the item number is not in the first column");
            Assert.True(ReportPdf.Left(words, "R1") > ReportPdf.Left(words, "验收措施"), "the remark is not in the last column");
            Assert.True(ReportPdf.Left(words, "R2") > ReportPdf.Left(words, "验收措施"), "the remark is not in the last column");
            Assert.Contains("15.00", words.Select(w => w.Key));
        }

        /// <summary>
        /// The unit-price measures table (MaterialReportWriter): a material whose price (价) is blank
        /// is priced at 0, the two-row header fills the ten columns, so the code stands left of the
        /// description column, and the line amount (rate 1.5% of 1200 times 1.5 × 2) and the total
        /// are printed.
        /// </summary>
        [Fact]
        public void UnitPriceMeasuresTakeABlankPriceAndKeepTheirColumns()
        {
            string xml = "<root><专业措施项目报价单 />" +
                         "<PayLoad><Row GUID=\"g1\" 名称=\"Fence\" 单位=\"m\" 价=\"\" 市场人工单价=\"1200\" 国标预算人工单价=\"3\" 编码=\"E01\" 绿色类别=\"绿色施工安全防护措施项目\" /></PayLoad>" +
                         "<B_A_Qd><单元工程费列表 项目总分项合价=\"10\" 单项工程名称=\"Sub\" 分部类型2=\"T\" 单位=\"m\">" +
                         "<分部分项列表 项目总分项合价=\"2\"><分部分项子列表 序号=\"g1\" 数量=\"1.5\" /></分部分项列表>" +
                         "</单元工程费列表></B_A_Qd></root>";
            List<KeyValuePair<string, double>> words = WritePdf(xml, (pdf, cache) => global::PdfReports.MaterialReportWriter.WriteReport(pdf, cache));
            Assert.Contains("Fence", words.Select(w => w.Key));
            Assert.True(ReportPdf.Left(words, "E01") < ReportPdf.Left(words, "项目特征描述"), "the code is not in its column");
            Assert.Equal(2, words.Count(w => w.Key == "54.00"));
        }

        /// <summary>
        /// The proposed material changes table (MaterialReportWriter2): each material row puts its
        /// category under 类别, its name under the name column, and its amount (taxed price 12.5
        /// times 2 × 3) under 合价, where the total row prints the sum too.
        /// </summary>
        [Fact]
        public void MaterialChangesStandUnderTheirHeadings()
        {
            string xml = "<CalculatResult>" +
                         "<ZYCLHJB><Row CPR_ID=\"7\" CPR_NAME=\"Cement\" 标段=\"t\" JSE=\"11\" ZGDJ=\"12.5\" CJHDM=\"CatA\" CPR_NUMBER=\"M-7\" /></ZYCLHJB>" +
                         "<Child><Row XMSchs=\"1\" JSDW=\"J\" 标段=\"B\" CPR_NAME=\"P\"><ZYCLHJB><Row XMSchs=\"2\"><Row RCJID=\"7\" XMRCJHJ=\"3\" /></Row></ZYCLHJB></Row></Child>" +
                         "</CalculatResult>";
            List<KeyValuePair<string, double>> words = WritePdf(xml, (pdf, cache) => global::PdfReports.MaterialReportWriter2.WriteReport(pdf, cache));
            double category = ReportPdf.Left(words, "CatA");
            Assert.True(category >= ReportPdf.Left(words, "类别") - 10 && category < ReportPdf.Left(words, "名称"), "the category is not under 类别");
            Assert.True(ReportPdf.Left(words, "Cement") >= ReportPdf.Left(words, "名称") - 10, "the name is not under its heading");
            double amount = words.First(w => w.Key == "75.00").Value;
            Assert.True(amount > ReportPdf.Left(words, "合价") && amount < ReportPdf.Left(words, "备注"), "the amount is not under 合价");
            Assert.Equal(2, words.Count(w => w.Key == "75.00"));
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
