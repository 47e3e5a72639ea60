/*
 * Builds one PDF chapter of a tabular report from XML read through ElvaLio.GlobalCache, using
 * PDFGenerate for all layout. BuildReport reads a heading value and a totals node, writes a title
 * and a labelled heading line, then fills a four-column table: a header row from
 * CreateHeaderTable, one row per item node through AddItemRow, and five closing rows through
 * AddSummaryRow. The closing rows are computed from the item sum and the totals node's attributes.
 * The helpers take no table argument and each sets its own font first, because BuildReport changes
 * the font between calls. The table is attached to the chapter only after every row is written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace CjKAHN3olppJEO43pp
{
    internal class ReportBuilder
    {
        /// <summary>
        /// Sets up the four-column table with relative widths 1:2:5:2 and writes the header row at
        /// row 0, which is why BuildReport numbers item rows from 1.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate i)
        {
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1748), 9f, 1);
            float[] o = new float[4] { 1f, 2f, 5f, 2f };
            PdfPTable result = i.CreatePDFTable(4, o);
            i.AddToCell2(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1756), 0, 0, 1, 1, 1);
            i.AddToCell2(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(6884), 0, 1, 1, 1, 1);
            i.AddToCell2(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(6892), 0, 2, 1, 1, 1);
            i.AddToCell2(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1776), 0, 3, 1, 1, 1);
            return result;
        }

        /// <summary>
        /// Writes one item at row intRows: running index in column 0, type in column 1, name in
        /// column 2 and count in column 3, with the count formatted by double.ToString under the
        /// current culture.
        /// </summary>
        private static void AddItemRow(PDFGenerate i, int intIndex, int intRows, string itemName, string itemType, double itemCount)
        {
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1748), 9f);
            i.AddToCell2(intIndex.ToString(), intRows, 0, 1, 1, 1, 1);
            i.AddToCell2(itemType, intRows, 1, 1, 1, 0, 1);
            i.AddToCell2(itemName, intRows, 2, 1, 1, 0, 1);
            i.AddToCell2(itemCount.ToString(), intRows, 3, 1, 1, 2, 1);
        }

        /// <summary>
        /// Writes a closing row: index in column 0, then the label at column 1 with 2 where item
        /// rows pass 1. Nothing is written at column 2, and the value goes in column 3.
        /// </summary>
        private static void AddSummaryRow(PDFGenerate i, int intIndex, int intRows, string itemName, double itemCount)
        {
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1748), 9f);
            i.AddToCell2(intIndex.ToString(), intRows, 0, 1, 1, 1, 1);
            i.AddToCell2(itemName, intRows, 1, 1, 2, 1, 1);
            i.AddToCell2(itemCount.ToString(), intRows, 3, 1, 1, 2, 1);
        }

        public static void BuildReport(PDFGenerate i, ElvaLio.GlobalCache cache)
        {
            string itemName = "";
            string itemType = "";
            string summaryName = "";
            int index = 1;
            int row = 1;
            double itemCount = 0.0;
            double total = 0.0;
            string headerText = string.Empty;
            // Only the first node of each list is read; if a list is empty or the node lacks the
            // attribute, the Value access throws before anything is written.
            System.Xml.XmlNodeList headerNodes = cache.ReadNodes(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(8));
            headerText = headerNodes[0].Attributes[yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115220)].Value;
            System.Xml.XmlNodeList totalNodes = cache.ReadNodes(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115234));
            string totalText = totalNodes[0].Attributes[yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(7870)].Value;
            Chapter chapter = i.CreateChapter(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115270));
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(3030), 16f, 1);
            // The same looked-up string serves as the chapter title and as the first paragraph.
            i.AddInChapter(i.CreateParagraph(1, yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115270)), chapter);
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(3030), 12f, 1);
            Phrase phrase = i.CreatePhrase(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1836));
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(3038), 12f);
            // The heading line is a label phrase in one font with headerText appended as a chunk
            // in another font.
            Chunk chunk = i.CreateChunk(headerText);
            i.AddInChapter(i.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateHeaderTable(i);
            i.SetFont(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1748), 9f);
            System.Xml.XmlNodeList itemNodes = cache.ReadNodes(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115288));
            // row and index start at 1 and rise together, so column 0 always shows the table row
            // number. With no item nodes the loop is skipped, total stays 0, and itemType and
            // summaryName stay empty.
            foreach (System.Xml.XmlElement item in itemNodes)
            {
                itemName = item.GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115338));
                itemType = item.GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115350));
                // An empty count attribute falls back to a looked-up default string; any other
                // text must parse as a double under the current culture or double.Parse throws.
                itemCount = double.Parse((item.GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1990)) == "") ? yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1998) : item.GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1990)));
                // The label prefix takes the first item's type only; after the loop, the type left
                // by the last item is appended.
                if (row == 1)
                {
                    summaryName = yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(6946) + itemType + yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115358);
                }
                total += itemCount;
                AddItemRow(i, index, row, itemName, itemType, itemCount);
                row++;
                index++;
            }
            System.Xml.XmlNode totalNode = cache.ReadNode(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115234));
            double totalValue = double.Parse((((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(7870)) == "") ? yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1998) : ((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(7870)));
            // Each totals attribute uses the same fallback as the item counts, where empty means
            // the default string.
            double deduction = double.Parse((((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115364)) == "") ? yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1998) : ((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115364)));
            double extra = double.Parse((((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(10640)) == "") ? yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1998) : ((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(10640)));
            double rate = double.Parse((((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115378)) == "") ? yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(1998) : ((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115378)));
            summaryName = summaryName + yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115394) + itemType + yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115402);
            // Example with items summing to 150, extra 10, deduction 20 and rate 5: the five
            // closing rows show 160, 20, 140, then (150 - 20) * 5 / 100 = 6.5, then the heading
            // total.
            AddSummaryRow(i, index, row, summaryName, total + extra);
            row++;
            index++;
            AddSummaryRow(i, index, row, yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115412), deduction);
            row++;
            index++;
            AddSummaryRow(i, index, row, yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115470), total + extra - deduction);
            row++;
            index++;
            // The label embeds index - 1, the number of the row just above, and the raw rate
            // attribute text, even when that attribute is empty and rate took the default.
            AddSummaryRow(i, index, row, yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115538) + (index - 1) + yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115550) + ((System.Xml.XmlElement)totalNode).GetAttribute(yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115378)) + yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115564), (total - deduction) * rate / 100.0);
            row++;
            index++;
            // Convert.ToInt32 accepts only integer text here, so a value such as 12.5 throws
            // FormatException.
            AddSummaryRow(i, index, row, yJkgC6B9QjDtJSgPUi.GLyqcAfee0GHyfodH5.cCwwGXpaZq(115598), Convert.ToInt32(totalText));
            // The table joins the chapter only once all rows exist, and the chapter is then added
            // on a new page.
            i.AddInChapter(table, chapter);
            i.AddInChapter(chapter, newPage: true);
        }
    }
}
