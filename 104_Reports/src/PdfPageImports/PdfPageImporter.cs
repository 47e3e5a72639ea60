/*
 * Appends every page of the PDF file at the cache's path to the report. If that file is missing,
 * it shows a message and returns without adding a chapter. Otherwise it adds a chapter and draws
 * each source page at the origin of the writer's direct content, starting a new page after each
 * one.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;

namespace PdfPageImports
{
    internal class PdfPageImporter {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ImportPdfPages(PDFGenerate o, ElvaLio.GlobalCache gc)
        {
            if (!File.Exists(gc.strPdfPath))
            {
                MessageBox.Show(StringTable.SgZPiWSWP9(159278), StringTable.SgZPiWSWP9(159310), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Chapter chapter = o.CreateChapter(StringTable.SgZPiWSWP9(5996));
            o.AddInChapter(chapter, true);
            PdfReader pdfReader = new PdfReader(gc.strPdfPath);
            var size = pdfReader.GetPageSize(1);
            var width = size.Width;
            var height = size.Height;
            PdfContentByte cb = gc.pdfWriter.DirectContent;
            PdfImportedPage newPage;
            int pageIndex = 1;
            // PdfReader numbers pages from 1, so the loop covers pages 1 through NumberOfPages
            // inclusive, and the post-increment moves to the next page.
            while (pageIndex <= pdfReader.NumberOfPages)
            {
                newPage = gc.pdfWriter.GetImportedPage(pdfReader, pageIndex++);
                cb.AddTemplate(newPage, 0, 0);
                o.NewPage();
            }
            pdfReader.Close();

        }
	}
}
