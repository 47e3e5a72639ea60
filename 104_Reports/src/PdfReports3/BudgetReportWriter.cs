/*
 * Builds one section of a PDF report that lays out items read from a cached XML document as rows
 * of a twelve-column table, with materials looked up in a DataSet. WriteBudgetSection collects
 * item elements from two roots with CollectItems and passes each one to WriteItem. WriteItem
 * resets the shared static fields and then writes, in a fixed order, the item header, column
 * headings, one row per child element, a subtotal row, a unit-cost row, a fee row and the material
 * rows. The helpers pass values to each other through static fields, so WriteItemHeader must run
 * before WriteItemRow, and WriteItem must run before WriteFeeRow.
 */
namespace PdfReports3
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;

    /// <summary>
    /// Stateless apart from its static fields, so only one report may be written through it at a
    /// time. In every row writer, the two trailing numbers passed to AddToCell2 add up to 12
    /// columns per row, which matches CreatePDFTable(12, ...).
    /// </summary>
    public class BudgetReportWriter
    {
        /// <summary>
        /// These decimal fields hold values for the item currently being written. WriteItem sets
        /// all of them back to zero before each item, so values from one item never carry over to
        /// the next.
        /// </summary>
        private static decimal decSYXMBhs = 0M;
        /// <summary>
        /// Set by WriteItemHeader from the parent item's quantity attribute. WriteItemRow divides
        /// each child's quantity by it.
        /// </summary>
        private static decimal decSYXMHssl = 0M;
        private static decimal decSYXMHssr = 0M;
        private static decimal decTotalHssr = 0M;
        private static decimal decTotalHssl = 0M;
        private static decimal decTotalBhs = 0M;
        private static decimal decTotalWj = 0M;
        /// <summary>
        /// Copied from the current item's attribute by WriteItem, and later printed by WriteFeeRow
        /// in the same pass.
        /// </summary>
        private static string strQDGljeFB = string.Empty;

        /// <summary>
        /// Writes two header rows for one item: four label and value pairs each spanning two
        /// columns (8 columns), then four single cells (12 columns in total). It also stores the
        /// item's parsed quantity in decSYXMHssl for the child rows that follow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItemHeader(XmlElement XMBhead, PDFGenerate pdfGen)
        {
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x19ca), 1, 2);
            pdfGen.AddToCell2(XMBhead.GetAttribute(StringResources.StringLookup.GetString(0x1b5a)), 1, 2);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x40), 1, 2);
            pdfGen.AddToCell2(XMBhead.GetAttribute(StringResources.StringLookup.GetString(0xc84)), 1, 2);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1020));
            pdfGen.AddToCell2(XMBhead.GetAttribute(StringResources.StringLookup.GetString(0xee0)));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x58));
            // An empty attribute is replaced by the looked-up default text before parsing.
            // Non-numeric text makes Convert.ToDecimal throw a FormatException, which stops the
            // whole section.
            decSYXMHssl = Convert.ToDecimal((XMBhead.GetAttribute(StringResources.StringLookup.GetString(0xeec)) == "") ? StringResources.StringLookup.GetString(0x1fe) : XMBhead.GetAttribute(StringResources.StringLookup.GetString(0xeec)));
            // The cell shows the raw attribute text after TrimDouble, not the parsed decimal, so
            // an empty attribute prints as empty here.
            pdfGen.AddToCell2(PDFGenerate.TrimDouble(XMBhead.GetAttribute(StringResources.StringLookup.GetString(0xeec))));
        }

        /// <summary>
        /// Row 1 has four cells that span two rows and two cells that span four columns (4 + 8 =
        /// 12). Row 2 then fills the eight columns under the two wide cells with four sub-headings
        /// repeated twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteColumnHeaders(PDFGenerate pdfGen)
        {
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2ad6), 2, 1);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1650), 2, 1);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2af4), 2, 1);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1d6), 2, 1);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x90e), 1, 4);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x916), 1, 4);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1668));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1672));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x167c));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2b02));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1668));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1672));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x167c));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2b02));
        }

        /// <summary>
        /// Writes one child row of 12 single cells: three descriptive attributes, the quantity
        /// ratio, four cost columns from the child's summary element, and the same four costs
        /// scaled by the ratio.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItemRow(XmlElement jlkyWCXMclNode, XmlElement BQhead, PDFGenerate pdfGen)
        {
            pdfGen.AddToCell2(jlkyWCXMclNode.GetAttribute(StringResources.StringLookup.GetString(0x1b5a)));
            pdfGen.AddToCell2_Left(jlkyWCXMclNode.GetAttribute(StringResources.StringLookup.GetString(0xc84)), 1, 1);
            pdfGen.AddToCell2(jlkyWCXMclNode.GetAttribute(StringResources.StringLookup.GetString(0xee0)));
            decimal ratio = 0M;
            decimal itemQuantity = Convert.ToDecimal((jlkyWCXMclNode.GetAttribute(StringResources.StringLookup.GetString(0xeec)) == "") ? StringResources.StringLookup.GetString(0x1fe) : jlkyWCXMclNode.GetAttribute(StringResources.StringLookup.GetString(0xeec)));
            // If the parent quantity is zero, the division is skipped and the ratio stays 0, so
            // every scaled cost prints as 0.00. For example, a child quantity of 10 under a parent
            // quantity of 4 gives a ratio of 2.5.
            if (decSYXMHssl != decimal.Zero)
            {
                ratio = itemQuantity / decSYXMHssl;
            }
            // The ratio is rounded to 3 decimals for display only. The scaled costs below use the
            // unrounded ratio.
            pdfGen.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(ratio, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            decimal firstCost = 0M;
            decimal secondCost = 0M;
            decimal thirdCost = 0M;
            decimal fourthCost = 0M;
            decimal fifthCost = 0M;
            decimal excludedCost = 0M;
            decimal combinedCost = 0M;
            // Each cost attribute is parsed in the same way as the quantity. An empty attribute
            // becomes the default text, and non-numeric text throws.
            firstCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cda)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cda)));
            secondCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2ce8)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2ce8)));
            thirdCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cfc)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cfc)));
            fourthCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d0e)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d0e)));
            fifthCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d22)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d22)));
            excludedCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d32)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d32)));
            // The fourth and fifth costs are shown together in one column.
            combinedCost = fourthCost + fifthCost;
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The second column subtracts excludedCost before rounding. For example, 500 - 120 =
            // 380.00.
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondCost - excludedCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(combinedCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // AwayFromZero rounding turns a midpoint such as 2.345 into 2.35 rather than 2.34. For
            // example, firstCost 100 × ratio 2.5 = 250.00.
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstCost * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((secondCost - excludedCost) * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdCost * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Each part is scaled separately and the sum is rounded once, so (30 × 2.5) + (12 ×
            // 2.5) = 105.00.
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((fourthCost * ratio) + (fifthCost * ratio), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes the subtotal row: a two-column label, a six-column label, then four amounts (2 +
        /// 6 + 4 = 12). These come from the item's own summary element, not from summing the child
        /// rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteSubtotalRow(PDFGenerate pdfGen, XmlElement BQhead)
        {
            decimal fourthCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d0e)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d0e)));
            decimal fifthCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d22)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d22)));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2b12), 1, 2);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x16d4), 1, 6);
            // The first three amounts pass the attribute text straight to ConvertJE without
            // parsing it as a decimal. Only the combined fourth column is parsed, added and
            // rounded.
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cda))), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2ce8))), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cfc))), 1, 1);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fourthCost + fifthCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes one row: a two-column cell with a per-unit value plus a suffix, a six-column
        /// label, and the excluded-cost attribute spanning four columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteUnitCostRow(XmlNode tjsNode, XmlElement BQhead, DataView dv, PDFGenerate pdfGen)
        {
            decimal firstCost = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cda)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2cda)));
            decimal divisor = Convert.ToDecimal((BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d4e)) == "") ? StringResources.StringLookup.GetString(0x1fe) : BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d4e)));
            decimal unitValue = 0M;
            // A zero or empty divisor leaves unitValue at 0 instead of throwing
            // DivideByZeroException. For example, 1000 / 8 gives 125.00.
            if (divisor != decimal.Zero)
            {
                unitValue = firstCost / divisor;
            }
            pdfGen.AddToCell2(PDFGenerate.ConvertJE(Math.Round(unitValue, 2, MidpointRounding.AwayFromZero).ToString()) + StringResources.StringLookup.GetString(0x16f2), 1, 2);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x16fe), 1, 6);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(BQhead.GetAttribute(StringResources.StringLookup.GetString(0x2d32))), 1, 4);
        }

        /// <summary>
        /// Writes a label spanning eight columns and the item's fee value spanning four. It depends
        /// on WriteItem having set strQDGljeFB for the current item first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteFeeRow(PDFGenerate pdfGen)
        {
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1718), 1, 8);
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(strQDGljeFB), 1, 4);
        }

        /// <summary>
        /// Writes the material block. A first-column cell spans every row of the block, and each
        /// remaining row fills the other 11 columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteMaterialRows(XmlNode tjsNode, XmlElement BQhead, DataView dv, PDFGenerate pdfGen, GlobalCache globalCache)
        {
            // Two rows are always present, the sub-heading row and the totals row, plus one for
            // each material that matches a DataTable row. Three matched materials give a row span
            // of 5.
            int rowSpan = 2;
            XmlNodeList materialNodes = tjsNode.SelectNodes(StringResources.StringLookup.GetString(0x2d74));
            if (materialNodes.Count > 0)
            {
                foreach (XmlNode materialNode in materialNodes)
                {
                    DataRow[] rows;
                    // The filter is built by concatenating the material's attribute between two
                    // looked-up strings. It is run against dv.Table directly, so any filter on the
                    // view itself is ignored.
                    if ((rows = dv.Table.Select(StringResources.StringLookup.GetString(0x2de4) + ((XmlElement) materialNode).GetAttribute(StringResources.StringLookup.GetString(0x2dd6)) + StringResources.StringLookup.GetString(0x2df6))).Length != 0)
                    {
                        rowSpan++;
                    }
                }
            }
            // The row span must equal the number of rows the loop below actually writes. Both
            // loops therefore use the same match test and skip unmatched materials in the same
            // way.
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x175e), rowSpan, 1);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1776), 1, 5);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1ce));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(470));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2b8a));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2b9a));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1792));
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x17a4));
            decimal firstTotal = 0M;
            decimal secondTotal = 0M;
            foreach (XmlNode materialNode in materialNodes)
            {
                decimal quantity = 0M;
                decimal price = 0M;
                DataRow[] rows;
                // When several table rows match, only the first one (rows[0]) is used for the
                // description, unit, price and type.
                if ((rows = dv.Table.Select(StringResources.StringLookup.GetString(0x2de4) + ((XmlElement) materialNode).GetAttribute(StringResources.StringLookup.GetString(0x2dd6)) + StringResources.StringLookup.GetString(0x2df6))).Length != 0)
                {
                    // The description spans five columns. With unit, quantity and four amount
                    // cells it fills the 11 columns beside the spanning first cell.
                    pdfGen.AddToCell2_Left(rows[0][StringResources.StringLookup.GetString(0xc84)].ToString() + rows[0][StringResources.StringLookup.GetString(0x11b8)].ToString(), 1, 5);
                    pdfGen.AddToCell2(rows[0][StringResources.StringLookup.GetString(0xee0)].ToString());
                    quantity = Convert.ToDecimal((((XmlElement) materialNode).GetAttribute(StringResources.StringLookup.GetString(0xeec)) == "") ? StringResources.StringLookup.GetString(0x1fe) : ((XmlElement) materialNode).GetAttribute(StringResources.StringLookup.GetString(0xeec)));
                    pdfGen.AddToCell2_Right(PDFGenerate.TrimDouble(((XmlElement) materialNode).GetAttribute(StringResources.StringLookup.GetString(0xeec))), 1, 1);
                    price = Convert.ToDecimal((rows[0][StringResources.StringLookup.GetString(0x11d6)].ToString() == "") ? StringResources.StringLookup.GetString(0x1fe) : rows[0][StringResources.StringLookup.GetString(0x11d6)].ToString());
                    // The type column is lower-cased and compared with a looked-up string.
                    // Matching materials fill the first price and amount pair, and all others fill
                    // the second pair, so each row still writes four cells.
                    if (rows[0][StringResources.StringLookup.GetString(0x2256)].ToString().ToLower() == StringResources.StringLookup.GetString(0x1824))
                    {
                        pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                        // Each line amount is rounded to 2 decimals before it is added. The totals
                        // are therefore sums of the printed amounts: 1.005 + 1.005 gives 1.01 +
                        // 1.01 = 2.02, not 2.01.
                        firstTotal += Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero);
                        pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGen.AddToCell2_Right("", 1, 1);
                        pdfGen.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        pdfGen.AddToCell2_Right("", 1, 1);
                        pdfGen.AddToCell2_Right("", 1, 1);
                        pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                        secondTotal += Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero);
                        pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
            // The totals row has a seven-column label plus four single cells, which is again 11
            // columns beside the spanning first cell.
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x1848), 1, 7);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2e52));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2e52));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes every table row for one item in the order the shared static fields require. It
        /// always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool WriteItem(XmlNode XMBNode, DataView dv, PDFGenerate pdfGen, GlobalCache globalCache)
        {
            // Clears the previous item's values before WriteItemHeader sets decSYXMHssl for this
            // item.
            decSYXMBhs = 0M;
            decSYXMHssl = 0M;
            decSYXMHssr = 0M;
            decTotalHssr = 0M;
            decTotalHssl = 0M;
            decTotalBhs = 0M;
            decTotalWj = 0M;
            pdfGen.SetFont(StringResources.StringLookup.GetString(0x30), 9f);
            XmlNode firstChild;
            XmlElement itemElement = (XmlElement) XMBNode;
            // The summary child holds the item-level costs used by the subtotal, unit-cost and
            // material rows. If it is missing, the later casts and GetAttribute calls fail.
            XmlElement summaryElement = (XmlElement) itemElement.SelectSingleNode(StringResources.StringLookup.GetString(0x2e58));
            WriteItemHeader(itemElement, pdfGen);
            // Stored here because WriteFeeRow takes no item argument.
            strQDGljeFB = itemElement.GetAttribute(StringResources.StringLookup.GetString(0x11d6));
            // This single cell spans all 12 columns and sits between the item header and the
            // column headings.
            pdfGen.AddToCell2(StringResources.StringLookup.GetString(0x2baa), 1, 12);
            WriteColumnHeaders(pdfGen);
            // Both accepted element names produce identical child rows. Elements with any other
            // name get no child rows but still get the subtotal and following rows.
            if (XMBNode.LocalName == StringResources.StringLookup.GetString(0x1b66))
            {
                firstChild = XMBNode.SelectSingleNode(StringResources.StringLookup.GetString(0x2e6e));
                if (firstChild != null)
                {
                    foreach (XmlNode childNode in XMBNode.SelectNodes(StringResources.StringLookup.GetString(0x2e6e)))
                    {
                        XmlElement childElement = (XmlElement) childNode;
                        XmlNode childSummaryNode = childNode.SelectSingleNode(StringResources.StringLookup.GetString(0x2e58));
                        XmlElement childSummary = (XmlElement) childSummaryNode;
                        WriteItemRow(childElement, childSummary, pdfGen);
                    }
                }
            }
            else if (XMBNode.LocalName == StringResources.StringLookup.GetString(0x2e7a))
            {
                firstChild = XMBNode.SelectSingleNode(StringResources.StringLookup.GetString(0x2e6e));
                if (firstChild != null)
                {
                    foreach (XmlNode childNode in XMBNode.SelectNodes(StringResources.StringLookup.GetString(0x2e6e)))
                    {
                        XmlElement childElement = (XmlElement) childNode;
                        XmlNode childSummaryNode = childNode.SelectSingleNode(StringResources.StringLookup.GetString(0x2e58));
                        XmlElement childSummary = (XmlElement) childSummaryNode;
                        WriteItemRow(childElement, childSummary, pdfGen);
                    }
                }
            }
            // Runs after all child rows, and WriteMaterialRows runs last, so the table row order
            // stays fixed.
            WriteSubtotalRow(pdfGen, summaryElement);
            WriteUnitCostRow(XMBNode, summaryElement, dv, pdfGen);
            WriteFeeRow(pdfGen);
            WriteMaterialRows(XMBNode, summaryElement, dv, pdfGen, globalCache);
            return true;
        }

        /// <summary>
        /// Creates the section with a title and an intro paragraph, then fills the table from two
        /// item roots in the cached XML. It adds the table and starts a new section page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteBudgetSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(0x2bc2), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(0x30), 0x12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(0x2bc2)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(0x30), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(0xf2) + globalCache.strDwgcMC + StringResources.StringLookup.GetString(0x18ee)), section);
            // There are twelve equal relative widths, so all columns are the same width.
            float[] relativeWidths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, relativeWidths);
            // The DataSet built from this cached node is the material lookup used by
            // WriteMaterialRows. If it has no tables, no items are written, but the empty table is
            // still added.
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode(StringResources.StringLookup.GetString(0x2ea6)).OuterXml);
            if (dataSet.Tables.Count != 0)
            {
                DataView defaultView = dataSet.Tables[0].DefaultView;
                ArrayList items = new ArrayList();
                XmlNode rootNode = globalCache.ReadNode(StringResources.StringLookup.GetString(0x2144));
                // Every item found under the first root is written, each followed by a borderless
                // spacer cell spanning all 12 columns.
                CollectItems(items, rootNode);
                foreach (XmlNode itemNode in items)
                {
                    WriteItem(itemNode, defaultView, pdfGenerate, globalCache);
                    pdfGenerate.AddToCell2_NoBoard(StringResources.StringLookup.GetString(0x18ee), 1, 12);
                }
                // The second root is collected into a fresh list so that items from the first pass
                // are not written again.
                rootNode = globalCache.ReadNode(StringResources.StringLookup.GetString(0x21a2));
                items = new ArrayList();
                CollectItems(items, rootNode);
                foreach (XmlNode itemNode in items)
                {
                    XmlElement itemElement = (XmlElement) itemNode;
                    // In the second pass, an item whose attribute parses to zero is skipped, along
                    // with its spacer row.
                    if (Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringLookup.GetString(0x11d6)) == "") ? StringResources.StringLookup.GetString(0x1fe) : itemElement.GetAttribute(StringResources.StringLookup.GetString(0x11d6))) == decimal.Zero)
                    {
                        continue;
                    }
                    WriteItem(itemNode, defaultView, pdfGenerate, globalCache);
                    pdfGenerate.AddToCell2_NoBoard(StringResources.StringLookup.GetString(0x18ee), 1, 12);
                }
            }
            // The table is added only after every item is written, so rows appear in collection
            // order.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Walks the child nodes recursively in document order. It descends into container elements
        /// of one name and appends item elements of another name to nrLst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CollectItems(ArrayList nrLst, XmlNode tmpnode)
        {
            foreach (XmlNode childNode in tmpnode.ChildNodes)
            {
                // Matched item elements are added but not searched further, so items nested inside
                // an item are not collected. Nodes with other names are ignored.
                if (childNode.LocalName == StringResources.StringLookup.GetString(0x1b38))
                {
                    CollectItems(nrLst, childNode);
                }
                else if (childNode.LocalName == StringResources.StringLookup.GetString(0x1b66))
                {
                    nrLst.Add(childNode);
                }
            }
        }
    }
}
