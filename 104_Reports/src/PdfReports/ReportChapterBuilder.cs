/*
 * Appends a summary chapter to a PDF. The chapter holds a heading, a title line built from the
 * cache's strDwgcMC and strDwgcBH, and a four-column table. The table has one row per XML node
 * read from the cache, followed by a totals row. Each row's third column holds a numeric quantity,
 * and these quantities are summed into the totals row. Cells are written through AddToCell2 with
 * explicit row and column indices: row 0 holds the header, and data rows start at 1.
 */
using System.Runtime.CompilerServices;

namespace PdfReports
{
    class ReportChapterBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(ResourceLookup.StringTable.GetString(1900), 10, 1);
            // Relative column widths: the second column is four times as wide as the first, and
            // the last two are each twice as wide.
            float[] widths = new float[] { 1, 4, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = o.CreatePDFTable(4, widths);
            o.AddToCell2(ResourceLookup.StringTable.GetString(57150), 0, 0, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.GetString(22), 0, 1, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.GetString(3102), 0, 2, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.GetString(8254), 0, 3, 1, 1, 1);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddItemRow(Alvorio.ZTB.Core.PDFGenerate o, string id, int c, string mh, double gc, string gzl)
        {
            o.SetFont(ResourceLookup.StringTable.GetString(1900), 11);
            o.AddToCell2(id, c, 0, 1, 1, 1, 1);
            o.AddToCell2(mh, c, 1, 1, 1, 0, 1);
            o.AddToCell2(gc.ToString(), c, 2, 1, 1, 2, 1);
            o.AddToCell2(gzl, c, 3, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildChapter(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            string bq, mc;
            string dw = "";
            // Row counter that starts at 1 because row 0 holds the header cells from
            // CreateItemTable. After the loop it is the index of the totals row.
            int xh = 1;
            double sl = 0;
            // Running sum of every node's quantity, shown in the final row.
            double hj = 0;
            iTextSharp.text.Chapter chapter = o.CreateChapter(ResourceLookup.StringTable.GetString(57158));
            o.SetFont(ResourceLookup.StringTable.GetString(2894), 16, 1);
            o.AddInChapter(o.CreateParagraph(1, ResourceLookup.StringTable.GetString(57158)), chapter);
            o.SetFont(ResourceLookup.StringTable.GetString(2894), 12, 1);
            iTextSharp.text.Phrase phrase_title = o.CreatePhrase(ResourceLookup.StringTable.GetString(1966));
            o.SetFont(ResourceLookup.StringTable.GetString(2914), 12);
            iTextSharp.text.Chunk chunk_title = o.CreateChunk(cache.strDwgcMC + ResourceLookup.StringTable.GetString(2426) + cache.strDwgcBH + ResourceLookup.StringTable.GetString(2432));
            o.AddInChapter(o.AddChunk(phrase_title, chunk_title), chapter);
            iTextSharp.text.pdf.PdfPTable table = CreateItemTable(o);
            o.SetFont(ResourceLookup.StringTable.GetString(1900), 11);
            System.Xml.XmlNodeList nodeList = cache.ReadNodes(ResourceLookup.StringTable.GetString(57176));
            foreach (System.Xml.XmlElement node in nodeList)
            {
                mc = node.GetAttribute(ResourceLookup.StringTable.GetString(55322));
                bq = node.GetAttribute(ResourceLookup.StringTable.GetString(2850));
                // An empty attribute is replaced by a fallback string before parsing. Any other
                // text that is not a number makes double.Parse throw, which aborts the whole
                // chapter.
                sl = double.Parse((node.GetAttribute(ResourceLookup.StringTable.GetString(2886)) == "" ? ResourceLookup.StringTable.GetString(2086) : node.GetAttribute(ResourceLookup.StringTable.GetString(2886))));
                dw = node.GetAttribute(ResourceLookup.StringTable.GetString(6456));
                hj += sl;
                AddItemRow(o, mc, xh, bq, sl, dw);
                xh++;
            }
            // Totals row with empty first and last cells. For example, quantities 2 and 3.5 in
            // rows 1 and 2 give row 3 the value 5.5.
            AddItemRow(o, "", xh, ResourceLookup.StringTable.GetString(57222), hj, "");
            // The table is added only after every row is written, and the chapter is added to the
            // document last.
            o.AddInChapter(table, chapter);
            o.AddInChapter(chapter, true);
        }
        #region Miscellaneous
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportChapterBuilder() { }
        #endregion
    }
}
