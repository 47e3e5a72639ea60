/*
 * Appends the pages of the PDF named in the global cache to the document being generated, under a
 * new chapter: each source page is stamped at the origin of the writer's direct content, followed
 * by a new page.
 */
using System.IO;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Windows.Forms;

namespace PdfImport
{
    class PdfPageImporter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ImportPdfPages(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // A missing file shows a message box and returns before any chapter is added.
            if (!File.Exists(globalCache.strPdfPath))
            {
                MessageBox.Show("文件不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("报名模块生成的PDF附件");
            pdfGenerate.AddInChapter(chapter, true);
            PdfReader reader = new PdfReader(globalCache.strPdfPath);
            Rectangle pageSize = reader.GetPageSize(1);
            float w = pageSize.Width, h = pageSize.Height;
            PdfContentByte dbt = globalCache.pdfWriter.DirectContent;
            PdfImportedPage importedPage;
            int num = 1;
            // iTextSharp numbers pages from 1, so the loop runs through NumberOfPages inclusive,
            // and num++ advances after each import.
            while (num <= reader.NumberOfPages)
            {
                importedPage = globalCache.pdfWriter.GetImportedPage(reader, num++);
                dbt.AddTemplate(importedPage, 0, 0);
                pdfGenerate.NewPage();
            }
            reader.Close();
        }
    }
}
