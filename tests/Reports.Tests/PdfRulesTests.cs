using System;
using System.IO;
using System.Linq;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using UglyToad.PdfPig;
using Xunit;

namespace Reports.Tests
{
    [Collection("iTextSharp")]
    public class PdfRulesTests
    {
        [Theory]
        [InlineData("1234.5", "壹仟贰佰叁拾肆元伍角")]
        [InlineData("100", "壹佰元整")]
        [InlineData("10001", "壹万零壹元整")]
        [InlineData("100000000", "壹亿元整")]
        [InlineData("1000010", "壹佰万零壹拾元整")]
        [InlineData("1.05", "壹元零伍分")]
        [InlineData("0.05", "伍分")]
        [InlineData("0", "零元整")]
        [InlineData("-5", "负伍元整")]
        [InlineData("2.999", "叁元整")]
        public void MoneyChangeWritesCapitalNumerals(string amount, string expected)
        {
            Assert.Equal(expected, PDFCommon.MoneyChange(decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void ToDecimalFallsBackOnBlankOrText()
        {
            Assert.Equal(12.5m, PDFCommon.ToDecimal("12.5", 0));
            Assert.Equal(7m, PDFCommon.ToDecimal("", 7));
            Assert.Equal(7m, PDFCommon.ToDecimal("abc", 7));
            Assert.Equal(0m, PDFCommon.ToDecimal(null, 0));
        }

        [Fact]
        public void AmountsPrintWithTwoDecimalsAndLeaveTextAlone()
        {
            Assert.Equal("1234.50", PDFGenerate.ConvertJE("1234.5"));
            Assert.Equal("0.13", PDFGenerate.ConvertJE("0.125"));
            Assert.Equal("", PDFGenerate.ConvertJE(""));
            Assert.Equal("见附表", PDFGenerate.ConvertJE("见附表"));
            Assert.Equal("12.5", PDFGenerate.TrimDouble("12.500"));
            Assert.Equal("3", PDFGenerate.TrimDouble("3.00"));
            Assert.Equal("-", PDFGenerate.ConvertToDouble("", 2, "-"));
            Assert.Equal("1.2346", PDFGenerate.ConvertToDouble("1.23456", 4, "-"));
        }

        /// <summary>
        /// A table over several pages with TableEvent1's page info: every page carries its own
        /// number and the number of pages the table covers, filled in when the PDF is closed.
        /// </summary>
        [Fact]
        public void TableEventNumbersEveryPageOfTheTable()
        {
            string pdfPath = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N") + ".pdf");
            PDFGenerate pdf = new PDFGenerate();
            FileStream fs;
            pdf.NewDocumentFor416(pdfPath, out fs);
            try
            {
                pdf.OpenPdf();
                Chapter chap = pdf.CreateChapter("T");
                Section section = pdf.CreateSection("T", 1, chap);
                pdf.SetFont("宋体", 9);
                PdfPTable table = pdf.CreatePDFTable(2, new float[] { 1, 3 });
                TableEvent1 ev = new TableEvent1(table, pdf);
                ev.ShowPageInfoFormat(480, 780, "page {0} of {1}", 10);
                table.TableEvent = ev;
                table.HeaderRows = 1;
                pdf.AddToCell2("No");
                pdf.AddToCell2("Name");
                for (int i = 1; i <= 120; i++)
                {
                    pdf.AddToCell2(i.ToString());
                    pdf.AddToCell2_Left("row " + i, 1, 1);
                }
                pdf.AddInSection(table, section);
                pdf.AddInChapter(chap, true);
            }
            finally
            {
                pdf.ClosePdf();
                fs.Close();
            }
            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(pdfPath))
            {
                int pages = doc.NumberOfPages;
                Assert.True(pages >= 3);
                string last = doc.GetPage(pages).Text;
                Assert.Contains("page 1 of " + pages, doc.GetPage(1).Text.Replace("  ", " "));
                Assert.Contains("page " + pages + " of " + pages, last.Replace("  ", " "));
                Assert.Contains("row 120", last);
            }
        }
    
        /// <summary>InsertPDF puts every page of another PDF into the document, bookmarked with the given title.</summary>
        [Fact]
        public void InsertPdfAddsThePagesUnderABookmark()
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string inner = Path.Combine(dir, "explanation.pdf");
            using (FileStream s = new FileStream(inner, FileMode.Create))
            {
                Document d = new Document(PageSize.A4);
                PdfWriter.GetInstance(d, s);
                d.Open();
                d.Add(new Paragraph("explanation page one"));
                d.NewPage();
                d.Add(new Paragraph("explanation page two"));
                d.Close();
            }
            string outPath = Path.Combine(dir, "out.pdf");
            PDFGenerate pdf = new PDFGenerate();
            FileStream fs;
            pdf.NewDocumentFor416(outPath, out fs);
            try
            {
                pdf.OpenPdf();
                pdf.InsertPDF(inner, "Explanation");
                pdf.InsertPDF(Path.Combine(dir, "missing.pdf"), "Missing");
                pdf.SetFont("宋体", 9);
                pdf.document.Add(pdf.CreateParagraph(0, "after the insert"));
            }
            finally
            {
                pdf.ClosePdf();
                fs.Close();
            }
            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(outPath))
            {
                Assert.Equal(3, doc.NumberOfPages);
                Assert.Contains("explanation page one", doc.GetPage(1).Text.Replace("  ", " "));
                Assert.Contains("explanation page two", doc.GetPage(2).Text.Replace("  ", " "));
                Assert.Contains("after the insert", doc.GetPage(3).Text.Replace("  ", " "));
                UglyToad.PdfPig.Outline.Bookmarks bookmarks;
                Assert.True(doc.TryGetBookmarks(out bookmarks));
                Assert.Equal(new[] { "Explanation" }, bookmarks.GetNodes().Select(n => n.Title).ToArray());
            }
        }
    }
}
