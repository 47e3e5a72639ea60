using System;
using System.Linq;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Goods, arrears, parking-fee, fee and consumables tables of 104 (TB), each written from a
    /// made bid XML as the ElvaLio drivers drive a section writer, and read back with PdfPig:
    /// totals add what their label says, rows are listed once, and each value and heading stands
    /// in its own column.
    /// </summary>
    [Collection("iTextSharp")]
    public class TotalsAndHeaderReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: true));
        }

        /// <summary>
        /// The goods list (ItemTableSection) totals price times quantity of every item, a
        /// sub-item included, not the quantities.
        /// </summary>
        [Fact]
        public void GoodsTotalAddsPriceTimesQuantity()
        {
            string xml = "<ClientData><商品信息>" +
                         "<商品 序列号=\"S1\" 商品名称=\"Pen\" 品牌=\"B\" 价格=\"10\" 数量=\"3\">" +
                         "<商品 序列号=\"S2\" 商品名称=\"Ink\" 品牌=\"C\" 价格=\"2.5\" 数量=\"4\" />" +
                         "</商品></商品信息></ClientData>";
            string text = WritePdf(xml, (pdf, cache) => TB.ItemTableSection.WriteCsxm1(pdf, cache));
            Assert.Contains("合计金额（小写）40.00", text);
        }

        /// <summary>
        /// The arrears table (tCLZG_New_11 and its copy tCLZG_New_12) adds the amounts of the
        /// engineering-payment and quality-deposit groups to the overall arrears total.
        /// </summary>
        [Theory]
        [InlineData("11")]
        [InlineData("12")]
        public void ArrearsTotalCountsEveryGroup(string version)
        {
            string xml = "<Table>" +
                         "<GCKDetails><Detail XH=\"1.1\" LM=\"Pay\" SJJE=\"100\" /></GCKDetails>" +
                         "<ZLBZJDetails><Detail XH=\"2.1\" LM=\"Deposit\" SJJE=\"20\" /></ZLBZJDetails>" +
                         "<QTDetails><Detail LM=\"Other\" SJBL=\"3\" /></QTDetails>" +
                         "</Table>";
            string text = WritePdf(xml, (pdf, cache) =>
            {
                if (version == "11")
                    TB.tCLZG_New_11.WriteClzg(pdf, cache);
                else
                    TB.tCLZG_New_12.WriteClzg(pdf, cache);
            });
            Assert.Contains("拖欠总计（万元）123.00", text);
        }

        /// <summary>
        /// The parking-fee price list (tCSQD_New_12) lists each GCLQD sub-item once, under its
        /// own parent, for parents inside and outside an FBZJ group.
        /// </summary>
        [Fact]
        public void ParkingSubItemsAreListedOnceUnderTheirParent()
        {
            string xml = "<BDXX>" +
                         "<FBZJ><QD MC=\"1\" XM_MC=\"Gate\"><GCLQD MC=\"1\" XM_MC=\"Barrier\" /></QD></FBZJ>" +
                         "<QD MC=\"2\" XM_MC=\"Booth\"><GCLQD MC=\"1\" XM_MC=\"Kiosk\" /></QD>" +
                         "</BDXX>";
            string text = WritePdf(xml, (pdf, cache) => TB.tCSQD_New_12.WriteReportSection(pdf, cache));
            Assert.Equal(1, ReportPdf.Count(text, "Barrier"));
            Assert.Equal(1, ReportPdf.Count(text, "Kiosk"));
            Assert.Contains("1-1Barrier", text);
            Assert.Contains("2-1Kiosk", text);
        }

        /// <summary>
        /// The fee table (NestedItemSectionWriter) puts a sub-item's and a plain fee's rate under
        /// 费率 and their amount once under 金额, leaving 计算方式 empty.
        /// </summary>
        [Fact]
        public void FeeRowsPutRateAndAmountInTheirColumns()
        {
            string xml = "<tzbf_zcbfwf>" +
                         "<费见_汇总 序号=\"1\" 名称=\"Fees\" 合计=\"100\"><费 名称=\"Sub\" 费率=\"5\" 合计=\"100\" /></费见_汇总>" +
                         "<费 序号=\"2\" 名称=\"Other\" 费率=\"3\" 合计=\"30\" />" +
                         "</tzbf_zcbfwf>";
            string text = WritePdf(xml, (pdf, cache) => TB.NestedItemSectionWriter.WriteSection(pdf, cache));
            Assert.Contains("1.1Sub5.00100.002Other3.0030.00合计130.00", text);
        }

        /// <summary>
        /// The consumables list (tJRG_New_11) lists every tagged group under the root element
        /// and adds their totals.
        /// </summary>
        [Fact]
        public void ConsumableGroupsAreListedAndTotalled()
        {
            string xml = "<ele_root>" +
                         "<ele_info tag=\"D\" value=\"Gloves\" zj=\"50\" />" +
                         "<ele_info tag=\"LC\" value=\"Masks\" zj=\"20\" />" +
                         "</ele_root>";
            string text = WritePdf(xml, (pdf, cache) => TB.tJRG_New_11.WriteJrg(pdf, cache));
            Assert.Contains("1Gloves", text);
            Assert.Contains("2Masks", text);
            Assert.Contains("总计70.00", text);
        }

        /// <summary>
        /// The unit list (DxhzReportAlt) heads its last two columns 其中: 政府投资 and
        /// 不含税工程费用, without repeating the investment heading. The writer adds its own chapter.
        /// </summary>
        [Fact]
        public void UnitListHeadsGovernmentAndNetCostColumns()
        {
            string xml = "<UserData><BaseData><单体设置><单体列表 /></单体设置></BaseData></UserData>";
            string text = ReportPdf.Text(ReportPdf.Write(xml, (pdf, cache) => TB.DxhzReportAlt.WriteDxhz(pdf, cache)));
            Assert.Contains("投资金额（元）其中政府投资不含税工程费用", text);
            Assert.Equal(1, ReportPdf.Count(text, "投资金额（元）"));
        }

        /// <summary>
        /// The division items table (tFBFX_ChangJi) heads the labour and material columns side
        /// by side under 其中, not stacked in one column.
        /// </summary>
        [Fact]
        public void DivisionHeadLabourAndMaterialSideBySide()
        {
            string xml = "<Root><分部分项清单费用表 /><单价措施项目清单费用表 /></Root>";
            byte[] pdf = ReportPdf.Write(xml, (p, cache) => TB.tFBFX_ChangJi.WriteFbfx(p, cache), addChapter: true);
            var words = ReportPdf.Words(pdf);
            Assert.True(ReportPdf.Left(words, "材料费") > ReportPdf.Left(words, "人工费") + 10);
        }

        /// <summary>
        /// The technical bid cover (tCover_20fy) with a section number long enough to wrap draws
        /// the total price on the line of its label, moved down with it.
        /// </summary>
        [Fact]
        public void CoverTotalStaysBesideItsLabelWhenTheSectionWraps()
        {
            string xml = "<Root><total_bdcount><Atr totalbdcountValue=\"1234.5\" bd_shjprojname=\"Road\" /></total_bdcount>" +
                         "<bidderinfo_consultant><Atr bidderName=\"Builder\" section=\"" + new string('S', 30) + "\" /></bidderinfo_consultant></Root>";
            byte[] bytes = ReportPdf.Write(xml, (pdf, cache) => TB.tCover_20fy.WriteCover(pdf, cache));
            using (PdfDocument doc = PdfDocument.Open(bytes))
            {
                Word[] words = doc.GetPage(1).GetWords().ToArray();
                Word label = words.First(w => w.Text.StartsWith("投标文件总价"));
                Word total = words.First(w => w.Text == "1234.5");
                Assert.True(Math.Abs(total.BoundingBox.Bottom - label.BoundingBox.Bottom) < 5,
                    "total at " + total.BoundingBox.Bottom + ", label at " + label.BoundingBox.Bottom);
            }
        }
    }
}
