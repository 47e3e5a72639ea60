/*
 * Builds a drawing-list section as a 12-column iTextSharp Table with a two-row header. For each
 * matching child of an XML node selected from the cache it writes one main row, then one detail
 * row for each child of that drawing's first child. After every row FitPage checks the space left.
 * On overflow the row is deleted, the current table is flushed to the section, a new section page
 * is started, and a fresh header table is created with the same row written again.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using PdfToolkit;
using System.Xml;
using GlobalCache = ElvaLio.GlobalCache;

namespace App.Reports.Drawings
{
    internal class DrawingListReport
    {
        /// <summary>
        /// Builds a fresh 12-column table. Columns 0–5 and 11 pass 2 where column 6 passes 1 then
        /// 5, and row 1 fills columns 6–10 beneath it, so the header takes rows 0 and 1 and data
        /// starts at row 2. The widths add up to 30, so column 2 gets 4/30 of the table width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.Table CreateDrawingTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.Get(0), 10f, 1);
            float[] widths = new float[] {1.5f, 3.5f, 4f, 2f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 3f};
            Table table = pdf.CreateTable(12, widths);
            pdf.AddToCell(StringTable.Get(8), 0, 0, 2, 1, 1);
            pdf.AddToCell(StringTable.Get(13924), 0, 1, 2, 1, 1);
            pdf.AddToCell(StringTable.Get(13932), 0, 2, 2, 1, 1);
            pdf.AddToCell(StringTable.Get(13950), 0, 3, 2, 1, 1);
            pdf.AddToCell(StringTable.Get(558), 0, 4, 2, 1, 1);
            pdf.AddToCell(StringTable.Get(13966), 0, 5, 2, 1, 1);
            pdf.AddToCell(StringTable.Get(6768), 0, 6, 1, 5, 1);
            pdf.AddToCell(StringTable.Get(3444), 1, 6, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(3454), 1, 7, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(3464), 1, 8, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(3474), 1, 9, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(3484), 1, 10, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(5982), 0, 11, 2, 1, 1);
            return table;
        }

        /// <summary>
        /// Fills all 12 columns, each value passed through DocumentHelper.NormalizeEmpty. The
        /// 8-point font is set here because after a page break this is called right after
        /// CreateDrawingTable, which leaves its 10-point header font active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddDrawingRow(PDFGenerate pdf, XmlElement element, int row)
        {
            pdf.SetFont(StringTable.Get(0), 8f);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(414))), row, 0, 1, 1, 1, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6226))), row, 1, 1, 1, 0, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(422))), row, 2, 1, 1, 0, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(708))), row, 3, 1, 1, 1, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(716))), row, 4, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6286))), row, 5, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6840))), row, 6, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6850))), row, 7, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6860))), row, 8, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6870))), row, 9, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6880))), row, 10, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6274))), row, 11, 1, 1, 2, 1);
        }

        /// <summary>
        /// Detail rows leave column 0 empty, so only main rows carry a number. Columns 2–4 and 6–10
        /// read the same attributes as a main row, while columns 1, 5 and 11 read different ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddDrawingDetailRow(PDFGenerate pdf, XmlElement element, int row)
        {
            pdf.SetFont(StringTable.Get(0), 8f);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6944))), row, 1, 1, 1, 0, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(422))), row, 2, 1, 1, 0, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(708))), row, 3, 1, 1, 1, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(716))), row, 4, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(896))), row, 5, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6840))), row, 6, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6850))), row, 7, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6860))), row, 8, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6870))), row, 9, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6880))), row, 10, 1, 1, 2, 1);
            pdf.AddToCell(DocumentHelper.NormalizeEmpty(element.GetAttribute(StringTable.Get(6398))), row, 11, 1, 1, 2, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDrawingSection(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode root, details;
            // Starts at 2 to follow the two header rows, and goes back to 2 whenever a new table
            // is started.
            int rowIndex = 2;
            Section section = pdf.CreateSection(StringTable.Get(7110), 1, cache.chap);
            pdf.SetFont(StringTable.Get(8638), 16f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.Get(7110)), section);
            pdf.SetFont(StringTable.Get(8638), 12f, 1);
            Phrase projectPhrase = pdf.CreatePhrase(StringTable.Get(232));
            pdf.SetFont(StringTable.Get(8646), 12f);
            Chunk projectChunk = pdf.CreateChunk(cache.strDwgcMC + StringTable.Get(246) + cache.strDwgcBH + StringTable.Get(252));
            pdf.AddInSection(pdf.AddChunk(projectPhrase, projectChunk), section);
            Table table = CreateDrawingTable(pdf);
            pdf.SetFont(StringTable.Get(0), 8f);
            root = DocumentHelper.SelectXmlNode(cache, StringTable.Get(13992) + cache.strDwgcBH + StringTable.Get(14052));
            // The first page keeps a 50-point bottom margin; after the first overflow it drops to
            // 10 for every later page.
            int bottomMargin = 50;
            foreach (XmlNode drawingNode in root.ChildNodes)
            {
                // Only children whose LocalName equals entry 14070 are listed; any other child,
                // including text or comment nodes, is skipped.
                if (drawingNode.LocalName == StringTable.Get(14070))
                {
                    DrawingListReport.AddDrawingRow(pdf, (XmlElement) drawingNode, rowIndex);
                    rowIndex++;
                    // On overflow the full table is added to the section before the page break,
                    // and the same drawing becomes the first data row of the new table at index 2.
                    if (!pdf.FitPage(bottomMargin))
                    {
                        bottomMargin = 10;
                        pdf.DeleteLastRow();
                        rowIndex = 2;
                        pdf.AddInSection(table, section);
                        pdf.NewSectionPage(section);
                        table = DrawingListReport.CreateDrawingTable(pdf);
                        DrawingListReport.AddDrawingRow(pdf, (XmlElement) drawingNode, rowIndex);
                        rowIndex++;
                    }

                    // Details come from the first child only. A drawing with no children makes
                    // FirstChild null, so ChildNodes throws. Each detail child is cast to
                    // XmlElement without a name check.
                    details = drawingNode.FirstChild;
                    foreach (XmlNode detailNode in details.ChildNodes)
                    {
                        DrawingListReport.AddDrawingDetailRow(pdf, (XmlElement) detailNode, rowIndex);
                        rowIndex++;
                        // Same overflow handling as for main rows, repeating the detail row on the
                        // new table.
                        if (!pdf.FitPage(bottomMargin))
                        {
                            bottomMargin = 10;
                            pdf.DeleteLastRow();
                            rowIndex = 2;
                            pdf.AddInSection(table, section);
                            pdf.NewSectionPage(section);
                            table = DrawingListReport.CreateDrawingTable(pdf);
                            DrawingListReport.AddDrawingDetailRow(pdf, (XmlElement) detailNode, rowIndex);
                            rowIndex++;
                        }
                    }
                }
            }

            // The last, partly filled table is flushed after the loop; when no drawing matched, a
            // table holding only the header is added.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
