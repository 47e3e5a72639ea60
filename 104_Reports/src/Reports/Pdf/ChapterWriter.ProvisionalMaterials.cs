/*
 * Adds a chapter to the document with a title, a label line built from strXMMC and strDwgcBH, and
 * a seven-column table. Each element picks up whatever font was last set on pdfGenerate when it is
 * created.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.DataBases;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using System.Data.OleDb;

namespace Reports.Pdf
{
    public partial class ChapterWriter
    {
        private static int _chap = 1;

        private static readonly string XinYiSongTiJianTi = StringLookup.StringTable.kq4RYwmW3S(0);

        /// <summary>
        /// Sets the bold size-9 header font and writes the seven header cells in column order. With
        /// HeaderRows = 1, iTextSharp repeats these cells on each page. Returns the table with the
        /// header font still active.
        /// </summary>
        private static PdfPTable CreateChaptePDFTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9, 1);
            float[] widths = { 1f, 6,2, 2f, 2, 2, 2 };
            PdfPTable ptable = pdfGenerate.CreatePDFTable(7, widths);
            ptable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程项目名称");            
            pdfGenerate.AddToCell2("合同签约价");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("同评标价");
            pdfGenerate.AddToCell2("取费费率(%)");
            pdfGenerate.AddToCell2("备注");
            return ptable;
        }

        public static void WriteClzg(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("材料暂估价");
            pdfGenerate.SetFont(XinYiSongTiJianTi, 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "材料暂估价"), chapter);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工程项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + StringLookup.StringTable.kq4RYwmW3S(122) + globalCache.strDwgcBH + StringLookup.StringTable.kq4RYwmW3S(128));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            PdfPTable ptable = CreateChaptePDFTable(pdfGenerate);
            // Resets the body font that CreateChaptePDFTable left bold.
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9);            
            // An iTextSharp Chapter is a Section, so the section helper accepts it. The chapter
            // goes to AddInChapter only after its content is in place.
            pdfGenerate.AddInSection(ptable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
