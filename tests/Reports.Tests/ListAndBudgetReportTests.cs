using System;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// List and cover writers of 104, each written from a made bid XML as the ElvaLio drivers
    /// drive them, and read back with PdfPig: the values land under their own headings, and a
    /// cover whose fields sit on the element carrying iVerID is written.
    /// </summary>
    [Collection("iTextSharp")]
    public class ListAndBudgetReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (with <paramref name="addChapter"/> cache.chap is then added, as the driver adds it) and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = false)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter, unitNumber: "U-1"));
        }

        /// <summary>
        /// The equipment provisional-price table (PdfExport.GcsbzgReport): each row gives its
        /// number, unit name and unit code, then labour, material and machine cost under their
        /// own headings, with the last column (other direct cost) blank.
        /// </summary>
        [Fact]
        public void ProvisionalPriceTablePutsEachCostUnderItsHeading()
        {
            string xml = "<分部分项工程量清单与计价表><暂估单价表>" +
                         "<暂估单价表 _F3=\"1\" DWMC=\"Pump\" DWBH=\"P-7\" RGF=\"10\" CLF=\"20.5\" JXF=\"3\" />" +
                         "</暂估单价表></分部分项工程量清单与计价表>";
            string text = WritePdf(xml, (pdf, cache) => global::PdfExport.GcsbzgReport.WriteReportSection(pdf, cache), addChapter: true);
            Assert.Contains("其他直接费1PumpP-710.0020.503.00", text);
        }

        /// <summary>
        /// The breakdown of mode three (Nv3jMDk72OQatj511l.BreakdownSectionBuilder, which adds its
        /// chapter itself): each division and item row starts with its running number, then the
        /// project, unit, division and item names under their headings.
        /// </summary>
        [Fact]
        public void BreakdownNumbersEachRowAndKeepsTheNamesUnderTheirHeadings()
        {
            string xml = "<ROOT><TELLANOCreateParam><工程造价汇总><ALL>" +
                         "<fbgcmc gcxmmc=\"Harbour\" dwgcmc=\"Quay\" fbgcmc=\"Earthwork\">" +
                         "<item gcxmmc=\"Harbour\" dwgcmc=\"Quay\" fbgcmc=\"Earthwork\" fxgcmc=\"Dig\" gldj=\"12\" bz=\"n\" />" +
                         "</fbgcmc></ALL></工程造价汇总></TELLANOCreateParam></ROOT>";
            string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter("Nv3jMDk72OQatj511l.BreakdownSectionBuilder", "WriteSection", pdf, cache));
            Assert.Contains("备注1HarbourQuayEarthwork", text);
            Assert.Contains("2HarbourQuayEarthworkDig", text);
        }

        /// <summary>
        /// The project overview list (ListReport.ListSectionWriter): the header fills all seven
        /// columns, so the one item's row (number, text, masked amounts) is written in full.
        /// </summary>
        [Fact]
        public void OverviewListWritesTheItemRowUnderAFullHeader()
        {
            string xml = "<root><base><bizItem txt=\"Quay wall\" /></base></root>";
            string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter("ListReport.ListSectionWriter", "WriteListSection", pdf, cache), addChapter: true);
            Assert.Contains("1Quaywall" + string.Concat(Enumerable.Repeat("************", 4)), text);
        }

        /// <summary>
        /// The bid document cover (Pdf.Reports.tCover_DL) takes the bidding unit from the element
        /// that carries iVerID and the tenderer, address, bidder and date from the first page's
        /// column.
        /// </summary>
        [Fact]
        public void CoverTakesItsFieldsFromTheElementCarryingIVerID()
        {
            string xml = "<Root><Bid iVerID=\"1\" strCbdwmc=\"HarbourLot\" />" +
                         "<col strqz=\"第1页\"><dt strZbrmc=\"CityPort\" strZbrdz=\"DockRoad\" strTbrmc=\"AcmeBuild\" bidEndTime=\"2024-05-06\" /></col></Root>";
            string text = WritePdf(xml, (pdf, cache) => global::Pdf.Reports.tCover_DL.WriteCover(pdf, cache));
            Assert.Contains("HarbourLot", text);
            Assert.Contains("CityPort", text);
            Assert.Contains("AcmeBuild", text);
            Assert.Contains("2024年05月06日", text);
        }
    }
}
