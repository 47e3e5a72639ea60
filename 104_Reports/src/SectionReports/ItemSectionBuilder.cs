/*
 * Builds a PDF section from cache.chap that lists the items and groups found in one XML node, one
 * table row each. BuildListSection writes a title and a heading line made from two cache names,
 * gets a seven-column table from CreateHeaderTable, then walks the node's children up to three
 * levels deep. Top-level group elements become rows through AddGroupRow. Items, and nested groups
 * with their element children, become full rows through AddItemRow. A single counter j supplies
 * both the table row and the serial shown in column 0, so rows are numbered from 1 in document
 * order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace SectionReports
{
    internal class ItemSectionBuilder
    {
        /// <summary>
        /// HeaderRows = 1 marks row 0 as a header row, which iTextSharp repeats at the top of each
        /// page the table spans; widths 1:1.5:5:1.5:2:2:2 give column 2 the widest share, 5 of 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f, 1);
            float[] widths = new float[] { 1f, 1.5f, 5f, 1.5f, 2f, 2f, 2f };
            PdfPTable pDFTable = o.CreatePDFTable(7, widths);
            pDFTable.HeaderRows = 1;
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(1908), 0, 0, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(3446), 0, 1, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(3456), 0, 2, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(2808), 0, 3, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(2816), 0, 4, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(2824), 0, 5, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(2832), 0, 6, 1, 1, 1);
            return pDFTable;
        }

        /// <summary>
        /// Fills all seven columns of row `row` from the element's attributes at 10 points; a
        /// missing attribute yields an empty cell because GetAttribute returns an empty string. The
        /// two amount columns pass their text through StrConvert before it is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate o, XmlElement element, int row)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 10f);
            o.AddToCell2(row.ToString(), row, 0, 1, 1, 1, 1);
            o.AddToCell2(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2840)), row, 1, 1, 1, 0, 1);
            o.AddToCell2(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2850)), row, 2, 1, 1, 1, 1);
            o.AddToCell2(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2862)), row, 3, 1, 1, 1, 1);
            o.AddToCell2(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2870)), row, 4, 1, 1, 2, 1);
            o.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2878))), row, 5, 1, 1, 2, 1);
            o.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2886))), row, 6, 1, 1, 2, 1);
        }

        /// <summary>
        /// A group row fills only columns 0 to 2, passing 5 in the slot where single cells pass 1,
        /// in a 9-point font with third argument 1, so it writes fewer cells than AddItemRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddGroupRow(PDFGenerate o, XmlElement element, int row)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f, 1);
            o.AddToCell2(row.ToString(), row, 0, 1, 1, 1, 1);
            o.AddToCell2(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2840)), row, 1, 1, 1, 0, 1);
            o.AddToCell2(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2850)), row, 2, 1, 5, 1, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildListSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            XmlNode node;
            int j = 1;
            // The section is created from cache.chap, so cache.chap must be set before this method
            // runs.
            iTextSharp.text.Section section = o.CreateSection(ResourceLookup.StringTable.WyRKhNCE0F(2738), 1, cache.chap);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2894), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, ResourceLookup.StringTable.WyRKhNCE0F(2738)), section);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2894), 12f, 1);
            iTextSharp.text.Phrase inPhrase = o.CreatePhrase(ResourceLookup.StringTable.WyRKhNCE0F(1966));
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2914), 12f);
            // The heading line joins cache.strXMMC and cache.strDwgcMC with a separator from the
            // string table.
            iTextSharp.text.Chunk item = o.CreateChunk(cache.strXMMC + ResourceLookup.StringTable.WyRKhNCE0F(2778) + cache.strDwgcMC);
            o.AddInSection(o.AddChunk(inPhrase, item), section);
            PdfPTable table = CreateHeaderTable(o);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f);
            // The node path is built around cache.strDwgcBH; if ReadNode returns null, the section
            // gets a table holding only the header row.
            node = cache.ReadNode(ResourceLookup.StringTable.WyRKhNCE0F(3468) + cache.strDwgcBH + ResourceLookup.StringTable.WyRKhNCE0F(3534));
            if (node != null)
            {
                // Top-level children are matched by LocalName; text and comment nodes report names
                // beginning with '#', so they match neither name, are skipped, and never reach the
                // casts.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes.Item(i).LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3542))
                    {
                        AddGroupRow(o, (XmlElement)node.ChildNodes.Item(i), j);
                        j++;
                        // Inside a top-level group, both items and nested groups are written with
                        // AddItemRow, so a nested group shows as a full item row rather than a
                        // group row.
                        foreach (XmlNode node2 in node.ChildNodes.Item(i).ChildNodes)
                        {
                            if (node2.LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3554))
                            {
                                AddItemRow(o, (XmlElement)node2, j);
                                j++;
                            }
                            else if (node2.LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3542))
                            {
                                AddItemRow(o, (XmlElement)node2, j);
                                j++;
                                // Only element children of a nested group are listed; text and
                                // comment nodes there are skipped.
                                foreach (XmlNode node3 in node2)
                                {
                                    // Only one level below a nested group is listed; elements
                                    // deeper than that produce no rows.
                                    if (node3 is XmlElement)
                                    {
                                        AddItemRow(o, (XmlElement)node3, j);
                                        j++;
                                    }
                                }
                            }
                        }
                    }
                    else if (node.ChildNodes.Item(i).LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3554))
                    {
                        // A top-level item outside any group gets a row in the same numbering
                        // sequence.
                        AddItemRow(o, (XmlElement)node.ChildNodes.Item(i), j);
                        j++;
                    }
                }
            }
            // The table is added only after the walk, so it holds every row; a group with two
            // items followed by a loose item gives rows 1 for the group, then 2, 3 and 4.
            o.AddInSection(table, section);
        }
    }
}
