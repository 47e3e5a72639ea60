using System;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Cover pages (tCover_WH10, tCover_WH30) and quantity sheets (Reports.Pdf2) of 104, each
    /// written from a made bid XML and read back with PdfPig: every field shows its own value,
    /// every row is listed once and stands under its own heading.
    /// </summary>
    [Collection("iTextSharp")]
    public class CoverAndQuantityTreeReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = true)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter));
        }

        /// <summary>A flagged top row whose unprinted group row holds one printed row "Pipe".</summary>
        private const string NestedTree =
            "<ROOT><DATA NODENAME=\"QDANUMTREE\"><ROW row_type=\"0\" ZB_FLAG=\"1\"><DATA NODENAME=\"QDANUMTREE\">" +
            "<ROW fkey_pid=\"1\" isprint=\"1\" UNITNAME=\"Group\"><DATA NODENAME=\"QDANUMTREE\">" +
            "<ROW fkey_pid=\"2\" isprint=\"0\" UNITNAME=\"Pipe\" UNIT=\"m\" ENGUNITTOTALQTY=\"7\" SELF_PRICE=\"100\" />" +
            "</DATA></ROW></DATA></ROW></DATA></ROOT>";

        /// <summary>
        /// The 1.0 cover of a bid without a construction-unit node prints the title once, not
        /// again as the file number, the bidder and the legal representative.
        /// </summary>
        [Fact]
        public void Wh10CoverWithoutUnitNodePrintsTheTitleOnce()
        {
            string xml = "<business><projectbj projectName=\"Bridge\" bidderName=\"Acme\" /></business>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Pdf.tCover_WH10.WriteCover(pdf, cache), addChapter: false);
            Assert.Equal(1, ReportPdf.Count(text, "Bridge"));
        }

        /// <summary>
        /// The 3.0 cover of a bid whose section name is plain text is written, with the name in
        /// its field, instead of aborting the export.
        /// </summary>
        [Fact]
        public void Wh30CoverWithTextualSectionNameIsWritten()
        {
            string xml = "<Root><F3_A F3_A_3_ATTR=\"Bridge\" /><F3_B_H F3_B_H_ATTR=\"LotA\" F3_B_G_ATTR=\"Acme\" /></Root>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Pdf2.tCover_WH30.WriteCover(pdf, cache), addChapter: false);
            Assert.Contains("LotA", text);
            Assert.Contains("Acme", text);
        }

        /// <summary>
        /// The estimate sheet (Pdf2.GcsbReportWriter) writes a quantity row's unit under the unit
        /// heading, so the quantity and the total stand under their own headings.
        /// </summary>
        [Fact]
        public void EstimateRowShowsUnitUnderItsHeading()
        {
            string xml = "<ROOT><RECORD 分类码=\"部分\" 层次=\"2\"><QUANTITYLIST>" +
                         "<QUANTITY 父节点名称=\"部分\" 取费类型=\"定额子目\" 名称=\"Dig\" 工程量计算式=\"2*3\" 单位=\"m3\" 工程量=\"6\" 合计工程量=\"12\" 工程量占比=\"0.5\" />" +
                         "</QUANTITYLIST></RECORD></ROOT>";
            string text = WritePdf(xml, (pdf, cache) => Reports.Pdf2.GcsbReportWriter.WriteGcsb(pdf, cache));
            Assert.Contains("1Dig2*3m36.0012.00", text);
        }

        /// <summary>
        /// The recursive total sheet lists a row nested under an unprinted group once and totals
        /// it once.
        /// </summary>
        [Fact]
        public void RecursiveTotalCountsNestedRowOnce()
        {
            string text = WritePdf(NestedTree, (pdf, cache) => Reports.Pdf2.RecursiveTotalWriter.WriteRecursiveTotalReport(pdf, cache));
            Assert.Equal(1, ReportPdf.Count(text, "Pipe"));
            Assert.Contains("合计100", text);
        }

        /// <summary>
        /// The section list sheet lists a row nested under an unprinted group once.
        /// </summary>
        [Fact]
        public void SectionListPrintsNestedRowOnce()
        {
            string text = WritePdf(NestedTree, (pdf, cache) => Reports.Pdf2.SectionListWriter.WriteSectionListReport(pdf, cache));
            Assert.Equal(1, ReportPdf.Count(text, "Pipe"));
            Assert.Contains("1Pipem7.00", text);
        }
    }
}
