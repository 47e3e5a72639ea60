/*
 * Renders one report chapter into a PDF section: a title, a lead-in phrase and a twelve-column
 * table whose rows come from XML data held by the GlobalCache. WriteChapter builds the section and
 * gets the header table from CreateHeaderTable. It then lets the recursive WriteNodeRows walk the
 * tree under one cached node, and afterwards walks a second node set taken from doc_temp itself.
 * Both methods add each row's three computed amounts into the shared static accumulators, and
 * WriteChapter prints the grand-total row before it attaches the table. Cells go through the
 * PDFGenerate instance, not onto the table variable, so the order of the calls alone decides where
 * each value lands.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
   /// <summary>
   /// Holds only static members, so every chapter written in the process shares the same four
   /// running totals.
   /// </summary>
   public class ChapterPdfWriter
    {
        /// <summary>
        /// Running grand totals. Each item row from either method adds to them. WriteChapter never
        /// zeroes them, so the totals it prints include whatever the fields held before the call.
        /// hjAll sums a per-node attribute but is not printed here; the other three are printed in
        /// the closing row.
        /// </summary>
        public static decimal hjAll;
        public static decimal JafAll;
        public static decimal Xxse;
        public static decimal ColumnThreeTotal;

        /// <summary>
        /// Builds the 12-column table and its header row. The six direct cells plus a nested
        /// 6-column subtable added with span (1, 6) make one 12-unit row. The returned table is
        /// later filled by WriteChapter and WriteNodeRows.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(global::StringResources.StringTable.VG969pDU4y(0), 9f);
            // Relative widths sum to 25. The first column, for example, gets 1/25 = 4% of the
            // table width, and each 3-unit column gets 12%.
            float[] widths = new float[] { 1f, 3f, 3f, 3f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(12, widths);
            // In iTextSharp this marks the first row, the whole header built below, as a header
            // that repeats at the top of every page the table spans.
            table.HeaderRows = 1;
            // The first five plain cells fill columns 1–5 and line up with the five text cells
            // that each data row writes first. The sixth, added before the subtable, does not add
            // to the twelve counted by the subtable comment.
            PdfPCell headerCell = pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(8));
            pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(1900));
            pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(1608));
            pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(142832));
            pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144826));
            pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(140780));
            // Nested grid for the header over the seven numeric columns. With the third
            // CreateCell2 argument as column span, every row totals six: one 6-wide caption, then
            // three 2-row cells plus a 3-wide caption, then three single cells beneath that
            // caption.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(140790), 1, 6));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(134034), 2, 1));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(142862), 2, 1));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(132332), 2, 1));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(148238), 1, 3));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(141530)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(149216)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.VG969pDU4y(148270)));
            // Placed as a single cell spanning six columns, so the header row closes at exactly 12
            // units.
            pdf.AddToCell2(subTable, 1, 6);
            return table;
        }

        /// <summary>
        /// Writes the whole chapter. It must run after globalCache is loaded, because it reads
        /// globalCache.chap, strDwgcMC, ReadNode_Temp and doc_temp. The section is finished with a
        /// page break, so the next chapter starts on a fresh page.
        /// </summary>
        public static void WriteChapter(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // globalCache.chap supplies the chapter number for the section.
            Section section = pdfGenerate.CreateSection(global::StringResources.StringTable.VG969pDU4y(151926), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringResources.StringTable.VG969pDU4y(149324)), section);
            pdfGenerate.SetFont(global::StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(global::StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringResources.StringTable.VG969pDU4y(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            // Header cells are written first, so the body rows below follow them in table order.
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNode rootNode = globalCache.ReadNode_Temp(global::StringResources.StringTable.VG969pDU4y(2226));
            ArrayList list = new ArrayList();
            // Rows from the recursive walk come before the flat node list below, and both add into
            // the same static totals. The list argument is passed through the recursion unchanged.
            WriteNodeRows(pdfGenerate, globalCache, list, rootNode);
            decimal _decJaf0;
            decimal _decXXse0;
            decimal _decFj0;
            // Each selected node becomes one item row followed by one line per child, the same
            // layout WriteNodeRows uses for its item elements.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(global::StringResources.StringTable.VG969pDU4y(144872));
            for (int i = (0); i < (nodes.Count); i++)
            {
                // Per-node subtotals restart for every node, while the static fields keep growing
                // across nodes.
                _decJaf0 = 0;
                _decXXse0 = 0;
                _decFj0 = 0;
                XmlNode node = nodes[i];
                // The cast throws InvalidCastException if the selection returns a non-element node
                // such as an attribute or text node.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(196)));
                pdfGenerate.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(124752)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(1836)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(236)));
                // Each numeric attribute is read the same way. If the raw text equals one fixed
                // table entry, a fixed replacement string is parsed instead. Convert.ToDecimal
                // uses the current culture and throws FormatException on any other non-numeric
                // text. This parsed value is not used further; the row prints the raw attribute
                // through ConvertJE.
                decimal quantity = Convert.ToDecimal(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)));
                foreach (XmlNode row in node.SelectNodes(global::StringResources.StringTable.VG969pDU4y(148372)))
                {
                    XmlElement items = (XmlElement)row;
                    decimal _decJafE_1 = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)));
                    decimal _decXseE_1 = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)));
                    decimal _decFjE_1 = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)));
                    decimal itemQuantity = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)));
                    // Each line amount is rounded to cents before it is summed. For example, 0.335
                    // × 3 = 1.005 rounds away from zero to 1.01, whereas banker's rounding would
                    // give 1.00. Summing rounded lines keeps the parent subtotal equal to the sum
                    // of the child amounts printed below.
                    _decJaf0 += Math.Round(_decJafE_1 * itemQuantity, 2, MidpointRounding.AwayFromZero);
                    _decXXse0 += Math.Round(_decXseE_1 * itemQuantity, 2, MidpointRounding.AwayFromZero);
                    _decFj0 += Math.Round(_decFjE_1 * itemQuantity, 2, MidpointRounding.AwayFromZero);
                }
                // hjAll is fed straight from a node attribute, not from the child lines.
                hjAll += Convert.ToDecimal(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(2252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(2252)));
                JafAll += _decJaf0;
                Xxse += _decXXse0;
                ColumnThreeTotal += _decFj0;
                // Columns 6–12 of the item row: raw quantity, a blank, another raw attribute, a
                // blank, then the three rounded subtotals. Five text cells plus seven here make
                // twelve.
                pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(2578))), 1, 1);
                pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                // The subtotal is already a sum of values rounded to two places. Rounding again
                // only fixes the scale before ToString and ConvertJE.
                pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decJaf0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decXXse0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decFj0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Second pass over the same children, now emitting one 12-cell line each under the
                // parent row.
                foreach (XmlNode child in node.SelectNodes(global::StringResources.StringTable.VG969pDU4y(148372)))
                {
                    XmlElement item = (XmlElement)child;
                    // Child lines leave columns 1 and 4 blank and take their second column from a
                    // different attribute than the parent row.
                    pdfGenerate.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdfGenerate.AddToCell2(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(6072)));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdfGenerate.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdfGenerate.AddToCell2(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(236)));
                    // childQuantity is the multiplier for all three line amounts, read with the
                    // same sentinel substitution as above.
                    decimal childQuantity = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)));
                    decimal _decJafE_ = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)));
                    decimal _decXseE_ = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)));
                    decimal _decFjE_ = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)));
                    // Quantity, then three blanks, so the three line amounts fall in the same last
                    // three columns as the parent subtotals and the grand totals.
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                    // Recomputes the same rounded product that the summing loop added, so the
                    // printed lines add up exactly to the parent's figures.
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decJafE_ * childQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decXseE_ * childQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decFjE_ * childQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            // Closing row: a label spanning seven columns, two blanks, then the three grand totals
            // in columns 10–12, so that the row spans twelve units.
            pdfGenerate.AddToCell2(global::StringResources.StringTable.VG969pDU4y(148432), 1, 7);
            pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
            pdfGenerate.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
            // Reads the static accumulator, so the result includes every row written in this call
            // plus any amount left from earlier calls.
            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(JafAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Xxse, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ColumnThreeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is attached only after every row has been written. Cells added after this
            // call would not be part of the table as placed.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth-first walk over the direct children of parent. One element name marks a group: it
        /// gets a label row and is walked recursively. Another marks an item: it gets an item row,
        /// its child lines, and its contribution to the static totals. Children with any other
        /// LocalName, including text and comment nodes, are skipped and their subtrees are not
        /// visited.
        /// </summary>
        private static void WriteNodeRows(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, ArrayList list, XmlNode parent)
        {
            // ChildNodes keeps document order, so rows appear in the same order as the XML, with
            // each group's row directly above its contents.
            foreach (XmlNode row in parent.ChildNodes)
            {
                if (row.LocalName == global::StringResources.StringTable.VG969pDU4y(2024))
                {
                    XmlElement element = (XmlElement)row;
                    // Group row: a blank, two attributes, then nine blanks, always twelve cells.
                    // It carries no amounts and adds nothing to the totals.
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(196)));
                    pdf.AddToCell2_Left(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                    // Recursion depth follows the nesting of group elements. Items inside a group
                    // are emitted right after the group's own row.
                    WriteNodeRows(pdf, cache, list, row);
                }
                else if (row.LocalName == global::StringResources.StringTable.VG969pDU4y(132392))
                {
                    // Subtotals are local to each item element, so sibling items never share sums.
                    decimal _decJaf0;
                    decimal _decXXse0;
                    decimal _decFj0;
                    _decJaf0 = 0;
                    _decXXse0 = 0;
                    _decFj0 = 0;
                    XmlElement element = (XmlElement)row;
                    // Same five leading columns as WriteChapter's item rows, but the second cell
                    // reads a different attribute.
                    pdf.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(196)));
                    pdf.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(133156)));
                    pdf.AddToCell2_Left(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdf.AddToCell2_Left(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(1836)), 1, 1);
                    pdf.AddToCell2(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(236)));
                    decimal quantity = Convert.ToDecimal(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)));
                    // The child selection here uses a different expression from WriteChapter's,
                    // and it is evaluated relative to this item element. An item with no matching
                    // children keeps all three subtotals at zero.
                    foreach (XmlNode itemNode in row.SelectNodes(global::StringResources.StringTable.VG969pDU4y(7374)))
                    {
                        XmlElement items = (XmlElement)itemNode;
                        decimal _decJafE_2 = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)));
                        decimal _decXseE_2 = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)));
                        decimal _decFjE_2 = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)));
                        decimal itemQuantity = Convert.ToDecimal(items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : items.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)));
                        // The same round-then-sum rule as in WriteChapter, so an item's subtotal
                        // matches the sum of its printed lines. For example, lines of 0.335 × 3
                        // and 1.10 × 2 give 1.01 + 2.20 = 3.21.
                        _decJaf0 += Math.Round(_decJafE_2 * itemQuantity, 2, MidpointRounding.AwayFromZero);
                        _decXXse0 += Math.Round(_decXseE_2 * itemQuantity, 2, MidpointRounding.AwayFromZero);
                        _decFj0 += Math.Round(_decFjE_2 * itemQuantity, 2, MidpointRounding.AwayFromZero);
                    }
                    // This and the three lines after it update the shared statics, so items found
                    // by the recursion count toward the same grand totals printed at the end of
                    // WriteChapter.
                    hjAll += Convert.ToDecimal(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(2252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(2252)));
                    JafAll += _decJaf0;
                    Xxse += _decXXse0;
                    ColumnThreeTotal += _decFj0;
                    // Seven right-aligned cells complete the 12-column item row; the layout
                    // matches WriteChapter's so both sources line up under one header.
                    pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                    pdf.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                    pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.StringTable.VG969pDU4y(2578))), 1, 1);
                    pdf.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                    pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decJaf0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decXXse0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decFj0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Re-selects the same children to print them after the parent row, because the
                    // subtotals above had to be complete first.
                    foreach (XmlNode child in row.SelectNodes(global::StringResources.StringTable.VG969pDU4y(7374)))
                    {
                        XmlElement item = (XmlElement)child;
                        // Child line: blank, attribute, left-aligned attribute, blank, attribute.
                        // Five cells that mirror the child lines in WriteChapter.
                        pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                        pdf.AddToCell2(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(6072)));
                        pdf.AddToCell2_Left(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                        pdf.AddToCell2(global::StringResources.StringTable.VG969pDU4y(144));
                        pdf.AddToCell2(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(236)));
                        decimal itemQuantity = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252)));
                        decimal _decJafE_ = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(148410)));
                        decimal _decXseE_ = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(5726)));
                        decimal _decFjE_ = Convert.ToDecimal(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)) == global::StringResources.StringTable.VG969pDU4y(21081) ? global::StringResources.StringTable.VG969pDU4y(2130) : item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(62468)));
                        pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute(global::StringResources.StringTable.VG969pDU4y(252))), 1, 1);
                        pdf.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                        pdf.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                        pdf.AddToCell2_Right(global::StringResources.StringTable.VG969pDU4y(144), 1, 1);
                        // Printed line amounts use the same rounding as the summing loop, which
                        // keeps the displayed children consistent with the parent subtotal.
                        pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decJafE_ * itemQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decXseE_ * itemQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(_decFjE_ * itemQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
        }
    }
}
