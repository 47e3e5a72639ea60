/*
 * Builds a unit price analysis section as one 18-column table. Each selected bill item gets a
 * summary row of its cost breakdown, followed by one row for each labor, material or machinery
 * resource it consumes. GetNodeFormByNode walks every QdBt block with Lb "1" and gathers candidate
 * item nodes into one list. WriteGclqd then writes rows only for the items with Djfx "true",
 * resolving each consumption entry against the Dwgcxx/Rcjhz list by RcjId. Cells are added one
 * after another through pdfGenerate, so every row must supply exactly 18. The table is added to
 * the section after all rows are written.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.BLL;
using System.Collections;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace ElvaLio.BillReports
{
    class UnitPriceAnalysisWriter
    {
        /// <summary>
        /// 设置子目表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            #region 设置表头
            //设置字体
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            //创建表格
            float[] fwidths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // Data columns by index: 0 number, 1 code, 2 name, 3–5 labor (days, rate, amount), 6–9
            // main material (quantity, unit, price, cost), 10 auxiliary material, 11 material
            // amount, 12 machinery, 13 other, 14 management, 15 tax, 16 profit, 17 composite unit
            // price. Every row below is counted against this layout.
            PdfPTable datatable = pdfGenerate.CreatePDFTable(18, fwidths);
            datatable.HeaderRows = 1;
            //创建表头
            PdfPCell cell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("子目名称");
            fwidths = new float[] { 2f, 2f, 2f };
            PdfPTable headtb = pdfGenerate.CreatePDFTable(fwidths);
            //人工部分 (子表)
            headtb = pdfGenerate.CreatePDFTable(fwidths);
            // Counting cells shows that the CreateCell2 spans here are rows then columns: "人工费"
            // covers one row and three columns, above three sub-headings.
            headtb.AddCell(pdfGenerate.CreateCell2("人工费", 1, 3));
            headtb.AddCell(pdfGenerate.CreateCell2("\n\n工日\n\n"));
            headtb.AddCell(pdfGenerate.CreateCell2("\n\n单价\n\n"));
            headtb.AddCell(pdfGenerate.CreateCell2("\n\n金额\n\n"));
            pdfGenerate.AddToCell2(headtb, 1, 3);

            //材料部分 (子表)
            fwidths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            headtb = pdfGenerate.CreatePDFTable(fwidths);
            // The material block is the title across six columns; then 主材 over four columns,
            // beside 辅材费 and 金额, each two rows tall; then four main-material sub-headings that
            // fill the row under 主材.
            headtb.AddCell(pdfGenerate.CreateCell2("材料费", 1, 6));
            headtb.AddCell(pdfGenerate.CreateCell2("主材", 1, 4));
            headtb.AddCell(pdfGenerate.CreateCell2("辅材费", 2, 1));
            headtb.AddCell(pdfGenerate.CreateCell2("金额", 2, 1));
            headtb.AddCell(pdfGenerate.CreateCell2("主材耗量"));
            headtb.AddCell(pdfGenerate.CreateCell2("单位"));
            headtb.AddCell(pdfGenerate.CreateCell2("单价"));
            headtb.AddCell(pdfGenerate.CreateCell2("主材费"));
            pdfGenerate.AddToCell2(headtb, 1, 6);
            //继续添加
            pdfGenerate.AddToCell2("机械使用费");
            pdfGenerate.AddToCell2("其他");
            pdfGenerate.AddToCell2("管理费");
            pdfGenerate.AddToCell2("税费");
            pdfGenerate.AddToCell2("利润");
            pdfGenerate.AddToCell2("综合单价");
            return datatable;
            #endregion

        }
        /// <summary>
        /// 工程量清单综合单价分析表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteGclqd(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 工程量清单综合单价分析表
            Section subSection = pdfGenerate.CreateSection("工程量清单单价分析表", 1, globalCache.chap);
            //添加标题部分的内容
            pdfGenerate.SetFont("宋体", 16, Font.BOLD);
            //标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单单价分析表"), subSection);
            pdfGenerate.SetFont("宋体", 12f, Font.BOLD);
            //名称
            iTextSharp.text.Phrase forPhrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("宋体", 12f);
            iTextSharp.text.Chunk speChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(forPhrase, speChunk), subSection);


            PdfPTable tbheader = TableHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 9f);
            ArrayList qdrcjlst = new ArrayList();
            // This counter is shared by item rows and resource rows, so the numbering runs on
            // across both kinds of row.
            int xh = 1;
            // Every QdBt block with Lb "1" is scanned, as in the item list.
            XmlNodeList allbtlst = globalCache.doc_temp.SelectNodes("Dwgcxx/QdXm/QdBt");
            for (int j = 0; j < allbtlst.Count; j++)
            {
                XmlNode AllBt = allbtlst[j];
                XmlElement xml_AllBT = (XmlElement)AllBt;
                if (xml_AllBT.GetAttribute("Lb") == "1")
                {
                    // Candidates from every block go into one list in walk order, and that list
                    // drives the writing loop below.
                    GetNodeFormByNode(pdfGenerate, globalCache, qdrcjlst, AllBt);
                }
            }
            foreach (XmlNode rcjitem in qdrcjlst)
            {
                XmlElement rcjele = (XmlElement)rcjitem;
                // Items without Djfx "true" were collected but get no rows.
                if (rcjele.GetAttribute("Djfx") == "true")
                {
                    #region 大节内容
                    pdfGenerate.AddToCell2(xh++.ToString());
                    // A code starting with "-" is printed after the parent element's Qdbm, so
                    // parent "040101" and own "-1" print as "040101-1".
                    if (rcjele.GetAttribute("Qdbm").StartsWith("-"))
                        pdfGenerate.AddToCell2(rcjele.ParentNode.Attributes["Qdbm"].Value + rcjele.GetAttribute("Qdbm"));
                    else
                        pdfGenerate.AddToCell2(rcjele.GetAttribute("Qdbm"));
                    pdfGenerate.AddToCell2_Left(rcjele.GetAttribute("Name"), 1, 1);
                    // On the item row the labor days and rate stay empty; only the labor amount
                    // Rgf is shown, in column 5.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Rgf")), 1, 1);
                    //人工费部分（子表）
                    //开始
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Columns 6–8 stay empty; Zcf goes under main-material cost (9) and Fcf under
                    // auxiliary material (10).
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Zcf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Fcf")), 1, 1);
                    // The material amount is computed, not read. An empty attribute counts as 0,
                    // and Math.Round rounds to even by default, so Zcf "12.345" with an empty Fcf
                    // gives 12.34.
                    decimal zchj = System.Convert.ToDecimal(rcjele.GetAttribute("Zcf") == "" ? "0" : rcjele.GetAttribute("Zcf")) + System.Convert.ToDecimal(rcjele.GetAttribute("Fcf") == "" ? "0" : rcjele.GetAttribute("Fcf"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zchj, 2).ToString()), 1, 1);
                    //材料费部分 （子表）
                    //结束
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Jxf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Qtgcf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Glf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Sj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Lr")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjele.GetAttribute("Zhdj")), 1, 1);
                    #endregion

                    #region 人材机
                    // An item without a Qdxrcjhl child gets only its summary row.
                    XmlNode node_Dzxmrcjhz = rcjitem.SelectSingleNode("Qdxrcjhl");
                    if (node_Dzxmrcjhz != null)
                    {
                        foreach (XmlElement RcjMx in node_Dzxmrcjhz.ChildNodes)
                        {
                            // Each consumption entry is compared with every child of Rcjhz. Each
                            // resource whose RcjId matches and whose Rcjlb is handled below yields
                            // a row; an entry with no match yields nothing.
                            XmlNode RcjNode = globalCache.ReadNode_Temp("Dwgcxx/Rcjhz");
                            foreach (XmlElement rChildNode in RcjNode.ChildNodes)
                            {
                                if (RcjMx.GetAttribute("RcjId") == rChildNode.GetAttribute("RcjId"))
                                {
                                    // Rcjlb "1" marks labor. The entry's quantity Rcjhl goes in
                                    // column 3, the resource's rate Dj in 4 and the entry's amount
                                    // Rcjhj in 5, then twelve blanks reach column 17.
                                    if (rChildNode.GetAttribute("Rcjlb") == "1")
                                    {
                                        pdfGenerate.AddToCell2((xh++).ToString());
                                        pdfGenerate.AddToCell2(rChildNode.GetAttribute("RcjBm"));
                                        pdfGenerate.AddToCell2_Left(rChildNode.GetAttribute("Name"), 1, 1);
                                        // An empty Rcjhl becomes 0 before formatting, so the cell
                                        // shows a formatted zero rather than nothing.
                                        decimal dec_Rcjhl = System.Convert.ToDecimal(RcjMx.GetAttribute("Rcjhl") == "" ? "0" : RcjMx.GetAttribute("Rcjhl"));
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dec_Rcjhl.ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rChildNode.GetAttribute("Dj")), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RcjMx.GetAttribute("Rcjhj")), 1, 1);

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
                                    else if (rChildNode.GetAttribute("Rcjlb") == "2" && rChildNode.SelectNodes("PbZc/PbZcMx").Count == 0)
                                    {
                                        pdfGenerate.AddToCell2((xh++).ToString());
                                        pdfGenerate.AddToCell2(rChildNode.GetAttribute("RcjBm"));
                                        pdfGenerate.AddToCell2_Left(rChildNode.GetAttribute("Name"), 1, 1);
                                        // These three blanks skip the labor columns 3–5.
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");

                                        // Zcbz "true" fills the main-material columns: quantity,
                                        // unit, price, and Rcjhj as the main-material cost. The
                                        // auxiliary column is left blank, and Rcjhj appears again
                                        // as the material amount.
                                        if (RcjMx.GetAttribute("Zcbz") == "true")
                                        {
                                            decimal dec_Rcjhl = System.Convert.ToDecimal(RcjMx.GetAttribute("Rcjhl") == "" ? "0" : RcjMx.GetAttribute("Rcjhl"));
                                            decimal dec_Rcjhj = System.Convert.ToDecimal(RcjMx.GetAttribute("Rcjhj") == "" ? "0" : RcjMx.GetAttribute("Rcjhj"));

                                            //材料部分（子表）
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dec_Rcjhl.ToString()), 1, 1);
                                            pdfGenerate.AddToCell2(rChildNode.GetAttribute("Dw"));
                                            // Dj is placed as stored, without passing through
                                            // ConvertJE as the other amounts do.
                                            pdfGenerate.AddToCell2_Right(rChildNode.GetAttribute("Dj"), 1, 1);
                                            // An empty Rcjhj is turned into "0" before ConvertJE
                                            // in this branch and the next.
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RcjMx.GetAttribute("Rcjhj") == "" ? "0" : RcjMx.GetAttribute("Rcjhj")), 1, 1);
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RcjMx.GetAttribute("Rcjhj") == "" ? "0" : RcjMx.GetAttribute("Rcjhj")), 1, 1);
                                        }
                                        else
                                        {
                                            decimal dec_Rcjhl = System.Convert.ToDecimal(RcjMx.GetAttribute("Rcjhl") == "" ? "0" : RcjMx.GetAttribute("Rcjhl"));
                                            decimal dec_Rcjhj = System.Convert.ToDecimal(RcjMx.GetAttribute("Rcjhj") == "" ? "0" : RcjMx.GetAttribute("Rcjhj"));

                                            //材料部分（子表）
                                            pdfGenerate.AddToCell2_Right("", 1, 1);
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right("", 1, 1);
                                            pdfGenerate.AddToCell2("");
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RcjMx.GetAttribute("Rcjhj") == "" ? "0" : RcjMx.GetAttribute("Rcjhj")), 1, 1);
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RcjMx.GetAttribute("Rcjhj") == "" ? "0" : RcjMx.GetAttribute("Rcjhj")), 1, 1);
                                        }


                                        // Six blanks fill columns 12–17 for both material
                                        // variants.
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else if (rChildNode.GetAttribute("Rcjlb") == "3")
                                    {
                                        // Rcjlb "3" marks machinery. Nine blanks cover columns
                                        // 3–11, Rcjhj goes in column 12, and five blanks reach
                                        // column 17.
                                        pdfGenerate.AddToCell2((xh++).ToString());
                                        pdfGenerate.AddToCell2(rChildNode.GetAttribute("RcjBm"));
                                        pdfGenerate.AddToCell2_Left(rChildNode.GetAttribute("Name"), 1, 1);
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(RcjMx.GetAttribute("Rcjhj")), 1, 1);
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
            // With no selected items the table holds only its header.
            pdfGenerate.AddInSection(tbheader, subSection);
            pdfGenerate.NewSectionPage(subSection);
            #endregion

        }
        /// <summary>
        /// 递归解析综合单价节点的Rcjhl
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdrcjlst, XmlNode node)
        {
            // This walk collects the Qdxrcjhl nodes themselves rather than their items, visiting
            // nested QdMx first. A Qdxrcjhl is kept when it has any child node, or when its owning
            // item has at least one Qdxdezj/QdxdezjMx entry.
            XmlNodeList qdlst = node.SelectNodes("QdMx");
            foreach (XmlNode qdnode in qdlst)
            {
                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdrcjlst, qdnode);
            }
            XmlNodeList qdrcjnodelst = node.SelectNodes("Qdxrcjhl");
            foreach (XmlNode rcjnode in qdrcjnodelst)
            {
                //如果节点下子表有人材机节点，就添加人材机节点；如果没有，判断如果是叶子子目，就添加人材机节点
                if (rcjnode.ChildNodes.Count != 0 || node.SelectNodes("Qdxdezj/QdxdezjMx").Count != 0)
                {
                    qdrcjlst.Add(rcjnode);
                }
            }
        }
        /// <summary>
        /// 递归判断节点的属性是否满足条件
        /// </summary>
        private static void GetNodeFormByNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdlst, XmlNode node)
        {
            // The walk is post-order, so nested items are listed before the item that holds them.
            // A block whose item A contains A1, both with Qdxrcjhl, yields A1 then A, and the
            // writing loop numbers them in that order. The QdBt block passed first is tested as
            // well.
            XmlNodeList qdqdlst = node.SelectNodes("QdMx");
            foreach (XmlNode qdnode in qdqdlst)
            {
                GetNodeFormByNode(pdfGenerate, globalCache, qdlst, qdnode);
            }
            // A leaf item is taken when it has a formula (Solsatia); the Qdxrcjhl test is only reached
            // when the first test is false.
            if ((node.ChildNodes.Count == 0 && ((XmlElement)node).GetAttribute("Solsatia") != "") || node.SelectNodes("Qdxrcjhl").Count != 0)
            {
                qdlst.Add(node);
            }


        }
    }
}
