using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Schedules and covers of 104's PdfReports writers, each written from a made bid XML as the
    /// ElvaLio drivers drive them, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ScheduleAndCoverReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (with <paramref name="addChapter"/> cache.chap is then added, as the driver adds it) and gives the text of all pages.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = false)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter, unitNumber: "U-1"));
        }

        /// <summary>
        /// The appendix (PdfReports.SectionReportWriter.WriteFbfx) is written from a unit's
        /// ExcelDocument: its divisions and rows print, although the document, having one root,
        /// holds no ExcelDocument22 measure list.
        /// </summary>
        [Fact]
        public void AppendixIsWrittenFromTheWorkItemDocument()
        {
            XmlDocument unit = new XmlDocument();
            unit.LoadXml("<ExcelDocument><Table c=\"01\" d=\"Earthwork\">" +
                         "<Row c=\"010101\" d=\"Trench\" f=\"m3\" g=\"12\" h=\"345.6\" x_xm=\"否\" x_je=\"78.9\" />" +
                         "</Table></ExcelDocument>");
            string text = WritePdf("<Root />", (pdf, cache) => PdfReports.SectionReportWriter.WriteFbfx(pdf, cache, unit), addChapter: true);
            Assert.Contains("Earthwork", text);
            Assert.Contains("Trench", text);
            Assert.Contains("345.60", text);
            Assert.Contains("分部合计", text);
        }

        /// <summary>
        /// The component and processing quotations (PdfReports.XpsclReportWriter and
        /// XpsclDetailReportWriter) total each row's quantity times its unit price.
        /// </summary>
        [Fact]
        public void QuotationsTotalQuantityTimesUnitPrice()
        {
            string xml = "<业务数据><组件加工报价表>" +
                         "<行 name=\"Bolt\" danwei=\"pc\" estshuliang=\"4\" estdanjia=\"2.5\" />" +
                         "<行 name=\"Nut\" danwei=\"pc\" estshuliang=\"3\" estdanjia=\"1.2\" />" +
                         "</组件加工报价表></业务数据>";
            Action<PDFGenerate, ElvaLio.GlobalCache>[] writers =
            {
                (pdf, cache) => PdfReports.XpsclReportWriter.WriteXpscl(pdf, cache),
                (pdf, cache) => PdfReports.XpsclDetailReportWriter.WriteXpscl(pdf, cache),
            };
            foreach (Action<PDFGenerate, ElvaLio.GlobalCache> writer in writers)
            {
                string text = WritePdf(xml, writer, addChapter: true);
                Assert.Contains("Bolt", text);
                Assert.Contains("合计13.60", text);
            }
        }

        /// <summary>
        /// The special-equipment budget (PdfReports.SettlementReportWriter.WriteZjfysb): the header
        /// gives the project's building area beside its label, and each item row starts with its
        /// number, then name, unit and quantity under their titles.
        /// </summary>
        [Fact]
        public void EquipmentBudgetNumbersItsRowsUnderTheirTitles()
        {
            string xml = "<XMFYHZ>" +
                         "<Project GCMC=\"Lift\" ZYZW=\"Mech\" JSXZ=\"New\" GDDJ=\"A\" GCL=\"1200\">" +
                         "<XMFY XMMC=\"Pump\" DW=\"台\" GCL=\"4\" GF=\"10\" RL=\"5\" GLF=\"3\" JGFF=\"2\" />" +
                         "<XMFY XMMC=\"Fan\" DW=\"台\" GCL=\"2\" GF=\"1\" RL=\"1\" GLF=\"1\" JGFF=\"1\" />" +
                         "</Project></XMFYHZ>";
            XmlDocument resource = new XmlDocument();
            resource.LoadXml("<R ZH=\"1\" />");
            Dictionary<string, XmlElement> resources = new Dictionary<string, XmlElement> { { "R1", resource.DocumentElement } };
            string text = WritePdf(xml, (pdf, cache) => PdfReports.SettlementReportWriter.WriteZjfysb(pdf, cache, "0", "", new ArrayList(), resources), addChapter: true);
            Assert.Contains("总建筑面积(平米)：1200.00", text);
            Assert.Contains("1Pump台4.00", text);
            Assert.Contains("2Fan台2.00", text);
        }

        /// <summary>
        /// The deposit cover (PdfReports.tCover1_40) is written when no bidder item is current
        /// (STATUS 1): the bidder is left blank and the date line asks for the date.
        /// </summary>
        [Fact]
        public void DepositCoverIsWrittenWithoutACurrentBidder()
        {
            string xml = "<root><Datasheet NAME=\"REPORT_BASE_C65\"><Item XMMC=\"Lot7\" /></Datasheet>" +
                         "<Datasheet NAME=\"FBGK_SUBOWNER\"><Item STATUS=\"0\" OWNERNAME=\"Old bidder\" /></Datasheet></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.tCover1_40.WriteCover(pdf, cache));
            Assert.Contains("Lot7", text);
            Assert.DoesNotContain("Old bidder", text);
            Assert.Contains("[日期一定要和基本信息页的日期保持一致。]", text);
        }
    }
}
