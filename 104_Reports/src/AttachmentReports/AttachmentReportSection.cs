/*
 * Appends every page of the PDF file at o.strPdfPath to the document being built, inside a new
 * chapter. Each imported page is stamped at the origin onto o.pdfWriter's direct content, and then
 * i is asked for a fresh page. When the file is missing, the user gets a message and nothing is
 * added, not even the chapter.
 */
using System.Text;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace AttachmentReports {
    class AttachmentReportSection {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AppendPdfPages(PDFGenerate i, GlobalCache o)
        {
            if (!File.Exists(o.strPdfPath))
            {
                MessageBox.Show(StringResources.GetString(172216), StringResources.GetString(172248), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The chapter is created and added before any page is imported, so the imported pages
            // follow its heading. Pages are numbered from 1, and j++ moves to the next page after
            // each import.
            Chapter chap = i.CreateChapter(StringResources.GetString(9756));
            i.AddInChapter(chap, true);

            PdfReader reader = new PdfReader(o.strPdfPath);
            Rectangle rect = reader.GetPageSize(1);
            float rectWidth = rect.Width;
            float rectHeight = rect.Height; 

            PdfContentByte cb = o.pdfWriter.DirectContent;
            PdfImportedPage importedPage;
            int j = 1;
            while (j <= reader.NumberOfPages)
            {
                importedPage = o.pdfWriter.GetImportedPage(reader, j++);

                cb.AddTemplate(importedPage, 0, 0);
                i.NewPage();
            }
            reader.Close();
            
        }
    }
}
