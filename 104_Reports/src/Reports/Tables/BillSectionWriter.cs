/*
 * Builds one PDF section that lists bill items from an XML tree as a numbered, nested table with
 * subtotals and a grand total. WriteFbfx adds the section heading and project lines, then gets the
 * header table from GetTable. It looks up Root/StepNode/UnitList and lets FlagPrefixedNodes mark
 * elements with LimitType "aaaa" in place. It then walks up to five levels of the marked elements.
 * A marked Unit becomes a subtotal row (SumNodeAmounts plus AddToCell2_BT); any other marked
 * element becomes a detail row (AddToCell2_MX), which also adds to the static running total. The
 * marking has to run before the walk, and the static total is reset before the rows are written.
 */
#define TRACE

using System;
using System.Xml;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Runtime.CompilerServices;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Tables
{
    #region 第一章 投标报价文件格式

    #region 附表15 生活区绿色施工措施明细表

    /// <summary>
    /// 附表15 生活区绿色施工措施明细表
    /// </summary>
    public class BillSectionWriter
    {
        /// <summary>
        /// 方便项费计算中使用
        /// </summary>
        static decimal currentTotalPriceForFbfx = 0M;

        /// <summary>
        /// Sets a bold 10-point font on pdfGenerate before any header cell is created, builds the
        /// 14-column table and its header row, and returns it. The font stays set afterwards, so
        /// the caller must switch back to a regular font before writing data rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 返回表格PdfPTable
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        static PdfPTable GetTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("Arial Unicode MS", 10, iTextSharp.text.Font.BOLD);

            // 清单table
            float[] widths = { 3f, 4f, 4f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The 14 widths set the row length. Every row the writer emits has 14 cells: one
            // sequence cell plus 13 cells from AddToCell2_BT or AddToCell2_MX, or the 14 cells of
            // the total row.
            PdfPTable tableqd = pdfGenerate.CreatePDFTable(14, widths);
            tableqd.HeaderRows = 1; // 生成时候可以分页(header)  
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("安全文明施工费");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // 第2行
            widths = new float[]{2f, 2f,2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(widths);
            // The grouped heading is a nested three-column table: a caption cell created with the
            // arguments 1 and 3, then three sub-labels beneath it.
            table.AddCell(pdfGenerate.CreateCell2("综合单价", 1, 3));
            table.AddCell(pdfGenerate.CreateCell2("合价"));
            table.AddCell(pdfGenerate.CreateCell2("小写"));
            table.AddCell(pdfGenerate.CreateCell2("大写"));
            pdfGenerate.AddToCell2(table, 1, 3);
            // 第3行
            widths = new float[] { 2f, 2f, 2f };
            table = pdfGenerate.CreatePDFTable(widths);
            table.AddCell(pdfGenerate.CreateCell2("暂估价", 1, 3));
            table.AddCell(pdfGenerate.CreateCell2("合价"));
            table.AddCell(pdfGenerate.CreateCell2("小写"));
            table.AddCell(pdfGenerate.CreateCell2("合计"));
            pdfGenerate.AddToCell2(table, 1, 3);
            pdfGenerate.AddToCell2("备注");
            return tableqd;
        }

        /// <summary>
        /// Emits the heading, the project name and section lines, the table and a total row into a
        /// new section of globalCache.chap. It also changes the passed element, because flagging
        /// writes LimitType attributes into it. Elements without the "aaaa" flag are skipped at
        /// every level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 附表15 生活区绿色施工措施明细表
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            #region 附表15 生活区绿色施工措施明细表
            //section
            iTextSharp.text.Section mysection = pdfGenerate.CreateSection("生活区绿色施工措施明细表", 1, globalCache.chap);
            //标段名字
            pdfGenerate.SetFont("Arial Unicode MS", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "生活区绿色施工措施明细表"),
                                mysection);
            pdfGenerate.SetFont("Arial Unicode MS", 9);
            // 空行
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), mysection);
            // 项目名称
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目名称：" + globalCache.strDwgcBH), mysection);
            // 标段（合同包）
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "标段（合同包）：" + globalCache.strDwgcMC), mysection);
            // 空行
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), mysection);
            // 清单table
            PdfPTable tableqd = GetTable(pdfGenerate);
            // 设置字体
            pdfGenerate.SetFont("Arial Unicode MS", 9);

            // The path must exist; if it does not, SelectSingleNode returns null and the next call
            // fails on null.ChildNodes.
            XmlNode xmlNode = element.SelectSingleNode(@"Root/StepNode/UnitList");
            // Must come before the loop, because every row below is chosen by the LimitType
            // attribute this call sets.
            FlagPrefixedNodes(xmlNode);

            // The total is static, so it is cleared here; otherwise a previous call's sum would
            // carry into this table's total row.
            currentTotalPriceForFbfx = 0M;
            // 添加Node
            int ibj = 0;
            // connt1 to connt4 number levels two to five under the current top-level number ibj.
            // Example: the second marked child of top item 3 gets "3.2", and its first marked
            // child gets "3.2.1".
            int connt1 = 0;
            int connt2 = 0;
            int connt3 = 0;
            int connt4 = 0;
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Every child of UnitList is cast to XmlElement, so a text or comment child here
                // would throw InvalidCastException.
                XmlElement xmlElementTemp = (XmlElement)node;
                // 1、取标记
                if (xmlElementTemp.GetAttribute("LimitType") == "aaaa")
                {
                    // 含有子Node
                    if (node.LocalName == "Unit")
                    {
                        // 先取这个章节的合计
                        decimal getHj = 0;
                        // The subtotal counts only qualifying CSItem descendants and goes only
                        // into this row. It is not added to the grand total, which comes from
                        // detail rows alone, so nothing is counted twice.
                        SumNodeAmounts(node, ref getHj);
                        pdfGenerate.AddToCell2((++ibj).ToString());
                        AddToCell2_BT(pdfGenerate, xmlElementTemp, getHj);
                        foreach (XmlNode nodeChild1 in node.ChildNodes)
                        {
                            XmlElement xmlElementTemp2 = (XmlElement)nodeChild1;
                            if (xmlElementTemp2.GetAttribute("LimitType") == "aaaa")
                            {
                                if (nodeChild1.LocalName == "Unit")
                                {
                                    // 含有子Node
                                    // 先取这个章节的合计
                                    getHj = 0;
                                    SumNodeAmounts(nodeChild1, ref getHj);
                                    // The parent's number ibj is read without incrementing; only
                                    // this level's counter advances.
                                    pdfGenerate.AddToCell2(ibj + "." + (++connt1));
                                    AddToCell2_BT(pdfGenerate, xmlElementTemp2, getHj);
                                    foreach (XmlNode nodeChild2 in nodeChild1.ChildNodes)
                                    {
                                        XmlElement xmlElementTemp3 = (XmlElement)nodeChild2;
                                        if (xmlElementTemp3.GetAttribute("LimitType") == "aaaa")
                                        {
                                            if (nodeChild2.LocalName == "Unit")
                                            {
                                                // 含有子Node
                                                // 先取这个章节的合计
                                                getHj = 0;
                                                SumNodeAmounts(nodeChild2, ref getHj);
                                                pdfGenerate.AddToCell2(ibj + "." + connt1 + "." + (++connt2));
                                                AddToCell2_BT(pdfGenerate, xmlElementTemp3, getHj);
                                                foreach (XmlNode nodeChild3 in nodeChild2.ChildNodes)
                                                {
                                                    XmlElement xmlElementTemp4 = (XmlElement)nodeChild3;
                                                    if (xmlElementTemp4.GetAttribute("LimitType") == "aaaa")
                                                    {
                                                        if (nodeChild3.LocalName == "Unit")
                                                        {
                                                            // 含有子Node
                                                            // 先取这个章节的合计
                                                            getHj = 0;
                                                            SumNodeAmounts(nodeChild3, ref getHj);
                                                            pdfGenerate.AddToCell2(ibj + "." + connt1 + "." + connt2 + "." + (++connt3));
                                                            AddToCell2_BT(pdfGenerate, xmlElementTemp4, getHj);
                                                            // At the fifth level every marked child is written
                                                            // as a detail row, even a Unit, and nothing below it
                                                            // is visited.
                                                            foreach (XmlNode nodeChild4 in nodeChild3.ChildNodes)
                                                            {
                                                                XmlElement xmlElementTemp5 = (XmlElement)nodeChild4;
                                                                if (xmlElementTemp5.GetAttribute("LimitType") == "aaaa")
                                                                {
                                                                    // 这里没有子Node了...
                                                                    pdfGenerate.AddToCell2(ibj + "." + connt1 + "." + connt2 + "." + connt3 + "." + (++connt4));
                                                                    AddToCell2_MX(pdfGenerate, xmlElementTemp5);
                                                                }
                                                            }
                                                            // Restarting the counter lets the next sibling Unit
                                                            // number its children from 1 again, for example
                                                            // "1.1.1.2.1" rather than continuing.
                                                            connt4 = 0;
                                                        }
                                                        else
                                                        {
                                                            pdfGenerate.AddToCell2(ibj + "." + connt1 + "." + connt2 + "." + (++connt3));
                                                            AddToCell2_MX(pdfGenerate, xmlElementTemp4);
                                                        }
                                                    }
                                                }
                                                // Same reset one level up, done after this Unit's
                                                // children are written.
                                                connt3 = 0;
                                            }
                                            else
                                            {
                                                pdfGenerate.AddToCell2(ibj + "." + connt1 + "." + (++connt2));
                                                AddToCell2_MX(pdfGenerate, xmlElementTemp3);
                                            }
                                        }

                                    }
                                    connt2 = 0;

                                }
                                else
                                {
                                    pdfGenerate.AddToCell2(ibj + "." + (++connt1));
                                    AddToCell2_MX(pdfGenerate, xmlElementTemp2);
                                }
                            }
                        }
                        // connt1 is reset only after a top-level Unit; a top-level detail row
                        // leaves it unchanged, but it is already 0 at that point.
                        connt1 = 0;

                    }
                    else
                    {
                        // A marked top-level element that is not a Unit takes the next top-level
                        // number and gets a detail row.
                        pdfGenerate.AddToCell2((++ibj).ToString());
                        AddToCell2_MX(pdfGenerate, xmlElementTemp);
                    }
                }
            }
            //添加合计行
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // In the total row, "合计" sits in the third column. The sum lands in the 13th column,
            // which lines up with CurrentTotalPrice in detail rows.
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Math.Round uses banker's rounding by default, so a total of 10.125 prints from
            // 10.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(currentTotalPriceForFbfx, 2).ToString())), 1, 1);
            pdfGenerate.AddToCell2("");

            // The table is added to the section only after all rows, including the total row, have
            // been emitted.
            pdfGenerate.AddInSection(tableqd, mysection);

            pdfGenerate.NewSectionPage(mysection);
            #endregion
        }

        /// <summary>
        /// Walks every descendant of node. An element whose Code starts with 9909 or 9910 is marked
        /// directly; any other element is marked through IsHasXMBM if some descendant has such a
        /// code. As a result, each container on the path to a qualifying item is marked as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void FlagPrefixedNodes(XmlNode node)//获取工程量清单下的节点数据
        {
            foreach (XmlNode nodeTemp in node.ChildNodes)
            {
                XmlElement element = (XmlElement)nodeTemp;
                if (element.GetAttribute("Code").StartsWith("9909")
                    || element.GetAttribute("Code").StartsWith("9910"))
                {
                    element.SetAttribute("LimitType", "aaaa");
                }
                else
                {
                    // Passes the element both as the subtree to search and as the element to mark.
                    IsHasXMBM(nodeTemp, nodeTemp);
                }

                // Recursion continues into matched elements too, so qualifying items nested under
                // a qualifying item are also marked.
                FlagPrefixedNodes(nodeTemp);
            }
        }
        /// <summary>
        /// Post-order recursion over the whole subtree, including node itself. It adds
        /// CurrentTotalPrice for each CSItem whose Code starts with 9909 or 9910. The caller must
        /// zero hj first, because the value is only ever added to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void SumNodeAmounts(XmlNode node, ref decimal hj)//获取工程量清单下的合计
        {
            foreach (XmlNode nodeTemp1 in node.ChildNodes)
            {
                SumNodeAmounts(nodeTemp1, ref hj);
            }
            XmlElement xmlElementTemp = (XmlElement)node;
            if (node.LocalName == "CSItem"
                && (xmlElementTemp.GetAttribute("Code").StartsWith("9909")
                || xmlElementTemp.GetAttribute("Code").StartsWith("9910"))
                )
            {
                // An empty or missing attribute counts as zero. Any other text is parsed with the
                // current culture and throws FormatException if it is not numeric.
                hj += string.IsNullOrEmpty(xmlElementTemp.GetAttribute("CurrentTotalPrice")) ? decimal.Zero
                    : Convert.ToDecimal(xmlElementTemp.GetAttribute("CurrentTotalPrice"));
            }
        }
        /// <summary>
        /// Writes the 13 cells after the sequence number for a group row. The unit column shows
        /// "项", quantity and price columns stay empty, and the rounded subtotal appears in both the
        /// amount column and the total column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void AddToCell2_BT(PDFGenerate pdfGenerate, XmlElement xmlElementTemp, decimal hj)
        {
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("Code"));
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("Name"), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("项", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(hj, 2)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(hj, 2)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(xmlElementTemp.GetAttribute("Remark"), 1, 1);
        }
        /// <summary>
        /// Writes the 13 cells after the sequence number for a detail row. Some amounts are derived
        /// from the attributes, and the row's CurrentTotalPrice is added to the table's running
        /// total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void AddToCell2_MX(PDFGenerate pdfGenerate, XmlElement xmlElementTemp)
        {
            // Empty attributes are replaced by "0" before conversion; non-numeric text still
            // throws.
            decimal dValuewo1 = Convert.ToDecimal(xmlElementTemp.GetAttribute("QuantityCount") == "" ? "0" : xmlElementTemp.GetAttribute("QuantityCount"));
            decimal dValuewo2 = Convert.ToDecimal(xmlElementTemp.GetAttribute("CurrentUnitPrice") == "" ? "0" : xmlElementTemp.GetAttribute("CurrentUnitPrice"));
            decimal dValuewo3 = Convert.ToDecimal(xmlElementTemp.GetAttribute("TogetherUnitPrice") == "" ? "0" : xmlElementTemp.GetAttribute("TogetherUnitPrice"));
            decimal dValuewo4 = Convert.ToDecimal(xmlElementTemp.GetAttribute("CurrentTotalPrice") == "" ? "0" : xmlElementTemp.GetAttribute("CurrentTotalPrice"));
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("Code"));
            // 名称
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("Name"), 1, 1);
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("ProjectFeature"), 1, 1);
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("ProjectCharacterContent"), 1, 1);
            // 计量单位
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("MeasureUnit"));
            // 工程量
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute("QuantityCount")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute("CurrentUnitPrice")), 1, 1);
            // Example: QuantityCount 2, CurrentUnitPrice 10, TogetherUnitPrice 12,
            // CurrentTotalPrice 25. This cell shows 12 − 10 = 2, the cell at 303 shows 10 × 2 =
            // 20, and the cell at 304 shows 25 − 20 = 5.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dValuewo3 - dValuewo2, 2)).ToString()), 1, 1);
            // Unlike the derived cells, the raw attribute strings are passed to ConvertJE
            // unrounded.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute("TogetherUnitPrice")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dValuewo2 * dValuewo1, 2)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dValuewo4 - dValuewo2 * dValuewo1, 2)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute("CurrentTotalPrice")), 1, 1);
            pdfGenerate.AddToCell2_Right(xmlElementTemp.GetAttribute("Remark"), 1, 1);

            // This is the only place the grand total grows. A detail row adds its
            // CurrentTotalPrice, treating empty as zero; with the example above, 25.
            currentTotalPriceForFbfx += string.IsNullOrEmpty(xmlElementTemp.GetAttribute("CurrentTotalPrice")) ? decimal.Zero
                    : Convert.ToDecimal(xmlElementTemp.GetAttribute("CurrentTotalPrice"));
        }

        /// <summary>
        /// Searches node's subtree and sets LimitType "aaaa" on node1 when it finds an element
        /// whose Code starts with 9909 or 9910. The search does not go below a match, and setting
        /// the attribute more than once has the same effect as setting it once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void IsHasXMBM(XmlNode node, XmlNode node1)
        {
            XmlElement xmlElementTemp1 = (XmlElement)node1;
            foreach (XmlNode nodeTemp in node.ChildNodes)
            {
                XmlElement element = (XmlElement)nodeTemp;
                if (element.GetAttribute("Code").StartsWith("9909")
                        || element.GetAttribute("Code").StartsWith("9910"))
                {
                    xmlElementTemp1.SetAttribute("LimitType", "aaaa");
                }
                else
                {
                    // node1 is passed unchanged, so a match at any depth marks the original
                    // element, not the intermediate one.
                    IsHasXMBM(nodeTemp, node1);
                }
            }

         
        }

    }
    #endregion

    #endregion
}
