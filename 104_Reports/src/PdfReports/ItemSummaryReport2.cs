/*
 * Builds one PDF chapter containing a six-column summary table, with one numbered row for each
 * element matched by entry 12970 in the XML tree that globalCache returns for entry 12800.
 * WriteDxhz creates the chapter and the header, then passes the root to the recursive
 * readXMLData_UpdateJE, which appends rows through pdfGenerate. It finishes with a total row built
 * from the static sums the walker accumulated. Each row combines amounts from all entry-12982
 * children of its node, and nested entry-12970 nodes follow their parent's row. The row counter
 * and sums are static and shared across calls, so WriteDxhz resets the counter first and zeroes
 * the sums last.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class ItemSummaryReport2
    {
        /// <summary>
        /// This row number appears in the first column. All recursion levels share it, so it never
        /// restarts inside nested nodes.
        /// </summary>
        private static int _iRow = 1;
        /// <summary>
        /// Running sums across every row, which WriteDxhz prints and then sets back to zero.
        /// </summary>
        private static decimal lj_jine = 0, yj_jine = 0, shj_jine = 0;
        static ItemSummaryReport2()
        {
            _iRow = 1;
            lj_jine = 0;
            yj_jine = 0;
            shj_jine = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9);
            float[] widths = { 1, 5, 3, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats this first row, including the nested sub-headings, on every page
            // the table spans.
            table.HeaderRows = 1;
            // These headings sit above the index, name and node-amount columns, and they are added
            // through pdfGenerate rather than table.AddCell.
            pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(854));
            pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(15206));
            pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(2638));

            // The three sub-heading columns sit over decA2, decA255 and decA202, and together with
            // the three single headings they fill all six columns.
            widths = new float[] { 2, 2, 2 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(14982), 1, 3));
            table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(10738)));
            table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(12840)));
            table2.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.sf2fZFPPWm(11310)));
            pdfGenerate.AddToCell2(table2, 1, 3);

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(Localization.StringTable.sf2fZFPPWm(15222));
            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Localization.StringTable.sf2fZFPPWm(15222)), chapter);
            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9);

            Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.sf2fZFPPWm(926));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            PdfPTable table = CreateHeaderTable(pdfGenerate);

            // Reset so that numbering starts at 1 for each report.
            _iRow = 1;

            XmlNode rootNode = globalCache.ReadNode(Localization.StringTable.sf2fZFPPWm(12800));
            ArrayList fulllist = new ArrayList();

            // When this call returns, the static sums hold totals over every row written.
            readXMLData_UpdateJE(pdfGenerate, globalCache, fulllist, rootNode);

            XmlElement rootEle = (XmlElement)rootNode;
            // This total comes from the root's attribute, not from summing the rows. An empty
            // value is replaced by a fixed string-table value, and unparseable text makes
            // Convert.ToDecimal throw FormatException.
            decimal decZE = Convert.ToDecimal(rootEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : rootEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));

            // The label covers the index and name columns, so it and the four amounts fill the
            // six-column row.
            pdfGenerate.AddToCell2(Localization.StringTable.sf2fZFPPWm(3726), 1, 2);
            // AwayFromZero rounds 1.005 to 1.01, where banker's rounding would give 1.00.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decZE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(lj_jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(yj_jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(shj_jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Zeroed because they are static and would otherwise carry over into the next report.
            lj_jine = 0;
            yj_jine = 0;
            shj_jine = 0;

            // The table is attached only once the header, all rows and the total row are in place.
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void readXMLData_UpdateJE(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList list, XmlNode rootNode)
        {
            // Each match gets one row, written before the walk recurses into it, so a parent's row
            // comes before the rows of nested matches. With direct-child selectors, a root holding
            // P (which holds Q) and R is numbered P=1, Q=2, R=3.
            foreach (XmlNode node in rootNode.SelectNodes(Localization.StringTable.sf2fZFPPWm(12970)))
            {
                XmlElement zbEle = (XmlElement)node;
                pdfGenerate.AddToCell2((_iRow++).ToString());
                pdfGenerate.AddToCell2_Left(zbEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(1476)), 1, 1);

                // Reset for each row; they sum over all entry-12982 children of this node, not
                // just one.
                decimal decA2 = 0, decA255 = 0, decA202 = 0;

                // Each entry-12982 child contributes both its amount elements and its entry-12994
                // nodes to this row.
                foreach (XmlNode nodeCBFS in node.SelectNodes(Localization.StringTable.sf2fZFPPWm(12982)))
                {
                    foreach (XmlNode nodeCBFS2 in nodeCBFS.SelectNodes(Localization.StringTable.sf2fZFPPWm(15032)))
                    {
                        // Elements named by the first three entries add to decA2, and those named
                        // by entry 12840 add to decA255; other names are skipped. Every child must
                        // be an element, or the cast throws.
                        foreach (XmlNode node2 in nodeCBFS2.ChildNodes)
                        {
                            XmlElement eleLocal = (XmlElement)node2;
                            if (eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(14790) || eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(14808) || eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(11764))
                            {
                                decA2 += Convert.ToDecimal(eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
                            }
                            else if (eleLocal.LocalName == Localization.StringTable.sf2fZFPPWm(12840))
                            {
                                decA255 += Convert.ToDecimal(eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : eleLocal.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
                            }
                        }
                    }

                    foreach (XmlNode nodeSH in nodeCBFS.SelectNodes(Localization.StringTable.sf2fZFPPWm(12994)))
                    {
                        XmlElement SHEle = (XmlElement)nodeSH;
                        // Only nodes whose attribute 11298 equals entry 11310 add to decA202. The
                        // same entry also heads the last sub-column.
                        if (SHEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11298)) == Localization.StringTable.sf2fZFPPWm(11310))
                        {
                            decA202 += Convert.ToDecimal(SHEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : SHEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)));
                        }
                    }
                }
                // Added for each row, so a nested row's amounts count in the totals alongside its
                // parent's.
                lj_jine += decA2;
                yj_jine += decA255;
                shj_jine += decA202;

                // These cells hold the node's own amount, then the three sums, each rounded to two
                // places before ConvertJE.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Convert.ToDecimal(zbEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726)) == "" ? Localization.StringTable.sf2fZFPPWm(2786) : zbEle.GetAttribute(Localization.StringTable.sf2fZFPPWm(11726))), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decA2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decA255, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decA202, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // The walk descends only after this row's cells are written, which keeps nested
                // rows directly under their parent.
                readXMLData_UpdateJE(pdfGenerate, globalCache, list, node);
            }
        }
    }
}
