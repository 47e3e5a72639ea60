/*
 * Renders one section of a PDF report as an eight-column table built from an XML document.
 * WriteJrg writes the section title and an identifying line taken from the global cache. It then
 * takes an empty table with its heading row from CreateTableHeader and walks the children of one
 * selected XML node. Grouped children become a group heading row, numbered detail rows and a
 * subtotal row; other children become single detail rows. Two decimal sums run through the walk,
 * one reset after each group's subtotal and one kept for the closing grand total row, and the
 * table is placed in the section only after its last row.
 */
using System;

using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;


namespace Reports
{
    /// <summary>
    /// Holds the report writer; both members are static and all output goes through the PDFGenerate
    /// instance passed in.
    /// </summary>
    public class JrgReport
    {
        /// <summary>
        /// Builds the eight-column table and fills its heading row; the caller appends body rows to
        /// it afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            // The body rows that WriteJrg adds later use whatever font is current, which after
            // this call is this 9-point one.
            pdfGenerate.SetFont(Resources.StringTable.Get(48), 9f);
            // The relative widths sum to 17, so the numbering column gets 1/17 of the table width
            // and the second column 4/17, about 23.5 percent; the other six get 2/17 each.
            float[] widths = new float[8]
                { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfT = pdfGenerate.CreatePDFTable(8, widths);
            // One row is marked as the heading, so iTextSharp repeats it at the top of each page
            // the table runs onto.
            pdfT.HeaderRows = 1;
            // Cells are filled in call order, so these six calls must stay in column order;
            // together with the nested table below they make up the single heading row.
            pdfGenerate.AddToCell2(Resources.StringTable.Get(6974));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(76));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(1806));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(18064));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(18206));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(18218));
            // The array is reused for a two-column inner table that stacks a spanning caption
            // above two sub-captions.
            widths = new float[2] { 2f, 2f };
            PdfPTable pdfTbtw = pdfGenerate.CreatePDFTable(widths);//表格的宽度设置
            pdfTbtw.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.Get(9666), 1, 2));
            pdfTbtw.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.Get(18236)));
            pdfTbtw.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.Get(18244)));
            // Counting the third argument as a column span, as the subtotal rows also do, six
            // single cells plus this span of 2 fill all eight columns and close the heading row.
            pdfGenerate.AddToCell2(pdfTbtw, 1, 2);
            // The table is returned with no body rows and is not yet in any section.
            return pdfT;
        }

        /// <summary>
        /// Writes the whole section: globalCache supplies the chapter, code and name, and
        /// xmlDanWeiGCDoc supplies the rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,
            XmlDocument xmlDanWeiGCDoc)
        {
            PdfWriterDialog.GlobalCache __globalCache = globalCache;
            XmlDocument __xmlDanWeiGCDoc = xmlDanWeiGCDoc;
            // The section is created under the chapter held in the cache, and the same looked-up
            // string serves as its title and as the heading paragraph below.
            Section tdJrgSection =
                pdfGenerate.CreateSection(Resources.StringTable.Get(18252), 1, __globalCache.chap);
            // The title is written at 18 points with a third argument of 1, and the size then
            // drops back to 9 for the identifying line.
            pdfGenerate.SetFont(Resources.StringTable.Get(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.Get(18252)),
                tdJrgSection);
            pdfGenerate.SetFont(Resources.StringTable.Get(48), 9f);
            Phrase pJDW = pdfGenerate.CreatePhrase(Resources.StringTable.Get(236));
            // The identifying line joins the cached code and name with looked-up separators and is
            // appended as a chunk to the label phrase.
            Chunk cJDW = pdfGenerate.CreateChunk(__globalCache.strDwgcBH + Resources.StringTable.Get(5604) +
                                                 __globalCache.strDwgcMC + Resources.StringTable.Get(10130));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pJDW, cJDW), tdJrgSection);
            // The header must be created before any row is added, because AddToCell2 is given no
            // table and rows land after the heading cells in call order.
            PdfPTable pPtJrg = CreateTableHeader(pdfGenerate);

            // SelectSingleNode returns null when the path matches nothing, and reading ChildNodes
            // would then throw, so the document must contain this node.
            XmlNodeList xmlNodesTBZJE =
                __xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.Get(10282)).ChildNodes;
            // total1 holds the sum for the group being written and is cleared after its subtotal;
            // total2 accumulates every detail row, grouped or not, for the grand total.
            decimal total1 = 0;
            decimal total2 = 0;
            // Running row number shared by grouped and ungrouped rows; it is reset only after a
            // group's subtotal, so ungrouped rows keep counting from wherever the last group left
            // it.
            int NO = 1;
            foreach (XmlNode qsGCTzjJ in xmlNodesTBZJE)
            {
                // The explicit cast throws InvalidCastException if a child is a text, comment or
                // other non-element node, so the selected node must hold only elements; the same
                // holds at each level below.
                XmlElement qsGCTzjXml = (XmlElement) qsGCTzjJ;

                // Only children whose attribute equals this looked-up value are read; all others,
                // and everything below them, are skipped without output.
                if (qsGCTzjXml.GetAttribute(Resources.StringTable.Get(9778)) ==
                    Resources.StringTable.Get(15308))
                {
                    XmlNodeList qsJuFenChildNodes = qsGCTzjJ.ChildNodes;
                    foreach (XmlNode qsJuFenChildNode in qsJuFenChildNodes)
                    {
                        XmlElement qsJuFenChildNodeXml = (XmlElement) qsJuFenChildNode;
                        // Children with this element name are groups; any other child is written
                        // as one ungrouped detail row by the else branch.
                        if (qsJuFenChildNode.LocalName == Resources.StringTable.Get(18264))
                        {
                            // The group kind is chosen by comparing the name attribute with three
                            // looked-up values; a group matching none of them produces no rows and
                            // adds nothing to either total.
                            if (qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(9790)) ==
                                Resources.StringTable.Get(7612))
                            {
                                // Group heading row: label, group name, four blank cells, the
                                // group's own amount and a blank, eight cells in all.
                                pdfGenerate.AddToCell2(Resources.StringTable.Get(1844));
                                pdfGenerate.AddToCell2_Left(
                                    qsJuFenChildNodeXml.GetAttribute(
                                        Resources.StringTable.Get(9790)), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                // This amount comes from the group element itself and is shown as
                                // given; it is not compared with the subtotal computed from its
                                // rows.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                    qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(18542))), 1, 1);
                                pdfGenerate.AddToCell2("");

                                XmlNodeList xmlNodeListQsQd01 = qsJuFenChildNodeXml.ChildNodes; // 清单数据
                                // A group with no children still writes its heading and a subtotal
                                // row, with total1 still at 0.
                                foreach (XmlNode changNodeJuFen in xmlNodeListQsQd01)
                                {
                                    XmlElement row1 = (XmlElement) changNodeJuFen;
                                    // Detail row of eight cells: number, name, one attribute as
                                    // plain text, three formatted amounts with a blank between the
                                    // first and second, and a trailing blank. The post-increment
                                    // writes the current number, then advances it.
                                    pdfGenerate.AddToCell2(NO++.ToString());
                                    pdfGenerate.AddToCell2_Left(
                                        row1.GetAttribute(Resources.StringTable.Get(9790)), 1, 1);
                                    pdfGenerate.AddToCell2(
                                        row1.GetAttribute(Resources.StringTable.Get(9814)));
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row1.GetAttribute(Resources.StringTable.Get(9826))), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row1.GetAttribute(Resources.StringTable.Get(10358))), 1,
                                        1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row1.GetAttribute(Resources.StringTable.Get(18542))), 1,
                                        1);
                                    pdfGenerate.AddToCell2("");
                                    // An empty attribute, which GetAttribute also returns when the
                                    // attribute is absent, is replaced by a looked-up default
                                    // before conversion; Convert.ToDecimal uses the current
                                    // culture and throws FormatException on any other non-numeric
                                    // text.
                                    total1 += Convert.ToDecimal(
                                        row1.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                            ? Resources.StringTable.Get(2338)
                                            : row1.GetAttribute(Resources.StringTable.Get(18542)));
                                    // The same value goes into both sums, so after a group total2
                                    // has grown by exactly that group's subtotal.
                                    total2 += Convert.ToDecimal(
                                        row1.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                            ? Resources.StringTable.Get(2338)
                                            : row1.GetAttribute(Resources.StringTable.Get(18542)));
                                }

                                // Subtotal row: a label spanning six columns, then the rounded
                                // group sum and a blank cell.
                                pdfGenerate.AddToCell2(Resources.StringTable.Get(18300), 1, 6);
                                // Rounding is to two places with midpoints away from zero, so
                                // 12.345 becomes 12.35 and -12.345 becomes -12.35, where the
                                // default banker's rounding would give 12.34.
                                pdfGenerate.AddToCell2_Right(
                                    PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero)
                                        .ToString()), 1, 1);
                                pdfGenerate.AddToCell2("");
                                // 将序号置为1
                                NO = 1;
                                // Clearing total1 keeps the next group's subtotal from including
                                // this group's rows.
                                total1 = 0;
                            }
                            else if (qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(9790)) ==
                                     Resources.StringTable.Get(18312))
                            {
                                // Second group kind; it writes the same layout as the first,
                                // differing only in the label, the matched name and the subtotal
                                // label.
                                pdfGenerate.AddToCell2(Resources.StringTable.Get(1874));
                                pdfGenerate.AddToCell2_Left(
                                    qsJuFenChildNodeXml.GetAttribute(
                                        Resources.StringTable.Get(9790)), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                    qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(18542))), 1, 1);
                                pdfGenerate.AddToCell2("");

                                XmlNodeList xmlNodeListQsQd02 = qsJuFenChildNodeXml.ChildNodes; // 清单数据
                                foreach (XmlNode changNodeJuFen in xmlNodeListQsQd02)
                                {
                                    XmlElement row2 = (XmlElement) changNodeJuFen;
                                    pdfGenerate.AddToCell2(NO++.ToString());
                                    pdfGenerate.AddToCell2_Left(
                                        row2.GetAttribute(Resources.StringTable.Get(9790)), 1, 1);
                                    pdfGenerate.AddToCell2(
                                        row2.GetAttribute(Resources.StringTable.Get(9814)));
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row2.GetAttribute(Resources.StringTable.Get(9826))), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row2.GetAttribute(Resources.StringTable.Get(10358))), 1,
                                        1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row2.GetAttribute(Resources.StringTable.Get(18542))), 1,
                                        1);
                                    pdfGenerate.AddToCell2("");
                                    total1 += Convert.ToDecimal(
                                        row2.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                            ? Resources.StringTable.Get(2338)
                                            : row2.GetAttribute(Resources.StringTable.Get(18542)));
                                    total2 += Convert.ToDecimal(
                                        row2.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                            ? Resources.StringTable.Get(2338)
                                            : row2.GetAttribute(Resources.StringTable.Get(18542)));
                                }

                                // Subtotal for the second group kind, followed by the same resets
                                // of the number and total1.
                                pdfGenerate.AddToCell2(Resources.StringTable.Get(18320), 1, 6);
                                pdfGenerate.AddToCell2_Right(
                                    PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero)
                                        .ToString()), 1, 1);
                                pdfGenerate.AddToCell2("");
                                // 将序号置为1
                                NO = 1;
                                total1 = 0;
                            }
                            else if (qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(9790)) ==
                                     Resources.StringTable.Get(18332))
                            {
                                // Third group kind, with the same layout and reset rules as the
                                // two above.
                                pdfGenerate.AddToCell2(Resources.StringTable.Get(1904));
                                pdfGenerate.AddToCell2_Left(
                                    qsJuFenChildNodeXml.GetAttribute(
                                        Resources.StringTable.Get(9790)), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                    qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(18542))), 1, 1);
                                pdfGenerate.AddToCell2("");

                                XmlNodeList xmlNodeListQsQd03 = qsJuFenChildNodeXml.ChildNodes; // 清单数据
                                foreach (XmlNode changNodeJuFen in xmlNodeListQsQd03)
                                {
                                    XmlElement row3 = (XmlElement) changNodeJuFen;
                                    pdfGenerate.AddToCell2(NO++.ToString());
                                    pdfGenerate.AddToCell2_Left(
                                        row3.GetAttribute(Resources.StringTable.Get(9790)), 1, 1);
                                    pdfGenerate.AddToCell2(
                                        row3.GetAttribute(Resources.StringTable.Get(9814)));
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row3.GetAttribute(Resources.StringTable.Get(9826))), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row3.GetAttribute(Resources.StringTable.Get(10358))), 1,
                                        1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                        row3.GetAttribute(Resources.StringTable.Get(18542))), 1,
                                        1);
                                    pdfGenerate.AddToCell2("");
                                    total1 += Convert.ToDecimal(
                                        row3.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                            ? Resources.StringTable.Get(2338)
                                            : row3.GetAttribute(Resources.StringTable.Get(18542)));
                                    total2 += Convert.ToDecimal(
                                        row3.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                            ? Resources.StringTable.Get(2338)
                                            : row3.GetAttribute(Resources.StringTable.Get(18542)));
                                }

                                pdfGenerate.AddToCell2(Resources.StringTable.Get(18344), 1, 6);
                                pdfGenerate.AddToCell2_Right(
                                    PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero)
                                        .ToString()), 1, 1);
                                pdfGenerate.AddToCell2("");
                                // 将序号置为1
                                NO = 1;
                                total1 = 0;
                            }
                        }
                        else
                        {
                            // Ungrouped detail row with the same eight cells as a grouped row,
                            // numbered from the shared counter.
                            pdfGenerate.AddToCell2(NO++.ToString());
                            pdfGenerate.AddToCell2_Left(qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(9790)), 1, 1);
                            pdfGenerate.AddToCell2(
                                qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(9814)));
                            pdfGenerate.AddToCell2_Right(
                                PDFGenerate.ConvertJE(
                                    qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(9826))), 1,
                                1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right(
                                PDFGenerate.ConvertJE(
                                    qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(10358))), 1,
                                1);
                            pdfGenerate.AddToCell2_Right(
                                PDFGenerate.ConvertJE(
                                    qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(18542))), 1,
                                1);
                            pdfGenerate.AddToCell2("");
                            // Ungrouped rows count only toward total2, never toward total1, so
                            // they appear in the grand total but in no subtotal.
                            total2 += Convert.ToDecimal(
                                qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(18542)) == ""
                                    ? Resources.StringTable.Get(2338)
                                    : qsJuFenChildNodeXml.GetAttribute(Resources.StringTable.Get(18542)));
                        }
                    }
                }
            }

            // Grand total row over every detail row read, laid out like a subtotal row; it is
            // written even when no rows were found, with total2 still 0.
            pdfGenerate.AddToCell2(Resources.StringTable.Get(18360), 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total2, 2, MidpointRounding.AwayFromZero)
                .ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table enters the section only now, after its last row has been added.
            pdfGenerate.AddInSection(pPtJrg, tdJrgSection);
            pdfGenerate.NewSectionPage(tdJrgSection);
        }
    }
}
