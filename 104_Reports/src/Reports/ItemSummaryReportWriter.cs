/*
 * Builds a PDF chapter with a six-column summary table from the XML tree returned by
 * globalCache.ReadNode. WriteDxhz writes the title and project-name line, then builds the merged
 * header through CreateHeaderTable. It resets the static counter and totals and passes the root
 * node to WriteNodeRows. WriteNodeRows walks the matching nodes depth first and writes one
 * numbered row per node, holding the node's own amount and three subtotals summed from the nodes
 * below it. Each subtotal is also added to the static totals, which WriteDxhz prints in a closing
 * row beside the root's own amount.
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
    /// 单项工程汇总表
    /// </summary>
    public class ItemSummaryReportWriter
    {
        /// <summary>
        /// Static counter and totals, shared across calls and threads; WriteDxhz resets the counter
        /// and the totals before the walk.
        /// </summary>
        private static int rowNumber = 1;
        /// <summary>
        /// These hold the running sums for sub-columns A, B and C. WriteNodeRows adds to them once
        /// for each row it writes, at every nesting depth.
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
            // The six widths are relative: 1+5+3+3+3+3 = 18 units. The narrow first column holds
            // the row number and the wide second one the name; the last four hold the node's own
            // amount and subtotals A, B and C.
            float[] headerWidths = new float[]
			{
				1f,
				5f,
				3f,
				3f,
				3f,
				3f
			};
            PdfPTable pdfPTable = pdf.CreatePDFTable(6, headerWidths);
            // With HeaderRows = 1, iTextSharp repeats the first row, made of the three headings
            // and the nested sub-table, on each page the table runs onto.
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2(StringTable.GetString(854));
            pdf.AddToCell2(StringTable.GetString(15206));
            pdf.AddToCell2(StringTable.GetString(2638));
            // The nested table puts a spanning heading over three sub-headings. Added with the 1,
            // 3 arguments, it fills the last three of the six header slots, above the subtotal
            // columns.
            float[] subWidths = new float[]
			{
				2f,
				2f,
				2f
			};
            PdfPTable table = pdf.CreatePDFTable(subWidths);
            table.AddCell(pdf.CreateCell2(StringTable.GetString(14982), 1, 3));
            table.AddCell(pdf.CreateCell2(StringTable.GetString(10738)));
            table.AddCell(pdf.CreateCell2(StringTable.GetString(12840)));
            table.AddCell(pdf.CreateCell2(StringTable.GetString(11310)));
            pdf.AddToCell2(table, 1, 3);
            return pdfPTable;
        }

        /// <summary>
        /// 写单项工程汇总表
        /// </summary>
        static public void WriteDxhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(StringTable.GetString(106812));

            pdfGenerate.SetFont(StringTable.GetString(846), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringTable.GetString(106812)), chapter);

            pdfGenerate.SetFont(StringTable.GetString(846), 9f);
            Phrase ph1 = pdfGenerate.CreatePhrase(StringTable.GetString(926));
            Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph1, ch1), chapter);

            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Because the fields are static, a second report would otherwise continue the
            // numbering and add onto the earlier run's sums.
            rowNumber = 1;
            totalA = 0M; totalB = 0M; totalC = 0M;
            XmlNode xmlNode_根节点 = globalCache.ReadNode(StringTable.GetString(12800));
            //按工程性质分组统计造价
            System.Collections.ArrayList aryGCXZ_总计 = new System.Collections.ArrayList();
            WriteNodeRows(pdfGenerate, globalCache, aryGCXZ_总计, xmlNode_根节点);
            XmlElement xmlEle = xmlNode_根节点 as XmlElement;
            // GetAttribute returns an empty string when the attribute is absent, so a missing
            // value and an empty one both fall back to entry 2786 before Convert.ToDecimal. Any
            // other non-numeric text throws FormatException.
            decimal rootAmount = Convert.ToDecimal(xmlEle.GetAttribute(StringTable.GetString(11726)) == ""
                ? StringTable.GetString(2786) : xmlEle.GetAttribute(StringTable.GetString(11726)));

            //写循环汇总部分
            pdfGenerate.AddToCell2(StringTable.GetString(3726), 1, 2);
            // Rounding is to two places, away from zero: 12.345 becomes 12.35 and -12.345 becomes
            // -12.35, where the default banker's rounding would give 12.34. The first amount is
            // the root's stored attribute, not a sum of the rows.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rootAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table goes into the chapter only after the summary row, so it is added complete.
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// 遍历工程性质节点
        /// </summary>
        static private void WriteNodeRows(PDFGenerate pdf, ElvaLio.GlobalCache cache, ArrayList list, XmlNode node)
        {
            // Each node matched by query 12970 gives one row, written before the recursive call at
            // the end of the loop visits the matches below it. Rows therefore come out in
            // pre-order: a parent, then every row beneath it, then the parent's next sibling.
            foreach (XmlNode xmlNode in node.SelectNodes(StringTable.GetString(12970)))
            {
                XmlElement xmlEle = xmlNode as XmlElement;

                // The post-increment prints the current number and then advances the shared
                // counter. Numbering therefore runs 1, 2, 3 in walk order across all levels and
                // does not restart under each parent.
                pdf.AddToCell2(rowNumber++.ToString());
                pdf.AddToCell2_Left(xmlEle.GetAttribute(StringTable.GetString(1476)), 1, 1);
                decimal subtotalA = 0, subtotalB = 0, subtotalC = 0;
                foreach (XmlNode 分析Node in xmlNode.SelectNodes(StringTable.GetString(12982)))
                {
                    foreach (XmlNode xmlNode1 in 分析Node.SelectNodes(StringTable.GetString(15032)))
                    {
                        foreach (XmlNode xmlNode2 in xmlNode1.ChildNodes)
                        {
                            // Every child node is expected to be an element. A text or comment
                            // child makes the cast null, and reading LocalName then throws
                            // NullReferenceException.
                            XmlElement xmlEle1 = xmlNode2 as XmlElement;
                            // Children with any of these three local names add to subtotal A. The
                            // name checked for B is the same StringTable entry as the second
                            // sub-column heading. Any other name is skipped.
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

                    foreach (XmlNode xmlNode1 in 分析Node.SelectNodes(StringTable.GetString(12994)))
                    {
                        XmlElement xmlEle1 = xmlNode1 as XmlElement;
                        // Only nodes whose attribute 11298 equals entry 11310, the entry used for
                        // the third sub-column heading, count toward C. For example, two such
                        // nodes worth 100 and 50 give 150.
                        if (xmlEle1.GetAttribute(StringTable.GetString(11298)) == StringTable.GetString(11310))
                        {
                            subtotalC += Convert.ToDecimal(xmlEle1.GetAttribute(StringTable.GetString(11726)) == ""
                                ? StringTable.GetString(2786) : xmlEle1.GetAttribute(StringTable.GetString(11726)));
                        }
                    }
                }

                // A row's subtotals go into the totals as soon as the row is summed, and rows at
                // deeper levels add to the same static fields.
                totalA += subtotalA;
                totalB += subtotalB;
                totalC += subtotalC;

                // The third column shows the node's own stored amount, not a figure derived from
                // the subtotals, with the same empty-attribute fallback.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Convert.ToDecimal(xmlEle.GetAttribute(StringTable.GetString(11726)) == ""
                    ? StringTable.GetString(2786) : xmlEle.GetAttribute(StringTable.GetString(11726))), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotalC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Recursing on the row's node places its nested matches directly after it and adds
                // their subtotals to the same totals.
                WriteNodeRows(pdf, cache, list, xmlNode);
            }
        }
    }
}
