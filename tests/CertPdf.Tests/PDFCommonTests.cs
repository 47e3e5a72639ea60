using System.IO;
using System.Text;
using System.Xml;
using iTextSharp.text.pdf;
using PDFCommon;
using Xunit;

namespace CertPdf.Tests
{
    public class PDFCommonTests
    {
        static XmlNode Node(string xml)
        {
            var d = new XmlDocument();
            d.LoadXml(xml);
            return d.DocumentElement;
        }

        [Fact]
        public void SetWatermarks_Picture_IsDrawnOnEveryPage()
        {
            string dir = PdfFiles.NewDir();
            string src = PdfFiles.TwoPagePdf(dir);
            string png = PdfFiles.Png(dir);
            string dst = Path.Combine(dir, "out.pdf");

            var r = new PdfReader(src);
            var st = new PdfStamper(r, new FileStream(dst, FileMode.Create));
            string ret = MyPDFCommon4iText.SetWatermarks("<JR_XML/>", ref r, ref st,
                Node("<SetWatermarks IsNeed='1' Kind='2'><Kind2 fnPNG='" + png + "'/></SetWatermarks>"));
            st.Close();
            Assert.Null(ret);

            var check = new PdfReader(dst);
            Assert.Equal(2, check.NumberOfPages);
            for (int i = 1; i <= 2; i++)
                Assert.Contains(" Do", Encoding.ASCII.GetString(check.GetPageContent(i)));
            check.Close();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SetWatermarks_UnknownKind_RepliesCode100()
        {
            string dir = PdfFiles.NewDir();
            var r = new PdfReader(PdfFiles.TwoPagePdf(dir));
            var st = new PdfStamper(r, new MemoryStream());
            string ret = MyPDFCommon4iText.SetWatermarks("<JR_XML/>", ref r, ref st, Node("<SetWatermarks Kind='9'/>"));
            Assert.Equal("100", Ocx4ZALDERATests.Code(ret));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SetPageHeaders_WithoutTheFontFile_RepliesCode16()
        {
            // the header text needs MSYH.TTF beside the program; there is none here
            string dir = PdfFiles.NewDir();
            var r = new PdfReader(PdfFiles.TwoPagePdf(dir));
            var st = new PdfStamper(r, new MemoryStream());
            string ret = MyPDFCommon4iText.SetPageHeaders("<JR_XML/>", ref r, ref st, Node("<SetPageHeads IsNeed='1' str='head'/>"));
            Assert.Equal("16", Ocx4ZALDERATests.Code(ret));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SetBookmarks_ThenGetBookmark_GivesTitlesPagesAndMuPdfCoordinates()
        {
            string dir = PdfFiles.NewDir();
            string src = PdfFiles.TwoPagePdf(dir);
            string dst = Path.Combine(dir, "out.pdf");

            var r = new PdfReader(src);
            var st = new PdfStamper(r, new FileStream(dst, FileMode.Create));
            string ret = MyPDFCommon4muPDF.SetBookmarks("<JR_XML/>", ref r, ref st,
                Node("<SetBookmarks IsNeed='1'><B T='Chapter 1' F='A' P='1' x='10' y='20'/><B T='Chapter 2' F='A' P='2'/></SetBookmarks>"));
            st.Close();
            Assert.Null(ret);

            var check = new PdfReader(dst);
            var doc = new XmlDocument();
            XmlElement marks = MyPDFCommon4muPDF.GetBookmark(ref check, ref doc);
            check.Close();
            XmlNodeList bl = marks.SelectNodes("BookMark");
            Assert.Equal(2, bl.Count);
            Assert.Equal("Chapter 1", ((XmlElement)bl[0]).GetAttribute("Title"));
            var p1 = (XmlElement)bl[0].SelectSingleNode("MatureData/GotoPage");
            Assert.Equal("1", p1.GetAttribute("Page"));
            Assert.Equal("XYZ", p1.GetAttribute("type"));
            Assert.Equal("10", p1.GetAttribute("X"));
            Assert.Equal("20", p1.GetAttribute("Y"));
            var p2 = (XmlElement)bl[1].SelectSingleNode("MatureData/GotoPage");
            Assert.Equal("2", p2.GetAttribute("Page"));
            Assert.Equal("FIT", p2.GetAttribute("type"));
            Directory.Delete(dir, true);
        }
    }
}
