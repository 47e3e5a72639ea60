/*
 * Builds a six-column PDF summary chapter laid out like ItemSummaryReportWriter's, but its rows
 * come from query 12982 matches, the nodes that class sums inside each row. WriteDwhz writes the
 * title and project-name line, builds the merged header, resets the static counter and totals, and
 * passes the root to WriteNodeRows. WriteNodeRows first descends through query 12970 matches
 * without writing anything. It then writes one numbered row per 12982 match, with the node's own
 * amount and three subtotals, and adds those subtotals to the static totals. A closing row prints
 * the root's own amount beside the totals.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Localization;
using System;
using System.Collections;
using System.Data;
using System.Xml;

namespace Reports
{
    /// <summary>
    /// 单位汇总表
    /// </summary>
    public class UnitSummaryReportWriter
    {
        /// <summary>
        /// Row counter and fee totals are static, so they carry over between calls and are shared
        /// by every caller; WriteDwhz resets the counter and the totals before walking.
        /// </summary>
        private static int rowNumber = 1;
        /// <summary>
        /// Running sums for sub-columns A, B and C. WriteNodeRows adds to them once for each row it
        /// writes, at every depth it reaches.
        /// </summary>
        private static decimal totalA = 0M;
        private static decimal totalB = 0M;
        private static decimal totalC = 0M;

        /// <summary>
        /// 处理合并表头
        /// </summary>
        static private PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.GetString(846), 9f);
            // The widths sum to 15 units, against 18 in the item table. The narrower amount
            // sub-columns (2 against 3) give the name column 5/15 of the width instead of 5/18.
            float[] headerWidths = new float[]
			{
				1f,
				5f,
				3f,
				2f,
				2f,
				2f
			};
            PdfPTable pdfPTable = pdf.CreatePDFTable(6, headerWidths);
            // iTextSharp repeats this first row, the headings and the nested sub-table, at the top
            // of each page the table continues onto.
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2(StringTable.GetString(854));
            pdf.AddToCell2(StringTable.GetString(14966));
            pdf.AddToCell2(StringTable.GetString(2638));
            float[] subWidths = new float[]
			{
				2f,
				2f,
				2f
			};
            // The three sub-columns sit under one spanning heading. The nested table fills the
            // last three header slots, matching subtotals A, B and C.
            PdfPTable table = pdf.CreatePDFTable(subWidths);
            table.AddCell(pdf.CreateCell2(StringTable.GetString(14982), 1, 3));
            table.AddCell(pdf.CreateCell2(StringTable.GetString(10738)));
            table.AddCell(pdf.CreateCell2(StringTable.GetString(12840)));
            table.AddCell(pdf.CreateCell2(StringTable.GetString(11310)));
            pdf.AddToCell2(table, 1, 3);
            return pdfPTable;
        }

        /// <summary>
        /// 写单位工程汇总表
        /// </summary>
        static public void WriteDwhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(StringTable.GetString(87580));

            pdfGenerate.SetFont(StringTable.GetString(846), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringTable.GetString(87580)), chapter);

            pdfGenerate.SetFont(StringTable.GetString(846), 9f);
            Phrase ph1 = pdfGenerate.CreatePhrase(StringTable.GetString(926));
            Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph1, ch1), chapter);

            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Without this reset, the static fields would continue the numbering and the sums from
            // the previous report.
            rowNumber = 1;
            totalA = 0M; totalB = 0M; totalC = 0M;
            XmlNode xmlNode_根节点 = globalCache.ReadNode(StringTable.GetString(12800));
            //按工程性质分组统计造价
            System.Collections.ArrayList aryGCXZ_总计 = new System.Collections.ArrayList();
            WriteNodeRows(pdfGenerate, globalCache, aryGCXZ_总计, xmlNode_根节点);

            XmlElement xmlEle = xmlNode_根节点 as XmlElement;
            // A missing attribute and an empty one both read as an empty string and take the entry
            // 2786 fallback. Non-numeric text makes Convert.ToDecimal throw FormatException.
            decimal rootAmount = Convert.ToDecimal(xmlEle.GetAttribute(StringTable.GetString(11726)) == ""
                ? StringTable.GetString(2786) : xmlEle.GetAttribute(StringTable.GetString(11726)));

            //写循环汇总部分
            pdfGenerate.AddToCell2(StringTable.GetString(3726), 1, 2);
            // Rounding away from zero turns 0.005 into 0.01, where banker's rounding would give
            // 0.00. Every amount cell in the table is rounded this way.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rootAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the chapter only once all rows and the summary row are in it.
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// 遍历工程性质节点
        /// </summary>
        static private void WriteNodeRows(PDFGenerate pdf, ElvaLio.GlobalCache cache, ArrayList list, XmlNode node)
        {
            // The 12970 matches only steer the walk and add no rows themselves. Because this loop
            // runs before the row loop, the rows of nested groups are written before the current
            // node's own rows.
            foreach (XmlNode xmlNode in node.SelectNodes(StringTable.GetString(12970)))
            {
                WriteNodeRows(pdf, cache, list, xmlNode);
            }

            foreach (XmlNode xmlNode in node.SelectNodes(StringTable.GetString(12982)))
            {
                XmlElement xmlEle = xmlNode as XmlElement;

                // The shared counter numbers rows in write order across the whole walk, continuing
                // through nested groups.
                pdf.AddToCell2(rowNumber++.ToString());
                pdf.AddToCell2_Left(xmlEle.GetAttribute(StringTable.GetString(1476)), 1, 1);
                decimal subtotalA = 0, subtotalB = 0, subtotalC = 0;
                foreach (XmlNode 分析Node in xmlNode.SelectNodes(StringTable.GetString(15032)))
                {
                    // Summing reads one level less deeply than ItemSummaryReportWriter: the direct
                    // children of each 15032 match are classified. Each child must be an element,
                    // or the cast yields null and LocalName throws.
                    foreach (XmlNode xmlNode1 in 分析Node.ChildNodes)
                    {
                        XmlElement xmlEle1 = xmlNode1 as XmlElement;
                        // Three local names feed subtotal A. One name, the same entry as the
                        // second sub-column heading, feeds B, and any other name is skipped.
                        if (xmlEle1.LocalName == StringTable.GetString(14790)
                            || xmlEle1.LocalName == StringTable.GetString(14808)
                            || xmlEle1.LocalName == StringTable.GetString(11764))
                        {
                            subtotalA += Convert.ToDecimal(xmlEle1.GetAttribute(StringTable.GetString(11726)) == ""
                                ? StringTable.GetString(2786) : xmlEle1.GetAttribute(StringTable.GetString(11726)));
                        }
                        else if (xmlEle1.LocalName == StringTable.GetString(12840))
                        {
                            subtotalB += Convert.ToDecimal(xmlEle1.GetAttribute(StringTable.GetString(11726)) == ""
                                ? StringTable.GetString(2786) : xmlEle1.GetAttribute(StringTable.GetString(11726)));
                        }
                    }
                }

                foreach (XmlNode 分析Node in xmlNode.SelectNodes(StringTable.GetString(12994)))
                {
                    XmlElement xmlEle1 = 分析Node as XmlElement;
                    // Only 12994 matches whose attribute 11298 equals entry 11310, the third
                    // sub-column heading, affect subtotal C.
                    if (xmlEle1.GetAttribute(StringTable.GetString(11298)) == StringTable.GetString(11310))
                    {
                        subtotalC = Convert.ToDecimal(xmlEle1.GetAttribute(StringTable.GetString(11726)) == ""
                            ? StringTable.GetString(2786) : xmlEle1.GetAttribute(StringTable.GetString(11726)));
                    }
                }

                // Each row's subtotals are added as soon as the row is summed, so the grand totals
                // include rows from every depth.
                totalA += subtotalA;
                totalB += subtotalB;
                totalC += subtotalC;

                // The third column shows the node's own stored amount, separate from the
                // subtotals, with an empty attribute taking the same fallback.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Convert.ToDecimal(xmlEle.GetAttribute(StringTable.GetString(11726)) == ""
                    ? StringTable.GetString(2786) : xmlEle.GetAttribute(StringTable.GetString(11726))), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotalC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Recursing into the row's node handles any 12970 and 12982 matches inside it
                // after this row is written.
                WriteNodeRows(pdf, cache, list, xmlNode);
            }
        }
    }
}
