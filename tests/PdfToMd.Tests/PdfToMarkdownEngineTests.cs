using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alvorio.Ztb.PdfToMd;
using Alvorio.Ztb.PdfToMd.Contracts;
using TableCellInfo = Alvorio.Ztb.PdfToMd.Models.TableCellInfo;
using TableInfo = Alvorio.Ztb.PdfToMd.Models.TableInfo;
using Alvorio.Ztb.PdfToMd.Service;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PdfToMd.Tests
{
    public class PdfToMarkdownEngineTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdftomd_" + Guid.NewGuid().ToString("N"));

        public PdfToMarkdownEngineTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A one-page PDF: a heading, a paragraph and a ruled 3x3 table.</summary>
        private string MakePdf(string name)
        {
            var path = Path.Combine(dir, name);
            using (var fs = new FileStream(path, FileMode.Create))
            {
                var doc = new Document(PageSize.A4);
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                var title = new Paragraph("Tender Summary", FontFactory.GetFont(FontFactory.HELVETICA, 22));
                title.SpacingAfter = 30;
                doc.Add(title);
                doc.Add(new Paragraph("The bidder offers the works below.", FontFactory.GetFont(FontFactory.HELVETICA, 11)));
                doc.Add(new Paragraph(" "));
                var table = new PdfPTable(3);
                foreach (var cell in new[] { "Item", "Qty", "Price", "Cement", "12", "340", "Steel", "5", "910" })
                    table.AddCell(new Phrase(cell, FontFactory.GetFont(FontFactory.HELVETICA, 11)));
                doc.Add(table);
                doc.Close();
            }
            return path;
        }

        [Fact]
        public async Task Batch_WritesTextAndHtmlTable_AndSkipsMissingFile()
        {
            var pdf = MakePdf("bid.pdf");
            var missing = Path.Combine(dir, "nothere.pdf");
            var outDir = Path.Combine(dir, "out");

            var results = await new PdfToMarkdownEngine().ConvertPdfToMarkdownAsync(
                new List<string> { missing, pdf }, outDir, tableOutputMode: TableOutputMode.Html);

            Assert.Equal(2, results.Count);
            Assert.Equal(ConvertStatus.Failed, results[0].Status);
            var ok = results[1];
            Assert.Equal(ConvertStatus.Success, ok.Status);
            Assert.Equal(Path.Combine(outDir, "bid_markdown", "bid.md"), ok.ContentMdPath);

            var md = File.ReadAllText(ok.ContentMdPath);
            // The large title is a heading of its own, on its own line.
            Assert.StartsWith("# Tender Summary\r\nThe bidder offers the works below.", md);
            Assert.Contains("<th>Item</th>", md);
            Assert.Contains("<td>Cement</td>", md);
            Assert.Contains("<td>910</td>", md);
            // Table text is taken out of the paragraphs: it stands only in the table.
            Assert.Equal(1, CountOf(md, "Cement"));

            var json = File.ReadAllText(ok.MappingJsonPath);
            Assert.Contains("\"type\": \"html\"", json);
            Assert.Contains("The bidder offers the works below.", json);
            Assert.Contains("<td>Steel</td>", json);
        }

        [Fact]
        public async Task Single_ImageMode_PutsTablePictureInMarkdown()
        {
            var pdf = MakePdf("img.pdf");
            var outDir = Path.Combine(dir, "single");

            var result = await new PdfToMarkdownEngine().ConvertSinglePdfAsync(pdf, outDir, imageFormat: ImageOutputFormat.Png);

            var md = File.ReadAllText(result.ContentMdPath);
            Assert.Contains("The bidder offers the works below.", md);
            Assert.DoesNotContain("<table>", md);
            var link = md.Split('\n').Single(l => l.StartsWith("![table_"));
            var rel = link.Substring(link.IndexOf('(') + 1).TrimEnd('\r', ')');
            Assert.True(File.Exists(Path.Combine(outDir, rel)), rel);
            Assert.Equal(1, result.ImageCount);
        }

        [Fact]
        public async Task Batch_KeepsBothOutputs_OfTwoPdfsWithTheSameName()
        {
            Directory.CreateDirectory(Path.Combine(dir, "a"));
            Directory.CreateDirectory(Path.Combine(dir, "b"));
            var first = MakePdf(Path.Combine("a", "bid.pdf"));
            var second = MakePdf(Path.Combine("b", "bid.pdf"));
            var outDir = Path.Combine(dir, "same");

            var results = await new PdfToMarkdownEngine().ConvertPdfToMarkdownAsync(new List<string> { first, second }, outDir);

            Assert.All(results, r => Assert.Equal(ConvertStatus.Success, r.Status));
            Assert.NotEqual(results[0].ContentMdPath, results[1].ContentMdPath);
            Assert.True(File.Exists(results[0].ContentMdPath));
            Assert.True(File.Exists(results[1].ContentMdPath));
        }

        [Fact]
        public void TableInfoHtml_PutsEachCellInItsOwnColumn_WhenACellIsMissing()
        {
            var table = new TableInfo { Rows = 2, Columns = 3 };
            table.Cells.Add(new TableCellInfo { RowIndex = 0, ColumnIndex = 0, Content = "Item" });
            table.Cells.Add(new TableCellInfo { RowIndex = 0, ColumnIndex = 2, Content = "Price" });
            table.Cells.Add(new TableCellInfo { RowIndex = 0, ColumnIndex = 1, Content = "Qty" });
            table.Cells.Add(new TableCellInfo { RowIndex = 1, ColumnIndex = 2, Content = "340" });

            var html = TableHtmlGenerator.FromTableInfo(table).Replace("\r", "").Replace("\n", "").Replace(" ", "");

            Assert.Contains("<tr><th>Item</th><th>Qty</th><th>Price</th></tr>", html);
            Assert.Contains("<tr><td></td><td></td><td>340</td></tr>", html);
        }

        private static int CountOf(string text, string word)
        {
            int n = 0, i = 0;
            while ((i = text.IndexOf(word, i, StringComparison.Ordinal)) >= 0) { n++; i += word.Length; }
            return n;
        }
    }
}
