/*
 * Writes a PDF report section as an eleven-column table built from a tree of XML nodes read
 * through globalCache.ReadNode_Temp. CollectEntries flattens the tree into a list of entry nodes,
 * placing the entries of nested group nodes before a level's own entries. WriteTreeReport then
 * writes each entry as one row of its own values, followed by one row per sub-node, with a
 * numbered cell spanning all of those rows. The entry rows' values are summed into seven running
 * totals that fill a closing total row. Cells are added without naming the table, so they land in
 * it through state inside PDFGenerate in exactly the order written.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;


namespace PdfReports2
{
    public class TreeReportWriter
    {
        /// <summary>
        /// Writes eleven header cells, one per column, in the font set here with style argument 1.
        /// It runs after CreatePDFTable and before any body cell, so these cells form the table's
        /// first row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteHeader(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            pdf.AddToCell2(StringResources.StringTable.GetString(8));
            pdf.AddToCell2(StringResources.StringTable.GetString(4160));
            pdf.AddToCell2(StringResources.StringTable.GetString(3628));
            pdf.AddToCell2(StringResources.StringTable.GetString(750));
            pdf.AddToCell2(StringResources.StringTable.GetString(3636));
            pdf.AddToCell2(StringResources.StringTable.GetString(3646));
            pdf.AddToCell2(StringResources.StringTable.GetString(3656));
            pdf.AddToCell2(StringResources.StringTable.GetString(3666));
            pdf.AddToCell2(StringResources.StringTable.GetString(3676));
            pdf.AddToCell2(StringResources.StringTable.GetString(3684));
            pdf.AddToCell2(StringResources.StringTable.GetString(3694));

        }

        /// <summary>
        /// The heading and information paragraph go into the section first. The table is then
        /// created, filled with header, entry rows, sub-rows and the total row, and added to the
        /// section only at the end, after which NewSectionPage is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTreeReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(4176), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(4176)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(108) + globalCache.strDwgcMC + StringResources.StringTable.GetString(122)
                                                        + globalCache.strDwgcBH + StringResources.StringTable.GetString(4196)), section);
            // Eleven relative widths; this count must match the 11 passed to CreatePDFTable and
            // the eleven cells written for every row.
            float[] fltColWidth = new float[] { 1, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, fltColWidth);
            XmlNode rootNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3728));

            //表头
            WriteHeader(pdfGenerate);
            // Holds the entry nodes in the order CollectEntries produces, which is the order the
            // numbered rows appear in.
            ArrayList listAllSubExistEntry = new ArrayList();
            CollectEntries(listAllSubExistEntry, rootNode);
            // Running totals over entry rows only; below, attributes are named by their
            // string-table index. nCon sums 3984 (n1cr), n1 sums 4006, n2 sums 4034, n3 sums 4060,
            // n4 sums 4088, n5 sums 4112 and nAll sums 3800, while 3812 is never totalled.
            double nCon = 0, n1 = 0, n2 = 0, n3 = 0, n4 = 0, n5 = 0, nAll = 0;
            // Counts entries, not printed rows, because one numbered cell covers an entry together
            // with its sub-rows.
            int rowNumber = 1;
            XmlNode lastTop = null;
            for (int i = 0; i < listAllSubExistEntry.Count; i++)
            {
                XmlNode xmlNode = ((XmlNode)listAllSubExistEntry[i]);
                XmlNode currTop = null;
                if (xmlNode.ParentNode != null && xmlNode.ParentNode.Name == StringResources.StringTable.GetString(3772))
                {
                    if (xmlNode.ParentNode.ParentNode != null && xmlNode.ParentNode.ParentNode.Name == StringResources.StringTable.GetString(3772))
                        currTop = xmlNode.ParentNode.ParentNode;
                    else
                        currTop = xmlNode.ParentNode;
                }
                else
                {
                    currTop = null;
                }
                if (lastTop != currTop)
                {
                    lastTop = currTop;
                }

                XmlElement xmlElement = ((XmlElement)((XmlNode)listAllSubExistEntry[i]));
                // nCount is 1 for the entry row plus one per sub-node selected by entry 3932, and
                // the numbered cell spans that many rows. Example: an entry with two sub-nodes
                // gets a number cell spanning three rows, which the two sub-rows then skip.
                int nCount = 1;
                foreach (XmlNode xmlNode1 in ((XmlNode)listAllSubExistEntry[i]).SelectNodes(StringResources.StringTable.GetString(3932))) { nCount++; }
                // The body font is set again for each entry because the header was written in a
                // different style.
                pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
                pdfGenerate.AddToCell2((rowNumber++).ToString(), nCount, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2620)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(3846)));
                double n1c = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(3812)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(3812)));
                double n1cr = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(3984)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(3984)));
                double n2cr = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(4006)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(4006)));
                double n3cr = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(4034)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(4034)));
                double n4cr = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(4060)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(4060)));
                double n5cr = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(4088)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(4088)));
                double nAllr = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(4112)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(4112)));
                double hszj = Convert.ToDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(3800)) == "" ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(3800)));
                // Only entry rows feed the totals; the sub-row values read further down are never
                // added.
                nCon += n1cr;
                n1 += n2cr;
                n2 += n3cr;
                n3 += n4cr;
                n4 += n5cr;
                n5 += nAllr;
                nAll += hszj;
                // Entry-row values are shown as stored, through ConvertJE without rounding. These
                // eight cells plus the number and two text cells fill all eleven columns.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(3812))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(3984))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(4006))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(4034))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(4060))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(4088))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(4112))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(3800))), 1, 1);

                // Each sub-row leaves the first column to the spanning number cell and writes ten
                // cells. These are two text attributes, 3812 as stored, six ratios and a closing
                // cell from string-table entry 254.
                foreach (XmlNode node1 in xmlNode.SelectNodes(StringResources.StringTable.GetString(3932)))
                {
                    XmlElement element1 = (XmlElement)node1;
                    n1c = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(3812)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(3812)));
                    n1cr = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(3984)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(3984)));
                    n2cr = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(4006)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(4006)));
                    n3cr = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(4034)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(4034)));
                    n4cr = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(4060)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(4060)));
                    n5cr = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(4088)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(4088)));
                    nAllr = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(4112)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(4112)));
                    hszj = Convert.ToDouble(element1.GetAttribute(StringResources.StringTable.GetString(3800)) == "" ? StringResources.StringTable.GetString(242) : element1.GetAttribute(StringResources.StringTable.GetString(3800)));
                    // The six values are divided by the sub-node's own 3812 value. When that value
                    // is zero, all six are set to zero instead, since dividing a double by zero
                    // would print Infinity or NaN.
                    if (n1c == 0)
                    {
                        n1cr = 0;
                        n2cr = 0;
                        n3cr = 0;
                        n4cr = 0;
                        n5cr = 0;
                        nAllr = 0;
                    }
                    else
                    {
                        // Example: with 3812 = 8 and 3984 = 1, n1cr becomes 0.125, which the
                        // rounding below shows as 0.13.
                        n1cr = n1cr / n1c;
                        n2cr = n2cr / n1c;
                        n3cr = n3cr / n1c;
                        n4cr = n4cr / n1c;
                        n5cr = n5cr / n1c;
                        nAllr = nAllr / n1c;
                    }

                    pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources.StringTable.GetString(2620)), 1, 1);
                    pdfGenerate.AddToCell2(element1.GetAttribute(StringResources.StringTable.GetString(3846)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(3812))), 1, 1);
                    // Ratios are rounded to two places with halves going away from zero before
                    // ConvertJE formats them.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n1cr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n2cr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n3cr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n4cr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n5cr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nAllr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(254));

                }
            }
            // Total row: filler cells from entry 254 go in the number column and in columns three
            // and four, and the label from entry 248 goes in column two. The seven rounded sums
            // fill columns five to eleven, so the 3812 column carries no total.
            pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(254), 1, 1);
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248));
            pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(254), 1, 1);
            pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(254), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nCon, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table reaches the section only now, after every row including the totals has
            // been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth-first walk that recurses into every child group node (entry 3772) before appending
        /// this node's own entries (entry 4132), so deeper entries come first. Example: a root
        /// holding entry A and group G, which holds entry B, yields [B, A]. A child whose name
        /// matches neither is skipped together with everything beneath it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CollectEntries(ArrayList listAllSubExistEntry, XmlNode rootnode)
        {
            foreach (XmlNode childNode in rootnode.SelectNodes(StringResources.StringTable.GetString(3772)))
            {
                CollectEntries(listAllSubExistEntry, childNode);
            }
            foreach (XmlNode entryNode in rootnode.SelectNodes(StringResources.StringTable.GetString(4132)))
            {
                listAllSubExistEntry.Add(entryNode);
            }
        }
    }
}
