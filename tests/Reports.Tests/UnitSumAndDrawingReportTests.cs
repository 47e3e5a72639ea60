using System;
using System.Data;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Unit cost summary, quantity table, building list and evaluation result table of 104 (TB),
    /// each written from a made bid XML as the ElvaLio drivers drive the writer, and read back with
    /// PdfPig: each row shows its own values in its own columns.
    /// </summary>
    [Collection("iTextSharp")]
    public class UnitSumAndDrawingReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter, unitNumber: "B1"));
        }

        /// <summary>
        /// The unit cost summary (TB.DwhzReportWriter) sums for each unit only the rates under that
        /// unit, and the total adds the unit sums.
        /// </summary>
        [Fact]
        public void UnitRowsSumOnlyTheirOwnRates()
        {
            string unit = "<FLGCLB type=\"1\" cate=\"总价包幅\" item7=\"3\" itemscript=\"{0}\">{1}</FLGCLB>";
            string rate = "<FLGCLB type=\"1\" cate=\"工料机\" itemscript=\"R\" rate=\"{0}\" />";
            // The last unit matched is left out by the writer's [position()<last()].
            string xml = "<r>" +
                         string.Format(unit, "U1", string.Format(rate, "100")) +
                         string.Format(unit, "U2", string.Format(rate, "30")) +
                         string.Format(unit, "U3", "") +
                         "</r>";
            string text = WritePdf(xml, (pdf, cache) => global::TB.DwhzReportWriter.WriteDwhz(pdf, cache), false);
            Assert.Contains("1U1——建筑工程100.000.000.00", text);
            Assert.Contains("2U2——建筑工程30.000.000.00", text);
            Assert.Contains("合计130.000.000.00", text);
        }

        /// <summary>The quantity table (TB.DwgcReportWriter) numbers its item rows 1, 2, ...</summary>
        [Fact]
        public void QuantityRowsAreNumbered()
        {
            string item = "<FLGCLB type=\"1\" cate=\"清单\" item1=\"{0}\" itemscript=\"m3\" item2=\"{1}\" rate=\"{2}\" />";
            string xml = "<r>" + string.Format(item, "Dig", "4", "50") + string.Format(item, "Fill", "2", "14") + "</r>";
            string text = WritePdf(xml, (pdf, cache) => global::TB.DwgcReportWriter.WriteDWGC_New(pdf, cache), true);
            Assert.Contains("1Digm34.0050.00", text);
            Assert.Contains("2Fillm32.0014.00", text);
        }

        /// <summary>
        /// The building list (TB.DxhzReport) lists the buildings whose 勾选 attribute is True, and
        /// totals them.
        /// </summary>
        [Fact]
        public void CheckedBuildingsAreListedAndTotalled()
        {
            string xml = "<UserData><BaseData><单体设置><单体列表>" +
                         "<单体 单体名称=\"A楼\" 勾选=\"True\"><专业 工器具及生产家具购置费用=\"200\">" +
                         "<费用项目 费用代码=\"01\" 费用金额=\"1000\" /><费用项目 费用代码=\"07\" 费用金额=\"300\" /><费用项目 费用代码=\"08\" 费用金额=\"900\" />" +
                         "</专业></单体>" +
                         "</单体列表></单体设置></BaseData></UserData>";
            string text = WritePdf(xml, (pdf, cache) => global::TB.DxhzReport.WriteDxhz(pdf, cache), false);
            Assert.Contains("1A楼投资金额（元）1200.00300.00900.00", text);
            Assert.Contains("1-1A楼建设工程费用（元）1000.00300.00900.00", text);
            Assert.Contains("合计1200.00300.00900.00", text);
        }

        /// <summary>
        /// The open-bid list (SettlementPdfReport.WriteDetailedReport) gives each bidder the
        /// subtotal quote − 规费 − safety fee, as the closing 合计 row does.
        /// </summary>
        [Fact]
        public void BidderSubtotalAgreesWithClosingTotal()
        {
            string text = ReportPdf.Text(ReportPdf.Write("<r />", (pdf, cache) =>
            {
                DataTable bidders = new DataTable();
                bidders.Columns.Add("开标记录表.单位名称");
                bidders.Columns.Add("应急抢修服务费");
                bidders.Rows.Add("Acme", "K1");
                cache.Tables["CollectTable"] = bidders;
                cache.Values["K1_报价清单"] = "1000";
                cache.Values["K1_安全生产文明施工措施费"] = "50";
                cache.Values["K1_规费"] = "30";
                cache.Values["K1_税金"] = "90";
                cache.Values["K1_其它费用"] = "10";
                ReportPdf.RunStatic("SettlementPdfReport", "WriteDetailedReport", pdf, cache);
            }));
            Assert.Contains("1Acme820.0050.0030.00920.00", text);
            Assert.Contains("合计1000.0050.0030.00920.00", text);
        }

        /// <summary>
        /// The evaluation result table (TB.DrawingReportWriter) prints a lone result record as a
        /// full row, ending with its blank remark cell.
        /// </summary>
        [Fact]
        public void LoneResultRecordIsPrinted()
        {
            string xml = "<hz><report><maintabledata><data>" +
                         "<item bdname=\"1\" Person=\"Owner\" CorporationName=\"Acme\" standard1=\"92\" Score=\"1\" ranking=\"100\" " +
                         "bdprice=\"2\" wdbidprice=\"3\" finalprice=\"4\" deviation=\"5\" WeightedDepartureRate=\"6\" />" +
                         "</data></maintabledata></report></hz>";
            string text = WritePdf(xml, (pdf, cache) => global::TB.DrawingReportWriter.WriteDrawingSection(pdf, cache), true);
            Assert.Contains("1OwnerAcme921.00100.002.003.004.005.006.00", text);
        }
    }
}
