/*
 * Builds one PDF report section with a bold title, a labelled line made from two globalCache
 * strings, and a 12-column table filled from two XML trees that globalCache.ReadNode_Temp returns.
 * CreateReportTable sets the font, creates the table and writes its header row. WriteReport then
 * writes body rows cell by cell through pdfGenerate, left to right. Only after that does it add
 * the table to the section and start a new section page. Every header and body row supplies
 * exactly twelve cells. Labels, attribute names and XPath expressions all come from
 * StringResources.StringTable by numeric key.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Data;
using System.Xml;

namespace PdfReports
{
    public partial class ReportBuilder
    {
        /// <summary>
        /// Creates the 12-column report table and writes its single header row through pdfGenerate,
        /// then returns the table. The body rows that WriteReport adds later go through pdfGenerate
        /// without a table argument. This method must therefore run before the body loops, and the
        /// returned table is added to the section only after them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateReportTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The 9-point font is set before any cell is created, so the header cells are built
            // while this font is current.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // These are relative widths for the 12 columns and must stay at 12 entries. They sum
            // to 31, so the fourth column gets 5/31 of the width, about 16%, and each of the eight
            // narrow columns gets 2/31, about 6.5%.
            float[] widths = new float[]
            {
                2f,
                4f,
                4f,
                5f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // Marks the first row as the header, which iText repeats at the top of each page when
            // the table breaks across pages.
            table.HeaderRows = 1;
            // The six plain header cells cover columns one to six.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(16));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(133184));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(136232));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2126));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2134));
            // The widths array is reused for a nested five-column table. Its equal weights of 2
            // give each column 20% of the nested table's width.
            widths = new float[]
            {
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable costTable = pdfGenerate.CreatePDFTable(widths);
            // This title cell takes the arguments 1 and 5, matching the nested table's five
            // columns, so it fills the nested table's first row. The five labels after it form the
            // second row, one per column.
            costTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(136244), 1, 5));
            costTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(12742)));
            costTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(12762)));
            costTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(133220)));
            costTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(133230)));
            costTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(13020)));
            // The nested table goes into the outer header with the same 1 and 5 arguments. Read as
            // a five-column span, the header row totals 6 + 5 + 1 = 12 cells, one full row of the
            // 12-column table.
            pdfGenerate.AddToCell2(costTable, 1, 5);
            // This is the twelfth header cell, the one that closes the header row.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9008));
            return table;
        }
        /// <summary>
        /// Writes the whole report section. The steps are title, then the info line, then the table
        /// header from CreateReportTable, then body rows from two XML sources, and finally the
        /// table is added to the section and a new page starts. Changing the order of the cell
        /// calls inside a row moves data into other columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section's numbering comes from globalCache.chap.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(136266), 1, globalCache.chap);
            // The title uses an 18-point font with style argument 1. The next call resets the font
            // to 9 points, so the info line and the table use the smaller font.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(136266)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
            // The chunk joins globalCache.strDwgcMC and globalCache.strDwgcBH with two fixed
            // strings from the table. It is then appended to the label phrase as a single line.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(238) + globalCache.strDwgcBH + StringResources.StringTable.GetString(244));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            // Creating the table here writes the header before any body row. The body cells below
            // follow it in order.
            PdfPTable table = ReportBuilder.CreateReportTable(pdfGenerate, globalCache);
            // This is the first data source. Each child of this node is either a group container
            // or a plain item.
            XmlNode rootNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3352));
            foreach (XmlNode itemNode in rootNode.ChildNodes)
            {
                // The cast requires each child to be an element, because a text or comment child
                // throws InvalidCastException.
                XmlElement itemElement = (XmlElement)itemNode;
                // A child whose local name matches this key is treated as a group. Its own
                // children become main rows, and the group element adds no row of its own.
                if (itemNode.LocalName == StringResources.StringTable.GetString(1982))
                {
                    foreach (XmlNode groupNode in itemNode.ChildNodes)
                    {
                        XmlElement groupElement = (XmlElement)groupNode;
                        // Each main row has twelve cells: two attributes, a blank, a left-aligned
                        // combined text, one more attribute and seven right-aligned amounts (2 + 1
                        // + 1 + 1 + 7 = 12). GetAttribute returns an empty string for a missing
                        // attribute, so absent data leaves a blank cell rather than failing.
                        pdfGenerate.AddToCell2(groupElement.GetAttribute(StringResources.StringTable.GetString(2354)));
                        pdfGenerate.AddToCell2(groupElement.GetAttribute(StringResources.StringTable.GetString(3378)));
                        // This blank holds the third column, which only sub-rows fill.
                        pdfGenerate.AddToCell2("");
                        // Joins two attributes with a fixed separator string into one left-aligned
                        // cell.
                        pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(StringResources.StringTable.GetString(1746)) + StringResources.StringTable.GetString(14730) + groupElement.GetAttribute(StringResources.StringTable.GetString(2022)), 1, 1);
                        pdfGenerate.AddToCell2(groupElement.GetAttribute(StringResources.StringTable.GetString(136)));
                        // The seven amount columns pass through PDFGenerate.ConvertJE and are
                        // right-aligned.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(133240))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(133250))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(133260))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                        // The sub-rows selected by this XPath follow their main row directly, so
                        // each group of rows reads as one block.
                        foreach (XmlNode subNode in groupNode.SelectNodes(StringResources.StringTable.GetString(13196)))
                        {
                            XmlElement subElement = (XmlElement)subNode;
                            // Sub-rows leave the first two columns blank and instead fill the
                            // third column, which main rows leave blank. They also supply twelve
                            // cells (3 + 1 + 1 + 7).
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(subElement.GetAttribute(StringResources.StringTable.GetString(13234)));
                            pdfGenerate.AddToCell2_Left(subElement.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                            pdfGenerate.AddToCell2(subElement.GetAttribute(StringResources.StringTable.GetString(136)));
                            // In the first and last amount columns, sub-rows read attribute names
                            // that differ from the main rows. The middle five amount columns use
                            // the same names.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(135830))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133240))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133250))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133260))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(152))), 1, 1);
                        }
                    }
                }
                else
                {
                    // A plain item writes the same twelve-cell main row as a group member, read
                    // from the item itself.
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringTable.GetString(2354)));
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringTable.GetString(3378)));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringTable.GetString(1746)) + StringResources.StringTable.GetString(14730) + itemElement.GetAttribute(StringResources.StringTable.GetString(2022)), 1, 1);
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringTable.GetString(136)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(133240))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(133250))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(133260))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                    // The sub-rows of a plain item use the same XPath and layout as the sub-rows
                    // inside a group.
                    foreach (XmlNode subNode in itemNode.SelectNodes(StringResources.StringTable.GetString(13196)))
                    {
                        XmlElement subElement = (XmlElement)subNode;
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(subElement.GetAttribute(StringResources.StringTable.GetString(13234)));
                        pdfGenerate.AddToCell2_Left(subElement.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                        pdfGenerate.AddToCell2(subElement.GetAttribute(StringResources.StringTable.GetString(136)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(135830))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133240))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133250))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133260))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(152))), 1, 1);
                    }
                }
            }
            // This is the second data source, and its rows are appended after all rows from the
            // first source. Here each child is always written as a main row, because this loop has
            // no group branch.
            rootNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3420));
            foreach (XmlNode itemNode in rootNode.ChildNodes)
            {
                XmlElement itemElement = (XmlElement)itemNode;
                pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringTable.GetString(2354)));
                // The second column reads a different attribute name than in the first source. The
                // other main-row columns use the same names.
                pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringTable.GetString(3456)));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringTable.GetString(1746)) + StringResources.StringTable.GetString(14730) + itemElement.GetAttribute(StringResources.StringTable.GetString(2022)), 1, 1);
                pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringTable.GetString(136)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(133240))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(133250))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(133260))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                // The sub-rows here are selected with a different XPath than in the first source,
                // but their twelve-cell layout is unchanged.
                foreach (XmlNode subNode in itemNode.SelectNodes(StringResources.StringTable.GetString(13912)))
                {
                    XmlElement subElement = (XmlElement)subNode;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(subElement.GetAttribute(StringResources.StringTable.GetString(13234)));
                    pdfGenerate.AddToCell2_Left(subElement.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2(subElement.GetAttribute(StringResources.StringTable.GetString(136)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133240))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133250))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(133260))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute(StringResources.StringTable.GetString(152))), 1, 1);
                }
            }
            // The table is added only after every row has been written, so it enters the section
            // complete.
            pdfGenerate.AddInSection(table, section);
            // A new page follows this section, so the next content starts on a fresh page.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
