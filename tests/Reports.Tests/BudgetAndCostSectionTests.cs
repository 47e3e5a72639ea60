using System;
using System.Linq;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The unit-price budget section (Pdf.Budget.BudgetSectionWriter) and the land and fee table
    /// (CostReport.CostSectionWriter), each written from a made bid XML as the ElvaLio drivers
    /// drive a section writer, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class BudgetAndCostSectionTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true, unitNumber: ""));
        }

        /// <summary>
        /// A material entry whose CLID is not in the market-price table is skipped; the section is
        /// still written, with the matched material's row (2 x 10 = 20.00) after it.
        /// </summary>
        [Fact]
        public void BudgetMaterialWithUnknownIdIsSkipped()
        {
            // The cost line's name is the key the string-table stand-in gives for the material
            // subtotal branch.
            string xml = "<xmldata>" +
                         "<JBPM><r 材料ID=\"M1\" 材料编码=\"C1\" 材料名称=\"树脂胶\" 市场价=\"10\" /></JBPM>" +
                         "<DWGC><row><MX 分部部位=\"Unit A\" 子目编码=\"Z1\" 子目名称=\"Wall\">" +
                         "<MX 费用名称=\"5040\" 子目编码=\"Z1\" />" +
                         "<CLLIST><c CLID=\"M9\" CYSL=\"3\" /><c CLID=\"M1\" CYSL=\"2\" /></CLLIST>" +
                         "</MX></row></DWGC><XMMC /></xmldata>";
            string text = WritePdf(xml, (pdf, cache) => global::Pdf.Budget.BudgetSectionWriter.Writegcdjde(pdf, cache));
            Assert.Contains("子目编号：Z1", text);
            Assert.Contains("C1树脂胶树脂胶210.0020.00", text);
        }

        /// <summary>
        /// Two items of one row in the same fee category are summed (2 x 10 + 3 x 10 = 50), in
        /// the category, the fee subtotal and the total.
        /// </summary>
        [Fact]
        public void CostItemsOfOneCategoryAreSummed()
        {
            string xml = "<base>" +
                         "<r plug=\"flx\" XH=\"3\" subplug=\"0\" txt=\"1\" txt2=\"Pumphouse\" CellValue3=\"1\">" +
                         "<items><i yjflx=\"L1\" INPUT1=\"2\" /><i yjflx=\"L1\" INPUT1=\"3\" /></items></r>" +
                         "<r doc_id=\"L1\" doc_content=\"6958\" doc_value=\"\" CellValue3=\"10\" />" +
                         "</base>";
            string text = WritePdf(xml, (pdf, cache) => ReportPdf.RunWriter("CostReport.CostSectionWriter", "WriteCostSection", pdf, cache));
            Assert.Contains("11Pumphouse" + string.Concat(Enumerable.Repeat("0.00", 7)) + "50.000.000.0050.0050.00", text);
        }
    }
}
