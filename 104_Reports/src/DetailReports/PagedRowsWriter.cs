/*
 * Writes one report section whose body is a five-column table built from XML rows, paging that
 * table by hand. WriteDetailSection adds a title and a label line, fetches the row nodes with
 * DataAccess.QueryHelper.SelectNode and passes each one to AddRow. When pdfGenerate.FitPage
 * reports that the page is full, the last row is withdrawn, the table so far is added to the
 * section, and a fresh table with its header starts on a new page. Fonts are state held on
 * pdfGenerate, so each SetFont must come before the content it styles.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using PdfWriterDialog2;
using System.Xml;

namespace DetailReports
{
    internal class PagedRowsWriter
    {
        private static readonly string XinYiSongTiJianTi = StringResources.StringTable.kq4RYwmW3S(0);
        private static readonly string TitleFontName = StringResources.StringTable.kq4RYwmW3S(8928);
        private static readonly string BodyFontName = StringResources.StringTable.kq4RYwmW3S(8936);

        /// <summary>
        /// Writes the header cells at row 0 in bold size-10 type and returns the table. The bold
        /// header font is still active afterwards, so callers must reset the body font.
        /// </summary>
        private static Table CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(XinYiSongTiJianTi, 10, 1);
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            Table table = pdfGenerate.CreateTable(5, widths);
            pdfGenerate.AddToCell("序号", 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell("施工单位", 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell("工程名称", 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell(StringResources.StringTable.kq4RYwmW3S(66), 0, 3, 1, 1, 1);
            pdfGenerate.AddToCell("备注", 0, 4, 1, 1, 1);
            return table;
        }

        /// <summary>
        /// Writes one data row from the element's attributes at the given row index. Only the sixth
        /// argument changes between columns: 1 for the number, 2 for the amount and 0 for text.
        /// </summary>
        private static void AddRow(PDFGenerate pdfGenerate, XmlElement item, int rowIndex)
        {
            pdfGenerate.AddToCell(item.GetAttribute("F_XH"), rowIndex, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell(item.GetAttribute("F_SGDW"), rowIndex, 1, 1, 1, 0, 1);
            pdfGenerate.AddToCell(item.GetAttribute("F_GCMC"), rowIndex, 2, 1, 1, 0, 1);
            pdfGenerate.AddToCell(item.GetAttribute("F_SCHTJE"), rowIndex, 3, 1, 1, 2, 1);
            pdfGenerate.AddToCell(item.GetAttribute("F_BZ"), rowIndex, 4, 1, 1, 0, 1);
        }

        public static void WriteDetailSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Data rows start at 1 because row 0 holds the header that CreateTable writes.
            int rowIndex = 1;
            string title = StringResources.StringTable.kq4RYwmW3S(15530);
            Section section = pdfGenerate.CreateSection(title, 1, globalCache.chap);
            pdfGenerate.SetFont(TitleFontName, 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, title), section);

            pdfGenerate.SetFont(TitleFontName, 12, 1);
            Phrase label = pdfGenerate.CreatePhrase(StringResources.StringTable.kq4RYwmW3S(108));
            pdfGenerate.SetFont(BodyFontName, 12);
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.kq4RYwmW3S(122) + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);

            Table table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 11);
            XmlNode rows = DataAccess.QueryHelper.SelectNode(globalCache, StringResources.StringTable.kq4RYwmW3S(14282) + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(31240));

            // Space kept free when FitPage tests the page. It is 50 on the first page, which also
            // carries the title and label, and 10 on every later page.
            int reserve = 50;
            foreach (XmlNode rowNode in rows.ChildNodes)
            {
                // The cast throws InvalidCastException if the result holds a non-element child,
                // such as a comment or a text node.
                XmlElement item = (XmlElement)rowNode;
                AddRow(pdfGenerate, item, rowIndex++);
                if (pdfGenerate.FitPage(reserve))
                {
                    continue;
                }

                // The row did not fit: close the current table and restart it on a new page.
                reserve = 10;
                // For example, with rows A, B and C where C overflows: C is written at row 3 and
                // then removed, the A–B table is added, and C is written again at row 1 of the new
                // table, which leaves rowIndex at 2.
                pdfGenerate.DeleteLastRow();
                rowIndex = 1;
                pdfGenerate.AddInSection(table, section);
                pdfGenerate.NewPage();
                table = CreateTable(pdfGenerate);
                // This reset is needed because CreateTable leaves the bold header font set.
                pdfGenerate.SetFont(XinYiSongTiJianTi, 11);
                // FitPage does not check the re-added row again.
                AddRow(pdfGenerate, item, rowIndex++);
            }

            // Adds the last, possibly partial, table. If the query returns no rows, a table
            // holding only its header is still added.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
