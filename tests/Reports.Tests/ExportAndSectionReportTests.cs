using System;
using System.Linq;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Section and cover writers of 104 (budget table, bid cover, permit and quotation tables),
    /// each written from a made bid XML as the ElvaLio drivers drive them, and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ExportAndSectionReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (a section writer fills cache.chap, which, with <paramref name="addChapter"/>, is then added as the driver adds it) and gives its bytes.</summary>
        private static byte[] WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = false)
        {
            return ReportPdf.Write(bidXml, write, addChapter, projectName: null, unitNumber: "U-1");
        }

        /// <summary>
        /// The budget table (PdfReports.BudgetReportWriter): an item with no table-one forms
        /// (BIAO1/FORMS_BIAO1) still gets its table two, its detail row priced as quantity times
        /// unit price and its two total rows.
        /// </summary>
        [Fact]
        public void BudgetTableWritesAnItemWithoutTableOneForms()
        {
            string xml = "<TZGS>" +
                         "<GROUP><ROW FORM_CODE=\"F1\" ITEM_NAME=\"Excavation\" REMARK=\"\" UNIT=\"m3\" AMOUNT=\"4\" /></GROUP>" +
                         "<XMHZ><GXZHB>" +
                         "<ITEM ITEM_SN=\"1\" ITEM_NAME=\"Roadworks\" UNIT=\"km\" AMOUNT=\"1\" BSJG_PAYMENT=\"50\" ALL_PAYMENT=\"10\">" +
                         "<ITEM_FORMS><FORM ITEM_TYPE=\"ITEM\" /></ITEM_FORMS>" +
                         "<BIAO2><FORMS_BIAO2 FORM_TYPE=\"detail\" FORM_CODE=\"F1\" ZXJ_PAYMENT=\"2.5\" /></BIAO2>" +
                         "</ITEM>" +
                         "</GXZHB></XMHZ>" +
                         "</TZGS>";
            string text = ReportPdf.Text(WritePdf(xml, (pdf, cache) => PdfReports.BudgetReportWriter.WriteBudgetSection(pdf, cache), addChapter: true));
            Assert.Contains("Roadworks", text);
            Assert.Contains("Excavation", text);
            Assert.Contains("10.00", text);
            Assert.Contains("合30.00合10.00", text);
            Assert.Contains("合40.00合10.00", text);
        }

        /// <summary>
        /// The bid cover and the bid summary page (PdfReport.Pages.SummaryPageWriter) are written
        /// for a section whose name (bdmc) is not a number: the name is shown, and the amount in
        /// words read from it is left blank.
        /// </summary>
        [Fact]
        public void BidCoverAndSummaryPageTakeASectionNameThatIsNoNumber()
        {
            string xml = "<Project xmmc=\"Harbour\" xmbm=\"P-9\" bdmc=\"Lot North\" qdbm=\"Builder Co\" zbdw=\"Port Authority\" />";
            string text = ReportPdf.Text(WritePdf(xml, (pdf, cache) =>
            {
                ReportPdf.RunWriter("PdfReport.Pages.SummaryPageWriter", "WriteSummaryPage", pdf, cache);
                ReportPdf.RunWriter("PdfReport.Pages.SummaryPageWriter", "WriteContractPage", pdf, cache);
            }));
            Assert.Contains("Harbour", text);
            Assert.Equal(2, ReportPdf.Count(text, "LotNorth"));
        }

        /// <summary>
        /// The special-trade permit table (PdfReports.CbrInfoReport): each record's ten cells sit
        /// under their ten headers in order, the certificate number third and the annual inspection
        /// end date last.
        /// </summary>
        [Fact]
        public void PermitTablePutsEachValueUnderItsHeader()
        {
            string xml = "<Bid><投标人用户><项目列表><项目><分包列表><分包><投标特殊行业列表>" +
                         "<投标特殊行业 序号=\"1\" 特殊行业资格=\"QualA\" 资格证书编号=\"CERT-77\" 发证机关=\"AuthB\" 资质等级=\"LevelC\"" +
                         " 生产许可开始时间=\"2020-01-01\" 生产许可结束时间=\"2023-01-01\" 验发证日期=\"2020-02-02\"" +
                         " 年检有效期开始时间=\"2021-03-03\" 年检有效期结束时间=\"2022-04-04\" 备注=\"NoteX\" />" +
                         "</投标特殊行业列表></分包></分包列表></项目></项目列表></投标人用户></Bid>";
            string text = ReportPdf.Text(WritePdf(xml, (pdf, cache) => PdfReports.CbrInfoReport.WriteCbrZjxx(pdf, cache), addChapter: true));
            Assert.Contains("1QualACERT-77AuthBLevelC2020-01-012023-01-012020-02-022021-03-032022-04-04", text);
            Assert.DoesNotContain("NoteX", text);
        }

        /// <summary>
        /// The quotation table (PdfReports.CbrItemsReport): each row shows its warranty period under
        /// 质保期, and the total of the final prices sits under 合价, left of the warranty column.
        /// </summary>
        [Fact]
        public void QuotationTableShowsTheWarrantyAndTotalsUnderTheTotalPrice()
        {
            string xml = "<Bid><投标人用户><报价分项列表>" +
                         "<报价分项 启用=\"true\" 允许修改报价=\"true\" 报价名称=\"ItemA\" 简要说明=\"DescA\" 品牌规格型号=\"BrandA\" 数量=\"2\" 单价=\"10\" 最终报价=\"20\" 质保期=\"3Y\" />" +
                         "<报价分项 启用=\"true\" 允许修改报价=\"true\" 报价名称=\"ItemB\" 简要说明=\"DescB\" 品牌规格型号=\"BrandB\" 数量=\"1\" 单价=\"5.5\" 最终报价=\"5.5\" 质保期=\"1Y\" />" +
                         "</报价分项列表></投标人用户></Bid>";
            byte[] bytes = WritePdf(xml, (pdf, cache) => PdfReports.CbrItemsReport.WriteCbrCl(pdf, cache), addChapter: true);
            string text = ReportPdf.Text(bytes);
            Assert.Contains("1ItemADescABrandA210.0020.003Y", text);
            Assert.Contains("2ItemBDescBBrandB15.505.501Y", text);
            using (PdfDocument doc = PdfDocument.Open(bytes))
            {
                Page page = doc.GetPage(1);
                Word total = page.GetWords().Single(w => w.Text.Contains("25.50"));
                Letter warrantyHeader = page.Letters.First(l => l.Value == "质");
                Assert.True(total.BoundingBox.Right < warrantyHeader.GlyphRectangle.Left,
                    "total at " + total.BoundingBox.Right + ", warranty header from " + warrantyHeader.GlyphRectangle.Left);
            }
        }
    }
}
