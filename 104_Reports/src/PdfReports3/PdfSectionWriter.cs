/*
 * Renders a bill-of-quantities section into a PDF: a heading, a line with the project name and
 * lot, and one 12-column table. The private helper builds the table and its header row.
 * WriteGclQd1 then sends body cells through the same pdfGenerate object in reading order, first
 * from the TGCLQD node and then from the ZC node of globalCache. Both passes share one running
 * serial counter, so numbering continues from the first list into the second. The filled table is
 * added to the section only after both passes, followed by NewSectionPage.
 */
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using PdfWriterDialog;

using System;
using System.Data;
using System.Linq;
using System.Xml;

namespace PdfReports3
{
    public class PdfSectionWriter
    {
        /// <summary>
        /// Builds the empty 12-column table and its header row. The header cells go through
        /// pdfGenerate.AddToCell2 rather than table.AddCell, so they must be emitted in
        /// left-to-right column order. Six single labels, a nested five-column block and the 合价
        /// label give 6 + 5 + 1 = 12 cells, which fills exactly one row.
        /// </summary>
        private static PdfPTable PrintGclQd1_22Title(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(FontHelper.SinSunYh, 9f);
            // Relative column widths summing to 27. The first, serial column gets 1/27 of the
            // table width, and the two columns weighted 4 get 4/27 each.
            var widths = new[] { 1, 4, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2 }.Select(w => (float)w).ToArray();

            var table = pdfGenerate.CreatePDFTable(12, widths);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of every page when
            // the table breaks across pages, so the header must stay a single row.
            table.HeaderRows = 1;
            // These labels fill columns one to six: serial, name, specification, unit, quantity
            // and unit price.
            var objCell_Seq = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格程式");
            pdfGenerate.AddToCell2("单位");

            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("单价(元)");
            // The cost breakdown is a separate five-column table with equal widths, nested into
            // one cell of the outer table.
            widths = new float[] { 2, 2, 2, 2, 2 };
            var gzf = pdfGenerate.CreatePDFTable(widths);
            // The 其中 caption is created with 1 and 5, matching the five columns below it, and sits
            // above the five cost labels.
            gzf.AddCell(pdfGenerate.CreateCell2("其中", 1, 5));
            gzf.AddCell(pdfGenerate.CreateCell2("人工费"));
            gzf.AddCell(pdfGenerate.CreateCell2("材料费"));
            gzf.AddCell(pdfGenerate.CreateCell2("施工机具使用费"));
            gzf.AddCell(pdfGenerate.CreateCell2("管理费"));
            gzf.AddCell(pdfGenerate.CreateCell2("利润"));
            // The nested table is added with 1 and 5, so it covers outer columns seven to eleven.
            // If the nested column count changes, this span and the outer width array must change
            // with it.
            pdfGenerate.AddToCell2(gzf, 1, 5);
            pdfGenerate.AddToCell2("合价(元)");

            return table;
        }

        /// <summary>
        /// Writes the full bill-of-quantities section. Each body row is exactly 12 cells in header
        /// order; a row with any other cell count would shift every later cell into the wrong
        /// column.
        /// </summary>
        public static void WriteGclQd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            var objSection = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(FontHelper.SinSunYh, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), objSection);

            // Switches back to 9 pt after the 18 pt heading. Every later paragraph and table cell
            // in this method uses this font.
            pdfGenerate.SetFont(FontHelper.SinSunYh, 9f);
            var objPhrase = pdfGenerate.CreatePhrase("工程名称：");
            var objChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    标    段：" +
                globalCache.strDwgcBH + "    第1页    共    页");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(objPhrase, objChunk), objSection);

            // Must run before any body cell is added, because body cells are appended after the
            // header cells in the same table.
            var table = PrintGclQd1_22Title(pdfGenerate, globalCache);

            // A single serial counter for both the TGCLQD and ZC passes. For example, three TGCLQD
            // rows end at 3, so the first ZC row is numbered 4. Detail rows do not advance it.
            int i = 1;


            var gclqdNode = globalCache.ReadNode_Temp("TGCLQD");

            decimal t;
            decimal t3;
            XmlElement element;
            XmlElement element3;
            // Each child of TGCLQD is either a ROW_JE group, whose own children are the rows, or a
            // row by itself. Every child is cast to XmlElement before the check, so a comment or
            // text node here makes the cast throw.
            foreach (XmlNode node in gclqdNode.ChildNodes)
            {
                element = (XmlElement)node;
                if (node.LocalName == "ROW_JE")
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        element3 = (XmlElement)node2;
                        // A main row: serial, name, blank specification, left-aligned unit,
                        // quantity, unit price, five cost columns and total, which is 12 cells.
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2(element3.GetAttribute("GCMC"));
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(element3.GetAttribute("JLDW"), 1, 1);
                        pdfGenerate.AddToCell2(element3.GetAttribute("JLTZGCL"));
                        // An empty JLDJ is treated as "0" before conversion, and a non-numeric
                        // value throws. The price is rounded to three places away from zero, so
                        // 2.0005 becomes 2.001, where banker's rounding would give 2.000.
                        t = Convert.ToDecimal((element3.GetAttribute("JLDJ") == "") ? "0" : element3.GetAttribute("JLDJ"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // Unlike the unit price, the cost amounts are passed to ConvertJE as raw
                        // attribute strings without rounding here.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute("RGF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute("CLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute("JXF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute("GLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute("LR")), 1, 1);
                        // Main rows take their total from JEXCS, while detail rows below use JE.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element3.GetAttribute("JEXCS")), 1, 1);
                        // CHILDROW_JE only acts as a presence check. The detail rows read are
                        // CHILD_JE_ROW elements directly under the same row, not under
                        // CHILDROW_JE, so rows without that marker print no details even if
                        // CHILD_JE_ROW elements exist.
                        XmlNode node3 = node2.SelectSingleNode("CHILDROW_JE");
                        if (node3 != null)
                        {
                            foreach (XmlNode node4 in node2.SelectNodes("CHILD_JE_ROW"))
                            {
                                XmlElement element4 = (XmlElement)node4;
                                // Detail rows leave serial and name blank and put FYMC in the
                                // specification column. This keeps 12 cells and shows them as
                                // indented under their parent row.
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2(element4.GetAttribute("FYMC"));
                                pdfGenerate.AddToCell2_Left(element4.GetAttribute("JLDW"), 1, 1);
                                pdfGenerate.AddToCell2(element4.GetAttribute("JLTZGCL"));
                                t3 = Convert.ToDecimal((element4.GetAttribute("JLDJ") == "") ? "0" : element4.GetAttribute("JLDJ"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t3, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("RGF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("CLF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("JXF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("GLF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("LR")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("JE")), 1, 1);
                            }
                        }
                    }
                }
                else
                {
                    // An ungrouped row is written with the same 12 cells as a row inside ROW_JE,
                    // so both shapes look the same in the PDF.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(element.GetAttribute("GCMC"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("JLDW"), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute("JLTZGCL"));
                    t = Convert.ToDecimal((element.GetAttribute("JLDJ") == "") ? "0" : element.GetAttribute("JLDJ"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("RGF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("CLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("JXF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("LR")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("JEXCS")), 1, 1);
                    // The same presence check as for grouped rows: details are printed only when
                    // CHILDROW_JE exists.
                    XmlNode objChildNode = node.SelectSingleNode("CHILDROW_JE");
                    if (objChildNode != null)
                    {
                        foreach (XmlNode node4 in node.SelectNodes("CHILD_JE_ROW"))
                        {
                            XmlElement element4 = (XmlElement)node4;
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(element4.GetAttribute("FYMC"));
                            pdfGenerate.AddToCell2_Left(element4.GetAttribute("JLDW"), 1, 1);
                            pdfGenerate.AddToCell2(element4.GetAttribute("JLTZGCL"));
                            t3 = Convert.ToDecimal((element4.GetAttribute("JLDJ") == "") ? "0" : element4.GetAttribute("JLDJ"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t3, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("RGF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("CLF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("JXF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("GLF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("LR")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element4.GetAttribute("JE")), 1, 1);
                        }
                    }
                }
            }

            // The second pass reads the ZC node and appends its rows to the same table after the
            // TGCLQD rows, using the same column layout.
            var objZcNode = globalCache.ReadNode_Temp("ZC");


            decimal t6 = 0;
            decimal t7 = 0;
            foreach (XmlNode node5 in objZcNode.ChildNodes)
            {
                XmlElement element5 = (XmlElement)node5;
                // ZCROW_JE groups rows in the same way that ROW_JE does. Every other child of ZC
                // is treated as a single row, after the same XmlElement cast.
                if (node5.LocalName == "ZCROW_JE")
                {
                    foreach (XmlNode node6 in node5.ChildNodes)
                    {
                        XmlElement element6 = (XmlElement)node6;
                        pdfGenerate.AddToCell2((i++).ToString());
                        // ZC rows take their name from XMMC instead of GCMC. The rest of the
                        // columns match the first pass.
                        pdfGenerate.AddToCell2(element6.GetAttribute("XMMC"));
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(element6.GetAttribute("JLDW"), 1, 1);
                        pdfGenerate.AddToCell2(element6.GetAttribute("JLTZGCL"));
                        t6 = Convert.ToDecimal((element6.GetAttribute("JLDJ") == "") ? "0" : element6.GetAttribute("JLDJ"));

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t6, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element6.GetAttribute("RGF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element6.GetAttribute("CLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element6.GetAttribute("JXF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element6.GetAttribute("GLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element6.GetAttribute("LR")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element6.GetAttribute("JEXCS")), 1, 1);
                        // ZCCHILDROW_JE plays the marker role here, and the detail rows are
                        // ZCCHILD_JE_ROW elements directly under the row.
                        var objZcChildNode = node6.SelectSingleNode("ZCCHILDROW_JE");
                        if (objZcChildNode != null)
                        {
                            var zcChildRowJEs = node6.SelectNodes("ZCCHILD_JE_ROW");
                            foreach (XmlNode node7 in zcChildRowJEs)
                            {
                                XmlElement element7 = (XmlElement)node7;
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2(element7.GetAttribute("FYMC"));
                                pdfGenerate.AddToCell2_Left(element7.GetAttribute("JLDW"), 1, 1);
                                pdfGenerate.AddToCell2(element7.GetAttribute("JLTZGCL"));
                                // The same empty-to-zero rule and three-place away-from-zero
                                // rounding as the first pass applies to detail prices.
                                t7 = Convert.ToDecimal((element7.GetAttribute("JLDJ") == "") ? "0" : element7.GetAttribute("JLDJ"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t7, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element7.GetAttribute("RGF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element7.GetAttribute("CLF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element7.GetAttribute("JXF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element7.GetAttribute("GLF")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element7.GetAttribute("LR")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element7.GetAttribute("JE")), 1, 1);
                            }
                        }
                    }
                }
                else
                {
                    // An ungrouped ZC row is written with the same 12 cells as the grouped ZC rows
                    // above.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(element5.GetAttribute("XMMC"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element5.GetAttribute("JLDW"), 1, 1);
                    pdfGenerate.AddToCell2(element5.GetAttribute("JLTZGCL"));
                    t6 = Convert.ToDecimal((element5.GetAttribute("JLDJ") == "") ? "0" : element5.GetAttribute("JLDJ"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t6, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element5.GetAttribute("RGF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element5.GetAttribute("CLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element5.GetAttribute("JXF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element5.GetAttribute("GLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element5.GetAttribute("LR")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element5.GetAttribute("JEXCS")), 1, 1);
                    // Details are printed only when the ZCCHILDROW_JE marker exists. They are read
                    // from ZCCHILD_JE_ROW siblings of that marker.
                    XmlNode node8 = node5.SelectSingleNode("ZCCHILDROW_JE");
                    if (node8 != null)
                    {
                        var zcChildRowJEs = node5.SelectNodes("ZCCHILD_JE_ROW");
                        foreach (XmlNode node9 in zcChildRowJEs)
                        {
                            XmlElement element9 = (XmlElement)node9;
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(element9.GetAttribute("FYMC"));
                            pdfGenerate.AddToCell2_Left(element9.GetAttribute("JLDW"), 1, 1);
                            pdfGenerate.AddToCell2(element9.GetAttribute("JLTZGCL"));
                            t7 = Convert.ToDecimal((element9.GetAttribute("JLDJ") == "") ? "0" : element9.GetAttribute("JLDJ"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(t7, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element9.GetAttribute("RGF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element9.GetAttribute("CLF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element9.GetAttribute("JXF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element9.GetAttribute("GLF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element9.GetAttribute("LR")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element9.GetAttribute("JE")), 1, 1);
                        }
                    }
                }
            }

            // The table is added to the section only now, after both passes have emitted all their
            // cells.
            pdfGenerate.AddInSection(table, objSection);
            // Ends the section's page after the table, so the next section written on the same
            // pdfGenerate starts on a fresh page.
            pdfGenerate.NewSectionPage(objSection);
        }
    }
}
