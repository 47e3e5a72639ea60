/*
 * Writes one PDF report section: a heading, a label followed by a cached value, and a nine-column
 * table whose rows come from two XML trees read from GlobalCache. WriteFbfx is the entry point. It
 * builds the table header, then walks each tree recursively, writing a heading row for every group
 * element and a numbered row for every item element, plus a closing row whenever the previously
 * entered group held items. Two static fields carry state through the recursion: a running row
 * number shared by both trees, and the item count of the most recently entered group. Cells are
 * added through PDFGenerate without naming a table, and the table is added to the section only
 * after every row is written.
 */
using System.Xml;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;

using PdfWriterDialog;

namespace PdfReports4
{
    public class ReportSectionWriter
    {
        /// <summary>
        /// Running row number printed in the first cell of each item row. It keeps counting from
        /// the first tree into the second, so three items in the first tree and two in the second
        /// are numbered 1 to 5.
        /// </summary>
        private static int interval;
        /// <summary>
        /// Count of item nodes matched under the group most recently entered, in either tree. A
        /// value above zero makes the next group heading, and the end of each tree, write a closing
        /// row first.
        /// </summary>
        private static int lastDepth;

        /// <summary>
        /// Builds the table with one repeated header row. The row holds six single header cells,
        /// then a three-column nested table added through AddToCell2 with 1, 3. The nested table
        /// holds a cell passed 1, 3, two cells passed 2, 1 and two plain cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
            // Relative widths for the nine columns; each item row below issues exactly nine plain
            // cells.
            float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // A HeaderRows value of 1 makes iTextSharp repeat the first row at the top of every
            // page the table spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6602));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(7076));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4416));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(88));

            widths = new float[] { 2f, 2f, 2f };
            PdfPTable otherTable = pdfGenerate.CreatePDFTable(widths);
            otherTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(7092), 1, 3));
            otherTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(7110), 2, 1));
            otherTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2326), 2, 1));
            otherTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(10190)));
            otherTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(8862)));

            pdfGenerate.AddToCell2(otherTable, 1, 3);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Creates the section inside globalCache.chap; the same looked-up string serves as the
            // section title and the 18-point heading paragraph.
            Section section4 = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(10198), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(10198)), section4);

            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
            // Writes a label phrase followed by the cached strDwgcMC value as one 9-point line.
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section4);

            // Created before either traversal so the header row precedes every data row.
            PdfPTable table = CreateTableHeader(pdfGenerate);

            // Both fields are static, so they are reset here to drop values left by an earlier
            // report.
            interval = 1;
            lastDepth = 0;
            // First tree; a null root would throw at ChildNodes inside WriteFirstGroupItems.
            XmlNode rootNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(8516));
            WriteFirstGroupItems(rootNode, pdfGenerate);
            // Closes the last group of the first tree, because inside the traversal a closing row
            // is written only when a following group starts.
            if (lastDepth > 0)
            {
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }

            // lastDepth is reset but interval is not, so numbering continues into the second tree.
            lastDepth = 0;
            rootNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(8610));
            WriteSecondGroupItems(rootNode, pdfGenerate);
            if (lastDepth > 0)
            {
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }

            // Final row: a looked-up label passed 1, 7 followed by two empty right-aligned cells.
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 7);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);



            // The table is placed in the section only after all rows are written, and
            // NewSectionPage is called on the section last.
            pdfGenerate.AddInSection(table, section4);

            pdfGenerate.NewSectionPage(section4);
        }

        /// <summary>
        /// Walks the children of one node in document order. A group element gets a heading row of
        /// code, separator and name, and then recursion into its own children. An item element gets
        /// a numbered row of nine cells. Children matching neither local name, such as text or
        /// comments, are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteFirstGroupItems(XmlNode paramXmlNode, PDFGenerate pDFGenerate)
        {
            XmlNodeList childNodes = paramXmlNode.ChildNodes;
            foreach (XmlNode node in childNodes)
            {
                if (node.LocalName == StringResources.StringLookup.FgcKMb7oDK(6968))
                {
                    // Closing row for the group entered before this one, written ahead of this
                    // group's heading. With nested groups it also fires when the parent held
                    // items, because lastDepth still holds the parent's count.
                    if (lastDepth > 0)
                    {
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2_Right("", 1, 1);
                        pDFGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlElement workElement = (XmlElement)node;
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    // GetAttribute returns an empty string for a missing attribute, so a group
                    // without a code shows only the separator and the name.
                    pDFGenerate.AddToCell2_Left(workElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) + StringResources.StringLookup.FgcKMb7oDK(2916) +
                        workElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 2);
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");

                    // The count is taken before recursing, so any nested group encountered inside
                    // overwrites it with its own count.
                    lastDepth = node.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(7014)).Count;
                    WriteFirstGroupItems(node, pDFGenerate);
                    continue;
                }
                else if (node.LocalName == StringResources.StringLookup.FgcKMb7oDK(7014))
                {
                    XmlElement itemElement = (XmlElement)node;
                    // Post-increment prints the current number and then advances the shared
                    // counter.
                    pDFGenerate.AddToCell2((interval++).ToString());
                    pDFGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                    pDFGenerate.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    // Only this cell receives the extra arguments 0 and a looked-up string.
                    pDFGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(10420)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
                    pDFGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
                    // The amount passes through PDFGenerate.ConvertJE before display; the three
                    // empty right-aligned cells that follow complete the nine cells.
                    pDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
                    pDFGenerate.AddToCell2_Right("", 1, 1);
                    pDFGenerate.AddToCell2_Right("", 1, 1);
                    pDFGenerate.AddToCell2_Right("", 1, 1);
                }
            }
        }

        /// <summary>
        /// Same traversal as WriteFirstGroupItems, line for line, except that it recurses into
        /// itself; any change to the row layout has to be made in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSecondGroupItems(XmlNode paramXmlNode, PDFGenerate pDFGenerate)
        {
            XmlNodeList childNodes = paramXmlNode.ChildNodes;
            foreach (XmlNode node in childNodes)
            {
                if (node.LocalName == StringResources.StringLookup.FgcKMb7oDK(6968))
                {
                    if (lastDepth > 0)
                    {
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2("");
                        pDFGenerate.AddToCell2_Right("", 1, 1);
                        pDFGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlElement workElement = (XmlElement)node;
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2_Left(workElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) + StringResources.StringLookup.FgcKMb7oDK(2916) +
                        workElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 2);
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");
                    pDFGenerate.AddToCell2("");

                    // As in the first tree, this count decides whether the next group heading or
                    // the end of the tree writes a closing row.
                    lastDepth = node.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(7014)).Count;
                    WriteSecondGroupItems(node, pDFGenerate);
                    continue;
                }
                else if (node.LocalName == StringResources.StringLookup.FgcKMb7oDK(7014))
                {
                    XmlElement itemElement = (XmlElement)node;
                    pDFGenerate.AddToCell2((interval++).ToString());
                    pDFGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                    pDFGenerate.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    pDFGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(10420)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
                    pDFGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
                    pDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
                    pDFGenerate.AddToCell2_Right("", 1, 1);
                    pDFGenerate.AddToCell2_Right("", 1, 1);
                    pDFGenerate.AddToCell2_Right("", 1, 1);
                }
            }
        }
        /// <summary>
        /// Sets the same starting values that WriteFbfx resets before each run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ReportSectionWriter()
        {
            interval = 1;
            lastDepth = 0;
        }
    }
}
