/*
 * Builds two PDF report tables from project XML held in the shared global cache: a summary of
 * contract prices per single project, and a list of non-standard items with their bid and contract
 * prices. Each public writer creates its chapter or section, writes a centred 18-pt title and a
 * 9-pt band line, and gets a bold header table from its class's private CreateTable. It then
 * switches back to the regular font and streams data cells row by row into that table. Money sums
 * run while rows are written and land in a closing totals row before the table is added to its
 * chapter or section.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports2
{
    public partial class SummaryReport
    {
        /// <summary>
        /// Builds the five-column header for the summary table. Cell calls fill columns left to
        /// right, so three single cells plus a nested two-column table spanning two columns make
        /// the one header row that HeaderRows repeats on each page. It leaves the bold font set,
        /// which the caller resets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FONT.仿宋, 9, Font.BOLD);
            float[] widths = { 1f, 5f, 3f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
			
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程及费用名称");
            pdfGenerate.AddToCell2("投标报价总价/元");
			
            widths = new float[] { 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            // The title cell spans both nested columns so the two amount labels sit beneath it.
            PdfPCell cell1 = pdfGenerate.CreateCell2("合同价", 1, 2);
            PdfPCell cell2 = pdfGenerate.CreateCell2("本项核定金额/元");
            PdfPCell cell3 = pdfGenerate.CreateCell2("含税金额(9%)/元");
            table2.AddCell(cell1);
            table2.AddCell(cell2);
            table2.AddCell(cell3);
            pdfGenerate.AddToCell2(table2, 1, 2);

            return table;
        }

        /// <summary>
        /// Writes the single-project contract price summary as its own chapter: one row per 单项工程
        /// node with index, name and three amounts, then a 合计 row. Each amount is summed as a
        /// decimal while its raw attribute text is displayed through ConvertJE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter chapter1 = pdfGenerate.CreateChapter("单项工程项目施工合同价汇总表");
            pdfGenerate.SetFont(FONT.仿宋, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "单项工程项目施工合同价汇总表"), chapter1);

            pdfGenerate.SetFont(FONT.仿宋, 9);
            Phrase phrase22 = pdfGenerate.CreatePhrase("标段：");
            Chunk chunk22a = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase22, chunk22a), chapter1);

            PdfPTable table1 = CreateTable(pdfGenerate);
            // CreateTable left the font bold; resetting it here keeps data rows regular.
            pdfGenerate.SetFont(FONT.仿宋, 9);
            //循环
            XmlNodeList nodes = globalCache.ReadNodes("单项工程");
            // Totals stay unrounded in decimal and are rounded only in the final row.
            decimal sumOfTotalPrice = 0;
            decimal sumOfCtrlPrice = 0;
            decimal sumOfContractPrice = 0;
            int i = 1;
            foreach (XmlNode node in nodes)
            {
                // Each returned node must be an element, since the cast throws for any other node
                // type.
                XmlElement eleSingleProject = (XmlElement)node;
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(eleSingleProject.GetAttribute("单项工程名称"), 1, 1);
                // A missing attribute reads as an empty string and counts as 0; any other
                // non-numeric text makes Convert.ToDecimal throw FormatException and stops the
                // report. The cells below still show the raw text, not the parsed value.
                sumOfTotalPrice += Convert.ToDecimal(eleSingleProject.GetAttribute("投标总价") == "" ? "0" : eleSingleProject.GetAttribute("投标总价"));
                sumOfCtrlPrice += Convert.ToDecimal(eleSingleProject.GetAttribute("拦标价要求") == "" ? "0" : eleSingleProject.GetAttribute("拦标价要求"));
                sumOfContractPrice += Convert.ToDecimal(eleSingleProject.GetAttribute("不含税造价") == "" ? "0" : eleSingleProject.GetAttribute("不含税造价"));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleSingleProject.GetAttribute("投标总价")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleSingleProject.GetAttribute("拦标价要求")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleSingleProject.GetAttribute("不含税造价")), 1, 1);
            }
            // 合计 spans the index and name columns so the three sums line up under their amount
            // columns.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Rounds half away from zero to two places, e.g. 12.345 becomes 12.35 rather than the
            // banker's 12.34.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sumOfTotalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sumOfCtrlPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sumOfContractPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the chapter only after the totals row, and the chapter is handed on
            // last, once its title, band line and table are all in it.
            pdfGenerate.AddInSection(table1, chapter1);
            pdfGenerate.AddInChapter(chapter1, true);
        }
    }

    /// <summary>
    /// Writes the non-standard item quantity and price list as a section under the chapter held in
    /// the global cache.
    /// </summary>
    public class SectionItemReport
    {
        /// <summary>
        /// Builds the nine-column header: six single cells, one of them blank, then a nested
        /// three-column block spanning the last three columns, whose 合同价 title sits over the
        /// quantity, unit price and total labels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FONT.仿宋, 9, Font.BOLD);
            float[] widths = { 1f, 3f, 4f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("非标准项");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("投标报价");

            widths = new float[] { 2f, 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            PdfPCell cell2 = pdfGenerate.CreateCell2("合同价", 1, 3);
            PdfPCell cell1a = pdfGenerate.CreateCell2("数量");
            PdfPCell cell1b = pdfGenerate.CreateCell2("综合单价/元");
            PdfPCell cell1c = pdfGenerate.CreateCell2("总价/元");
            table2.AddCell(cell2);
            
            table2.AddCell(cell1a);
            table2.AddCell(cell1b);
            table2.AddCell(cell1c);
            pdfGenerate.AddToCell2(table2, 1, 3);

            return table;
        }

        /// <summary>
        /// Walks the children of the NonStandard node. A child named 单项工程 is a group whose own
        /// children are item rows; any other child is an item row itself. Both paths write the same
        /// nine cells and feed the same grand totals. Groups add no subtotal row, and the row index
        /// keeps counting across them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("非标准项目工程量清单与报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(FONT.仿宋, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "非标准项目工程量清单与报价表"), section1);

            pdfGenerate.SetFont(FONT.仿宋, 9);
            Phrase phrase22 = pdfGenerate.CreatePhrase("标段：");
            // The band reads name, number and a fixed suffix joined by "--", e.g. A and 01 give
            // A--01--合同标段.
            Chunk chunk22a = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "--" + globalCache.strDwgcBH + "--合同标段");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase22, chunk22a), section1);

            PdfPTable table1 = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(FONT.仿宋, 9);
            //循环
            XmlNode noodsQC = globalCache.ReadNode_Temp("NonStandard");
            int i = 1;

            // dblSum_qty collects the 合价 values, not quantities, and fills the eighth-column
            // total; dblSum_totalPrice collects contract unit price times quantity for the ninth.
            double dblSum_qty = 0;
            double dblSum_totalPrice = 0;

            // Every child must be an element, because the cast below throws for comment or text
            // nodes.
            foreach (XmlNode aNode in noodsQC.ChildNodes)
            {
                XmlElement eleQC = (XmlElement)aNode;
                //加到主table
                {
                    if (aNode.LocalName == "单项工程")
                    {
                        //记录子项合计工程量
                        double sumOfQty = 0;
                        double sumOfTotalPrice = 0;

                        XmlNodeList noodsDX = aNode.ChildNodes;
                        foreach (XmlNode aNodeDX in noodsDX)
                        {
                            XmlElement eleDX = (XmlElement)aNodeDX;
                            pdfGenerate.AddToCell2((i++).ToString());
                            pdfGenerate.AddToCell2(eleDX.GetAttribute("非标准项名称"));

                            pdfGenerate.AddToCell2_Left(eleDX.GetAttribute("图纸编号"), 1, 1);
                            pdfGenerate.AddToCell2_Left(eleDX.GetAttribute("项目特征及技术描述"), 1, 1);

                            pdfGenerate.AddToCell2(eleDX.GetAttribute("计量单位"));

                            // Empty or missing attributes parse as 0; other non-numeric text
                            // throws FormatException.
                            double currentQty = Convert.ToDouble((eleDX.GetAttribute("数量") == "") ? ("0") : (eleDX.GetAttribute("数量")));
                            double currenttotalunitPrice = Convert.ToDouble((eleDX.GetAttribute("综合单价") == "") ? ("0") : (eleDX.GetAttribute("综合单价")));
                            double currentTotalPrice = Convert.ToDouble((eleDX.GetAttribute("合价") == "") ? ("0") : (eleDX.GetAttribute("合价")));
                            double currentContractUnitPrice = Convert.ToDouble((eleDX.GetAttribute("合同综合单价") == "") ? ("0") : (eleDX.GetAttribute("合同综合单价")));
                            sumOfQty += currentTotalPrice;
                            sumOfTotalPrice += (currentContractUnitPrice * currentQty);

                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleDX.GetAttribute("数量")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleDX.GetAttribute("综合单价")), 1, 1);

                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleDX.GetAttribute("合价")), 1, 1);
                            // The last column is computed rather than read: contract unit price
                            // times quantity in decimal, rounded half away from zero, e.g. 12.5 ×
                            // 3.333 = 41.6625 shows 41.66.
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round((decimal)currentContractUnitPrice * (decimal)currentQty, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                        dblSum_qty += sumOfQty;
                        dblSum_totalPrice += sumOfTotalPrice;
                    }
                    else
                    {
                        //1
                        pdfGenerate.AddToCell2((i++).ToString());
                        //2
                        pdfGenerate.AddToCell2(eleQC.GetAttribute("非标准项名称"));
                        //3
                        pdfGenerate.AddToCell2_Left(eleQC.GetAttribute("图纸编号"), 1, 1);
                        pdfGenerate.AddToCell2_Left(eleQC.GetAttribute("项目特征及技术描述"), 1, 1);

                        //4
                        pdfGenerate.AddToCell2(eleQC.GetAttribute("计量单位"));
                        double currentQty = Convert.ToDouble((eleQC.GetAttribute("数量") == "") ? ("0") : (eleQC.GetAttribute("数量")));
                        double currenttotalunitPrice = Convert.ToDouble((eleQC.GetAttribute("综合单价") == "") ? ("0") : (eleQC.GetAttribute("综合单价")));
                        double currentTotalPrice = Convert.ToDouble((eleQC.GetAttribute("合价") == "") ? ("0") : (eleQC.GetAttribute("合价")));
                        double currentContractUnitPrice = Convert.ToDouble((eleQC.GetAttribute("合同综合单价") == "") ? ("0") : (eleQC.GetAttribute("合同综合单价")));
                        // Same accumulation as the grouped branch, but straight into the grand
                        // totals.
                        dblSum_qty += currentTotalPrice;
                        dblSum_totalPrice += (currentContractUnitPrice * currentQty);
                        //5
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleQC.GetAttribute("数量")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleQC.GetAttribute("综合单价")), 1, 1);

                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleQC.GetAttribute("合价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round((decimal)currentContractUnitPrice * (decimal)currentQty, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
            // 合计 spans the first seven columns so the two totals sit under 合价 and the computed
            // contract total.
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dblSum_qty, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The grand total rounds the sum of unrounded products, so it can differ from adding
            // the displayed row cells: two rows of 0.5 × 0.01 each show 0.01, yet the total shows
            // 0.01.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round((decimal)dblSum_totalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the section only after the totals row is in place.
            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
