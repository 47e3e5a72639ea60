/*
 * Writes a cover chapter with a bold heading, a line that joins a label with globalCache.strXMMC,
 * and a one-column table whose single cell holds an attribute read from a cached node.
 * CreateContentTable prepares the table, and WriteCover_Zsm fills it and adds it to the chapter.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class BDCover_Zsm_10New
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateContentTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9);
            float[] widths = new float[] { 1.0F };
            PdfPTable table = pdfGenerate.CreatePDFTable(1, widths);
            // The last row stretches to the bottom of the page, so the single cell fills the rest
            // of it.
            table.ExtendLastRow = true;
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover_Zsm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(global::StringTable.StringTable.Get(15036));
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(15036)), chapter);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.Get(524));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateContentTable(pdfGenerate);
            XmlElement element = (XmlElement)globalCache.ReadNode(global::StringTable.StringTable.Get(17868));
            // If ReadNode returns null, the cell stays empty. The attribute name reuses the
            // chapter title's string id.
            string text = element == null ? "" : element.GetAttribute(global::StringTable.StringTable.Get(15036));
            pdfGenerate.AddToCell2(text, 0, 0, 1, 1, 0, 4);
            pdfGenerate.AddInChapter(table, chapter);
            // The chapter is passed on only after the table has been added to it.
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
