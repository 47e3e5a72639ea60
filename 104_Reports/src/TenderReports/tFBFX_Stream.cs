/*
 * Writes the bill-of-quantities pricing table for one unit project into a PDF section: a title, a
 * project-name line, then a nine-column table whose header row comes from TableHeader. Rows are
 * read from two XML nodes held by globalCache, first the sub-item list (with heading groups and
 * their subtotals) and then the unit-price measure list. Each item row, heading row and total row
 * fills nine columns once column spans are counted. Five running decimals collect the amount and
 * provisional-price columns per list and overall, and the closing rows print them rounded to two
 * places before the table is placed in the section.
 */
using System;
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text.pdf;

namespace TenderReports
{
    /// <summary>
    /// 流程 “分部分项工程和单价措施项目清单与计价表”
    /// </summary>
    public class tFBFX_Stream
    {
        /// <summary>
        /// Builds the header row for the nine-column table and returns the table. The labels are
        /// added through pdfGenerate in column order, and the six leading labels plus the nested
        /// amount block, which spans three columns, fill all nine columns.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            pdfGenerate.SetFont("宋体", 9);

            // Relative widths summing to 20 units, so the feature-description column gets 4/20 of
            // the width and the index and unit columns get 1/20 each.
            float[] widths1 = new float[] { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            PdfPTable dtClfLmt = pdfGenerate.CreatePDFTable(9, widths1);
            // HeaderRows = 1 marks the first row as the header, which iTextSharp repeats at the
            // top of each page the table breaks onto.
            dtClfLmt.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征描述");
            pdfGenerate.AddToCell2("计量\n单位");
            pdfGenerate.AddToCell2("工程量");
            // Nested three-column table for the amount heading: 金额 spans the top row, 综合单价 and 合价
            // each take two rows, and 其中 sits above 暂估价 in the third column, so every column is
            // three rows deep.
            float[] wids = new float[] { 2, 2, 2 };
            PdfPTable dt1 = pdfGenerate.CreatePDFTable(wids);
            dt1.AddCell(pdfGenerate.CreateCell2("金  额(元)", 1, 3));
            dt1.AddCell(pdfGenerate.CreateCell2("综合单价", 2, 1));
            dt1.AddCell(pdfGenerate.CreateCell2("合价", 2, 1));
            dt1.AddCell(pdfGenerate.CreateCell2("其中"));
            dt1.AddCell(pdfGenerate.CreateCell2("暂估价"));

            // Spans three columns so the nested heading sits over the unit price, amount and
            // provisional-price data columns.
            pdfGenerate.AddToCell2(dt1, 1, 3);
            return dtClfLmt;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // 标题
            Section titleSec = pdfGenerate.CreateSection("分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);

            // The 18-point font applies only to the title paragraph; it is set back to 9 before
            // the project-name line and all table cells.
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程和单价措施项目清单与计价表"), titleSec);
            // 内容
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph0 = pdfGenerate.CreatePhrase("工程名称：");
            // Project name followed by its code in parentheses, e.g. name X with code 01 gives
            // X(01).
            Chunk ch0 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph0, ch0), titleSec);

            // 内容生成_表头
            PdfPTable dtClfLmt = TableHeader(pdfGenerate, globalCache);

            // 遍历分部分项 子节点
            XmlNode qdxmNode = globalCache.ReadNode_Temp("Dwgcxx/Qdxm");
            // total_sum1 collects Zhhj over both lists, total_sum2 collects Zgj over both lists,
            // total_sum3 collects Zhhj of measures only, total_sum4 collects Zgj of sub-items
            // only, and total_sum5 collects Zgj of measures only.
            decimal total_sum1 = new decimal(0);
            decimal total_sum2 = new decimal(0);
            decimal total_sum3 = new decimal(0);
            decimal total_sum4 = new decimal(0);
            decimal total_sum5 = new decimal(0);


            
            // Each child is cast to XmlElement, so the node must hold elements only; a QdBt child
            // is a heading group whose own children are item rows, and any other child is itself
            // an item row.
            foreach (XmlNode item in qdxmNode.ChildNodes)
            {
                XmlNode dbDom = item;
                XmlElement xmlNode = (XmlElement)dbDom;

                // 当前节点为标题类型
                if (dbDom.LocalName == "QdBt")
                {
                    // Heading row: two blanks, the name spanning two columns, then five blanks,
                    // nine columns in all.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlNode.GetAttribute("Mc"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Group subtotal, reset for each heading so it covers only that heading's
                    // children.
                    decimal sum_hj1 = new decimal(0);

                    // 遍历标题节点
                    foreach (XmlNode item1 in dbDom.ChildNodes)
                    {
                        XmlElement xmlNode1 = (XmlElement)item1;
                        pdfGenerate.AddToCell2(xmlNode1.GetAttribute("Xh"));
                        pdfGenerate.AddToCell2(xmlNode1.GetAttribute("Qdbm"));
                        pdfGenerate.AddToCell2_Left(xmlNode1.GetAttribute("Mc"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlNode1.GetAttribute("Xmtz"), 1, 1);
                        pdfGenerate.AddToCell2(xmlNode1.GetAttribute("Dw"));
                        // An empty or absent attribute (GetAttribute returns an empty string) is
                        // read as 0; other non-numeric text makes Convert.ToDecimal throw, and
                        // parsing follows the current culture.
                        decimal decSl = System.Convert.ToDecimal(xmlNode1.GetAttribute("Sl") == "" ? "0" : xmlNode1.GetAttribute("Sl"));
                        decimal decZhdj = System.Convert.ToDecimal(xmlNode1.GetAttribute("Zhdj") == "" ? "0" : xmlNode1.GetAttribute("Zhdj"));

                        // Each child's Zhhj goes into both the grand total and this group's
                        // subtotal, and its Zgj into both total_sum2 and the sub-item total_sum4.
                        total_sum1 += System.Convert.ToDecimal(xmlNode1.GetAttribute("Zhhj") == "" ? "0" : xmlNode1.GetAttribute("Zhhj"));
                        sum_hj1 += System.Convert.ToDecimal(xmlNode1.GetAttribute("Zhhj") == "" ? "0" : xmlNode1.GetAttribute("Zhhj"));
                        total_sum2 += System.Convert.ToDecimal(xmlNode1.GetAttribute("Zgj") == "" ? "0" : xmlNode1.GetAttribute("Zgj"));
                        total_sum4 += System.Convert.ToDecimal(xmlNode1.GetAttribute("Zgj") == "" ? "0" : xmlNode1.GetAttribute("Zgj"));

                        // Quantity is shown rounded to 6 places and unit price to 4, halves away
                        // from zero: 2.50005 becomes 2.5001 at 4 places. Zhhj and Zgj are printed
                        // from the raw attribute text, not from the parsed values.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decSl, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZhdj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode1.GetAttribute("Zhhj")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode1.GetAttribute("Zgj")), 1, 1);
                    }

                    // Subtotal row: seven cells up to the amount column, the group amount, then an
                    // empty provisional-price cell.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("分部小计", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_hj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else
                {
                    // 当前节点为内容类型
                    pdfGenerate.AddToCell2(xmlNode.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2(xmlNode.GetAttribute("Qdbm"));
                    pdfGenerate.AddToCell2_Left(xmlNode.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlNode.GetAttribute("Xmtz"), 1, 1);
                    pdfGenerate.AddToCell2(xmlNode.GetAttribute("Dw"));
                    // Ungrouped item: same nine cells and same accumulation as a grouped child,
                    // but it adds to no group subtotal.
                    decimal decSl = System.Convert.ToDecimal(xmlNode.GetAttribute("Sl") == "" ? "0" : xmlNode.GetAttribute("Sl"));
                    decimal decZhdj = System.Convert.ToDecimal(xmlNode.GetAttribute("Zhdj") == "" ? "0" : xmlNode.GetAttribute("Zhdj"));

                    total_sum1 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zhhj") == "" ? "0" : xmlNode.GetAttribute("Zhhj"));
                    total_sum2 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zgj") == "" ? "0" : xmlNode.GetAttribute("Zgj"));
                    total_sum4 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zgj") == "" ? "0" : xmlNode.GetAttribute("Zgj"));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decSl, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZhdj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode.GetAttribute("Zgj")), 1, 1);
                }
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("分部分项合计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // Printed before the measure loop adds to total_sum1, so here it holds sub-item
            // amounts only; moving this row later would show the grand total instead. Example:
            // 1.004 and 2.003 sum to 3.007, shown as 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_sum1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_sum4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            // 遍历 单价措施 子节点
            XmlNode djcsNode = globalCache.ReadNode_Temp("Dwgcxx/Csxm/DjCs");
            // Measure rows take the code column from Bm instead of Qdbm and have no heading groups
            // or subtotals.
            foreach (XmlNode item in djcsNode.ChildNodes)
            {
                XmlElement xmlNode = (XmlElement)item;
                pdfGenerate.AddToCell2(xmlNode.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(xmlNode.GetAttribute("Bm"));
                pdfGenerate.AddToCell2_Left(xmlNode.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlNode.GetAttribute("Xmtz"), 1, 1);
                pdfGenerate.AddToCell2(xmlNode.GetAttribute("Dw"));
                decimal decSl = System.Convert.ToDecimal(xmlNode.GetAttribute("Sl") == "" ? "0" : xmlNode.GetAttribute("Sl"));
                decimal decZhdj = System.Convert.ToDecimal(xmlNode.GetAttribute("Zhdj") == "" ? "0" : xmlNode.GetAttribute("Zhdj"));

                // Each measure amount feeds both the measures total and the grand total; its Zgj
                // feeds both the overall and the measures-only provisional totals.
                total_sum3 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zhhj") == "" ? "0" : xmlNode.GetAttribute("Zhhj"));
                total_sum1 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zhhj") == "" ? "0" : xmlNode.GetAttribute("Zhhj"));
                total_sum2 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zgj") == "" ? "0" : xmlNode.GetAttribute("Zgj"));
                total_sum5 += System.Convert.ToDecimal(xmlNode.GetAttribute("Zgj") == "" ? "0" : xmlNode.GetAttribute("Zgj"));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decSl, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZhdj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode.GetAttribute("Zhhj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode.GetAttribute("Zgj")), 1, 1);
            }

            // Measures total row follows the sub-item total row layout: seven cells, then
            // total_sum3 and total_sum5.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("单价措施合计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_sum3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_sum5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            // 合计
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_sum1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_sum2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            // 将表格添加到章节中
            pdfGenerate.AddInSection(dtClfLmt, titleSec);

            pdfGenerate.NewSectionPage(titleSec);

        }
    }
}
