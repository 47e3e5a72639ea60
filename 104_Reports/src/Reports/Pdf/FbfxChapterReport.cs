/*
 * Builds a separate chapter for the item list: an 18-point heading, a label line joining
 * globalCache.strXMMC and globalCache.strDwgcBH with two fixed strings, and a six-column table.
 * The table has a bold header row and one row per node returned by globalCache.ReadNodes. Unlike
 * the section-based reports, it creates its own Chapter instead of a Section under
 * globalCache.chap. At the end it hands that chapter to AddInChapter instead of calling
 * NewSectionPage. The font is switched back to regular 9 point before the data rows.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Xml;

namespace Reports.Pdf
{
    public class FbfxChapterReport
    {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chap = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(159466));
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(159466)), chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(159482));
            Chunk p2 = pdfGenerate.CreateChunk(globalCache.strXMMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1, p2), chap);

            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // Marking the label row as a header makes iTextSharp repeat it on each page the table
            // spans.
            table.HeaderRows = 1;


            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, Font.BOLD);
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(159444));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(159454));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3628));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(750));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(7252));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(6132));

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            // Each node in this list becomes exactly one row, and the XmlElement loop variable
            // casts each node as it is read.
            XmlNodeList fbNodes = globalCache.ReadNodes(StringResources.StringTable.GetString(54560));
            foreach (XmlElement nodeCBT in fbNodes)
            {
                pdfGenerate.AddToCell2(nodeCBT.GetAttribute(StringResources.StringTable.GetString(159544)), 1, StringResources.StringTable.GetString(158988), 1, 1);
                pdfGenerate.AddToCell2(nodeCBT.GetAttribute(StringResources.StringTable.GetString(159566)), 0, StringResources.StringTable.GetString(158988), 1, 1);
                pdfGenerate.AddToCell2(nodeCBT.GetAttribute(StringResources.StringTable.GetString(157692)), 1, StringResources.StringTable.GetString(158988), 1, 1);
                // The last three columns are amounts, passed through ConvertJE and right-aligned,
                // while the first three are written as text.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeCBT.GetAttribute(StringResources.StringTable.GetString(157700))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeCBT.GetAttribute(StringResources.StringTable.GetString(157708))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeCBT.GetAttribute(StringResources.StringTable.GetString(157716))), 1, 1);
            }

            // A Chapter is a Section in iTextSharp, so the table goes in with AddInSection before
            // the finished chapter is passed on.
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.AddInChapter(chap, true);
        }
    }
}
