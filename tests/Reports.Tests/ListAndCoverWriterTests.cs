using System;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Summary tables and covers of 104 (consortium and road-works summaries, the statement of
    /// account, the measure cost sheet, the budget cover, the lot table), each written from a made
    /// bid XML as the ElvaLio drivers drive the writer, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ListAndCoverWriterTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = true)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter, unitNumber: ""));
        }

        /// <summary>
        /// The consortium summary (Reports.Covers.DwhzSectionWriter): each member row shows only its
        /// own amounts, a later member's system-generated domestic row is read even when an earlier
        /// member had a supplier-input row, and each certificate amount enters the total once.
        /// </summary>
        [Fact]
        public void ConsortiumMembersShowTheirOwnAmounts()
        {
            string xml = "<doc><LHGHY>" +
                         "<LHGHY info_lhzcymc=\"Alpha\"><all_infos>" +
                         "<info_j1><row><c col_fygk_zyfl=\"供应商输入\" col_fygk_fyjjd=\"5\" /><c col_fygk_zyfl=\"失信记录\" col_fygk_fyjjd=\"2\" /></row></info_j1>" +
                         "<info_j3><row><c SheetID=\"资质证书\" col_fygk_fyjjd=\"3\" /><c SheetID=\"资质证书\" col_fygk_fyjjd=\"4\" /></row></info_j3>" +
                         "<info_j2><row SheetID=\"营业执照\" col_fygk_fyjjd=\"6\" /></info_j2>" +
                         "</all_infos></LHGHY>" +
                         "<LHGHY info_lhzcymc=\"Beta\"><all_infos>" +
                         "<info_j1><row><c col_fygk_zyfl=\"系统生成\" col_fygk_fyjjd=\"8\" /></row></info_j1>" +
                         "<info_j3><row><c SheetID=\"资质证书\" col_fygk_fyjjd=\"1\" /></row></info_j3>" +
                         "</all_infos></LHGHY>" +
                         "</LHGHY></doc>";
            string text = WritePdf(xml, (pdf, cache) => global::Reports.Covers.DwhzSectionWriter.WriteDwhz(pdf, cache), false);
            // Domestic, foreign (3 + 4), trade and other amounts of each member, then the totals.
            Assert.Contains("1Alpha5762", text);
            Assert.Contains("2Beta8100", text);
            Assert.Contains("合计13862", text);
        }

        /// <summary>
        /// The road-works summary (Reports.CostSummary.CostSummaryWriter): the fee-and-tax cell is
        /// the fee plus the tax, and a unit without entries shows zeros, not the previous unit's.
        /// </summary>
        [Fact]
        public void RoadWorksUnitsShowTheirOwnFeesAndTax()
        {
            string xml = "<ECDOC><SECTION><LEFT>" +
                         "<DWHZ NAME=\"East\"><FYHZ NAME=\"分项工程费\"><F UNIT=\"单价-人工费\" PRICE=\"10\" /><F UNIT=\"单价-材料费\" PRICE=\"4\" /></FYHZ>" +
                         "<FYHZ NAME=\"分项工程量清单费\" /><FYHZ NAME=\"规费\" RATENAME=\"单价-机械费\" PRICE=\"1\" /><FYHZ NAME=\"税金\" RATENAME=\"单价-机械费\" PRICE=\"2\" /></DWHZ>" +
                         "<DWHZ NAME=\"West\"><FYHZ NAME=\"分项工程费\" /><FYHZ NAME=\"分项工程量清单费\" /></DWHZ>" +
                         "</LEFT></SECTION></ECDOC>";
            string text = WritePdf(xml, (pdf, cache) => global::Reports.CostSummary.CostSummaryWriter.WriteDwhz(pdf, cache), false);
            Assert.Contains("1East10034", text);
            Assert.Contains("2West0000", text);
            Assert.Contains("合计10034", text);
        }

        /// <summary>Bid XML of the statement of account (Reports.DwgcReport) holding <paramref name="controls"/>.</summary>
        private static string Statement(string controls)
        {
            return "<Template>" + controls + "</Template>";
        }

        /// <summary>The statement of account is written when the template has no 预决算扣款 control.</summary>
        [Fact]
        public void StatementWithoutDeductionControlIsWritten()
        {
            string xml = Statement("<Control fieldname=\"bdg_bidding\" tablenameen=\"bdg_bidding\" tablename=\"BidA\" amount=\"100\" />");
            string text = WritePdf(xml, (pdf, cache) => global::Reports.DwgcReport.WriteDWGC(pdf, cache));
            Assert.Contains("1BidA100.000.00", text);
            Assert.Contains("小计100.000.00", text);
        }

        /// <summary>
        /// Each bidding row of the statement of account shows the attachment sum (重要说明 plus
        /// 其他说明) once, and so does the closing 小计 row.
        /// </summary>
        [Fact]
        public void StatementBiddingRowsShowTheAttachmentSumOnce()
        {
            string xml = Statement("<Control fieldname=\"bdg_bidding\" tablenameen=\"bdg_bidding\" tablename=\"BidA\" amount=\"100\" />" +
                                   "<Control fieldname=\"bdg_bidding\" tablenameen=\"bdg_bidding\" tablename=\"BidB\" amount=\"50\" />" +
                                   "<Control fieldnameen=\"attachment\"><重要说明 amount=\"7\" /><其他说明 amount=\"3\" /></Control>" +
                                   "<Control controlname=\"预决算扣款\" />");
            string text = WritePdf(xml, (pdf, cache) => global::Reports.DwgcReport.WriteDWGC(pdf, cache));
            Assert.Contains("1BidA100.0010.00", text);
            Assert.Contains("1BidB50.0010.00", text);
            Assert.Contains("小计150.0010.00", text);
        }

        /// <summary>The 奖惩扣款小计 of a 下浮取费 control counts each nested amount once (1 + 2 + 4).</summary>
        [Fact]
        public void StatementSubtotalCountsNestedAmountsOnce()
        {
            string xml = Statement("<Control controlname=\"预决算扣款\" />" +
                                   "<Control controlname=\"下浮取费\"><Cut amount=\"1\"><Inner amount=\"2\"><Deep amount=\"4\" /></Inner></Cut><小计 /></Control>");
            string text = WritePdf(xml, (pdf, cache) => global::Reports.DwgcReport.WriteDWGC(pdf, cache));
            Assert.Contains("奖惩扣款小计7.00", text);
        }

        /// <summary>
        /// The measure cost sheet (Reports.DetailedCostSheet.DetailedCostSheetWriter) prints the
        /// number once and the names of groups and rows in the name column.
        /// </summary>
        [Fact]
        public void MeasureCostSheetNamesSitInTheNameColumn()
        {
            string xml = "<ECDOC><SECTION><RIGHT><TABLE><TBODY>" +
                         "<FBFX RATENAME=\"Earthworks\"><R XH=\"7\" RATENAME=\"Excavation\" RATEVALUE=\"5%\" UNIT=\"m3\" QUANTITY=\"10\" PRICE=\"20\" DJRGF=\"3\" /></FBFX>" +
                         "<R XH=\"8\" RATENAME=\"Haulage\" RATEVALUE=\"6%\" UNIT=\"t\" QUANTITY=\"2\" PRICE=\"9\" DJRGF=\"1\" />" +
                         "</TBODY></TABLE></RIGHT></SECTION></ECDOC>";
            byte[] pdfBytes = ReportPdf.Write(xml, (pdf, cache) => global::Reports.DetailedCostSheet.DetailedCostSheetWriter.WriteCsxm2(pdf, cache), true, unitNumber: "");
            string text = ReportPdf.Text(pdfBytes);
            Assert.Contains("Earthworks7Excavation5%m310203", text);
            Assert.Contains("8Haulage6%t291", text);
            var words = ReportPdf.Words(pdfBytes);
            double group = words.First(w => w.Key == "Earthworks").Value;
            Assert.Equal(words.First(w => w.Key == "Excavation").Value, group, 1);
            Assert.Equal(words.First(w => w.Key == "Haulage").Value, group, 1);
        }

        /// <summary>The budget cover (Reports.Covers.BDCover_New) prints a reviewer given by name.</summary>
        [Fact]
        public void BudgetCoverPrintsReviewerName()
        {
            string xml = "<DataSet 标段名称=\"Lot1\" 项目编号=\"P1\" 审核人=\"ReviewerLi\"><Data><E_dwgc><E36 总金额=\"100\" /></E_dwgc></Data></DataSet>";
            string text = WritePdf(xml, (pdf, cache) => global::Reports.Covers.BDCover_New.WriteCover(pdf, cache), false);
            Assert.Contains("ReviewerLi", text);
        }

        /// <summary>
        /// The lot table (Reports.DwgcPdfWriter) lists the children of pn2 under a pn2 row, numbered
        /// from the row's number.
        /// </summary>
        [Fact]
        public void LotTableListsPn2Children()
        {
            string xml = "<DATA_ROOT><DATA_INFO>" +
                         "<DATA SER=\"(二)\" DATA_CENGJI=\"pn2\" DATA_ZDBH_ZDMC=\"Lot2\" DATA_YSZJ=\"30\" DATA_KZJ=\"28\" />" +
                         "</DATA_INFO><pn2><LEVEL_1 PACKAGE_YSZJ=\"12.5\" /></pn2></DATA_ROOT>";
            string text = WritePdf(xml, (pdf, cache) => global::Reports.DwgcPdfWriter.WriteDWGC(pdf, cache));
            Assert.Contains("(二)Lot230.0028.00", text);
            Assert.Contains("2.1其他12.50", text);
        }
    }
}
