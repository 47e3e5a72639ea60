using System;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Estimate, machinery and bill tables of 104 (Reports.Pdf), each written from a made bid XML
    /// as the ElvaLio drivers drive a section writer, and read back with PdfPig: the rows are
    /// written, and each value stands under its own heading.
    /// </summary>
    [Collection("iTextSharp")]
    public class GcsbAndScheduleReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true));
        }

        /// <summary>
        /// The quantity estimate sheet (GcsbReportWriter) prints a detail row that has an item
        /// code, with the code in its column.
        /// </summary>
        [Fact]
        public void EstimateDetailRowWithCodeIsPrinted()
        {
            string xml = "<GcsbList iIDLevel=\"3\">" +
                         "<Jgdw strType=\"Detail\" strUnitCode=\"C0101\" strItemName=\"Earthwork\" UnitQuality=\"12.5\" JgMaterial=\"30\" />" +
                         "</GcsbList>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Pdf.GcsbReportWriter.WriteGcsb(pdf, cache));
            Assert.Contains("1C0101Earthwork12.5030.00", text);
        }

        /// <summary>
        /// The material price sheet (GcsbSectionWriter) of a document without a material amount
        /// node is written without rows, instead of aborting the export.
        /// </summary>
        [Fact]
        public void MaterialSheetWithoutAmountNodeIsWritten()
        {
            string text = WritePdf("<tb><tb_clqd /></tb>", (pdf, cache) => Reports.Pdf.GcsbSectionWriter.WriteGcsb(pdf, cache));
            Assert.Contains("三、规范设备材料报价表", text);
        }

        /// <summary>
        /// The machinery table (JrgjxSectionWriter) lists the rows of a category's SUBTOTAL2 child
        /// and totals their amounts.
        /// </summary>
        [Fact]
        public void MachineryRowsAreListedAndTotalled()
        {
            string xml = "<Root><C NODETYPE=\"CATEGORY\"><CHILDREN NODETYPE=\"SUBTOTAL2\">" +
                         "<R XUHAO=\"1\" DEVICENAME=\"Crane\" UNIT=\"h\" DANWEI=\"120\" NUM=\"3\" SUM=\"360\" />" +
                         "<R XUHAO=\"2\" DEVICENAME=\"Pump\" UNIT=\"h\" DANWEI=\"40\" NUM=\"2.5\" SUM=\"100\" />" +
                         "</CHILDREN></C></Root>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Pdf.JrgjxSectionWriter.WriteJrgjx(pdf, (PdfWriterDialog.GlobalCache)cache));
            Assert.Contains("1Craneh120.003.00360.00", text);
            Assert.Contains("2Pumph40.002.50100.00", text);
            Assert.Contains("合计460", text);
        }

        /// <summary>
        /// The bill of quantities (PdfReportWriter.WriteFbfx) shows each item's unit price and
        /// amount in their columns, and the page total adds the amounts.
        /// </summary>
        [Fact]
        public void BillRowsShowPriceAndAmountAndTotalTheAmounts()
        {
            string item = "<子目 类型=\"单位工程\" 编号=\"{0}\" 名称=\"{1}\" 单位=\"m3\" 数量=\"{2}\" 单价=\"{3}\" 合价=\"{4}\" />";
            string xml = "<工程量清单><分部分项工程量清单><子目列表>" +
                         string.Format(item, "E01", "Dig", "4", "12.5", "50") +
                         string.Format(item, "E02", "Fill", "2", "7", "14") +
                         "</子目列表></分部分项工程量清单></工程量清单>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Pdf.PdfReportWriter.WriteFbfx(pdf, cache));
            Assert.Contains("1E01Digm3412.5050.00", text);
            Assert.Contains("2E02Fillm327.0014.00", text);
            Assert.Contains("本页合计64", text);
        }

        /// <summary>
        /// The bid cover (tCover_ST) of a bid record without an amount is drawn, with the amount
        /// fields left blank.
        /// </summary>
        [Fact]
        public void CoverWithoutAmountIsDrawn()
        {
            string xml = "<Workbook><BDGCXX XMMC=\"ProjST\" DWGC_BH=\"B7\" TBDW_LXR=\"\" />" +
                         "<ZHPF_TENDERERP ZBZJ=\"\" KSSJ=\"\" BDGC_BH=\"SectionST\" /></Workbook>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => Reports.Pdf.tCover_ST.WriteCover(pdf, cache)));
            Assert.Contains("ProjST", text);
            Assert.Contains("SectionST", text);
        }
    }
}
