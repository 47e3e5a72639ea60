namespace PdfReports
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ElvaLio;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Writes the item-list section of the pricing document: one table per priced group found in
    /// the XML template, rows nested to any depth.
    /// </summary>
    public partial class PdfReportBuilder
    {
        /// <summary>
        /// Running sum for the fee group being printed. It is static, so it is reset before each
        /// fee group and builds are not reentrant.
        /// </summary>
        private static double feeTotal;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddItemListSection(PDFGenerate o, GlobalCache x)
        {
            // The section hangs off the chapter held in the cache; it is written out only when
            // NewSectionPage runs at the end.
            Section section = o.CreateSection(Resources.StringTable.LkOQZj1Y2e(0x2ee6), 1, x.chap);
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xb78), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, Resources.StringTable.LkOQZj1Y2e(0x2ee6)), section);
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xb78), 12f, 1);
            Phrase phrase = o.CreatePhrase(Resources.StringTable.LkOQZj1Y2e(0xb80));
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xb8e), 12f);
            Chunk chk = o.CreateChunk(x.strDwgcMC + Resources.StringTable.LkOQZj1Y2e(0xb96) + x.strDwgcBH + Resources.StringTable.LkOQZj1Y2e(0xb9c));
            o.AddInSection(o.AddChunk(phrase, chk), section);
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 9f);
            // Passed down to every row writer but never read or filled in this file.
            ArrayList kis = new ArrayList();
            XmlNodeList list = x.doc_temp.SelectNodes(Resources.StringTable.LkOQZj1Y2e(0x314e));
            for (int i = 0; i < list.Count; i++)
            {
                XmlNode node = list[i];
                XmlElement element = (XmlElement) node;
                // Only top-level nodes whose attribute matches this value are printed; every other
                // node is skipped with its whole subtree.
                if (element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x3172)) == Resources.StringTable.LkOQZj1Y2e(0xbdc))
                {
                    foreach (XmlNode node2 in element.SelectNodes(Resources.StringTable.LkOQZj1Y2e(0x288e)))
                    {
                        XmlElement element2 = (XmlElement) node2;
                        o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f);
                        // Fee groups are chosen by one of five attribute values. They get the
                        // extra column and the summed total row.
                        if ((element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x3600)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x360a)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x3614)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x361e)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x3628)))
                        {
                            // The total must be cleared here, before AddFeeRows adds to it;
                            // otherwise the previous fee group's sum would carry over.
                            feeTotal = 0.0;
                            // The header builder creates the table that the following AddToCell2
                            // calls write into. The table is held inside PDFGenerate, so rows must
                            // come after this call and before the next header is built.
                            PdfPTable table = CreateFeeTableHeader(o, x, element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x186c)));
                            AddFeeRows(o, x, kis, node2);
                            // The label spans 3 columns and the amount 1, so the row is short of
                            // the 8 columns by the cells added next. The summed row then fills 1 +
                            // 2 + 1 columns.
                            o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3632) + element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) + Resources.StringTable.LkOQZj1Y2e(0x363e), 1, 3);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2862))), 1, 1);
                            o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3652));
                            o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3658), 1, 2);
                            // Each item's value was parsed before it was added, so this sum is
                            // exact up to double precision. It is rounded to a whole number half
                            // away from zero, so 1234.5 prints as 1235.
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeTotal, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            // A group with no child items still prints its header, amount and
                            // total rows.
                            o.AddInSection(table, section);
                            continue;
                        }
                        // Six attribute values choose the quantity layout. Anything that matches
                        // neither list uses the default layout.
                        if ((element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x366c)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x3676)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x3680)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x368a)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x3694)) || (element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) == Resources.StringTable.LkOQZj1Y2e(0x369e)))
                        {
                            PdfPTable table2 = CreateQuantityTableHeader(o, x, element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x186c)));
                            AddQuantityRows(o, x, kis, node2);
                            // 5 + 2 + 1 fill the 8 columns.
                            o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3632) + element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) + Resources.StringTable.LkOQZj1Y2e(0x363e), 1, 5);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2862))), 1, 2);
                            o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3652));
                            o.AddInSection(table2, section);
                            continue;
                        }
                        PdfPTable table3 = CreateDefaultTableHeader(o, x, element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x186c)));
                        AddDefaultRows(o, x, kis, node2);
                        o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3632) + element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)) + Resources.StringTable.LkOQZj1Y2e(0x363e), 1, 5);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2862))), 1, 2);
                        o.AddToCell2(Resources.StringTable.LkOQZj1Y2e(0x3652));
                        o.AddInSection(table3, section);
                    }
                }
            }
            // Must stay after the loop. Everything added to the section above is emitted here,
            // followed by a page break.
            o.NewSectionPage(section);
        }

        /// <summary>
        /// The header is built as a nested 8-column table placed in one cell that spans the whole
        /// outer row. Setting HeaderRows = 1 makes it repeat on every page the table breaks onto.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFeeTableHeader(PDFGenerate o, GlobalCache x, string tableType)
        {
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f, 1);
            // The relative widths must have one entry per column. Changing the count here without
            // changing the 8 passed in breaks the layout.
            float[] widths = new float[] { 2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f };
            PdfPTable pdfPTable = o.CreatePDFTable(8, widths);
            pdfPTable.HeaderRows = 1;
            widths = new float[] { 2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f };
            PdfPTable ptb = o.CreatePDFTable(widths);
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x3084)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x308e)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x35d2)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2488)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2490)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x25a8)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2758)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x35de)));
            o.AddToCell2(ptb, 1, 8);
            return pdfPTable;
        }

        /// <summary>
        /// Default layout: name and last column each span two of the 8 columns, so only 6 header
        /// cells are added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDefaultTableHeader(PDFGenerate o, GlobalCache x, string tableType)
        {
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f, 1);
            float[] widths = new float[] { 2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f };
            PdfPTable pdfPTable = o.CreatePDFTable(8, widths);
            pdfPTable.HeaderRows = 1;
            widths = new float[] { 2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f };
            PdfPTable ptb = o.CreatePDFTable(widths);
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x3084)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x308e), 1, 2));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2488)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2490)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x25a8)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2758), 1, 2));
            o.AddToCell2(ptb, 1, 8);
            return pdfPTable;
        }

        /// <summary>
        /// Quantity layout: eight single-column header cells, in the order AddQuantityRows writes
        /// its values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateQuantityTableHeader(PDFGenerate o, GlobalCache x, string tableType)
        {
            o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f, 1);
            float[] widths = new float[] { 2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f };
            PdfPTable pdfPTable = o.CreatePDFTable(8, widths);
            pdfPTable.HeaderRows = 1;
            widths = new float[] { 2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f };
            PdfPTable ptb = o.CreatePDFTable(widths);
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x3084)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x308e)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2488)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2490)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x35f2)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x25a8)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2758)));
            ptb.AddCell(o.CreateCell2(Resources.StringTable.LkOQZj1Y2e(0x2118)));
            o.AddToCell2(ptb, 1, 8);
            return pdfPTable;
        }

        /// <summary>
        /// Adds one 8-cell row per child item and then recurses into that item's children.
        /// Depth-first order means sub-items print directly under their parent. The recursion has
        /// no depth limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddQuantityRows(PDFGenerate o, GlobalCache x, ArrayList ars, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes(Resources.StringTable.LkOQZj1Y2e(0x288e)))
            {
                o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f);
                XmlElement element = (XmlElement) node2;
                o.AddToCell2(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)));
                o.AddToCell2_Left(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x186c)), 1, 1);
                o.AddToCell2(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2370)));
                // An empty quantity attribute is replaced by a fallback string before parsing. A
                // non-numeric value throws, and because the parse uses the current culture, the
                // decimal separator must match it.
                double num = double.Parse(((element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x233e)) == "") ? Resources.StringTable.LkOQZj1Y2e(0xbba) : element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x233e))));
                // Quantities show at most 3 decimals, rounded half away from zero, so 2.0005
                // prints as 2.001.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Left(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x280c)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x286e))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2862))), 1, 1);
                o.AddToCell2_Left(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2bf8)), 1, 1);
                AddQuantityRows(o, x, ars, element);
            }
        }

        /// <summary>
        /// Fee rows have 8 cells, and the last cell is also added into feeTotal. The total
        /// therefore covers items at every depth, not only direct children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddFeeRows(PDFGenerate o, GlobalCache x, ArrayList ars, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes(Resources.StringTable.LkOQZj1Y2e(0x288e)))
            {
                o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f);
                XmlElement element = (XmlElement) node2;
                o.AddToCell2(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)));
                o.AddToCell2_Left(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x186c)), 1, 1);
                o.AddToCell2_Left(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x280c)), 1, 1);
                o.AddToCell2(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2370)));
                double num = double.Parse(((element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x233e)) == "") ? Resources.StringTable.LkOQZj1Y2e(0xbba) : element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x233e))));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x286e))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2862))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x36a8))), 1, 1);
                // Sums the parsed attribute, not the formatted cell text. An empty value falls
                // back the same way as the quantity does.
                feeTotal += double.Parse(((element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x36a8)) == "") ? Resources.StringTable.LkOQZj1Y2e(0xbba) : element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x36a8))));
                AddFeeRows(o, x, ars, element);
            }
        }

        /// <summary>
        /// The spans add up to 8: 1 + 2 + 1 + 1 + 1 + 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddDefaultRows(PDFGenerate o, GlobalCache x, ArrayList ars, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes(Resources.StringTable.LkOQZj1Y2e(0x288e)))
            {
                o.SetFont(Resources.StringTable.LkOQZj1Y2e(0xae4), 10f);
                XmlElement element = (XmlElement) node2;
                o.AddToCell2(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x289a)));
                o.AddToCell2_Left(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x186c)), 1, 2);
                o.AddToCell2(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2370)));
                double num = double.Parse(((element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x233e)) == "") ? Resources.StringTable.LkOQZj1Y2e(0xbba) : element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x233e))));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x286e))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.LkOQZj1Y2e(0x2862))), 1, 2);
                AddDefaultRows(o, x, ars, element);
            }
        }
    }
}
