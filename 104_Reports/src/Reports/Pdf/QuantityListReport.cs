/*
 * Builds one section of a PDF report: a heading, a labelled name line and an 18-column table in
 * which selected Item nodes from globalCache.doc_temp each become a row, followed by rows for the
 * contract entries linked to them. WriteGclqd1 is the entry point. It calls createTableGhfyHZ for
 * the header, then CollectItems to gather the nodes to print depth first, and then writes every
 * row cell by cell through pdfGenerate. Each row path emits 18 cells, matching the table's 18
 * columns. One counter numbers item rows and contract rows in a single running sequence.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog2;
using System.Windows.Forms;
using StringResources;

namespace Reports.Pdf
{
    /// <summary>
    /// Holds only static helpers and no state of its own; everything arrives through the
    /// PDFGenerate and GlobalCache arguments.
    /// </summary>
    public class QuantityListReport
    {
        /// <summary>
        /// Sets a bold size-10 font and creates the 18-column table with one header row. Part of
        /// the header is built as nested tables, each placed in one spanning cell. The table is
        /// returned to WriteGclqd1 for filling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable createTableGhfyHZ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 10, Font.BOLD);
            // These are relative widths, one entry per column. The first column is half as wide as
            // most, and the third is twice as wide.
            float[] widths = new float[] { 1f, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(18, widths);
            // iTextSharp repeats the first row at the top of every page the table breaks onto.
            table.HeaderRows = 1;
            //表头行：第1行
            PdfPCell newCell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("单位");
            widths = new float[] { 2, 2, 2 };
            PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            subTable = pdfGenerate.CreatePDFTable(widths);
            // In this three-column nested table, the first cell spans the whole width as a title
            // line, and the next three cells fill the row below it.
            subTable.AddCell(pdfGenerate.CreateCell2("预计工程量", 1, 3));	// colspan = "3"
            subTable.AddCell(pdfGenerate.CreateCell2("工程完成情况"));
            subTable.AddCell(pdfGenerate.CreateCell2("后续支付"));
            subTable.AddCell(pdfGenerate.CreateCell2("后续支付情况"));
            pdfGenerate.AddToCell2(subTable, 1, 3);
            widths = new float[] { 2, 2, 2, 2, 2, 2 };
            subTable = pdfGenerate.CreatePDFTable(widths);
            // In this six-column nested table, a full-width title comes first. Below it, a
            // four-column cell sits beside two cells that each reach down two rows, and four cells
            // fill the space under the four-column cell. The result is a two-level heading inside
            // a single cell.
            subTable.AddCell(pdfGenerate.CreateCell2("合价", 1, 6));	// colspan = "6"
            subTable.AddCell(pdfGenerate.CreateCell2("工程完成情况", 1, 4));	// colspan = "4"
            subTable.AddCell(pdfGenerate.CreateCell2("后续支付情况", 2, 1));	// rowspan = "2"
            subTable.AddCell(pdfGenerate.CreateCell2("累计已付", 2, 1));		// rowspan = "2"
            subTable.AddCell(pdfGenerate.CreateCell2("工程数量"));
            subTable.AddCell(pdfGenerate.CreateCell2("单价"));
            subTable.AddCell(pdfGenerate.CreateCell2("本期支付"));
            subTable.AddCell(pdfGenerate.CreateCell2("累计支付"));
            pdfGenerate.AddToCell2(subTable, 1, 6);			// colspan = "6"

            //表头行：第2行  
            pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17494));
            // These second-level header cells take their text from StringTable.kq4RYwmW3S by
            // index.
            pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(159622));
            pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(3666));
            pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(159630));
            pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(3676));
            pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(6120));

            return table;
        }

        /// <summary>
        /// Writes the whole section: the heading and name line, the header table, then the item
        /// rows and their contract rows. globalCache must already hold doc_temp, chap and
        /// strDwgcMC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The same text serves as the section title and as its visible 16-point bold
            // paragraph.
            Section section = pdfGenerate.CreateSection("6、已完工程量支付申请报表", 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "6、已完工程量支付申请报表"), section);
            pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 12, Font.BOLD);
            // A bold label and the regular-weight value of globalCache.strDwgcMC are joined into
            // one line.
            Phrase ph = pdfGenerate.CreatePhrase("标段(项目)名称：");
            pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 12);
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), section);
            PdfPTable table = createTableGhfyHZ(pdfGenerate, globalCache);

            // The font drops to size 9 before any data row is written.
            pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 9);
            // lists receives the nodes chosen by CollectItems, in the order they will be printed.
            // count1 starts at 1 and is shared by item rows and contract rows.
            ArrayList lists = new ArrayList();
            int count1 = 1;
            //对标题越级进行处理
            XmlNodeList nodeList0 = globalCache.doc_temp.SelectNodes("JE/Item");
            // Only the direct Item children of JE are scanned here, and only those whose IsLeaf
            // equals StringTable entry 696 are walked. CollectItems then descends into their
            // nested Item elements.
            for (int i = 0; i < nodeList0.Count; i++)
            {

                XmlNode node0 = nodeList0[i];
                XmlElement e0 = (XmlElement)node0;
                if (e0.GetAttribute("IsLeaf") == StringTable.kq4RYwmW3S(696))
                {
                    CollectItems(pdfGenerate, globalCache, lists, node0);
                }
            }
            // Rows follow the order CollectItems produced, so descendants print before their
            // ancestor.
            foreach (XmlNode tempNode in lists)
            {


                XmlElement e = (XmlElement)tempNode;
                // A node whose attribute (entry 160026) differs from entry 15466 is skipped
                // entirely and uses no serial number.
                if (e.GetAttribute(StringTable.kq4RYwmW3S(160026)) == StringTable.kq4RYwmW3S(15466))
                {
                    pdfGenerate.AddToCell2((count1++).ToString());
                    // IDs starting with WCC get the parent's ID in front, so parent P1 with WCC02
                    // prints as P1WCC02. The parent must carry an ID attribute, because
                    // Attributes["ID"] is read without a check.
                    if (e.GetAttribute("ID").StartsWith("WCC"))
                        pdfGenerate.AddToCell2(tempNode.ParentNode.Attributes["ID"].Value + e.GetAttribute("ID"));
                    else
                        pdfGenerate.AddToCell2(e.GetAttribute("ID"));
                    pdfGenerate.AddToCell2_Left(e.GetAttribute("Name"), 1, 1);
                    // The 18 cells are: serial, ID, name, two blanks, ZHBJ, three blanks, the two
                    // quantities, their sum, and six more amount columns.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("ZHBJ")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("ClGCLExcutedNrBZ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("ClGCLExcutedNr")), 1, 1);
                    // Empty attributes count as 0 so that Convert.ToDecimal receives a number. For
                    // example, 12.345 plus an empty value gives 12.345, which rounds away from
                    // zero to 12.35.
                    decimal decLjgcl = Convert.ToDecimal(e.GetAttribute("ClGCLExcutedNrBZ") == "" ? "0" : e.GetAttribute("ClGCLExcutedNrBZ")) + Convert.ToDecimal(e.GetAttribute("ClGCLExcutedNr") == "" ? "0" : e.GetAttribute("ClGCLExcutedNr"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decLjgcl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("ljclzfje")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("ljclzf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringTable.kq4RYwmW3S(6678))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringTable.kq4RYwmW3S(17656))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringTable.kq4RYwmW3S(6688))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringTable.kq4RYwmW3S(6314))), 1, 1);
                    //判断是否已录入
                    XmlNode contract = tempNode.SelectSingleNode("Gczlb");
                    #region 添加合同内容
                    // Without a Gczlb child, the item row stands alone. With one, each of its
                    // child elements may add contract rows beneath it.
                    if (contract != null)
                    {
                        // The foreach casts every child to XmlElement, so Gczlb is expected to
                        // hold elements only.
                        foreach (XmlElement ele in contract.ChildNodes)
                        {
                            // Each entry is compared by ContractTreeCode with every child of the
                            // shared JE/Gczlb list. Every match adds a row, so a code listed twice
                            // there prints twice, and a code with no match prints nothing.
                            XmlNode leaf = globalCache.ReadNode_Temp("JE/Gczlb");
                            foreach (XmlElement ele1 in leaf.ChildNodes)
                            {
                                if (ele.GetAttribute("ContractTreeCode") == ele1.GetAttribute("ContractTreeCode"))
                                {
                                    //判断合同条目是否为细目
                                    if (ele1.GetAttribute(StringTable.kq4RYwmW3S(21528)) == StringTable.kq4RYwmW3S(696))
                                    {
                                        pdfGenerate.AddToCell2((count1++).ToString());
                                        pdfGenerate.AddToCell2(ele1.GetAttribute("Code"));
                                        pdfGenerate.AddToCell2_Left(ele1.GetAttribute("Name"), 1, 1);                                                                              //名称
                                        // This row fills serial, code, name, quantity, unit and
                                        // price, then twelve blanks to reach 18 cells.
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("ConstrSchQuantity")), 1, 1);			//设计数量
                                        pdfGenerate.AddToCell2_Right(ele1.GetAttribute("Unit"), 1, 1);						//单位
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("BidPrice")), 1, 1);			//单价
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else if (ele1.GetAttribute(StringTable.kq4RYwmW3S(21528)) == StringTable.kq4RYwmW3S(4718) && ele1.SelectNodes(StringTable.kq4RYwmW3S(24138)).Count == 0)
                                    {
                                        pdfGenerate.AddToCell2((count1++).ToString());
                                        pdfGenerate.AddToCell2(ele1.GetAttribute("Code"));
                                        pdfGenerate.AddToCell2_Left(ele1.GetAttribute("Name"), 1, 1);
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        // This uses the same comparison value (entry 15466) as the
                                        // item filter. On a match, the row shows quantity, a unit
                                        // value, a per-unit figure and the amount. Otherwise it
                                        // shows only the amount, in two cells.
                                        if (ele.GetAttribute(StringTable.kq4RYwmW3S(160052)) == StringTable.kq4RYwmW3S(15466))
                                        {
                                            decimal decQuantity = Convert.ToDecimal(ele.GetAttribute("ConstrSchQuantity") == "" ? "0" : ele.GetAttribute("ConstrSchQuantity"));
                                            decimal decPrice = Convert.ToDecimal(ele.GetAttribute("BidPrice") == "" ? "0" : ele.GetAttribute("BidPrice"));
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("ConstrSchQuantity")), 1, 1);
                                            pdfGenerate.AddToCell2(ele1.GetAttribute(StringTable.kq4RYwmW3S(900)));
                                            // A zero or empty quantity leaves the cell blank
                                            // instead of dividing by zero.
                                            if (decQuantity == decimal.Zero)
                                            {
                                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                            }
                                            else
                                            {
                                                // The per-unit figure is BidPrice divided by
                                                // quantity, rounded to two places away from zero.
                                                // For example, 1000 over 3 gives 333.33.
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decPrice / decQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                            // BidPrice fills two cells of this six-cell block,
                                            // with a blank between them; an empty value prints as
                                            // 0.
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("BidPrice") == "" ? "0" : ele.GetAttribute("BidPrice")), 1, 1);
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("BidPrice") == "" ? "0" : ele.GetAttribute("BidPrice")), 1, 1);
                                        }
                                        else
                                        {
                                            decimal decQuantityB = Convert.ToDecimal(ele.GetAttribute("ConstrSchQuantity") == "" ? "0" : ele.GetAttribute("ConstrSchQuantity"));
                                            decimal decPriceB = Convert.ToDecimal(ele.GetAttribute("BidPrice") == "" ? "0" : ele.GetAttribute("BidPrice"));
                                            pdfGenerate.AddToCell2_Right("", 1, 1);
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right("", 1, 1);
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("BidPrice") == "" ? "0" : ele.GetAttribute("BidPrice")), 1, 1);
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("BidPrice") == "" ? "0" : ele.GetAttribute("BidPrice")), 1, 1);
                                        }
                                        // Six trailing blanks bring the row to 18 cells in either
                                        // branch.
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else if (ele1.GetAttribute(StringTable.kq4RYwmW3S(21528)) == StringTable.kq4RYwmW3S(4826))
                                    {
                                        pdfGenerate.AddToCell2((count1++).ToString());
                                        pdfGenerate.AddToCell2(ele1.GetAttribute("Code"));
                                        pdfGenerate.AddToCell2_Left(ele1.GetAttribute("Name"), 1, 1);
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("BidPrice")), 1, 1);
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }


            // The table is added to the section only after every row is written, and the section
            // then moves to a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Collects nodes in post-order: nested Item elements go first, then the node itself. The
        /// node is added if it has no child nodes at all or has a Gczlb child. For example, item A
        /// holding leaf B and a Gczlb gives [B, A]; without the Gczlb, only B is listed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CollectItems(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode node)
        {
            foreach (XmlNode node0 in node.SelectNodes("Item"))
            {
                CollectItems(pdfGenerate, globalCache, list, node0);
            }
            // ChildNodes counts every node type, so an Item with only text content is not treated
            // as childless.
            if (node.ChildNodes.Count == 0 || node.SelectNodes("Gczlb").Count != 0)
                list.Add(node);
        }
    }
}
