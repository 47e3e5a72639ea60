/*
 * Renders a PDF section listing expert fees read from the temporary XML document as an
 * eight-column table: a header with a nested two-column block, up to three groups of rows each
 * closed by a subtotal, and a grand total. WriteJrg writes the heading and header, then walks the
 * children of /程序根节点/评标委员会费用信息 three times, once per group element name. Groups therefore always
 * appear in the order 专家咨询费, 专家交通费, 专家伙食费, whatever their order in the XML. Cells are appended
 * through pdfGenerate's current table, so every row must fill exactly eight column slots.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace Reports
{
    public class LaborCostSection
    {
        /// <summary>
        /// The header has six single cells plus a nested table placed with span 1, 2, so it fills
        /// the last two of the eight columns (6 + 2 = 8). The nested table's first cell spans both
        /// of its columns and sits above the two sub-headings.
        /// </summary>
        private static PdfPTable GetJRGTableInPDF(PDFGenerate g_oPDFGenerate)
        {
            g_oPDFGenerate.SetFont("宋体", 9f);
            float[] widths = new float[]
            {
                1f,                
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
                
            };
            // Relative widths sum to 17, with the project-name column at 4 parts.
            PdfPTable pdfPTable = g_oPDFGenerate.CreatePDFTable(8, widths);
            pdfPTable.HeaderRows = 1;
            g_oPDFGenerate.AddToCell2("序号");
            g_oPDFGenerate.AddToCell2("项目名称");
            g_oPDFGenerate.AddToCell2("第一标段所需人数");
            g_oPDFGenerate.AddToCell2("合同价");
            g_oPDFGenerate.AddToCell2("缴纳金额");
            g_oPDFGenerate.AddToCell2("缴纳方式");
            float[] widths2 = new float[]
            {
                2f,
                2f
            };
            PdfPTable pdfPTable2 = g_oPDFGenerate.CreatePDFTable(widths2);
            pdfPTable2.AddCell(g_oPDFGenerate.CreateCell2("单张合同抽取专家人数", 1, 2));
            pdfPTable2.AddCell(g_oPDFGenerate.CreateCell2("技术评论专家"));
            pdfPTable2.AddCell(g_oPDFGenerate.CreateCell2("商务评审专家"));
            g_oPDFGenerate.AddToCell2(pdfPTable2, 1, 2);
            return pdfPTable;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("专家咨询费金额", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专家咨询费金额"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable jRGTableInPDF = GetJRGTableInPDF(pdfGenerate);
            // When ReadNode_Temp returns null, all three groups and their subtotals are skipped,
            // and the table ends with a lone 总计 row showing 0.
            XmlNode xmlNode = globalCache.ReadNode_Temp("/程序根节点/评标委员会费用信息");
            // d2 accumulates the 专家咨询费 group, d3 accumulates 专家交通费 and d accumulates 专家伙食费. d4
            // collects the three subtotals as the grand total.
            decimal d = 0m;
            decimal d2 = 0m;
            decimal d3 = 0m;
            decimal d4 = 0m;
            if (xmlNode != null)
            {
                foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
                {
                    // The cast assumes every child is an element. A comment or text node here
                    // would throw InvalidCastException.
                    XmlElement xmlElement = (XmlElement)xmlNode2;
                    if (xmlElement.LocalName == "专家咨询费")
                    {
                        // Group title row: an index and the group name, then six blank cells to
                        // complete the eight columns.
                        pdfGenerate.AddToCell2("一");
                        pdfGenerate.AddToCell2_Left("专家咨询费", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
                        {
                            XmlElement xmlElement2 = (XmlElement)xmlNode3;
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute("序号"));
                            pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("项目名称"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute("开标时间"));
                            decimal num = Convert.ToDecimal((xmlElement2.GetAttribute("合同价") == "") ? "0" : xmlElement2.GetAttribute("合同价"));
                            // This group's amount is the sum of 分配专家数 across its rows. An empty
                            // attribute counts as 0, and a non-numeric value makes
                            // Convert.ToDecimal throw FormatException.
                            d2 += Convert.ToDecimal((xmlElement2.GetAttribute("分配专家数") == "") ? "0" : xmlElement2.GetAttribute("分配专家数"));
                            // A data row fills eight slots: 序号, 项目名称, 开标时间, 合同价, a blank,
                            // 技术评审所需专家数, 分配专家数 and a trailing blank. Displayed values are the raw
                            // attribute strings passed through ConvertJE, not the parsed decimals.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("合同价")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("技术评审所需专家数")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("分配专家数")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                // The subtotal label spans six columns, and with the amount and a blank the row
                // fills eight slots. It is written even when no 专家咨询费 element exists, and then
                // shows 0. Rounding is half away from zero, so 12.345 becomes 12.35.
                pdfGenerate.AddToCell2("专家咨询费小计", 1, 6);
                // d4 takes the unrounded subtotal, so the grand total is rounded only once.
                // Subtotals of 1.005 each show as 1.01, but their sum 2.010 shows as 2.01.
                d4 += d2;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                foreach (XmlNode xmlNode4 in xmlNode.ChildNodes)
                {
                    XmlElement xmlElement3 = (XmlElement)xmlNode4;
                    // Second pass over the same children, picking only 专家交通费 elements. Its rows
                    // have the same eight-slot layout.
                    if (xmlElement3.LocalName == "专家交通费")
                    {
                        pdfGenerate.AddToCell2("二");
                        pdfGenerate.AddToCell2_Left("专家交通费", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        foreach (XmlNode xmlNode5 in xmlNode4.ChildNodes)
                        {
                            XmlElement xmlElement4 = (XmlElement)xmlNode5;
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute("序号"));
                            pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("项目名称"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute("开标时间"));
                            decimal num2 = Convert.ToDecimal((xmlElement4.GetAttribute("合同价") == "") ? "0" : xmlElement4.GetAttribute("合同价"));
                            // The 交通费 amount sums 评标专家交通费总费用, the same attribute shown in the
                            // seventh column. 按人次计算小计 is only displayed and is not added.
                            d3 += Convert.ToDecimal((xmlElement4.GetAttribute("评标专家交通费总费用") == "") ? "0" : xmlElement4.GetAttribute("评标专家交通费总费用"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("合同价")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("按人次计算小计")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("评标专家交通费总费用")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                pdfGenerate.AddToCell2("专家交通费小计", 1, 6);
                d4 += d3;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                foreach (XmlNode xmlNode6 in xmlNode.ChildNodes)
                {
                    XmlElement xmlElement5 = (XmlElement)xmlNode6;
                    if (xmlElement5.LocalName == "专家伙食费")
                    {
                        pdfGenerate.AddToCell2("三");
                        pdfGenerate.AddToCell2_Left("专家伙食费", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        foreach (XmlNode xmlNode7 in xmlNode6.ChildNodes)
                        {
                            XmlElement xmlElement6 = (XmlElement)xmlNode7;
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute("序号"));
                            pdfGenerate.AddToCell2_Left(xmlElement6.GetAttribute("项目名称"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute("开标时间"));
                            decimal num3 = Convert.ToDecimal((xmlElement6.GetAttribute("合同价") == "") ? "0" : xmlElement6.GetAttribute("合同价"));
                            // The 伙食费 amount goes into d and sums 评标专家伙食费总费用. Empty counts as 0,
                            // and non-numeric text throws.
                            d += Convert.ToDecimal((xmlElement6.GetAttribute("评标专家伙食费总费用") == "") ? "0" : xmlElement6.GetAttribute("评标专家伙食费总费用"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("合同价")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("按人次计算小计")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("评标专家伙食费总费用")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                pdfGenerate.AddToCell2("专家伙食费小计", 1, 6);
                d4 += d;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }
            // The grand-total row is written whether or not the fee node exists. The table is
            // added to the section only after every row, so it is complete when placed.
            pdfGenerate.AddToCell2("总计", 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(jRGTableInPDF, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
