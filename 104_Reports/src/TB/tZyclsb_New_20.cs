/*
 * Writes one report section whose nine-column table lists XML elements from globalCache.doc_temp
 * in two blocks. Each element selected by looked-up string 70004 is grouped by its attribute 4484.
 * An element that matches, on three attributes, a reference element from string 69464 whose group
 * value is 2648 is moved to group 2940 instead. The 2730 group is written first, then the 2648 and
 * 2940 groups together; each block has a heading row, numbered item rows and a subtotal row.
 */
namespace TB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class tZyclsb_New_20
    {
        /// <summary>
        /// Builds the nine-column table and its header row. Every row added later must supply
        /// exactly nine cells, or the cells that follow shift into the wrong columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
            // These are relative widths: the third and fourth columns each get three times the
            // share of the first.
            float[] widths = new float[] { 1f, 2f, 3f, 3f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2178));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4736));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2186));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(12964));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4204));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4212));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(54000));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(54014));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4440));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZyclsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(Resources.StringLookup.GetString(19866), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(19866)), section);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringLookup.GetString(2314) + globalCache.strDwgcBH + Resources.StringLookup.GetString(2320));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
            // Restores the 9pt font with no style argument after the header, so item rows use the
            // body style.
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            XmlNodeList materialNodes = globalCache.doc_temp.SelectNodes(Resources.StringLookup.GetString(70004));
            XmlNodeList referenceNodes = globalCache.doc_temp.SelectNodes(Resources.StringLookup.GetString(69464));
            // Maps each group key to its elements in document order; a key's list is created when
            // its first element arrives.
            Dictionary<string, List<XmlNode>> groups = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode node in materialNodes)
            {
                // The XPath must select elements only; other node types fail this cast.
                XmlElement element = (XmlElement)node;
                string groupKey = element.GetAttribute(Resources.StringLookup.GetString(4484));
                // Every reference element is checked, with no early exit, so the cost is one
                // comparison per material-reference pair. Once any reference matches, the key
                // stays at the 2940 value.
                foreach (XmlNode referenceNode in referenceNodes)
                {
                    XmlElement referenceElement = (XmlElement)referenceNode;
                    // A match needs equal attributes 2744, 8772 and 4246, plus a reference whose
                    // own 4484 equals string 2648. Example: an element whose own key is the 2730
                    // value but which matches such a reference is filed under 2940. It then prints
                    // in the second block instead of the first.
                    if (element.GetAttribute(Resources.StringLookup.GetString(2744)) == referenceElement.GetAttribute(Resources.StringLookup.GetString(2744))
                        && element.GetAttribute(Resources.StringLookup.GetString(8772)) == referenceElement.GetAttribute(Resources.StringLookup.GetString(8772))
                        && element.GetAttribute(Resources.StringLookup.GetString(4246)) == referenceElement.GetAttribute(Resources.StringLookup.GetString(4246))
                        && referenceElement.GetAttribute(Resources.StringLookup.GetString(4484)) == Resources.StringLookup.GetString(2648))
                    {
                        groupKey = Resources.StringLookup.GetString(2940);
                    }
                }
                if (!groups.ContainsKey(groupKey))
                {
                    groups.Add(groupKey, new List<XmlNode>());
                }
                groups[groupKey].Add(node);
            }

            // Only the key equal to string 2730 produces rows in this loop, and at most once,
            // since dictionary keys are unique. Groups 2648 and 2940 are written below, and
            // elements under any other key are not printed.
            foreach (string key in groups.Keys)
            {
                if (key == Resources.StringLookup.GetString(2730))
                {
                    // The heading row holds the group label, the label from string 67276 in the
                    // third column, and blanks that fill out the nine cells.
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2730));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67276));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Item numbers start at 1 for this block and carry the prefix from string
                    // 2796.
                    int index = 1;
                    decimal subtotal = 0m;
                    foreach (XmlNode node in groups[key])
                    {
                        XmlElement element = (XmlElement)node;
                        // Each element gets nine cells in header order. The three numeric
                        // attributes, 2372, 4254 and 4262, pass through ConvertJE and are
                        // right-aligned.
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2796) + index.ToString());
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(8746)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        // Only attribute 4262, the eighth column, counts toward the subtotal. An
                        // empty value falls back to string 2380, and other non-numeric text makes
                        // Convert.ToDecimal throw.
                        subtotal += Convert.ToDecimal(element.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : element.GetAttribute(Resources.StringLookup.GetString(4262)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(5122)), 1, 1);
                        index++;
                    }
                    // The subtotal row puts its label in the third cell and the rounded sum in the
                    // eighth, so the sum lines up under the column it adds. Half-away-from-zero
                    // rounding turns 2.125 into 2.13.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            // This block runs if either group has elements, and both groups are listed under one
            // heading labelled with string 2648.
            if (groups.ContainsKey(Resources.StringLookup.GetString(2648)) || groups.ContainsKey(Resources.StringLookup.GetString(2940)))
            {
                pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2648));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67300));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // One counter and one subtotal serve both groups, so numbering runs on. Three 2648
                // elements are numbered 1 to 3, and two 2940 elements continue as 4 and 5, all
                // with the prefix from string 69516.
                int index = 1;
                decimal subtotal = 0m;
                if (groups.ContainsKey(Resources.StringLookup.GetString(2648)))
                {
                    foreach (XmlNode node in groups[Resources.StringLookup.GetString(2648)])
                    {
                        XmlElement element = (XmlElement)node;
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69516) + index.ToString());
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(8746)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        subtotal += Convert.ToDecimal(element.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : element.GetAttribute(Resources.StringLookup.GetString(4262)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(5122)), 1, 1);
                        index++;
                    }
                }
                // Elements in group 2940 get the same nine cells as above, but their attribute
                // 4262 is not added to subtotal. The subtotal row below therefore covers only the
                // 2648 group.
                if (groups.ContainsKey(Resources.StringLookup.GetString(2940)))
                {
                    foreach (XmlNode node in groups[Resources.StringLookup.GetString(2940)])
                    {
                        XmlElement element = (XmlElement)node;
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69516) + index.ToString());
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(8746)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(5122)), 1, 1);
                        index++;
                    }
                }
                // Uses the same subtotal row layout as the first block, reusing label 67284 and
                // the eighth-column position.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
