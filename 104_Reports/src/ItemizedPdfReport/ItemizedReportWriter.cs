/*
 * Renders a PDF section that itemizes two lists from the cached temporary XML with running
 * numbers, subtotals and a grand total. WriteItemizedSection adds a title and a caption, gets the
 * table from CreateTable, and walks the first list: grouped children get a heading row and a
 * subtotal row, while single elements become plain rows. The second list follows without headings
 * for its groups. Both lists share one row counter and one running total, and GetAmount parses
 * each amount that is summed. Cells go through pdf in column order, so every row must fill nine
 * columns.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ItemizedPdfReport
{
    internal class ItemizedReportWriter
    {
        /// <summary>
        /// Uses the same nine-column layout as the detail report. The last three columns sit under
        /// one nested header table: a title cell spanning three, then three single cells.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
            float[] widths = new float[9] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3354));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(8170));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(7556));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(8182));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(148930));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(8198));
            widths = new float[3] { 2f, 2f, 2f };
            PdfPTable amountHeader = pdf.CreatePDFTable(widths);
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(8208), 1, 3));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(8226)));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(15320)));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(149352)));
            pdf.AddToCell2(amountHeader, 1, 3);
            return table;
        }

        /// <summary>
        /// GetAttribute returns an empty string when the attribute is missing, so a missing amount
        /// and an empty one both parse the looked-up fallback string instead. Convert.ToDecimal
        /// uses the current culture and throws FormatException for text that is not a number, which
        /// ends the whole section.
        /// </summary>
        private static decimal GetAmount(XmlElement item)
        {
            string amount = item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692));
            return Convert.ToDecimal(amount == "" ? StringLookup.StringTable.HyV5tqOUGb(4302) : amount);
        }

        public static void WriteItemizedSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            Section section = pdf.CreateSection(StringLookup.StringTable.HyV5tqOUGb(152976), 1, cache.chap);
            pdf.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.StringTable.HyV5tqOUGb(222)), section);
            pdf.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
            Phrase caption = pdf.CreatePhrase(StringLookup.StringTable.HyV5tqOUGb(3458));
            Chunk projectName = pdf.CreateChunk(cache.strXMMC + StringLookup.StringTable.HyV5tqOUGb(3472) + cache.strDwgcMC);
            pdf.AddInSection(pdf.AddChunk(caption, projectName), section);
            PdfPTable table = CreateTable(pdf);
            XmlNode listNode = cache.ReadNode_Temp(StringLookup.StringTable.HyV5tqOUGb(135886));
            // The first list feeds itemsSubtotal and the second feeds measuresSubtotal, and every
            // amount is also added to total. Total therefore always equals the sum of the two
            // subtotals before rounding.
            decimal total = 0m;
            decimal itemsSubtotal = 0m;
            decimal measuresSubtotal = 0m;
            // Only data rows take a number. Heading, subtotal and total rows do not, and numbering
            // carries on from the first list into the second without restarting.
            int rowNumber = 1;
            foreach (XmlNode node in listNode.ChildNodes)
            {
                XmlElement element = (XmlElement)node;
                // A matching element is a group: its children become numbered rows, framed by a
                // heading row above and a subtotal row below.
                if (node.LocalName == StringLookup.StringTable.HyV5tqOUGb(12290))
                {
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    // The third argument makes this cell count as two columns, so 2 + 2 + 5 cells
                    // still fill nine.
                    pdf.AddToCell2(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)), 1, 2);
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    // Reset for every group, so each subtotal covers only that group's children.
                    decimal groupSubtotal = 0m;
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        XmlElement item = (XmlElement)childNode;
                        pdf.AddToCell2((rowNumber++).ToString());
                        pdf.AddToCell2(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8354)));
                        pdf.AddToCell2_Left(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)), 1, 1);
                        pdf.AddToCell2_Left(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8314)), 1, 1);
                        pdf.AddToCell2(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
                        // GetAmount parses the attribute once for each of the three sums. Every
                        // group child counts toward the group, the first list and the grand total.
                        total += GetAmount(item);
                        groupSubtotal += GetAmount(item);
                        itemsSubtotal += GetAmount(item);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6908))), 1, 1);
                        pdf.AddToCell2_Right("", 1, 1);
                        pdf.AddToCell2_Right("", 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))), 1, 1);
                    }
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(149420), 1, 2);
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    // The subtotal is rounded once, at print time, to two places with midpoint
                    // away from zero. For example, amounts 10.005 and 2.5 sum to 12.505 and print
                    // as 12.51, where banker's rounding would give 12.50.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Skips the plain-row code below, which handles elements that are not groups.
                    continue;
                }
                // A standalone element gives one numbered row and counts toward the first list's
                // subtotal and the total, but toward no group subtotal.
                pdf.AddToCell2((rowNumber++).ToString());
                pdf.AddToCell2(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8354)));
                pdf.AddToCell2_Left(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)), 1, 1);
                pdf.AddToCell2_Left(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8314)), 1, 1);
                pdf.AddToCell2(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
                total += GetAmount(element);
                itemsSubtotal += GetAmount(element);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6908))), 1, 1);
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))), 1, 1);
            }
            // This subtotal row closes the first list; its label spans two columns like the group
            // subtotal rows.
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(149432), 1, 2);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemsSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The second list is read with the same temporary-document lookup. Its rows go into
            // the same table, continuing the same numbering.
            listNode = cache.ReadNode_Temp(StringLookup.StringTable.HyV5tqOUGb(149448));
            foreach (XmlNode node in listNode.ChildNodes)
            {
                XmlElement element = (XmlElement)node;
                // Groups here get no heading or subtotal row; their children are just flattened
                // into numbered rows.
                if (node.LocalName == StringLookup.StringTable.HyV5tqOUGb(149484))
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        XmlElement item = (XmlElement)childNode;
                        pdf.AddToCell2((rowNumber++).ToString());
                        pdf.AddToCell2(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8354)));
                        pdf.AddToCell2_Left(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)), 1, 1);
                        pdf.AddToCell2_Left(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8314)), 1, 1);
                        pdf.AddToCell2(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
                        measuresSubtotal += GetAmount(item);
                        total += GetAmount(item);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6908))), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))), 1, 1);
                    }
                    continue;
                }
                pdf.AddToCell2((rowNumber++).ToString());
                pdf.AddToCell2(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8354)));
                pdf.AddToCell2_Left(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)), 1, 1);
                pdf.AddToCell2_Left(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8314)), 1, 1);
                pdf.AddToCell2(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
                // Measures go to their own subtotal and to the total, never to itemsSubtotal.
                measuresSubtotal += GetAmount(element);
                total += GetAmount(element);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6908))), 1, 1);
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))), 1, 1);
            }
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(149500), 1, 2);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measuresSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The label spans seven columns, so with one blank cell and the amount the row fills
            // nine. For example, a first list of 15.505 and a second of 4.5 give a total of
            // 20.005, which prints as 20.01.
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(4356), 1, 7);
            pdf.AddToCell2("");
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // All rows, subtotals and the total must be written before the table is added to the
            // section.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
