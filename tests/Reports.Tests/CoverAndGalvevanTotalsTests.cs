using System;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// A deposit cover (PdfReports) written from a bid XML whose amount is blank or whose date is
    /// not a date, and a GALVEVAN tender table's total row; each PDF is read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class CoverAndGalvevanTotalsTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (with <paramref name="addChapter"/> cache.chap is then added, as the driver adds it) and gives the text of all pages, spaces dropped.</summary>
        private static string WritePdf(string xml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = false)
        {
            return ReportPdf.Text(ReportPdf.Write(xml, write, addChapter));
        }

        /// <summary>
        /// The labour table (GALVEVAN.ZB.JRGLW_New) prints each row's total under 合价 and the
        /// sum of them in its total row.
        /// </summary>
        [Fact]
        public void LabourTableTotalRowAddsTheRows()
        {
            string xml = "<ExchangeData><ExchangeDataInfo><工程项目列表><P Type=\"分部工程\">" +
                         "<工程量清单单位工程列表 Type=\"项目层次\">" +
                         "<I 项目编码=\"A1\" 工程名称=\"WorkOne\" 单位=\"m\" 工程量=\"2\" 单价=\"5.25\" 合计=\"10.5\" />" +
                         "<I 项目编码=\"A2\" 工程名称=\"WorkTwo\" 单位=\"m\" 工程量=\"1\" 单价=\"4\" 合计=\"4\" />" +
                         "</工程量清单单位工程列表></P></工程项目列表></ExchangeDataInfo></ExchangeData>";
            string text = WritePdf(xml, (pdf, cache) => GALVEVAN.ZB.JRGLW_New.WriteJrglw(pdf, cache), addChapter: true);
            Assert.Contains("WorkOne", text);
            Assert.Contains("分部工程合计14.50", text);
        }

        /// <summary>
        /// The deposit commitment cover (PdfReports.tCover_HLDJCQF_New) of a bid without a deposit
        /// amount (投标金额|RMB) is written, with the submission date under its label.
        /// </summary>
        [Fact]
        public void DepositCommitmentCoverIsWrittenWithoutAnAmount()
        {
            string xml = "<root><项目名称 项目名称=\"Lot7\" />" +
                         "<投标保证金 被通知人=\"Agency B\" 保证金递交时间=\"2024-05-01\" 单位名称=\"Unit Co\" 单位账号=\"6222\" /></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.tCover_HLDJCQF_New.WriteCover_HLDJCQF(pdf, cache));
            Assert.Contains("Lot7", text);
            Assert.Contains("投标保证金递交／缴纳时间：2024年05月01日", text);
        }

        /// <summary>
        /// The same cover keeps a submission date that is not a date as it was entered.
        /// </summary>
        [Fact]
        public void DepositCommitmentCoverKeepsASubmissionDateThatIsNotADate()
        {
            string xml = "<root><项目名称 项目名称=\"Lot7\" />" +
                         "<投标保证金 被通知人=\"Agency B\" 保证金递交时间=\"待定\" 单位名称=\"Unit Co\" 单位账号=\"6222\" /></root>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.tCover_HLDJCQF_New.WriteCover_HLDJCQF(pdf, cache));
            Assert.Contains("投标保证金递交／缴纳时间：待定", text);
        }
    }
}
