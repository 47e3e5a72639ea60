/*
 * Builds one section of a PDF report from the XML in the cache's doc_temp document, laid out as a
 * 16-column table. WriteReportSection is the entry point. When its root node exists, it opens a
 * section under cache.chap, writes a title and an intro paragraph, creates the table and emits the
 * nested header cells. It then calls the four WriteBlock methods in order, places the table in the
 * section and starts a new page. Each block writes row labels and then, for each code in a
 * comma-separated list, one cell from an attribute of a matching child element. All cells pass
 * through the shared PDFGenerate instance, so the order of the calls sets the order of the cells.
 */
namespace PdfReports2
{
    using System;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds no fields: every method is static, reads only from the cache argument and writes only
    /// through the pdf argument.
    /// </summary>
    public class ReportSectionWriter2
    {
        /// <summary>
        /// Writes three data rows with no heading cells of its own. Each row is a label followed by
        /// one cell per code, and every cell is given 1 and 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBlock1(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            // If this node is absent the block emits nothing at all, unlike blocks 2 to 4, which
            // write their heading cells before the same kind of check.
            XmlNode node = cache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x4B8C0));
            if (node == null)
            {
                return;
            }
            // The code list fixes the number and order of data cells in every row of this block. A
            // list with no commas gives a single item, and each item is appended to the shared
            // XPath prefix to reach one child element.
            string codes = ResourceStrings.StringLookup.GetString(0x4A5FA);
            string[] items = codes.Split(new char[] { ',' });
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x75A), 1, 2);
            int i = 0;
            while (i < items.Length)
            {
                // The explicit cast expects the path to select an element. No match gives null,
                // but a matching non-element node would throw InvalidCastException.
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[i]);
                if (element != null)
                {
                    // GetAttribute returns an empty string when the attribute is missing, so a
                    // missing and an empty attribute both fall back to the same default looked-up
                    // string. Only the chosen text goes through ConvertJE.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1935E)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1935E))), 1, 1);
                }
                else
                {
                    // A missing element still produces an empty cell, so the row keeps one cell
                    // per code and later columns do not shift left.
                    pdf.AddToCell2_Right("", 1, 1);
                }
                i++;
            }
            // The second row walks the same codes with another label and attribute. Each element
            // is selected again rather than kept from the first pass.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x49D3E), 1, 2);
            int j = 0;
            while (j < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[j]);
                if (element != null)
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x21BD4)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x21BD4))), 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Right("", 1, 1);
                }
                j++;
            }
            // The third row uses the same label and attribute keys as the third row of
            // WriteBlock2.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x49D56), 1, 2);
            int k = 0;
            while (k < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[k]);
                if (element != null)
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1C64A)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1C64A))), 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Right("", 1, 1);
                }
                k++;
            }
        }

        /// <summary>
        /// Writes six heading cells, then three data rows whose cell widths depend on each code's
        /// position in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBlock2(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            // These headings are written before the node check, so they appear even when the block
            // has no data. Their third arguments are 2, 2, 2, 3, 3, 3, adding up to 15.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x49D68), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4B916), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4A69C), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4B922), 1, 3);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4B932), 1, 3);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4B93E), 1, 3);
            // Returning here leaves the headings in place but adds no data rows.
            XmlNode node = cache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x4B956));
            if (node == null)
            {
                return;
            }
            string codes = ResourceStrings.StringLookup.GetString(0x4B9B6);
            string[] items = codes.Split(new char[] { ',' });
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x49E26), 1, 2);
            int i = 0;
            while (i < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[i]);
                if (element != null)
                {
                    // Items at positions 2, 3 and 4 are passed 3 and all others 2. With five codes
                    // the row reads 2 for the label, then 2, 2, 3, 3, 3, the same run as the
                    // heading cells above.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1D700)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1D700))), 1, i == 2 || i == 3 || i == 4 ? 3 : 2);
                }
                else
                {
                    // The empty cell gets the same position-based value as a filled one, so a
                    // missing element does not change the row's layout.
                    pdf.AddToCell2_Right("", 1, i == 2 || i == 3 || i == 4 ? 3 : 2);
                }
                i++;
            }
            // The second and third rows repeat the loop with the attribute keys used by
            // WriteBlock1's second and third rows.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x49D3E), 1, 2);
            int j = 0;
            while (j < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[j]);
                if (element != null)
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x21BD4)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x21BD4))), 1, j == 2 || j == 3 || j == 4 ? 3 : 2);
                }
                else
                {
                    pdf.AddToCell2_Right("", 1, j == 2 || j == 3 || j == 4 ? 3 : 2);
                }
                j++;
            }
            // The same label key as WriteBlock1's third row.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x49D56), 1, 2);
            int k = 0;
            while (k < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[k]);
                if (element != null)
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1C64A)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1C64A))), 1, k == 2 || k == 3 || k == 4 ? 3 : 2);
                }
                else
                {
                    pdf.AddToCell2_Right("", 1, k == 2 || k == 3 || k == 4 ? 3 : 2);
                }
                k++;
            }
        }

        /// <summary>
        /// Writes a heading run, then two data rows in which the fourth code gets a narrower value
        /// than the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBlock3(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            // This first heading cell is passed 3 and 1, unlike the 1 and 2 used for most cells.
            // One heading below uses the AddToCell2 overload without the two numbers.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x24EB0), 3, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x6C2), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4B9E8), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BA02), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BA26), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BA56));
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BA66), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BA76), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BA86), 1, 2);
            // Returning here leaves the nine heading cells written but adds no data.
            XmlNode node = cache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x4BA9E));
            if (node == null)
            {
                return;
            }
            string codes = ResourceStrings.StringLookup.GetString(0x4BAEA);
            string[] items = codes.Split(new char[] { ',' });
            // In both rows of this block, one looked-up key serves as the row label and as the
            // attribute name read from each element.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x174CA), 1, 2);
            int i = 0;
            while (i < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[i]);
                if (element != null)
                {
                    // Position 3 is passed 1 and every other position 2. With four codes the row
                    // reads 2 for the label, then 2, 2, 2, 1.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x174CA)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x174CA))), 1, i != 3 ? 2 : 1);
                }
                else
                {
                    // Uses the same position rule so an absent element keeps the row aligned.
                    pdf.AddToCell2_Right("", 1, i != 3 ? 2 : 1);
                }
                i++;
            }
            // The second row follows the same pattern with its own shared label and attribute key.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x24AEC), 1, 2);
            int j = 0;
            while (j < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[j]);
                if (element != null)
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x24AEC)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x24AEC))), 1, j != 3 ? 2 : 1);
                }
                else
                {
                    pdf.AddToCell2_Right("", 1, j != 3 ? 2 : 1);
                }
                j++;
            }
        }

        /// <summary>
        /// Writes a heading run, then two data rows in which the fourth code gets a wider value
        /// than the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBlock4(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            // The heading third arguments are 1+2+2+2+2+3+2+2 = 16, the column count of the table
            // created in WriteReportSection.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x254C4), 3, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x6C2), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4B716), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BB26), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BB44), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BB60), 1, 3);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BB7C), 1, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BB9A), 1, 2);
            // If the node is missing, the headings stay but no data rows follow.
            XmlNode node = cache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x4BBB6));
            if (node == null)
            {
                return;
            }
            string codes = ResourceStrings.StringLookup.GetString(0x4BC00);
            string[] items = codes.Split(new char[] { ',' });
            // The first row's label key is also the attribute name read from each element.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x1F39E), 1, 2);
            int i = 0;
            while (i < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[i]);
                if (element != null)
                {
                    // Only position 3 widens to 3. With four codes the row reads 2 for the label,
                    // then 2, 2, 2, 3.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1F39E)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x1F39E))), 1, i == 3 ? 3 : 2);
                }
                else
                {
                    pdf.AddToCell2_Right("", 1, i == 3 ? 3 : 2);
                }
                i++;
            }
            // Unlike the first row, the label key here differs from the attribute key read below.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(0x4BC68), 1, 2);
            int j = 0;
            while (j < items.Length)
            {
                XmlElement element = (XmlElement) node.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x49D36) + items[j]);
                if (element != null)
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(0x24F4C)) == "" ? ResourceStrings.StringLookup.GetString(0xB14) : element.GetAttribute(ResourceStrings.StringLookup.GetString(0x24F4C))), 1, j == 3 ? 3 : 2);
                }
                else
                {
                    // The empty cell keeps the position-based value so later cells stay in their
                    // columns.
                    pdf.AddToCell2_Right("", 1, j == 3 ? 3 : 2);
                }
                j++;
            }
        }

        /// <summary>
        /// Entry point for this section. It does nothing unless its root node exists, and otherwise
        /// writes the title, the table header and the four blocks, then closes the section with a
        /// new page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Without this node no section is created and none of the blocks run, so their own
            // node checks matter only after this one passes.
            XmlNode node = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(0x4BC74));
            if (node == null)
            {
                return;
            }
            iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(0x4BC9C), 1, globalCache.chap);
            // The font is set to 18 before the title paragraph and reset to 9 before the next one.
            // Each SetFont call comes before the paragraph it is meant for.
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(0x6B2), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(0x4BCBA)), section);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(0x6B2), 9f);
            // The intro places globalCache.strDwgcMC between two looked-up strings. A null value
            // concatenates as empty text in C#.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ResourceStrings.StringLookup.GetString(0x6FA) + globalCache.strDwgcMC + ResourceStrings.StringLookup.GetString(0x1678)), section);
            // Sixteen relative widths, one per column, adding up to 2 + 1 + 14×2 = 31. The second
            // column gets 1/31 of the table width and each other column 2/31.
            float[] widths = new float[] { 2F, 1F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F };
            // The table reference is used only to add the table to the section at the end. Cells
            // go in through pdfGenerate calls, not through this variable.
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(16, widths);
            // The header row's third arguments are 1+2+1+6+5+1 = 16, equal to the column count
            // passed to CreatePDFTable.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(0x4AB34), 8, 1);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(0x6C2), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(0x4A13A), 1, 1);
            // The nested header has six columns. Its first cell is given 1 and 6 to match that
            // count, and six sub-heading cells follow. The whole nested table is then added as one
            // cell with 6 as its third argument.
            iTextSharp.text.pdf.PdfPTable header = pdfGenerate.CreatePDFTable(new float[] { 2F, 2F, 2F, 2F, 2F, 2F });
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A148), 1, 6));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A152)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4BCF4)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A184)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4AB4E)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x19648)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x19F4)));
            pdfGenerate.AddToCell2(header, 1, 6);
            // Reuses the variable for a five-column nested header built the same way. Its first
            // cell and the outer cell both carry 5.
            header = pdfGenerate.CreatePDFTable(new float[] { 2F, 2F, 2F, 2F, 2F });
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A192), 1, 5));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A19C)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4AB5C)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A1C2)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A1D6)));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A1EA)));
            pdfGenerate.AddToCell2(header, 1, 5);
            // A one-column nested header, so each of its two cells takes a row of its own. It goes
            // into the outer table with 1 as its third argument.
            header = pdfGenerate.CreatePDFTable(new float[] { 2F });
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4A1FC), 1, 1));
            header.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(0x4AB70)));
            pdfGenerate.AddToCell2(header, 1, 1);
            // The blocks run in this fixed order after the header. Each one returns early only on
            // its own missing node, which does not stop the later blocks.
            WriteBlock1(pdfGenerate, globalCache);
            WriteBlock2(pdfGenerate, globalCache);
            WriteBlock3(pdfGenerate, globalCache);
            WriteBlock4(pdfGenerate, globalCache);
            // The table is added to the section only after all four blocks have written their
            // cells.
            pdfGenerate.AddInSection(table, section);
            // Called last, after the table is in the section.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
