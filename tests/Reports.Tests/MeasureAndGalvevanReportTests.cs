using System;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The measure lists (FbfxReports.Csxm1Section/Csxm2Section) and the GALVEVAN tender
    /// tables (GALVEVAN.ZB), each written from a made XML as the ElvaLio drivers join a
    /// section writer (the writer fills cache.chap, then the chapter is added) and read back
    /// with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class MeasureAndGalvevanReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (with <paramref name="addChapter"/> cache.chap is then added, as the driver adds it) and gives the text of all pages, spaces dropped.</summary>
        private static string WritePdf(string xml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = false)
        {
            return ReportPdf.Text(ReportPdf.Write(xml, write, addChapter));
        }

        /// <summary>
        /// The material list (Csxm1Section) lists each end node (ISEND='1') once, and the
        /// quantity list (Csxm2Section) each other node once, however deep the tree.
        /// </summary>
        [Fact]
        public void MeasureListsListEachNodeOnce()
        {
            string xml = "<Root><MATERIALLIST>" +
                         "<LISTDETAILNAME ISEND=\"0\" NAME=\"GroupA\" UNIT=\"m\" COUNT=\"2\">" +
                         "<LISTDETAILNAME ISEND=\"1\" NAME=\"MatOne\" />" +
                         "<LISTDETAILNAME ISEND=\"1\" NAME=\"MatTwo\" />" +
                         "</LISTDETAILNAME></MATERIALLIST></Root>";
            string text = WritePdf(xml, (pdf, cache) =>
            {
                FbfxReports.Csxm1Section.WriteCsxm1(pdf, cache);
                FbfxReports.Csxm2Section.WriteCsxm2(pdf, cache);
            }, addChapter: true);
            Assert.Equal(1, ReportPdf.Count(text, "MatOne"));
            Assert.Equal(1, ReportPdf.Count(text, "MatTwo"));
            Assert.Equal(1, ReportPdf.Count(text, "GroupA"));
        }

        /// <summary>
        /// The material table (GALVEVAN.ZB.CLZG_New) lists the marked items of a file that has
        /// sub-projects.
        /// </summary>
        [Fact]
        public void MaterialTableListsTheMarkedItems()
        {
            string xml = "<材料主管 subxms_count=\"1\">" +
                         "<合同备工备料 ormcl=\"1\" lrfa=\"1\" sjpfwh=\"Steel\" jldw=\"t\" jglrtz=\"2.5\" bghtj=\"7\" wcgcl=\"3\" bz=\"note\" />" +
                         "<合同备工备料 ormcl=\"0\" lrfa=\"1\" sjpfwh=\"Skipped\" />" +
                         "</材料主管>";
            string text = WritePdf(xml, (pdf, cache) => GALVEVAN.ZB.CLZG_New.WriteClzg(pdf, cache), addChapter: true);
            Assert.Contains("1Steelt2.507.003.00note", text);
            Assert.DoesNotContain("Skipped", text);
        }

        /// <summary>
        /// The other-costs table (GALVEVAN.ZB.JRG_New) shows each fee's amount under the amount
        /// column, and its total row adds them up.
        /// </summary>
        [Fact]
        public void OtherCostsTableTotalsTheAmounts()
        {
            string xml = "<ExchangeData><ExchangeDataInfo><工程项目列表>" +
                         "<P Type=\"分部工程\">" +
                         "<工程量清单单位工程列表 工程名称=\"FeeOne\" 金额=\"10.5\" 备注=\"remark\" />" +
                         "<工程量清单单位工程列表 工程名称=\"FeeTwo\" 金额=\"4\" />" +
                         "</P></工程项目列表></ExchangeDataInfo></ExchangeData>";
            string text = WritePdf(xml, (pdf, cache) => GALVEVAN.ZB.JRG_New.WriteJrg(pdf, cache), addChapter: true);
            Assert.Contains("FeeOne10.50", text);
            Assert.Contains("FeeTwo4.00", text);
            Assert.Contains("分部工程合计14.50", text);
        }

        /// <summary>
        /// The unit summary (GALVEVAN.ZB.SummaryReport): the contract/change column of a unit
        /// adds its contract and change items, as the total row does.
        /// </summary>
        [Fact]
        public void UnitSummaryAddsContractAndChangeItems()
        {
            string xml = "<单位工程划分 dwgcmc=\"UnitOne\">" +
                         "<初设审批><I lbmc=\"施工费\" yhhzbjeno=\"100.1\" /><I lbmc=\"监理费\" yhhzbjeno=\"10.2\" /></初设审批>" +
                         "<批复 />" +
                         "<合同备工备料 lbmc=\"综合其它费用\" yhhzbjeno=\"5.25\" />" +
                         "<变更备工备料 lbmc=\"综合其它费用\" yhhzbjeno=\"3.5\" />" +
                         "</单位工程划分>";
            string text = WritePdf(xml, (pdf, cache) => GALVEVAN.ZB.SummaryReport.WriteDwhz(pdf, cache));
            Assert.Contains("1UnitOne100.108.7510.2", text);
            Assert.Contains("总计100.108.7510.2", text);
        }
    }
}
