/*
 * Renders a bid-analysis rental cost table as a PDF section from an XML tree read from the global
 * cache. WriteItemizedSection builds the table, prints a summary row for the root node, then calls
 * WriteNodes to walk the tree depth-first, adding ten cells per row in order. The two static
 * totals are shared state: they are reset before the walk and accumulated by WriteNodes. The font
 * set on pdfGenerate applies to the cells added after it, so each SetFont must come before the
 * cells it styles.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
    public class ItemizedCostReport
    {
        /// <summary>
        /// Running sum of the rentalNum attribute over every row element; kept static, so it must
        /// be reset before each report.
        /// </summary>
        private static double rentalNumTotal;
        /// <summary>
        /// Running sum of tentatveWorkAmount over every row element, printed rounded in the closing
        /// total row.
        /// </summary>
        private static double amountTotal;
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Relative widths of the ten columns; they sum to 26, so the last column gets 2/26 of
            // the table width.
            float[] array = new float[]
            {
                1f,
                3f,
                3f,
                4f,
                2f,
                2f,
                3f,
                3f,
                3f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(10, array);
            TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
            pdfPTable.TableEvent = tableEvent;
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table spans.
            pdfPTable.HeaderRows = 1;
            pdfPTable.SkipLastFooter = true;
            pdfGenerate.SetFont("宋体", 18f, 1);
            // The title, project name, section name and column captions go into a separate table,
            // which is then added to the main table as one ten-column-wide cell.
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder("主要施工机械(脚手架)租赁费表分部分项工程和单价措施项目清单与计价表", 1, 10));
            pdfGenerate.SetFont("宋体", 9f);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strXMMC, 1, 10));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段（包）名称：" + globalCache.strDwgcMC, 1, 10));
            pdfGenerate.SetFont("宋体", 9f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("序号"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("单位工程号"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("单位工程名称"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("单位"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("租赁数量"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("使用数量"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("暂定工程量"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("暂定金额(元)"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("租赁持续时间计算说明"));
            pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 10);
            return pdfPTable;
        }

        public static void WriteItemizedSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("主要施工机械(脚手架)租赁费表分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);
            PdfPTable table = ItemizedCostReport.CreateTable(pdfGenerate, globalCache);
            // Reset here because the static totals would otherwise carry over from an earlier
            // call.
            ItemizedCostReport.rentalNumTotal = 0.0;
            ItemizedCostReport.amountTotal = 0.0;
            // The root node must exist: the cast yields null and the GetAttribute call below would
            // throw.
            XmlNode node = globalCache.ReadNode_Temp("/data/标书分析/租赁费用明细表_分部");
            pdfGenerate.SetFont("宋体", 9f);
            XmlElement xmlElement = (XmlElement)node;
            // Summary row for the root: its name in column 3, its stored total in column 8 and its
            // description in column 10, with blanks filling the rest to ten cells.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cpdwmc"), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("合计")), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("租赁持续时间计算说明"), 1, 1);
            ArrayList strarray = new ArrayList();
            ItemizedCostReport.WriteNodes(pdfGenerate, globalCache, strarray, node);
            // The caption spans seven columns, so 7 + 1 + 2 cells complete the ten-column row.
            pdfGenerate.AddToCell2("合计", 1, 7);
            // MidpointRounding.AwayFromZero turns 0.125 into 0.13, where the default banker's
            // rounding would give 0.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ItemizedCostReport.amountTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            // The null check must come first; ToLower makes the region match case-insensitive.
            if (globalCache.DQInfo != null && globalCache.DQInfo.ToLower() == "yunnan")
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, "  注：其他项目清单与计价表合价进《投标报价泄漏风险分析》相关单元格内。"), section);
            }
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Recursive walk: each div becomes a group row followed right away by all of its
        /// descendants, then the direct row children of parentNode follow.
        /// </summary>
        private static void WriteNodes(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            pdfGenerate.SetFont("宋体", 9f);
            // All div children print before any row children of the same parent, whatever their
            // order in the XML.
            foreach (XmlNode node in parentNode.SelectNodes("div"))
            {
                XmlElement xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cpdwmc"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                double num = Convert.ToDouble((xmlElement.GetAttribute("合计") == "") ? "0" : xmlElement.GetAttribute("合计"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("合计")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("租赁持续时间计算说明"), 1, 1);
                ItemizedCostReport.WriteNodes(pdfGenerate, globalCache, list, node);
            }
            foreach (XmlNode node2 in parentNode.SelectNodes("row"))
            {
                XmlElement xmlElement2 = (XmlElement)node2;
                pdfGenerate.AddToCell2(xmlElement2.GetAttribute("序号"));
                pdfGenerate.AddToCell2(xmlElement2.GetAttribute("单位工程号"));
                pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("单位工程名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("chrAorB"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement2.GetAttribute("unit"));
                double num2 = Convert.ToDouble((xmlElement2.GetAttribute("rentalNumber") == "") ? "0" : xmlElement2.GetAttribute("rentalNumber"));
                double num3 = Convert.ToDouble((xmlElement2.GetAttribute("rentalNum") == "") ? "0" : xmlElement2.GetAttribute("rentalNum"));
                double num4 = Convert.ToDouble((xmlElement2.GetAttribute("tentatveWorkAmount") == "") ? "0" : xmlElement2.GetAttribute("tentatveWorkAmount"));
                // Only row elements add to the totals, not the group totals on div elements, so
                // each leaf amount is counted once however deep it is nested.
                ItemizedCostReport.rentalNumTotal += num3;
                ItemizedCostReport.amountTotal += num4;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("rentalNumber")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("rentalNum")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("tentatveWorkAmount")), 1, 1);
                pdfGenerate.AddToCell2(xmlElement2.GetAttribute("rentalPrice"));
                pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("租赁持续时间计算说明"), 1, 1);
            }
        }
    }
}
