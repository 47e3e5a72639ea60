/*
 * Builds a PDF chapter with a large title, a text block and a seven-column table that holds only
 * its header row. The text block puts strXMMC and strDwgcBH on separate lines. The table is placed
 * in the chapter, and only then is the chapter passed to AddInChapter.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using PdfWriterDialog2;
namespace Reports.Pdf2
{
    public class ChapterWriter
    {
        private static int sxh = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetTable1(PDFGenerate o)
        {
            o.SetFont(STR.szSimsunBase, 9, Font.BOLD);

            // Relative widths out of 17 units: the name column takes 6, the serial column 1 and
            // each of the others 2.
            float[] colsWidth = { 1, 6, 2, 2, 2, 2, 2 };
            PdfPTable mGrid = o.CreatePDFTable(7, colsWidth);
            mGrid.HeaderRows = 1;
            o.AddToCell2(STR.SerialNumber);
            o.AddToCell2(STR.tzname);
            o.AddToCell2(STR.unit);

            o.AddToCell2(STR.colnumber);

            o.AddToCell2(STR.colb);//单价
            o.AddToCell2(STR.colc);
            o.AddToCell2(STR.remark);
            return mGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            iTextSharp.text.Chapter pChapter = pdfGenerate.CreateChapter(STR.CLZG);
            pdfGenerate.SetFont(STR.szSimsunBase, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, STR.CLZG), pChapter);
            
            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            Phrase pPh = pdfGenerate.CreatePhrase(STR.fontpx9);
            // CRLF after each value puts each on its own line within the single chunk.
            Chunk pC = pdfGenerate.CreateChunk(globalCache.strXMMC + "\r\n" + globalCache.strDwgcBH + "\r\n");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pPh, pC), pChapter);

            //End: 工程概况
            //Begin: 材料主表
            PdfPTable mGrid = GetTable1(pdfGenerate);

            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            
            // iTextSharp's Chapter derives from Section, which is how the chapter can be passed to
            // AddInSection.
            pdfGenerate.AddInSection(mGrid, pChapter);
            // The chapter is handed over after its title, text and table have been added to it.
            pdfGenerate.AddInChapter(pChapter, true);
            //End: 材料主表
        }
    }
}
