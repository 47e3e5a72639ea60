/*
 * Builds a standalone chapter with a title, a caption joining globalCache.strXMMC and
 * globalCache.strDwgcBH around fixed literals, and a six-column table that has only a header row
 * and a closing row with an empty last cell. The cell calls name no table, so they must run after
 * CreateRow1_JRGJX creates it and before AddInSection adds it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Reports.Pdf2
{
    public class ChapterTableReport
    {
        /// <summary>
        /// HeaderRows = 1 makes iTextSharp repeat the first row on each page the table spans; the
        /// six header cells fill exactly that row.
        /// </summary>
        private static PdfPTable CreateRow1_JRGJX(PDFGenerate o)
        {
            o.SetFont("NDE5YjYs",9,1);
            float[] fArrRow = { 2,5,2,2,2,2 };
            PdfPTable table = o.CreatePDFTable(6, fArrRow);
            table.HeaderRows = 1;
            o.AddToCell2("MzQ3MjA0");
            o.AddToCell2("NDcxNzE0");
            o.AddToCell2("MzA2Mjg");
            o.AddToCell2("MzUwMjg");
            o.AddToCell2("NDA2NjQ2");
            o.AddToCell2("NTUyNjQ4");
            return table;
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter oSec = pdfGenerate.CreateChapter("MTYxMDIw");
            
            pdfGenerate.SetFont("NDE5YjYs", 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "MTYxMDIw"), oSec);
            pdfGenerate.SetFont("NDE5YjYs",9);
            
            Phrase pt1 = pdfGenerate.CreatePhrase("MTA4");
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strXMMC + "TOyQ=" + globalCache.strDwgcBH + "ILyC");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pt1, ck1), oSec);
            
            PdfPTable newTable = CreateRow1_JRGJX(pdfGenerate);
            // Resets the body font because CreateRow1_JRGJX leaves the three-argument header font
            // active.
            pdfGenerate.SetFont("NDE5YjYs",9);
            
            pdfGenerate.AddToCell2("Nzg=",1,5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(newTable,oSec);
            // The chapter is never attached to globalCache.chap and is finished through
            // AddInChapter, not NewSectionPage.
            pdfGenerate.AddInChapter(oSec, true);
            
        }
    }
}
