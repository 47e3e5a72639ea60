using System;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Cover, single-score and supplier tables of 104 (ZB), each written from a made bid XML and
    /// read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ZbCoverAndMaterialsReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = true)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, addChapter: addChapter));
        }

        /// <summary>
        /// The design cover (ZB.Cover1_12) without a completion date leaves month and day to be
        /// filled in under the current year, not a fixed past year.
        /// </summary>
        [Fact]
        public void CoverWithoutDateShowsTheCurrentYear()
        {
            string xml = "<Root><XMXX XMMC=\"School\" /><BASEINFO DWMC=\"Owner\" SJDW=\"Designer\" /></Root>";
            string text = WritePdf(xml, (pdf, cache) => ZB.Cover1_12.WriteCover(pdf, (PdfWriterDialog.GlobalCache)cache), addChapter: false);
            Assert.Contains("完成日期:" + DateTime.Now.Year + "年月日", text);
        }

        /// <summary>
        /// The single-score table (ZB.DwgcSectionWriter) leaves out items whose SOREID a list item
        /// carries as its attribute, and lists the others.
        /// </summary>
        [Fact]
        public void ScoreTableLeavesOutListedItems()
        {
            string xml = "<Root><LISTITEM SOREID=\"A\" ZTYPE=\"00\" />" +
                         "<S SOREID=\"A\" ZTYPE=\"2\" SOREMARK=\"1\" INDEXNAME=\"Listed\" SOREFULLVAL=\"5\" />" +
                         "<S SOREID=\"B\" ZTYPE=\"2\" SOREMARK=\"2\" INDEXNAME=\"Fresh\" SOREFULLVAL=\"5\" /></Root>";
            string text = WritePdf(xml, (pdf, cache) => ZB.DwgcSectionWriter.WriteDWGC_New(pdf, (PdfWriterDialog.GlobalCache)cache));
            Assert.Contains("Fresh", text);
            Assert.DoesNotContain("Listed", text);
        }

        /// <summary>
        /// The supplier list (ZB.Zyclsb_New_20 and ZB.Zyclsb_New_12) labels the subtotal of the
        /// other-materials group as such, not as the equipment subtotal.
        /// </summary>
        [Theory]
        [InlineData("20")]
        [InlineData("12")]
        public void OtherMaterialsSubtotalIsLabelledAsSuch(string variant)
        {
            string xml = "<Root><单位工程量 所属工段=\"1\" 材料类型=\"其他材料\" 材料名称=\"Cable\" 复价2=\"12.5\" /></Root>";
            string text = WritePdf(xml, (pdf, cache) =>
            {
                if (variant == "20")
                    ZB.Zyclsb_New_20.WriteZyclsb(pdf, (PdfWriterDialog.GlobalCache)cache);
                else
                    ZB.Zyclsb_New_12.WriteZyclsb(pdf, (PdfWriterDialog.GlobalCache)cache);
            });
            Assert.Contains("其他材料工程小计", text);
            Assert.DoesNotContain("设备工程小计", text);
        }
    }
}
