/*
 * Builds a cost summary chapter in a PDF from two XML sources held by the global cache: a tree
 * read with ReadNode_Temp, which WriteGroupRows walks recursively, and a flat node list that
 * WriteCostReport selects from doc_temp. Both paths write 11-cell rows into the table that
 * CreateHeaderTable sets up. Both also add each item's amounts into the four static totals, which
 * WriteCostReport zeroes first and prints as the last row. An item's three costs come either from
 * its own attributes or, when it has sub-nodes, from the sum of unit value times quantity over
 * them, rounded to cents away from zero. Group rows only display stored attribute values and never
 * touch the totals.
 */
namespace PdfReports
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class CostSummaryReport
    {
        /// <summary>
        /// Running totals for the report's last row. hjAll sums attribute 2252 of every item, and
        /// JafAll, Xxse and TotalCostC sum each item's costA, costB and costC. They are static and
        /// shared by both writers, so they hold one report's values only from the reset in
        /// WriteCostReport until its totals row.
        /// </summary>
        public static decimal hjAll;
        public static decimal JafAll;
        public static decimal Xxse;
        public static decimal TotalCostC;

        /// <summary>
        /// Sets the 9-point font and creates the 11-column table, whose relative widths sum to 23,
        /// with one header row. The header is six single cells plus a nested five-column table
        /// spanning the last five columns, so 6 + 5 = 11 columns are filled. The cells go in
        /// through pdf's AddToCell2 calls, not through table.AddCell, and the callers write their
        /// data rows the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] widths = new float[] { 1f, 3f, 3f, 3f, 1f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(11, widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // the table breaks onto.
            table.HeaderRows = 1;
            PdfPCell firstCell = pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(1900));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(142832));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(144826));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(140780));
            // The widths array is reused for the nested table; its five equal columns match the
            // five 2f columns it will span in the outer table.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable priceTable = pdf.CreatePDFTable(widths);
            // Nested layout: this cell spans all five columns, the next two span two rows each,
            // and the cell at 36 spans three columns above the three single cells at 37 to 39.
            // That gives rows two and three five columns each.
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(140790), 1, 5));
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(134034), 2, 1));
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(132332), 2, 1));
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(148238), 1, 3));
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(148246)));
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(148258)));
            priceTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(148270)));
            // The nested table fills one cell spanning five columns, which completes the 11-cell
            // header row.
            pdf.AddToCell2(priceTable, 1, 5);
            return table;
        }
        /// <summary>
        /// Entry point. It resets the totals and writes the title and project line into a new
        /// section built from globalCache.chap. It then fills the table from the tree under
        /// ReadNode_Temp and after that from the node list of doc_temp, appends the totals row, and
        /// places the table in the section. Both sources add into the same table and totals, in
        /// that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCostReport(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The reset has to run before WriteGroupRows, which adds into these same fields.
            hjAll = new decimal();
            JafAll = new decimal();
            Xxse = new decimal();
            TotalCostC = new decimal();
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(149228), 1, globalCache.chap);
            // 18-point title font; 53 switches back to 9 points for the project line and the
            // table.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(244880)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase prefix =
            pdfGenerate.CreatePhrase(
                StringResources.StringTable.VG969pDU4y(134));
            // The project line joins strXMMC and strDwgcMC with a separator entry from the string
            // table and follows the prefix phrase.
            Chunk projectChunk =
            pdfGenerate.CreateChunk(
                globalCache.strXMMC + 
                StringResources.StringTable.VG969pDU4y(148652) + 
                globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prefix, projectChunk), section);
            // Every row from here to 230 is written through pdfGenerate's cell calls while this
            // table is open. The table is placed in the section only at 231, after the totals row.
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNode rootNode =
            globalCache.ReadNode_Temp(
                StringResources.StringTable.VG969pDU4y(2226));
            ArrayList groups = new ArrayList();
            // Writes the group and item rows for the tree under rootNode first and adds the item
            // amounts into the totals.
            WriteGroupRows(pdfGenerate, globalCache, groups, rootNode);
            // Second source: a node list selected from the whole doc_temp document. Each node is
            // written as an item row with the same layout and arithmetic that WriteGroupRows uses
            // for items.
            XmlNodeList items =
                globalCache.doc_temp.SelectNodes(
                    StringResources.StringTable.VG969pDU4y(144872));
            for (int i = 0; i < items.Count; i++)
            {
                // The three amounts start at zero for every item, so the sub-node sums below never
                // carry over from the previous item.
                decimal costA;
                costA = new decimal();
                decimal costB;
                costB = new decimal();
                decimal costC;
                costC = new decimal();
                XmlNode itemNode = items[i];
                // The cast throws InvalidCastException if the selection returns a node that is not
                // an element, such as an attribute or text node.
                XmlElement item = (XmlElement)itemNode;
                // First five cells: two centred values, two left-aligned texts and one centred
                // value. Cells six to eleven follow from 185.
                pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.VG969pDU4y(196)));
                pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.VG969pDU4y(124752)));
                pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.VG969pDU4y(1836)), 1, 1);
                pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.VG969pDU4y(236)));
                // GetAttribute returns an empty string for a missing or empty attribute, which is
                // replaced by the table's fallback entry 2130 before conversion. Any other
                // non-numeric text makes Convert.ToDecimal throw FormatException under the current
                // culture's number format. Every conversion in this file follows this pattern.
                decimal quantity =
                    Convert.ToDecimal(
                        item.GetAttribute(StringResources.StringTable.VG969pDU4y(252)) ==
                        "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        item.GetAttribute(StringResources.StringTable.VG969pDU4y(252)));
                // The count of these sub-nodes decides where the item's three costs come from.
                XmlNodeList subItems = 
                    itemNode.SelectNodes(
                        StringResources.StringTable.VG969pDU4y(148372));
                // Without sub-nodes, the item's own three cost attributes are used as they stand
                // and added to the totals unrounded. Only the displayed cells at 189 to 191 are
                // rounded.
                if (subItems.Count == 0)
                {
                    costA =
                    Convert.ToDecimal(
                    item.GetAttribute(StringResources.StringTable.VG969pDU4y(160080)) ==
                    "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        item.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(160080)));
                    costB =
                    Convert.ToDecimal(
                    item.GetAttribute(StringResources.StringTable.VG969pDU4y(160106)) ==
                    "" ? 
                    StringResources.StringTable.VG969pDU4y(2130) : 
                    item.GetAttribute(StringResources.StringTable.VG969pDU4y(160106)));
                    costC =
                    Convert.ToDecimal(
                        item.GetAttribute(StringResources.StringTable.VG969pDU4y(160118)) == 
                        "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        item.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(160118)));
                    JafAll += costA;
                    Xxse += costB;
                    TotalCostC += costC;
                }
                else
                {
                    // With sub-nodes, each cost is the sum of unit value times the sub-node's own
                    // quantity, and the item's quantity plays no part. Example: subs with unitA
                    // 2.5 × 3 and 1.25 × 2 give costA = 7.5 + 2.5 = 10.0.
                    foreach (XmlNode subNode in subItems)
                    {
                        XmlElement sub = (XmlElement)subNode;
                        decimal unitA =
                        Convert.ToDecimal(
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(148410)) == 
                                       "" ? 
                            StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(148410)));
                        decimal unitB =
                        Convert.ToDecimal(
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(5726)) == 
                            "" ? 
                            StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(5726)));
                        decimal unitC =
                        Convert.ToDecimal(
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(62468)) ==
                                       "" ? 
                            StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(62468)));
                        decimal subQuantity =
                        Convert.ToDecimal(
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(252)) ==
                            "" ? 
                            StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(252)));
                        costA += unitA * subQuantity;
                        costB += unitB * subQuantity;
                        costC += unitC * subQuantity;
                    }
                    // Each sum is rounded to two places, midpoints away from zero, before it is
                    // added, so the totals agree with the rounded item cells. For example, 1.005
                    // becomes 1.01, where the default banker's rounding would give 1.00.
                    JafAll +=
                    Math.Round(
                        costA, 
                        2, 
                        MidpointRounding.AwayFromZero);
                    Xxse += 
                    Math.Round(
                        costB, 
                        2, 
                        MidpointRounding.AwayFromZero);
                    TotalCostC += 
                    Math.Round(
                        costC, 
                        2, 
                        MidpointRounding.AwayFromZero);
                }
                // hjAll takes attribute 2252 of every item, unrounded, whichever branch ran; the
                // same attribute is shown in the eighth cell at 188.
                hjAll +=
                    Convert.ToDecimal(
                    item.GetAttribute(StringResources.StringTable.VG969pDU4y(2252)) == 
                        "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        item.GetAttribute(StringResources.StringTable.VG969pDU4y(2252)));
                // Cells six to eleven are right-aligned through ConvertJE: the quantity, attribute
                // 2578 and attribute 2252 as raw strings, then the three costs rounded to cents.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(
                    StringResources.StringTable.VG969pDU4y(2578))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.VG969pDU4y(2252))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(costA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(costB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(costC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The same sub-node query runs again to write one indented row per sub-node under
                // the item row, with blank first and fourth cells.
                foreach (XmlNode subNode in itemNode.SelectNodes(
                    StringResources.StringTable.VG969pDU4y(148372)))
                {
                    XmlElement sub = (XmlElement)subNode;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(6072)));
                    pdfGenerate.AddToCell2_Left(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(236)));
                    // quantity now holds this sub-node's own quantity, so each sub-row amount
                    // below is unit value times it.
                    quantity = Convert.ToDecimal(
                        sub.GetAttribute(StringResources.StringTable.VG969pDU4y(252)) ==
                        "" ? StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(StringResources.StringTable.VG969pDU4y(252)));
                    decimal unitA = Convert.ToDecimal(sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(148410)) == "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        sub.GetAttribute(StringResources.StringTable.VG969pDU4y(148410)));
                    decimal unitB = Convert.ToDecimal(sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(5726)) == "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        sub.GetAttribute(StringResources.StringTable.VG969pDU4y(5726)));
                    decimal unitC = Convert.ToDecimal(sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(62468)) == "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        sub.GetAttribute(StringResources.StringTable.VG969pDU4y(62468)));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(244))), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(260))), 1, 1);
                    // Each sub-row amount is rounded on its own, while the item's cost was summed
                    // first and rounded once, so the sub-row cells need not add up to the item
                    // cell. Two subs of 0.005 × 1 each show 0.01, and the item also shows 0.01.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitA * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitB * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitC * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            // Totals row: the label spans seven columns, so the four totals fall under columns
            // eight to eleven. These are the same columns as an item's attribute 2252, costA,
            // costB and costC cells.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(148432), 1, 7);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(hjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(JafAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Xxse, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(TotalCostC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only after the totals row, so the whole body is in it when it
            // enters the section.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Walks parent's direct children in document order and chooses by local name: one name
        /// writes a group row and recurses into that element, another writes an item row and its
        /// sub-rows. Any other child, including text and comment nodes, is skipped. Nesting is
        /// therefore written depth-first, with each group row above its contents. cache and groups
        /// are passed down unchanged on every recursive call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteGroupRows(Alvorio.ZTB.Core.PDFGenerate pdf,
            PdfWriterDialog.GlobalCache cache, ArrayList groups, XmlNode parent)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                // Group rows show the group's stored attributes as they are and add nothing to the
                // totals; only item elements feed them.
                if (child.LocalName == StringResources.StringTable.VG969pDU4y(2024))
                {
                    XmlElement group = (XmlElement)child;
                    // Seven cells (blank, value, left-aligned text, four blanks) put the four
                    // stored values under columns eight to eleven, the same columns as the totals.
                    pdf.AddToCell2("");
                    pdf.AddToCell2(group.GetAttribute(StringResources.StringTable.VG969pDU4y(196)));
                    pdf.AddToCell2_Left(group.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(group.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
                    // The last three group values read the same attribute names that sub-nodes use
                    // for their unit values.
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(group.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(148410))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(group.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(5726))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(group.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(62468))), 1, 1);
                    // The recursion writes the group's children right after its row, and the call
                    // depth grows with the nesting of group elements.
                    WriteGroupRows(pdf, cache, groups, child);
                }
                else if (child.LocalName == 
                    StringResources.StringTable.VG969pDU4y(132392))
                {
                    // Item rows repeat the layout and arithmetic of WriteCostReport's items. The
                    // differences are that the second cell reads attribute 133156 and that
                    // sub-nodes are selected with query 7374 relative to this element.
                    XmlElement item = (XmlElement)child;
                    pdf.AddToCell2(item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(196)));
                    pdf.AddToCell2(item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(133156)));
                    pdf.AddToCell2_Left(item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdf.AddToCell2_Left(item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(1836)), 1, 1);
                    pdf.AddToCell2(item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(236)));
                    decimal costA;
                    costA = new decimal();
                    decimal costB;
                    costB = new decimal();
                    decimal costC;
                    costC = new decimal();
                    decimal quantity =
                    Convert.ToDecimal(
                        item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(252)) ==
                                           "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                        item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(252)));
                    // The count of this query's results decides between the item's own cost
                    // attributes and the summed sub-node values.
                    XmlNodeList subItems = 
                    child.SelectNodes(
                        StringResources.StringTable.VG969pDU4y(7374));
                    // The item's own attributes are added to the totals unrounded, as in
                    // WriteCostReport.
                    if (subItems.Count == 0)
                    {
                        costA =
                            Convert.ToDecimal(
                            item.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(160080)) == "" ? 
                            StringResources.StringTable.VG969pDU4y(2130) : 
                                item.GetAttribute(
                                    StringResources.StringTable.VG969pDU4y(160080)));
                        costB =
                            Convert.ToDecimal(
                            item.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(160106)) == "" ?
                            StringResources.StringTable.VG969pDU4y(2130) : 
                                item.GetAttribute(
                                    StringResources.StringTable.VG969pDU4y(160106)));
                        costC =
                            Convert.ToDecimal(
                            item.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(160118)) == "" ? 
                            StringResources.StringTable.VG969pDU4y(2130) : 
                                item.GetAttribute(
                                    StringResources.StringTable.VG969pDU4y(160118)));
                        JafAll += costA;
                        Xxse += costB;
                        TotalCostC += costC;
                    }
                    else
                    {
                        // Each cost sums unit value × sub-node quantity. The lines from 356 then
                        // round each sum to cents, midpoints away from zero, before adding it to
                        // the totals.
                        foreach (XmlNode subNode in subItems)
                        {
                            XmlElement sub = (XmlElement)subNode;
                            decimal unitA =
                            Convert.ToDecimal(
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(148410)) == "" ? 
                                StringResources.StringTable.VG969pDU4y(2130) : 
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(148410)));
                            decimal unitB =
                            Convert.ToDecimal(
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(5726)) ==
                                "" ? StringResources.StringTable.VG969pDU4y(2130) : 
                                sub.GetAttribute(
                                    StringResources.StringTable.VG969pDU4y(5726)));
                            decimal unitC =
                            Convert.ToDecimal(
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(62468)) ==
                                "" ? StringResources.StringTable.VG969pDU4y(2130) : 
                                sub.GetAttribute(
                                    StringResources.StringTable.VG969pDU4y(62468)));
                            decimal subQuantity =
                            Convert.ToDecimal(
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(252)) == "" ? 
                                StringResources.StringTable.VG969pDU4y(2130) : 
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(252)));
                            costA += unitA * subQuantity;
                            costB += unitB * subQuantity;
                            costC += unitC * subQuantity;
                        }
                        JafAll += 
                        Math.Round(
                            costA, 
                            2, 
                            MidpointRounding.AwayFromZero);
                        Xxse += 
                        Math.Round(
                            costB, 
                            2, 
                            MidpointRounding.AwayFromZero);
                        TotalCostC += 
                        Math.Round(
                            costC, 
                            2, 
                            MidpointRounding.AwayFromZero);
                    }
                    // Attribute 2252 feeds hjAll for every item, whichever branch ran.
                    hjAll += Convert.ToDecimal(
                    item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(2252)) ==
                        "" ? StringResources.StringTable.VG969pDU4y(2130) : 
                            item.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(2252)));
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(2578))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.VG969pDU4y(2252))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(costA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(costB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(costC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // A second pass over the same sub-nodes writes their indented rows, rounding
                    // each amount separately from the item's rounded sum.
                    foreach (XmlNode subNode in child.SelectNodes(
                        StringResources.StringTable.VG969pDU4y(7374)))
                    {
                        XmlElement sub = (XmlElement)subNode;
                        pdf.AddToCell2("");
                        pdf.AddToCell2(sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(6072)));
                        pdf.AddToCell2_Left(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(236)));
                        // quantity now holds this sub-node's quantity and is the multiplier for
                        // the three amounts at 422 to 424.
                        quantity = Convert.ToDecimal(
                        sub.GetAttribute(StringResources.StringTable.VG969pDU4y(
                            252)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : 
                                sub.GetAttribute(
                                StringResources.StringTable.VG969pDU4y(252)));
                        decimal unitA = Convert.ToDecimal(
                        sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(
                            148410)) == "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(148410)));
                        decimal unitB = Convert.ToDecimal(sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(
                            5726)) == "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(5726)));
                        decimal unitC = Convert.ToDecimal(sub.GetAttribute(
                        StringResources.StringTable.VG969pDU4y(
                            62468)) == "" ? 
                        StringResources.StringTable.VG969pDU4y(2130) : 
                            sub.GetAttribute(
                            StringResources.StringTable.VG969pDU4y(62468)));
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(244))), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sub.GetAttribute(StringResources.StringTable.VG969pDU4y(260))), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitA * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitB * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitC * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
        }
    }
}
