/*
 * Renders one PDF section that lays out a nested XML listing as a twelve-column table.
 * WriteItemList opens a section, writes a title and a line built from two project fields in
 * globalCache, calls CreateHeaderTable, then fills rows from the children of a single node in
 * globalCache.doc_temp. Cells are appended through pdfGenerate calls that take no table argument,
 * so only the order of those calls decides which column each value lands in. Every row path below
 * emits exactly twelve cells. The table is added to the section only after all rows are written.
 */
using System.Text;
using System.Xml;
using System.Data;
using System.Runtime.CompilerServices;
using log4net;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Resources;

namespace App.Reports2
{
    public class ItemListPdfSection
    {
        /// <summary>
        /// Builds the header row and returns the table that the later rows fill. The header adds
        /// six plain cells, then one nested table spanning five columns, then one last cell: 6 + 5
        /// + 1 = 12, which matches the column count. HeaderRows = 1 makes iTextSharp repeat this
        /// row on every page the table breaks across.
        /// </summary>
        static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.GetString(320), 9f, 1);
            // Relative column widths, one per column. They sum to 27, so the first column gets
            // 1/27 of the table width and each of the last eight columns gets 2/27.
            float[] array = new float[] { 1.0f, 3.0f, 3.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable pdfPTable = o.CreatePDFTable(12, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.GetString(328));
            o.AddToCell2(StringTable.GetString(336));
            o.AddToCell2(StringTable.GetString(127948));
            o.AddToCell2(StringTable.GetString(128830));
            o.AddToCell2(StringTable.GetString(1418));
            o.AddToCell2(StringTable.GetString(1184));
            array = new float[] { 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            // The nested table has five columns. Its first cell spans all five and forms a title
            // row, and the next five cells form a second row, giving a two-level header.
            PdfPTable pdfPTable2 = o.CreatePDFTable(array);
            pdfPTable2.AddCell(o.CreateCell2(StringTable.GetString(138670), 1, 5));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.GetString(4508)));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.GetString(4518)));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.GetString(4528)));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.GetString(4538)));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.GetString(4548)));
            // Placed as a single cell spanning five columns, the nested table fills columns 7 to
            // 11 of the header row.
            o.AddToCell2(pdfPTable2, 1, 5);
            o.AddToCell2(StringTable.GetString(4054));
            return pdfPTable;
        }

        /// <summary>
        /// 写工程量清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteItemList(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // The section is numbered within the chapter held in globalCache.chap.
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.GetString(4566), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(4566)), section);
            pdfGenerate.SetFont(StringTable.GetString(320), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(516));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            // The header table must be created before any row cells are added, because the row
            // calls below append to it in sequence.
            PdfPTable pdfPTable = ItemListPdfSection.CreateHeaderTable(pdfGenerate);
            // Restores the plain body font, because CreateHeaderTable left its three-argument font
            // setting active; without this the data rows would keep the header style.
            pdfGenerate.SetFont(StringTable.GetString(320), 9);
            // If the node is missing, this yields null and the loop throws NullReferenceException.
            // Every child is cast to XmlElement on the next line, so a comment or text child
            // throws InvalidCastException.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringTable.GetString(4152));
            foreach (XmlNode xmlNode3 in xmlNode.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode3;
                // Children with this local name are groups: they get a heading row, and then each
                // of their own children is rendered as an item. Any other child is rendered as a
                // single item.
                if (xmlNode3.LocalName == StringTable.GetString(4178))
                {
                    // Group heading row: the group's attribute goes in column 4, and the other
                    // eleven cells are blank so the row still has twelve cells.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(1068)));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The foreach casts each child to XmlElement, so every child of a group must
                    // be an element.
                    foreach (XmlElement xmlElement2 in xmlNode3.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(1060)));
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(4198)));
                        pdfGenerate.AddToCell2("");
                        // Column 4 joins two attributes with a separator string. GetAttribute
                        // returns an empty string for a missing attribute, so a missing half
                        // leaves just the separator and the other value.
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.GetString(1068)) + StringTable.GetString(138692) + xmlElement2.GetAttribute(StringTable.GetString(4210)), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(444)));
                        // The seven right-aligned amount columns pass through ConvertJE. The last
                        // one reads a different attribute key than the sub-item rows use in that
                        // position.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(452))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(4668))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(4678))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(4688))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(4698))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(4708))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(4726))), 1, 1);
                        // The query runs against the item element. Each sub-item row leaves
                        // columns 1 and 2 blank and fills column 3, which item rows leave blank,
                        // so sub-items read as indented under their item.
                        foreach (XmlElement subItem in xmlElement2.SelectNodes(StringTable.GetString(17286)))
                        {
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(subItem.GetAttribute(StringTable.GetString(11892)));
                            pdfGenerate.AddToCell2_Left(subItem.GetAttribute(StringTable.GetString(1068)), 1, 1);
                            pdfGenerate.AddToCell2(subItem.GetAttribute(StringTable.GetString(444)));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(452))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4668))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4678))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4688))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4698))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4708))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(460))), 1, 1);
                        }
                    }
                }
                else
                {
                    // An ungrouped item produces the same twelve cells as a grouped item, read
                    // from the child itself.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(1060)));
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(4198)));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(1068)) + StringTable.GetString(138692) + xmlElement.GetAttribute(StringTable.GetString(4210)), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(444)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(452))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(4668))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(4678))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(4688))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(4698))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(4708))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(4726))), 1, 1);
                    // These sub-item rows duplicate the grouped branch, so both copies must change
                    // together to keep the columns aligned.
                    foreach (XmlElement subItem in xmlNode3.SelectNodes(StringTable.GetString(17286)))
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(subItem.GetAttribute(StringTable.GetString(11892)));
                        pdfGenerate.AddToCell2_Left(subItem.GetAttribute(StringTable.GetString(1068)), 1, 1);
                        pdfGenerate.AddToCell2(subItem.GetAttribute(StringTable.GetString(444)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(452))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4668))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4678))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4688))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4698))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(4708))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute(StringTable.GetString(460))), 1, 1);
                    }
                }
            }
            // The table joins the section only here, after every row has been appended, so the
            // section always receives the complete table.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
