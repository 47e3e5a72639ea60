/*
 * Builds a PDF section from cache.chap with a seven-column table of the items and groups under one
 * XML node. BuildItemSection writes a title and a heading line built from cache.strDwgcMC and
 * cache.strDwgcBH. It then gets the header table from CreateHeaderTable and walks the node's
 * children up to three levels deep. Every listed element, whether group or item, is written by
 * AddItemRow with the same seven attribute cells. One counter j gives both the table row and the
 * printed serial, so rows after header row 0 are numbered 1, 2, 3 in document order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace TableReports
{
    internal class ItemSectionWriter
    {
        /// <summary>
        /// Row 0 holds the seven header labels, and HeaderRows = 1 makes iTextSharp repeat it on
        /// each page the table spans; widths 1:2:4:2:2:2:2 sum to 15, so column 2 gets 4/15 of the
        /// width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f, 1);
            float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f };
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
        /// Writes row `row`: the serial in column 0 and six attributes in columns 1 to 6, the last
        /// two passed through StrConvert first; a missing attribute gives an empty cell, since
        /// GetAttribute returns an empty string.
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildItemSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            XmlNode node;
            int j = 1;
            // The section is created from cache.chap, so that value must be set before this method
            // is called.
            iTextSharp.text.Section section = o.CreateSection(ResourceLookup.StringTable.WyRKhNCE0F(3566), 1, cache.chap);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2894), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, ResourceLookup.StringTable.WyRKhNCE0F(3566)), section);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2894), 12f, 1);
            iTextSharp.text.Phrase inPhrase = o.CreatePhrase(ResourceLookup.StringTable.WyRKhNCE0F(1966));
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2914), 12f);
            // The heading line places cache.strDwgcBH between two table strings, after
            // cache.strDwgcMC.
            iTextSharp.text.Chunk item = o.CreateChunk(cache.strDwgcMC + ResourceLookup.StringTable.WyRKhNCE0F(2426) + cache.strDwgcBH + ResourceLookup.StringTable.WyRKhNCE0F(2432));
            o.AddInSection(o.AddChunk(inPhrase, item), section);
            PdfPTable table = CreateHeaderTable(o);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f);
            // ReadNode gets a path containing cache.strDwgcBH; a null result leaves the table with
            // only its header row.
            node = cache.ReadNode(ResourceLookup.StringTable.WyRKhNCE0F(3468) + cache.strDwgcBH + ResourceLookup.StringTable.WyRKhNCE0F(3534));
            if (node != null)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // LocalName is compared before each cast; text and comment nodes report
                    // '#'-prefixed names, so only elements reach the casts.
                    if (node.ChildNodes.Item(i).LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3542))
                    {
                        // A top-level group gets the same full seven-cell row as an item, and its
                        // children follow with the next numbers.
                        AddItemRow(o, (XmlElement)node.ChildNodes.Item(i), j);
                        j++;
                        foreach (XmlNode node2 in node.ChildNodes.Item(i).ChildNodes)
                        {
                            if (node2.LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3554))
                            {
                                AddItemRow(o, (XmlElement)node2, j);
                                j++;
                            }
                            else if (node2.LocalName == ResourceLookup.StringTable.WyRKhNCE0F(3542))
                            {
                                // A nested group gets its own row before its element children;
                                // descendants one level further down get no row.
                                AddItemRow(o, (XmlElement)node2, j);
                                j++;
                                foreach (XmlNode node3 in node2)
                                {
                                    // Only element children of a nested group are listed; text
                                    // and comment nodes there are skipped.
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
                        // Loose top-level items share the same counter, so a group with one item
                        // followed by a loose item gives rows 1, 2 and 3.
                        AddItemRow(o, (XmlElement)node.ChildNodes.Item(i), j);
                        j++;
                    }
                }
            }
            // The table is added to the section only once every row has been written.
            o.AddInSection(table, section);
        }
    }
}
