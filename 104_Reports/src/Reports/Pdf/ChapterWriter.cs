/*
 * Builds the PDF section for the evaluation record: a heading, lines for the tender number and
 * lot, then a 13-column table with one row per matched recommended bidder. WritePbzc first filters
 * the BidderRecord bidders. It then gathers OneBidderDescription nodes from the SuccinctSuggestion
 * tree through GetAllPresentAgencyNode, and pairs each description's entities with the filtered
 * bidders by BidderGUID. The score columns are sums over the bidder's entities, sorted by the
 * TempLength of the node that MxList holds for each GUID. The cell calls take no table argument,
 * so the row layout depends on their exact order and count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public partial class ChapterWriter
    {
        #region 开评标记录 其他

        /// <summary>
        /// 写入评标记录表格
        /// </summary>
        private static PdfPTable WirteTablePbjl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            //写表头

            pdfGenerate.SetFont("宋体", 9f, 1);
            // There are thirteen relative widths, one per column: the lot column gets 5 parts, the
            // serial column 1 and the rest 2 each.
            float[] width = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(13, width);
            // The table has one header row, which iTextSharp repeats when the table breaks across
            // pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("标段（包）");
            pdfGenerate.AddToCell2("投标报价");
            pdfGenerate.AddToCell2("预算控制价");
            pdfGenerate.AddToCell2("评标价");
            pdfGenerate.AddToCell2("优惠幅度");
            // The five score headings form a nested table, with a title cell on top and the five
            // sub-headings below it.
            width = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable childtable = pdfGenerate.CreatePDFTable(width);
            childtable.AddCell(pdfGenerate.CreateCell2("评标得分", 1, 5));
            childtable.AddCell(pdfGenerate.CreateCell2("商务分"));
            childtable.AddCell(pdfGenerate.CreateCell2("技术分"));
            childtable.AddCell(pdfGenerate.CreateCell2("信用分"));
            childtable.AddCell(pdfGenerate.CreateCell2("评标基准价"));
            childtable.AddCell(pdfGenerate.CreateCell2("总分"));

            // The nested table takes the five columns between 优惠幅度 and 中标服务费, so the header has 6
            // + 5 + 2 = 13 cells, matching the column count.
            pdfGenerate.AddToCell2(childtable, 1, 5);

            pdfGenerate.AddToCell2("中标服务费");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WritePbzc(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
        {
            // The section is created under the chapter held in globalCache.chap.
            Section old = pdfGenerate.CreateSection("评标记录", 1, globalCache.chap);
            //添加一级标题
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标记录"), old);

            //写表头
            pdfGenerate.SetFont("宋体", 9f);
            // The empty paragraphs give spacing around the tender number and lot lines.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), old);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "招标编号：" + globalCache.strDwgcBH), old);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "招标标段（包）：" + globalCache.strDwgcMC), old);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), old);
            PdfPTable table = WirteTablePbjl(pdfGenerate, globalCache);
            //填入内容
            pdfGenerate.SetFont("宋体", 9f);

            // A bidder can get a row only if it has at least one OneBiddersEntity child,
            // IsRecommend is exactly "1" and BidStatus is not "Invalid". A missing BidStatus reads
            // as "" and passes.
            XmlNodeList xnl = globalCache.ReadNodes("BidderRecord");
            ArrayList pb = new ArrayList();
            foreach (XmlNode bidderNode in xnl)
            {
                XmlElement bidderEl = (XmlElement)bidderNode;
                XmlNodeList entities = bidderEl.SelectNodes("OneBiddersEntity");
                if (entities != null && entities.Count != 0 && bidderEl.GetAttribute("IsRecommend") == "1" && bidderEl.GetAttribute("BidStatus") != "Invalid")
                    pb.Add(bidderNode);
            }

            //取数据
            XmlNode xn2 = globalCache.ReadNode("SuccinctSuggestion");
            ArrayList XmlAL = new ArrayList();
            // The suggestion tree is flattened into XmlAL, with descriptions from nested groups
            // coming before a node's own.
            GetAllPresentAgencyNode(pdfGenerate, globalCache, XmlAL, xn2);

            // The serial number counts rows written, not description nodes, so it goes up once per
            // matched bidder.
            int i = 1;
            foreach (XmlNode pbword in XmlAL)
            {
                decimal jetj = 0;//投标金额
                decimal jeyj = 0;//预算金额
                decimal jepb = 0;//评标金额
                decimal jequ = 0;//优惠幅度
                decimal jetf = 0;//评标总分
                XmlElement pbxel = (XmlElement)pbword;
                //查找子节点
                foreach (XmlNode xn in pbword.SelectNodes("OneBiddersEntity"))//子节点
                {
                    XmlElement xel = (XmlElement)xn;
                    foreach (XmlNode pbnode in pb)//得到投标人结点
                    {
                        XmlElement pbel = (XmlElement)pbnode;
                        // A bidder listed under several descriptions, or several times under one,
                        // gets a row each time it matches.
                        if (pbel.GetAttribute("BidderGUID") != xel.GetAttribute("BidderGUID"))
                            continue;
                        string strDescription = pbel.GetAttribute("Description");
                        pdfGenerate.AddToCell2((i++).ToString());//序号
                        pdfGenerate.AddToCell2_Left(pbxel.GetAttribute("TempLength"), 1, 1);//标段
                        // The four price columns, from 投标报价 to 优惠幅度, are written empty.
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        foreach (XmlElement pbchildnode in pbnode.SelectNodes("OneBiddersEntity"))
                        {

                            // An entity with no GUID, or whose GUID is not a key of MxList, adds
                            // nothing to any sum.
                            if (pbchildnode.GetAttribute("BidderGUID") == "")
                            {
                                continue;
                            }
                            if (!MxList.ContainsKey(pbchildnode.GetAttribute("BidderGUID").ToString()))//找到一样
                                continue;
                            XmlNode pb2 = MxList[pbchildnode.GetAttribute("BidderGUID").ToString()];
                            XmlElement pb2el = (XmlElement)pb2;

                            string BzTypeName = pb2el.GetAttribute("Data");
                            string Description = pb2el.GetAttribute("TempLength");
                            //投标金额
                            decimal tempx = PDFCommon.ToDecimal(pbchildnode.GetAttribute("tjje") == "" ? "0" : pbchildnode.GetAttribute("tjje"), decimal.Zero);
                            // When Data is "万元", the amount is multiplied by 10000 before it is
                            // summed. For example, 2.5 becomes 25000.
                            if (BzTypeName == "万元")
                            {
                                tempx = tempx * 10000;
                            }
                            // The checks run in order and the first match wins, so a TempLength
                            // containing both 商务分 and 总分 counts only toward 商务分. 评标基准价 and 最低投标价
                            // need an exact match, while the others only need to be contained. By
                            // column position, jetj fills 商务分, jeyj 技术分, jepb 信用分, jequ 评标基准价 and
                            // jetf 总分.
                            if (Description.Contains("商务分"))
                            {
                                jetj += tempx;
                            }
                            else if (Description.Contains("技术分"))
                            {
                                jeyj += tempx;
                            }
                            else if (Description.Contains("信用分"))
                            {
                                jepb += tempx;
                            }
                            else if (Description == "评标基准价" || Description == "最低投标价")
                            {
                                jequ += tempx;
                            }
                            else if (Description.Contains("总分"))
                            {
                                jetf += tempx;
                            }

                        }
                        // Each sum is rounded to three decimals with halves away from zero before
                        // it is formatted, so 12.3445 becomes 12.345.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jetj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jeyj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jepb, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jequ, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jetf, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // The bidder record's Description goes into the 中标服务费 column and the
                        // description node's Bz into 备注, which completes the 13 cells of the row.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(strDescription), 1, 1);
                        pdfGenerate.AddToCell2_Left(pbxel.GetAttribute("Bz"), 1, 1);//备注
                        // The sums are declared once per description, not once per bidder, so they
                        // must be reset here. Without this, a second matched bidder under the same
                        // description would show the first bidder's totals added to its own.
                        jetj = 0;
                        jeyj = 0;
                        jepb = 0;
                        jequ = 0;
                        jetf = 0;
                    }
                }

            }

            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table, old);


            // A new page starts after this section.
            pdfGenerate.NewSectionPage(old);//分页




        }
        #endregion
        #region 递归函数
        /// <summary>
        /// 取出投标单位递归
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetAllPresentAgencyNode(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList pb, XmlNode xn)
        {

            //xn包含节点
            pdfGenerate.SetFont("宋体", 9f);
            // Each nested RecommandGroup is searched first, so deeper descriptions are added
            // before this node's own. At each level only the node's direct children named
            // RecommandGroup or OneBidderDescription are examined.
            foreach (XmlNode xn2 in xn.SelectNodes("RecommandGroup"))
            {
                GetAllPresentAgencyNode(pdfGenerate, globalCache, pb, xn2);
            }

            foreach (XmlNode xn2 in xn.SelectNodes("OneBidderDescription"))
            {
                // The same list is passed down every level of recursion, so pb collects
                // descriptions from the whole tree.
                pb.Add(xn2);
            }

        }
        #endregion
    }
}
