/*
 * Builds a PDF section holding a unit-price analysis table, with one row per item and further rows
 * for each item's ZYS children, ending in a grand total. ZBC_WriteHeadTable creates the 13-column
 * table with a title, column headers and a per-page subtotal footer, and hooks up TableEvent1.
 * getCellValue_X_Xj gives that event the value to add up from each row. WriteReport reads items
 * from globalCache.doc_temp and adds their cells in order through pdfGenerate, without naming a
 * table, so the header table must be created before any row cells are added.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using ReportDialog;

namespace PdfReports2
{
    public partial class ReportWriter
    {
        /// <summary>
        /// Builds the table skeleton. It returns the outer 13-column table holding a repeated
        /// header row and a footer row, and WriteReport adds body cells to it afterwards.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable ZBC_WriteHeadTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 10f, 1);
            //表格前几行（标题）
            float[] cellwider1 = new float[] { 2, 4, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(13, cellwider1);
            TableEvent1 tableEvent = new TableEvent1(table, pdfGenerate);
            // Draws the per-page caption at a fixed page position. {0} is replaced by the current
            // page number and {1} by the total page count.
            tableEvent.ShowPageInfoFormat(480, 763, "本页小计                                    第{0}页/共{1}页", 10);
            // Asks the event to sum column index 12, the last column (合价), on each page, taking
            // each row's value from getCellValue_X_Xj.
            tableEvent.ShowXJCell(1, new TableEvent1.GetXJCellValue(getCellValue_X_Xj), new int[] { 12 });
            tableEvent.SetAfterXJRows(0, true);
            table.TableEvent = tableEvent;
            // In iText, HeaderRows counts the footer rows too. Here row 0 (the nested title/header
            // table) repeats at the top of every page, and row 1 (本页合计) is the footer.
            table.HeaderRows = 2;//表头占用行数
            table.FooterRows = 1;//表尾占用行数
            // On the last page, the footer is replaced by the 本页合计 row that WriteReport adds to
            // the end of the body.
            table.SkipLastFooter = true;//在最后一页不显示表尾

            pdfGenerate.SetFont("宋体", 18f, 1);
            // Inner table with the same widths. It is nested as one cell so that the title,
            // section line and both header rows repeat as a single header row.
            iTextSharp.text.pdf.PdfPTable temp1Table = pdfGenerate.CreatePDFTable(cellwider1);
            // Title cell spans all 13 columns.
            temp1Table.AddCell(pdfGenerate.CreateCell2_NoBorder("分单项工程量清单综合单价分析表", 1, 13));
            pdfGenerate.SetFont("宋体", 9f);
            // The 标段 label spans 6 columns and the blank cell that follows spans the other 7,
            // filling the 13-column row.
            temp1Table.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段："+globalCache.strDwgcMC,1,6));
            // A blank cell fills the 7 columns; the page numbers are drawn by the table event.
            temp1Table.AddCell(pdfGenerate.CreateCell2_NoBorder("", 1, 7));
            pdfGenerate.SetFont("宋体", 10f, 1);
            //-------
            temp1Table.AddCell(pdfGenerate.CreateCell2("序号", 2, 1));
            temp1Table.AddCell(pdfGenerate.CreateCell2("项目编码", 2, 1));
            temp1Table.AddCell(pdfGenerate.CreateCell2("项目名称", 2, 1));
            temp1Table.AddCell(pdfGenerate.CreateCell2("计量单位", 2, 1));
            temp1Table.AddCell(pdfGenerate.CreateCell2("工程量", 2, 1));
            temp1Table.AddCell(pdfGenerate.CreateCell2("综合单价（元）", 1, 7));
            temp1Table.AddCell(pdfGenerate.CreateCell2("合价（元）", 2, 1));
            temp1Table.AddCell(pdfGenerate.CreateCell2("人工费"));
            temp1Table.AddCell(pdfGenerate.CreateCell2("材料费"));
            temp1Table.AddCell(pdfGenerate.CreateCell2("机械费"));
            temp1Table.AddCell(pdfGenerate.CreateCell2("管理费"));
            temp1Table.AddCell(pdfGenerate.CreateCell2("利润"));
            temp1Table.AddCell(pdfGenerate.CreateCell2("优质工程增加费"));
            temp1Table.AddCell(pdfGenerate.CreateCell2("其中  暂估价"));

            // Must be added first: this becomes header row 0.
            pdfGenerate.AddToCell2_NoBorder(temp1Table, 1, 13);
            // Footer row 1. The label spans 12 columns and the empty 13th cell sits under 合价,
            // where the page subtotal belongs.
            pdfGenerate.AddToCell2("本页合计", 1, 12);
            pdfGenerate.AddToCell2("");
            return table;
        }

        
        /// <summary>
        /// Writes the whole report section. Items are taken from the children of /root/编制说明/CXMX. A
        /// child named 项目 is a group whose own children are items. Any other child is an item
        /// itself.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //建立节点
            iTextSharp.text.Section chapt = pdfGenerate.CreateSection("分单项工程量清单综合单价分析表", 1, globalCache.chap);
            //前几行表头
            iTextSharp.text.pdf.PdfPTable table = ZBC_WriteHeadTable(pdfGenerate, globalCache);
           
            //得到项目的根节点
            XmlNode CXMXNode = globalCache.doc_temp.SelectSingleNode("/root/编制说明/CXMX");
            //序号
            decimal ZHHJ = 0;
            // Sequence number, given only to item rows. It counts items across all groups and is
            // not reset per group.
            int xh = 1;
            //表格内容

            pdfGenerate.SetFont("宋体", 9f);
            // If the CXMX path is missing, CXMXNode is null and this line throws.
            foreach (XmlNode node in CXMXNode.ChildNodes)
            {
                // The cast needs every child to be an element. A comment or text node here throws
                // InvalidCastException.
                XmlElement dataNode = (XmlElement)node;
                // Reset for each CXMX child. Each row reads all of its values again before
                // printing them, so no value carries over from one row to the next.
                decimal GF_RGF = 0, GF_CLF = 0, GF_JXF = 0, GF_GLF = 0, GF_LR = 0, GF_ZGF = 0, GF_GCL = 0, GF_QTF = 0, ZHJ = 0;

                // Both branches print the same 13 cells. They differ only in whether the item is
                // this node or each of its children.
                if (node.LocalName == "项目")
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        XmlElement dataNode2 = (XmlElement)node2;
                        // GetAttribute returns "" for a missing attribute, so both missing and
                        // empty attributes become 0. A non-numeric value makes Convert.ToDecimal
                        // throw a FormatException, parsed under the current culture.
                        GF_RGF = Convert.ToDecimal(dataNode2.GetAttribute("GF_RGF") == "" ? "0" : dataNode2.GetAttribute("GF_RGF"));
                        GF_CLF = Convert.ToDecimal(dataNode2.GetAttribute("GF_CLF") == "" ? "0" : dataNode2.GetAttribute("GF_CLF"));
                        GF_JXF = Convert.ToDecimal(dataNode2.GetAttribute("GF_JXF") == "" ? "0" : dataNode2.GetAttribute("GF_JXF"));
                        GF_GLF = Convert.ToDecimal(dataNode2.GetAttribute("GF_GLF") == "" ? "0" : dataNode2.GetAttribute("GF_GLF"));
                        GF_LR = Convert.ToDecimal(dataNode2.GetAttribute("GF_LR") == "" ? "0" : dataNode2.GetAttribute("GF_LR"));
                        // The ZGF attribute fills the 优质工程增加费 column.
                        GF_ZGF = Convert.ToDecimal(dataNode2.GetAttribute("ZGF") == "" ? "0" : dataNode2.GetAttribute("ZGF"));
                        // The 工程量 column is filled from the GF_ZGF_GLF attribute, not from an
                        // attribute of its own.
                        GF_GCL = Convert.ToDecimal(dataNode2.GetAttribute("GF_ZGF_GLF") == "" ? "0" : dataNode2.GetAttribute("GF_ZGF_GLF"));
                        GF_QTF = Convert.ToDecimal(dataNode2.GetAttribute("GF_QTF") == "" ? "0" : dataNode2.GetAttribute("GF_QTF"));
                        ZHJ = Convert.ToDecimal(dataNode2.GetAttribute("ZHJ") == "" ? "0" : dataNode2.GetAttribute("ZHJ"));
                        // Only item rows add to the grand total, and their ZYS sub-rows do not.
                        // For example, an item with ZHJ 100 and sub-rows of 60 and 40 adds 100,
                        // not 200.
                        ZHHJ += ZHJ;

                        // Each row adds exactly 13 cells, in column order. Adding more or fewer
                        // would shift every later cell into the wrong column.
                        pdfGenerate.AddToCell2((xh).ToString());
                        pdfGenerate.AddToCell2(dataNode2.GetAttribute("BH"));
                        pdfGenerate.AddToCell2_Left(dataNode2.GetAttribute("MC"), 1, 1);
                        pdfGenerate.AddToCell2(dataNode2.GetAttribute("DW"));
                        // Quantities are rounded to 3 places and money to 2. decimal Math.Round
                        // rounds half to even, so 2.345 becomes 2.34. It never adds a scale, so
                        // 1.5 prints as 1.5, not 1.50.
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_GCL, 3).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_RGF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_CLF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_JXF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_GLF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_LR, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_ZGF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_QTF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(ZHJ, 2).ToString(), 1, 1);

                        // Every item must have a ZYS child, which may be empty. Without one,
                        // SelectSingleNode returns null and this throws.
                        foreach (XmlNode node3 in node2.SelectSingleNode("./ZYS").ChildNodes)
                        {
                            XmlElement dataNode3 = (XmlElement)node3;
                            GF_RGF = Convert.ToDecimal(dataNode3.GetAttribute("GF_RGF") == "" ? "0" : dataNode3.GetAttribute("GF_RGF"));
                            GF_CLF = Convert.ToDecimal(dataNode3.GetAttribute("GF_CLF") == "" ? "0" : dataNode3.GetAttribute("GF_CLF"));
                            GF_JXF = Convert.ToDecimal(dataNode3.GetAttribute("GF_JXF") == "" ? "0" : dataNode3.GetAttribute("GF_JXF"));
                            GF_GLF = Convert.ToDecimal(dataNode3.GetAttribute("GF_GLF") == "" ? "0" : dataNode3.GetAttribute("GF_GLF"));
                            GF_LR = Convert.ToDecimal(dataNode3.GetAttribute("GF_LR") == "" ? "0" : dataNode3.GetAttribute("GF_LR"));
                            GF_ZGF = Convert.ToDecimal(dataNode3.GetAttribute("ZGF") == "" ? "0" : dataNode3.GetAttribute("ZGF"));
                            GF_GCL = Convert.ToDecimal(dataNode3.GetAttribute("GF_ZGF_GLF") == "" ? "0" : dataNode3.GetAttribute("GF_ZGF_GLF"));
                            GF_QTF = Convert.ToDecimal(dataNode3.GetAttribute("GF_QTF") == "" ? "0" : dataNode3.GetAttribute("GF_QTF"));
                            ZHJ = Convert.ToDecimal(dataNode3.GetAttribute("ZHJ") == "" ? "0" : dataNode3.GetAttribute("ZHJ"));

                            // A blank sequence cell marks a sub-row. getCellValue_X_Xj returns 0
                            // for rows with an empty first cell, so page subtotals skip sub-rows
                            // in the same way the grand total does.
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(dataNode3.GetAttribute("BH"));
                            pdfGenerate.AddToCell2_Left(dataNode3.GetAttribute("MC"), 1, 1);
                            pdfGenerate.AddToCell2(dataNode3.GetAttribute("DW"));
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_GCL, 3).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_RGF, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_CLF, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_JXF, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_GLF, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_LR, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_ZGF, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(GF_QTF, 2).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(Math.Round(ZHJ, 2).ToString(), 1, 1);
                        }

                        // Counts one item after its ZYS sub-rows have been written.
                        xh++;
                    }
                }
                else
                {
                    // Same reading and printing as an item inside a 项目 group, applied to this node
                    // directly.
                    GF_RGF = Convert.ToDecimal(dataNode.GetAttribute("GF_RGF") == "" ? "0" : dataNode.GetAttribute("GF_RGF"));
                    GF_CLF = Convert.ToDecimal(dataNode.GetAttribute("GF_CLF") == "" ? "0" : dataNode.GetAttribute("GF_CLF"));
                    GF_JXF = Convert.ToDecimal(dataNode.GetAttribute("GF_JXF") == "" ? "0" : dataNode.GetAttribute("GF_JXF"));
                    GF_GLF = Convert.ToDecimal(dataNode.GetAttribute("GF_GLF") == "" ? "0" : dataNode.GetAttribute("GF_GLF"));
                    GF_LR = Convert.ToDecimal(dataNode.GetAttribute("GF_LR") == "" ? "0" : dataNode.GetAttribute("GF_LR"));
                    GF_ZGF = Convert.ToDecimal(dataNode.GetAttribute("ZGF") == "" ? "0" : dataNode.GetAttribute("ZGF"));
                    GF_GCL = Convert.ToDecimal(dataNode.GetAttribute("GF_ZGF_GLF") == "" ? "0" : dataNode.GetAttribute("GF_ZGF_GLF"));
                    GF_QTF = Convert.ToDecimal(dataNode.GetAttribute("GF_QTF") == "" ? "0" : dataNode.GetAttribute("GF_QTF"));
                    ZHJ = Convert.ToDecimal(dataNode.GetAttribute("ZHJ") == "" ? "0" : dataNode.GetAttribute("ZHJ"));
                    // Only this item row's ZHJ adds to the grand total.
                    ZHHJ += ZHJ;

                    // Sequence number for a standalone item.
                    pdfGenerate.AddToCell2((xh).ToString());
                    pdfGenerate.AddToCell2(dataNode.GetAttribute("BH"));
                    pdfGenerate.AddToCell2_Left(dataNode.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2(dataNode.GetAttribute("DW"));
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_GCL, 3).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_RGF, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_CLF, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_JXF, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_GLF, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_LR, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_ZGF, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(GF_QTF, 2).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(ZHJ, 2).ToString(), 1, 1);

                    // A standalone item also needs a ZYS child.
                    foreach (XmlNode node3 in node.SelectSingleNode("./ZYS").ChildNodes)
                    {
                        XmlElement dataNode3 = (XmlElement)node3;
                        GF_RGF = Convert.ToDecimal(dataNode3.GetAttribute("GF_RGF") == "" ? "0" : dataNode3.GetAttribute("GF_RGF"));
                        GF_CLF = Convert.ToDecimal(dataNode3.GetAttribute("GF_CLF") == "" ? "0" : dataNode3.GetAttribute("GF_CLF"));
                        GF_JXF = Convert.ToDecimal(dataNode3.GetAttribute("GF_JXF") == "" ? "0" : dataNode3.GetAttribute("GF_JXF"));
                        GF_GLF = Convert.ToDecimal(dataNode3.GetAttribute("GF_GLF") == "" ? "0" : dataNode3.GetAttribute("GF_GLF"));
                        GF_LR = Convert.ToDecimal(dataNode3.GetAttribute("GF_LR") == "" ? "0" : dataNode3.GetAttribute("GF_LR"));
                        GF_ZGF = Convert.ToDecimal(dataNode3.GetAttribute("ZGF") == "" ? "0" : dataNode3.GetAttribute("ZGF"));
                        GF_GCL = Convert.ToDecimal(dataNode3.GetAttribute("GF_ZGF_GLF") == "" ? "0" : dataNode3.GetAttribute("GF_ZGF_GLF"));
                        GF_QTF = Convert.ToDecimal(dataNode3.GetAttribute("GF_QTF") == "" ? "0" : dataNode3.GetAttribute("GF_QTF"));
                        ZHJ = Convert.ToDecimal(dataNode3.GetAttribute("ZHJ") == "" ? "0" : dataNode3.GetAttribute("ZHJ"));

                        // Sub-rows get no sequence number and are left out of both totals.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(dataNode3.GetAttribute("BH"));
                        pdfGenerate.AddToCell2_Left(dataNode3.GetAttribute("MC"), 1, 1);
                        pdfGenerate.AddToCell2(dataNode3.GetAttribute("DW"));
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_GCL, 3).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_RGF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_CLF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_JXF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_GLF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_LR, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_ZGF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(GF_QTF, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(ZHJ, 2).ToString(), 1, 1);
                    }

                    // One number per standalone item.
                    xh++;
                }
            }

            pdfGenerate.SetFont("宋体", 10f, 1);
            // Ends the body with the same 本页合计 row as the footer. Because SkipLastFooter hides the
            // real footer on the last page, this row shows that page's subtotal instead.
            pdfGenerate.AddToCell2("本页合计", 1, 12);
            pdfGenerate.AddToCell2("");
            // Grand total row. It shows ZHHJ, the sum of item rows only, rounded to 2 places.
            pdfGenerate.AddToCell2("合 计", 1, 12);
            pdfGenerate.AddToCell2_Right(Math.Round(ZHHJ, 2).ToString(), 1, 1);
            pdfGenerate.AddEmptyRowToFill(2);
            //最终添加入方案文档
            pdfGenerate.AddInSection(table, chapt);
            pdfGenerate.NewSectionPage(chapt);
        }
        //对X列进行特殊处理
        static double getCellValue_X_Xj(PDFGenerate o, iTextSharp.text.pdf.PdfPRow pdfPRow, int cellindex)
        {
            string first = o.GetCellValue(pdfPRow, 0);
            if (string.IsNullOrEmpty(first)) return 0;
            string valueStr = o.GetCellValue(pdfPRow, cellindex);
            double v = 0;
            if (double.TryParse(valueStr, out v))
                return v; 
            else
                return 0;
        }
    }
}
