/*
 * Renders a chapter whose eleven-column table lists records grouped by one attribute, with
 * per-group subtotals and a grand total. WriteFbrCl selects nodes from globalCache.doc_temp and
 * buckets them by that attribute in a dictionary. It then prints two specific groups in a fixed
 * order, each as a heading row, numbered detail rows and a subtotal row. Records under any other
 * key reach neither the table nor the grand total. Every row, like the header from CreateFbrTable,
 * must add exactly eleven cells in column order, because pdfGenerate appends them to its current
 * table.
 */
namespace ZB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml;

    public class FBR_New_11
    {
        /// <summary>
        /// Creates the table and its single repeated header row of eleven labels. The widths sum to
        /// 22, so the second column gets 4/22 of the width and the first and fourth 1/22 each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFbrTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 2f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2178));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69364));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69376));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4204));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4212));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69390));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69406));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69422));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69436));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69450));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4440));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chapter = pdfGenerate.CreateSection(Resources.StringLookup.GetString(19836), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(19836)), chapter);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
            Chunk chunk = pdfGenerate.CreateChunk((globalCache.strDwgcMC + Resources.StringLookup.GetString(2314)) + globalCache.strDwgcBH + Resources.StringLookup.GetString(2320));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable table = FBR_New_11.CreateFbrTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            // SelectNodes returns matches in document order. An empty result still produces the
            // header and a grand-total row showing zero.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(Resources.StringLookup.GetString(69464));
            // Keys are the grouping attribute's values; each list keeps its nodes in the order
            // they were selected.
            Dictionary<string, List<XmlNode>> dictionary = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;
                if (!dictionary.ContainsKey(element.GetAttribute(Resources.StringLookup.GetString(4484))))
                {
                    dictionary.Add(element.GetAttribute(Resources.StringLookup.GetString(4484)), new List<XmlNode>());
                }
                dictionary[element.GetAttribute(Resources.StringLookup.GetString(4484))].Add(node);
            }
            // Holds the unrounded subtotals, so the grand total is rounded only once at the end.
            // Example: subtotals 1.005 and 2.005 print as 1.01 and 2.01, but their sum 3.010
            // prints as 3.01, not 3.02.
            decimal grandTotal = new decimal(0);
            // Looping over every key finds at most one match, since keys are unique. This pass
            // prints that one group and the next pass prints the other, so their order in the
            // table is fixed whatever the XML order.
            foreach (string str in dictionary.Keys)
            {
                if (str == Resources.StringLookup.GetString(2730))
                {
                    // Group heading row: the key, a left-aligned title and nine blanks, 11 cells
                    // in all.
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2730));
                    pdfGenerate.AddToCell2_Left(Resources.StringLookup.GetString(67276), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Numbering restarts at 1 for each group and is prefixed with a group-specific
                    // resource string.
                    int rowNo = 1;
                    decimal groupTotal = new decimal(0);
                    foreach (XmlNode node in dictionary[str])
                    {
                        XmlElement element2 = (XmlElement)node;
                        // Detail row of 11 cells: the number, text attributes, three amounts
                        // passed through ConvertJE, and four trailing attributes.
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2796) + rowNo.ToString());
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        // Only the seventh column's attribute is summed. An empty value is
                        // replaced by a resource string before Convert.ToDecimal, which parses
                        // with the current culture and throws FormatException on non-numeric text.
                        groupTotal += Convert.ToDecimal(element2.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : element2.GetAttribute(Resources.StringLookup.GetString(4262)));
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(14404)));
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(14428)));
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(14452)));
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(5122)));
                        rowNo++;
                    }
                    // Subtotal row: a label in column two and the rounded subtotal in column
                    // seven, under the summed amounts. AwayFromZero turns 10.125 into 10.13, where
                    // the default banker's rounding would give 10.12.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The unrounded subtotal is added, per the rounding rule on grandTotal.
                    grandTotal += groupTotal;
                }
            }
            // Second group, laid out like the first, with its own heading text and row-number
            // prefix; its subtotal row reuses the first group's label.
            foreach (string str2 in dictionary.Keys)
            {
                if (str2 == Resources.StringLookup.GetString(2648))
                {
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2648));
                    pdfGenerate.AddToCell2_Left(Resources.StringLookup.GetString(67300), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    int otherRowNo = 1;
                    decimal otherGroupTotal = new decimal(0);
                    foreach (XmlNode node3 in dictionary[str2])
                    {
                        XmlElement element3 = (XmlElement)node3;
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69516) + otherRowNo.ToString());
                        pdfGenerate.AddToCell2_Left(element3.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        // Summed the same way as the first group, with the same empty-value
                        // substitution and parsing rules.
                        otherGroupTotal += Convert.ToDecimal(element3.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : element3.GetAttribute(Resources.StringLookup.GetString(4262)));
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.StringLookup.GetString(14404)));
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.StringLookup.GetString(14428)));
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.StringLookup.GetString(14452)));
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.StringLookup.GetString(5122)));
                        otherRowNo++;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(otherGroupTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    grandTotal += otherGroupTotal;
                }
            }
            // The grand-total row uses the subtotal layout, so the figure lines up in column
            // seven; it covers only the two printed groups.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(3116));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table joins the section only after all rows are in, and NewSectionPage then
            // closes the chapter.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
