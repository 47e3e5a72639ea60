using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Section writers of 104 (Reports.Tables) that the book export (PdfExporter) drives with a
    /// clause element, each written from a made XML and read back with PdfPig: the sections are
    /// written, each value stands in its own column, and the totals add what they should.
    /// </summary>
    [Collection("iTextSharp")]
    public class CostDetailAndEstimateReportTests
    {
        /// <summary>
        /// Writes the PDF with <paramref name="write"/>, the clause element being the root of the
        /// made XML, and gives the text of all its pages, spaces removed.
        /// </summary>
        private static string WritePdf(string xml, Action<PDFGenerate, ElvaLio.GlobalCache, XmlElement> write)
        {
            return ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => write(pdf, cache, cache.doc_temp.DocumentElement), addChapter: true));
        }

        /// <summary>
        /// The cost detail table (CostDetailSection): a matched record without datas still fills
        /// its row, a labour-day resource counts by its unit, and a row without resources does not
        /// take the resource sum of the row before it.
        /// </summary>
        [Fact]
        public void CostDetailRowsKeepTheirColumnsAndOwnTotals()
        {
            string xml = "<Zbgyzxs><tjxx><r n=\"1\" /></tjxx>" +
                         "<zbfx bm=\"A\" mc=\"Plain\" dw=\"m\" xj=\"10\" />" +
                         "<zbfx bm=\"B\" mc=\"Labour\" dw=\"m\" xj=\"20\" />" +
                         "<zbfx bm=\"C\" mc=\"Idle\" dw=\"m\" xj=\"30\" />" +
                         "<clbh zbfxbm=\"A\" />" +
                         "<clbh zbfxbm=\"B\"><datas><d rcjhzbm=\"K1\" bzcll=\"16\" /><d rcjhzbm=\"K2\" bzcll=\"10\" /></datas></clbh>" +
                         "<clbh zbfxbm=\"C\"><datas /></clbh></Zbgyzxs>";
            XmlDocument records = new XmlDocument();
            records.LoadXml("<r><p mc=\"Worker\" dw=\"工日\" gccl=\"3\" xj=\"5\" zbfxbm=\"R1\" /><p mc=\"Steel\" dw=\"t\" gccl=\"2\" xj=\"4\" zbfxbm=\"主材01\" /></r>");
            Dictionary<string, XmlNode> mx = new Dictionary<string, XmlNode>();
            mx.Add("K1", records.DocumentElement.ChildNodes[0]);
            mx.Add("K2", records.DocumentElement.ChildNodes[1]);
            string text = WritePdf(xml, (pdf, cache, clause) => Reports.Tables.CostDetailSection.WriteCostDetail(pdf, cache, clause, mx));
            // Pre-tax amount, eleven blanks, total: the next row starts on a row of its own.
            Assert.Contains("1Plainm10.0010.002Labour", text);
            // 16 labour days of 5 give 80 and 2.00 days of 8 hours; 10 t of main material at 4 give 40.
            Assert.Contains("2Labourm20.0040.000.002.000.000.000.000.000.00120.00140.00", text);
            // No resources: the resource sum is 0 and the total is the pre-tax amount.
            Assert.Contains("3Idlem30.000.000.000.000.000.000.000.000.000.0030.00", text);
        }

        /// <summary>
        /// The estimate sheet (EstimateSectionWriter) counts a row without a contract-price flag
        /// among the not-contract-price amounts only.
        /// </summary>
        [Fact]
        public void EstimateCountsUnflaggedRowsOnceOnly()
        {
            string xml = "<Clause htwgr=\"90\"><ZbgyjxMx /><RcjhzMx>" +
                         "<r USECONTRACTPRICE=\"\" ReportJE=\"10\" />" +
                         "<r USECONTRACTPRICE=\"是\" ReportJE=\"5\" />" +
                         "<r USECONTRACTPRICE=\"否\" ReportJE=\"2\" />" +
                         "</RcjhzMx><CsxdercjhlMx /></Clause>";
            string text = WritePdf(xml, (pdf, cache, clause) => Reports.Tables.EstimateSectionWriter.WriteZyclhrg(pdf, cache, clause));
            Assert.Contains("0.0012.005.00", text);
        }

        /// <summary>
        /// The tender sheet (ChapterPdfWriter) lists a works or measure item whose ID has a slash
        /// but no rate before it, with an empty rate.
        /// </summary>
        [Fact]
        public void ItemIdWithSlashButNoRateIsListed()
        {
            string xml = "<R><区段 ID=\"1\">" +
                         "<U XMLB=\"100\" DXGC_BS=\"t\" ID=\"K1/2\" DW=\"m\" HSHJ=\"5\" />" +
                         "<U XMLB=\"100\" DXGC_BS=\"200\" ID=\"K2/3\" DW=\"m2\" HSHJ=\"7\" />" +
                         "</区段></R>";
            string text = WritePdf(xml, (pdf, cache, clause) => Reports.Tables.ChapterPdfWriter.WritePbzc(pdf, cache, clause));
            Assert.Contains("1K1/2m50.00", text);
            Assert.Contains("1K2/3m270.00", text);
        }

        /// <summary>
        /// The subcontract section (FbfxReportWriter) of a clause without subcontracts is written
        /// instead of aborting the export.
        /// </summary>
        [Fact]
        public void SubcontractTableWithoutSubcontractsIsWritten()
        {
            string text = WritePdf("<Clause />", (pdf, cache, clause) => Reports.Tables.FbfxReportWriter.WriteFbfx(pdf, cache, clause));
            Assert.Contains("标段名称：UnitA", text);
        }

        /// <summary>
        /// The scope table (FbfxSection) lists the items of a clause tree that holds a comment.
        /// </summary>
        [Fact]
        public void ScopeItemsBesideACommentAreListed()
        {
            string xml = "<Clause><project><clauseType>" +
                         "<!-- scope of works -->" +
                         "<i type=\"b\" value=\"(1)\" title=\"Scope\" notes=\"All\" xh2=\"3\" />" +
                         "</clauseType></project></Clause>";
            string text = WritePdf(xml, (pdf, cache, clause) => Reports.Tables.FbfxSection.WriteFbfx(pdf, cache, clause));
            Assert.Contains("1(1)ScopeAll3.00", text);
        }
    }
}
