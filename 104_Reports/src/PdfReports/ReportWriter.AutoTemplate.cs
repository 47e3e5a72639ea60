/*
 * Builds a PDF section listing subcontractor material purchases, one block per data node in the
 * cached XML. WriteReport loads the BLCG material table as a DataView and starts a depth-first
 * walk from the summary node, where every Children node is handled before its own Data nodes. Each
 * Data node emits heading rows, a column header, one row per material merged by RcjId, and a total
 * row. The cells go through the PDFGenerate helper, and the static HjAll carries the running total
 * of the current block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public partial class ReportWriter
    {
        /// <summary>
        /// Running total of the block being written; it is reset at the start of each Data node and
        /// read back for that node's total row.
        /// </summary>
        public static decimal HjAll = 0M;

        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //材料采购一览表
            Section section = pdfGenerate.CreateSection("", 1, globalCache.chap);
            pdfGenerate.SetFont(Constant.STR_YAHEI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分包人主要材料采购一览表"), section);

            //表格样式  
            float[] colsWidth = { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, colsWidth);

            pdfGenerate.SetFont(Constant.STR_YAHEI, 9F);
            // Only checks that summary data exists; the walk below starts again from the first
            // match through ReadNode_Temp.
            XmlNodeList nodes_Data = globalCache.doc_temp.SelectNodes("/Root_Custom/TB/JY/Data/AllForJYQdrcjylydj");
            if (nodes_Data != null && nodes_Data.Count != 0)
            {
                #region 得到备料采购详细数据

                //1 得到主表格
                DataSet ds = new DataSet();
                // The first table of this DataSet is the lookup source for material names, units,
                // codes and prices.
                ds = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/Root_Custom/TB/JY/BLCG").OuterXml);
                if (ds.Tables.Count != 0)
                {
                    DataView dv = ds.Tables[0].DefaultView;

                    //2 汇总节点
                    XmlNode Node_All = globalCache.ReadNode_Temp("//JY/Data/AllForJYQdrcjylydj");
                    //3 循环递归，得数据
                    ArrayList tableList = new ArrayList();
                    // Cells are written through the PDFGenerate instance as the walk runs.
                    fnLoop_GenerateAutoTemplateReportDetailTable(pdfGenerate, globalCache, tableList, Node_All, dv);
                }
                #endregion

            }
            // The table is added even when no data was found, so the section then gets an empty
            // table and still starts a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        
        /// <summary>
        /// Writes nine labels, where the price-difference label passes (1, 2) instead of (2, 1).
        /// The two bare cells that follow carry its sub-captions.
        /// </summary>
        private static void CreateTableHead(PDFGenerate o)
        {
            o.SetFont(Constant.STR_YAHEI, 9F);
            o.AddToCell2("序号", 2, 1);
            o.AddToCell2("材料名称、规格、型号", 2, 1);
            o.AddToCell2("产地", 2, 1);
            o.AddToCell2("单位", 2, 1);
            o.AddToCell2("数量", 2, 1);
            o.AddToCell2("甲方供应价", 2, 1);
            o.AddToCell2("含规费税金差价", 1, 2);
            o.AddToCell2("合计总价", 2, 1);
            o.AddToCell2("备注", 2, 1);
            o.AddToCell2("（元）");
            o.AddToCell2("（不含税价）");
        }
        
        /// <summary>
        /// Recursive: child groups are written before this node's own Data blocks, so deeper
        /// material lists appear first in the PDF.
        /// </summary>
        private static void fnLoop_GenerateAutoTemplateReportDetailTable(PDFGenerate o, PdfWriterDialog.GlobalCache s, ArrayList ft, XmlNode fu, DataView lxDv)
        {
            //1 非明细处理
            foreach (XmlNode childNode in fu.SelectNodes("Children"))
            {
                fnLoop_GenerateAutoTemplateReportDetailTable(o, s, ft, childNode, lxDv);
            }

            //2 明细处理
            foreach (XmlNode node in fu.SelectNodes("Data"))
            {
                if (node == null)
                    continue;

                //清空汇总
                HjAll = 0;

                XmlElement x = (XmlElement)node;

                // Stated amount from the node's val attribute, with empty read as 0. It is printed
                // as is and is not compared with the computed HjAll.
                double row = (Convert.ToDouble(x.GetAttribute("val") == "" ? "0" : x.GetAttribute("val")));
                o.SetFont(Constant.STR_YAHEI, 9F);

                #region Row_Chap
                // Second arguments alternate 6 and 4, giving 10 per pair, the table's column
                // count.
                o.AddToCell2_NoBoard_Left("分包单位：" + s.strDwgcMC, 1, 6);
                o.AddToCell2_NoBoard_Left("专业：", 1, 4);
                o.AddToCell2_NoBoard_Left("章节名称：" + x.GetAttribute("CapName"), 1, 6);
                o.AddToCell2_NoBoard_Left("材料类型：" + x.GetAttribute("LBName"), 1, 4);
                o.AddToCell2_NoBoard_Left("填报日期：" + x.GetAttribute("CreateTime"), 1, 6);
                o.AddToCell2_NoBoard_Left("合计金额：" + PDFGenerate.ConvertJE(row.ToString()), 1, 4);
                CreateTableHead(o);
                #endregion

                List<Entity_Zycl> WgList = new List<Entity_Zycl>();
                int i = 1;
                decimal rcjHL = 0;
                
                XmlNodeList ZyclNodes = node.SelectNodes("FZConfig");
                foreach (XmlNode childNode in ZyclNodes)
                {
                    XmlElement RcjEle =(XmlElement)childNode;
                    // Multiplier for every ZYCL quantity under this FZConfig; empty reads as 0.
                    rcjHL = Convert.ToDecimal(RcjEle.GetAttribute("val") == "" ? "0" : RcjEle.GetAttribute("val"));

                    XmlNodeList ChildNodes = RcjEle.SelectNodes("ZYCLs/ZYCL");
                    if (ChildNodes != null && ChildNodes.Count != 0)
                    {
                        foreach (XmlNode ChildNode in ChildNodes)
                        {
                            XmlElement WgEle = (XmlElement)ChildNode;
                            // Single quotes are doubled so an RcjId containing one still forms a
                            // valid filter expression. The search runs on lxDv.Table, so every row
                            // is searched regardless of any view filter.
                            DataRow[] Rows = lxDv.Table.Select("RcjId='" + WgEle.GetAttribute("RcjId").Replace("'", "''") + "'");
                            // A material whose RcjId has no row in the lookup table is left out of
                            // the report.
                            if (Rows.Length != 0)
                            {
                                // Merges repeated RcjIds across all FZConfig nodes of this block.
                                // For example, val 1.5 under a multiplier of 2 plus val 1 under a
                                // multiplier of 3 gives a TotalQuantity of 6.
                                Entity_Zycl entity_zycl = WgList.Find(item => item.ItemId == WgEle.GetAttribute("RcjId"));
                                if (entity_zycl != null)
                                {
                                    entity_zycl.TotalQuantity += Convert.ToDecimal(WgEle.GetAttribute("val") == "" ? "0" : WgEle.GetAttribute("val")) * rcjHL;
                                }
                                else
                                {
                                    entity_zycl = new Entity_Zycl();
                                    entity_zycl.ItemId = WgEle.GetAttribute("RcjId");
                                    entity_zycl.TotalQuantity = Convert.ToDecimal(WgEle.GetAttribute("val") == "" ? "0" : WgEle.GetAttribute("val")) * rcjHL;
                                    entity_zycl.Name = Rows[0]["RcjName"].ToString();
                                    entity_zycl.Unit = Rows[0]["RcjUnit"].ToString();
                                    entity_zycl.UnitPrice = Convert.ToDecimal(Rows[0]["Price_JHY"].ToString());
                                    entity_zycl.MarketPrice = Convert.ToDecimal(Rows[0]["Price_NoTax_BJ"].ToString());
                                    entity_zycl.ItemCode = Rows[0]["GuiGeXH"].ToString();
                                    entity_zycl.Category = Rows[0]["LBName"].ToString();
                                    WgList.Add(entity_zycl);
                                }
                            }
                        }
                    }
                }

                // Rows keep first-seen order, and the sequence number i restarts at 1 for each
                // block.
                foreach (Entity_Zycl v in WgList)
                {
                    // 2.2 插入外购材料明细
                    //工料编号,材料名称、规格、型号,产地,单位,数量,甲方供应价,含税市场价
                    //含规费税金差价,合计总价,备注！
                    o.AddToCell2((i++).ToString());    //序号
                    o.AddToCell2(v.ItemCode); //工料编号
                    o.AddToCell2_Left(v.Name, 1, 1);  //工料名称
                    o.AddToCell2(v.Unit);  //单位
                    // Quantity is shown to three places with halves rounded away from zero, so
                    // 2.0005 displays as 2.001 while the unrounded value is still used for the
                    // line total.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v.TotalQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);  //数量
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(v.UnitPrice.ToString()), 1, 1);//甲方供应价
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(v.MarketPrice.ToString()), 1, 1);  //市场价
                    o.AddToCell2_Right("", 1, 1);
                    // Line total is MarketPrice times the unrounded quantity, rounded to two
                    // places. For example, 3.335 × 1 gives 3.34.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v.MarketPrice * v.TotalQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);  //合计
                    o.AddToCell2_Left("", 1, 1);//备注
                    // Each line is added already rounded, so the block total equals the sum of the
                    // printed line totals.
                    HjAll = HjAll + Math.Round(v.MarketPrice * v.TotalQuantity, 2, MidpointRounding.AwayFromZero);
                }
                // Cell counts 1 + 2 + 5 + 1 + 1 fill the ten columns, which puts the total under
                // the line-total column.
                o.AddToCell2("");
                o.AddToCell2("合计", 1, 2);
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);  //合计
                o.AddToCell2("");
            }
        }

        /// <summary>
        /// Accumulator for one material within a block, filled from the lookup row on first sight.
        /// Only TotalQuantity changes afterwards.
        /// </summary>
        public class Entity_Zycl
        {
            public string ItemId { get; set; }
            public string ItemCode { get; set; }                   //工料编号
            public decimal TotalQuantity { get; set; }                   //工料数量
            public decimal UnitCount { get; set; }                   //工料数量
            public string Name { get; set; }                   //工料名称
            public decimal UnitPrice { get; set; }                   //甲方预算价
            public decimal MarketPrice { get; set; }                   //含税市场价
            public string Unit { get; set; }                   //单位
            public string Category { get; set; }                   //类别
        }
    }
}
