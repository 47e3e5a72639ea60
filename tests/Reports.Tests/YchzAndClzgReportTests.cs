using System;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Bill summary and estimate tables of 104 (TB.tYchz_Old, TenderReports.ProjectSummaryReport,
    /// ZB.CLZG_New_20, ZB.CLZG_New_11), each written from a made bid XML as the ElvaLio drivers
    /// drive them, and read back with PdfPig: the amounts and totals printed are the ones the rows give.
    /// </summary>
    [Collection("iTextSharp")]
    public class YchzAndClzgReportTests
    {
        private const string Summary =
            "<JingJiBiao Htdmc=\"Road 9\"><Qdhz Tbzj=\"1234.56\" Zdjef=\"20\" Zdjefl=\"0\">" +
            "<Qdhzmx Zc=\"100\" Kmmc=\"General\" Je=\"100.25\" />" +
            "<Qdhzmx Zc=\"200\" Kmmc=\"Earthwork\" Je=\"50.5\" />" +
            "</Qdhz></JingJiBiao>";

        /// <summary>
        /// The bill summary (tYchz_Old) prints the list total less the provisional sums with its
        /// cents: 150.75 - 20 = 130.75.
        /// </summary>
        [Fact]
        public void BillSummaryDifferenceKeepsCents()
        {
            string text = ReportPdf.Text(ReportPdf.Write(Summary, (pdf, cache) => ReportPdf.RunStatic("TB.tYchz_Old", "WriteYchz", pdf, cache)));
            Assert.Contains("130.75", text);
        }

        /// <summary>
        /// The project summary (ProjectSummaryReport) writes a tender price with a decimal part
        /// instead of aborting.
        /// </summary>
        [Fact]
        public void ProjectSummaryPrintsADecimalTenderPrice()
        {
            string text = ReportPdf.Text(ReportPdf.Write(Summary, (pdf, cache) => ReportPdf.RunStatic("TenderReports.ProjectSummaryReport", "WriteYchz", pdf, cache)));
            Assert.Contains("投标价1234.56", text);
        }

        /// <summary>
        /// The feasibility estimate (CLZG_New_20): the 工程费用 total adds the building, installation
        /// and other-cost rows, and an other-cost row has its scale before its category, as the other rows.
        /// </summary>
        [Fact]
        public void EstimateTotalsAllCostRows()
        {
            string xml = "<DATAINFOS>" +
                         "<JZGC SNO=\"2.1.1\" GCMC=\"Hall\" TZGM=\"S1\" GCLBH=\"C1\" ZJJE=\"100\" />" +
                         "<AZGC SNO=\"2.2.1\" GCMC=\"Pipes\" TZGM=\"S2\" GCLBH=\"C2\" ZJJE=\"50\" />" +
                         "<QTGC GCMC=\"Design\" TZGM=\"S3\" GCLBH=\"C3\" ZJJE=\"25\" />" +
                         "</DATAINFOS>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => ZB.CLZG_New_20.WriteClzg(pdf, cache), addChapter: true));
            Assert.Contains("工程费用175.00", text);
            Assert.Contains("3.1DesignS3C325.00", text);
        }

        /// <summary>
        /// The bid revision table (CLZG_New_11) prints a third-block record's display flag before its time.
        /// </summary>
        [Fact]
        public void RevisionTableShowsTheDisplayFlag()
        {
            string field = "<FIELD NEWDATA=\"1\" OPEN=\"2\" STRATEGYID=\"s\">{0}</FIELD>";
            string xml = "<ROWDATA><FIELDS>" + string.Format(field, "") + string.Format(field, "") +
                         string.Format(field, "<记录 值=\"V1\" 显示标志=\"F1\" 时间=\"T1\" 金额=\"10\" />") +
                         "</FIELDS></ROWDATA>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => ZB.CLZG_New_11.WriteClzg(pdf, cache), addChapter: true));
            Assert.Contains("3.1.1V1F1T110.00", text);
        }
    }
}
