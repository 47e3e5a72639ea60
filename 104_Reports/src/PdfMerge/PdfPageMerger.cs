/*
 * Appends every page of the PDF at CallBack.strPdfPath after a new chapter heading, or does
 * nothing when that file does not exist.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace PdfMerge
{
    class PdfPageMerger
    {
        public static void AppendTemplatePages(Alvorio.ZTB.Core.PDFGenerate sjsqgr, ElvaLio.GlobalCache CallBack)
        {
            if (!File.Exists(CallBack.strPdfPath)) return;

            Chapter chap = sjsqgr.CreateChapter("对应的专业初审联审意见：");
            //把章加入到文档
            sjsqgr.AddInChapter(chap, true);

            PdfReader pdfReader = new PdfReader(CallBack.strPdfPath);
            // Only page 1's size is read, and width and height are not used later here.
            Rectangle psize = pdfReader.GetPageSize(1);
            float width = psize.Width;
            float height = psize.Height;
            PdfContentByte cb = CallBack.pdfWriter.DirectContent;
            PdfImportedPage newPage;
            // PdfReader pages start at 1; i advances inside the GetImportedPage call, and each
            // page is drawn at the origin before a new page is started.
            for (int i = 1; i <= pdfReader.NumberOfPages; )
            {
                newPage = CallBack.pdfWriter.GetImportedPage(pdfReader, i++);
                cb.AddTemplate(newPage, 0, 0);
                sjsqgr.NewPage();
            }
            pdfReader.Close();
        }
    }
}
