/*
 * Builds the tender bill-of-quantities section of a PDF report from cached XML. WriteReport turns
 * two temp data tables into lookups and collects gclzh nodes from two XML trees. For each node,
 * handleMethod emits one 12-column table: title row, two-row heading, bidder rows, a totals footer
 * and a quantities block. Cells go through PDFGenerate calls in a fixed order whose spans add up
 * to 12 columns per row. Running totals live in static fields that handleMethod zeroes before each
 * table's rows, and the section is flushed into the document every 50 tables and once at the end.
 */
namespace PdfReports
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;

    public partial class PdfReportWriter
    {
        /// <summary>
        /// Three amounts read from the append lookup for the current tree kind; handleMethod zeroes
        /// them and GenerateTGCLQD20ListHEAD sets them.
        /// </summary>
        private static decimal JE_ZHBDJ_SB;
        private static decimal JE_ZHBDJ_KHB1;
        private static decimal JE_ZHBDJ_KHB2;
        /// <summary>
        /// Running totals of the raw bidder amounts, summed by GenerateTGCLQD20List and printed by
        /// GenerateTGCLQD20ListFooter; handleMethod zeroes all seven before each table's rows, so
        /// totals never carry over between tables. The field names do not match the attributes they
        /// sum (DJSS_HJ_SB sums KHB1sbje), but the footer prints them in the order that lines up
        /// with the row columns.
        /// </summary>
        private static decimal DJSS_HJ_SB = 0;
        private static decimal DJSS_HJ_KHB1;
        private static decimal DJSS_HJ_KHB2;
        private static decimal DJSS_HJ_SJ;
        private static decimal DJSS_HJ_YJ;
        private static decimal DJSS_HJ_ZJ;
        private static decimal DJSS_HJ_CJ;

        public PdfReportWriter()
        {
        }

        /// <summary>
        /// Writes the title row as five label and value pairs from the node's attributes; the
        /// second and fifth labels span two columns, giving 1+1+2+1+1+1+1+1+2+1 = 12 cells.
        /// </summary>
        private static void GenerateTGCLQD20HEAD(XmlElement gclzhdj, PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("评标区域");
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("evalareaname"));
            pdfGenerate.AddToCell2("标段名称", 1, 2);
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("bidsectionname"));
            pdfGenerate.AddToCell2("标段编号");
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("bidsectioncode"));
            pdfGenerate.AddToCell2("招标人");
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("zbr"));
            pdfGenerate.AddToCell2("招标代理机构", 1, 2);
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("dailijg"));
        }

        /// <summary>
        /// Writes the two-row column heading, then the heading amounts. The first span number
        /// counts rows and the second columns, so the four cells spanning two rows leave eight
        /// slots on the second row. The dictionary keys read depend on the tree node's LocalName,
        /// not on the gclzh node. Any other name writes no amount cells and leaves the JE_ZHBDJ
        /// fields at the zero handleMethod set.
        /// </summary>
        private static void GenerateTGCLQD20ListHEAD(XmlNode gclzhdj, PDFGenerate pdfGenerate, Dictionary<string, string> dict_khbzq)
        {
            pdfGenerate.AddToCell2("投标报价", 2, 1);
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("投标人", 2, 1);
            pdfGenerate.AddToCell2("项目经理", 2, 1);
            pdfGenerate.AddToCell2("模拟标后预算价格", 1, 4);
            pdfGenerate.AddToCell2("工期（日历天）");
            pdfGenerate.AddToCell2("质量（抽中的条款）");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("投标人报价（元）");
            pdfGenerate.AddToCell2("如为否决投标则填写\"0\"");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("比例（%）");
            pdfGenerate.AddToCell2("说明");
            if (gclzhdj.LocalName == "gclzhfbxzTree")
            {
                // A missing key falls back to the text "0" before conversion, so absent data shows
                // as zero; present but non-numeric text makes Convert.ToDecimal throw.
                JE_ZHBDJ_SB = Convert.ToDecimal(dict_khbzq.ContainsKey("khbzq") ? dict_khbzq["khbzq"] : "0");
                JE_ZHBDJ_KHB1 = Convert.ToDecimal(dict_khbzq.ContainsKey("zhb") ? dict_khbzq["zhb"] : "0");
                JE_ZHBDJ_KHB2 = Convert.ToDecimal(dict_khbzq.ContainsKey("khbxf") ? dict_khbzq["khbxf"] : "0");
                // Each amount is formatted by ConvertJE with a fixed percentage label appended;
                // the trailing empty cell completes the second heading row.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dict_khbzq.ContainsKey("khbzq") ? dict_khbzq["khbzq"] : "0") + "(跌幅4%)", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dict_khbzq.ContainsKey("zhb") ? dict_khbzq["zhb"] : "0") + "(跌幅3%)", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dict_khbzq.ContainsKey("khbxf") ? dict_khbzq["khbxf"] : "0") + "(跌幅5%)", 1, 1);
                pdfGenerate.AddToCell2("");
            }
            else if (gclzhdj.LocalName == "sbzhfbxzTree")
            {
                // The sbzhfbxzTree branch reads the _sb variants for the first and third amounts
                // but shares the zhb key with the other branch.
                JE_ZHBDJ_SB = Convert.ToDecimal(dict_khbzq.ContainsKey("khbzq_sb") ? dict_khbzq["khbzq_sb"] : "0");
                JE_ZHBDJ_KHB1 = Convert.ToDecimal(dict_khbzq.ContainsKey("zhb") ? dict_khbzq["zhb"] : "0");
                JE_ZHBDJ_KHB2 = Convert.ToDecimal(dict_khbzq.ContainsKey("khbxf_sb") ? dict_khbzq["khbxf_sb"] : "0");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dict_khbzq.ContainsKey("khbzq_sb") ? dict_khbzq["khbzq_sb"] : "0") + "(跌幅4%)", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dict_khbzq.ContainsKey("zhb") ? dict_khbzq["zhb"] : "0") + "(跌幅3%)", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dict_khbzq.ContainsKey("khbxf_sb") ? dict_khbzq["khbxf_sb"] : "0") + "(跌幅5%)", 1, 1);
                pdfGenerate.AddToCell2("");
            }
        }

        /// <summary>
        /// Writes one bidder row of 12 cells: bidder identity cells and the sbje amount, seven
        /// amounts each divided by sbjysl, then sbjysc unchanged. Empty attributes become 0 before
        /// parsing; non-numeric text throws FormatException.
        /// </summary>
        private static void GenerateTGCLQD20List(XmlElement gclzhdj, PDFGenerate pdfGenerate, Dictionary<string, DataRow> dict_info, string strSBName)
        {
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("sbqdh"));
            pdfGenerate.AddToCell2_Left(gclzhdj.GetAttribute("tbrmc"), 1, 1);
            pdfGenerate.AddToCell2(gclzhdj.GetAttribute("tbrxm"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gclzhdj.GetAttribute("sbje")), 1, 1);
            // sbjysl is the divisor for every amount column; when it is zero each column shows 0
            // instead of dividing by zero.
            decimal num = Convert.ToDecimal((gclzhdj.GetAttribute("sbjysl") == "")? "0" : gclzhdj.GetAttribute("sbjysl"));
            decimal num2 = Convert.ToDecimal((gclzhdj.GetAttribute("KHB1sbje") == "")? "0" : gclzhdj.GetAttribute("KHB1sbje"));
            decimal num3 = Convert.ToDecimal((gclzhdj.GetAttribute("KHB2sbje") == "")? "0" : gclzhdj.GetAttribute("KHB2sbje"));
            decimal num4 = Convert.ToDecimal((gclzhdj.GetAttribute("fssbje") == "")? "0" : gclzhdj.GetAttribute("fssbje"));
            decimal num5 = Convert.ToDecimal((gclzhdj.GetAttribute("SJsbje") == "")? "0" : gclzhdj.GetAttribute("SJsbje"));
            decimal num6 = Convert.ToDecimal((gclzhdj.GetAttribute("CJsbje") == "")? "0" : gclzhdj.GetAttribute("CJsbje"));
            decimal num7 = Convert.ToDecimal((gclzhdj.GetAttribute("YJsbje") == "")? "0" : gclzhdj.GetAttribute("YJsbje"));
            decimal num8 = Convert.ToDecimal((gclzhdj.GetAttribute("ZJsbje") == "")? "0" : gclzhdj.GetAttribute("ZJsbje"));
            // Rounded to two places away from zero after dividing, e.g. KHB1sbje 10 with sbjysl 3
            // gives 3.333… shown as 3.33, and a quotient of 1.005 shows as 1.01, not 1.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num2 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num3 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num4 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num5 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num6 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num7 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((num == 0M)? 0M : (num8 / num)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gclzhdj.GetAttribute("sbjysc")), 1, 1);
            // Totals add the undivided attribute values, not the per-unit numbers shown in the
            // row. They are shifted by name: DJSS_HJ_KHB1 takes KHB2sbje, DJSS_HJ_YJ takes CJsbje
            // and DJSS_HJ_CJ takes YJsbje. The footer's print order undoes the shift, so each
            // total sits under its own column.
            DJSS_HJ_KHB1 += num3;
            DJSS_HJ_KHB2 += num4;
            DJSS_HJ_SJ += num5;
            DJSS_HJ_YJ += num6;
            DJSS_HJ_ZJ += num8;
            DJSS_HJ_SB += num2;
            DJSS_HJ_CJ += num7;
        }

        /// <summary>
        /// Writes the totals row: a label spanning four columns, the seven running totals rounded
        /// to two places, and a twelfth cell with a combined sum. It reads only the static totals,
        /// so it has to follow every GenerateTGCLQD20List call for the table.
        /// </summary>
        private static void GenerateTGCLQD20ListFooter(XmlElement gclzhdj, PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("投标人报价", 1, 4);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_SB, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_KHB1, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_KHB2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_SJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_YJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_CJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(DJSS_HJ_ZJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            // Adds only four of the seven totals: those in the first, fifth, sixth and seventh
            // amount columns. It sums the unrounded fields and rounds once, e.g. 100.004 + 10.004
            // + 5 + 2 = 117.008, shown as 117.01.
            decimal num = DJSS_HJ_SB + DJSS_HJ_YJ + DJSS_HJ_ZJ + DJSS_HJ_CJ;
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(num, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes the quantities block under the totals: a heading row, one row per GCWBSNode whose
        /// externalid is in dict_info, and a closing measures-fee row. The first heading cell spans
        /// all of these rows.
        /// </summary>
        private static void GenerateTGCLQD20Chengnuo(XmlNode gclzhdj, PDFGenerate pdfGenerate, Dictionary<string, DataRow> dict_info)
        {
            XmlElement gcZHB = (XmlElement) gclzhdj;
            // Starts at 2 for the heading and the fee row, plus one per matched node, e.g. three
            // matches give a span of 5. The second loop writes rows under the same dict_info test,
            // so the span and the written rows agree.
            int num = 2;
            XmlNodeList list = gclzhdj.SelectNodes("GCWBSNodes/GCWBSNode");
            if ((list != null) && (list.Count > 0))
            {
                foreach (XmlNode node in list)
                {
                    XmlElement element2 = (XmlElement) node;
                    string attribute = element2.GetAttribute("externalid");
                    if (dict_info.ContainsKey(attribute))
                    {
                        num++;
                    }
                }
            }
            pdfGenerate.AddToCell2("序号", num, 1);
            pdfGenerate.AddToCell2("内容", 1, 4);
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("折扣比例（%)", 1, 2);
            pdfGenerate.AddToCell2("折扣金额");
            foreach (XmlNode node2 in list)
            {
                XmlElement element3 = (XmlElement) node2;
                string key = element3.GetAttribute("externalid");
                // Quantity is the node's gclliang times the outer node's zbjysl, rounded to three
                // places away from zero, e.g. 1.2345 × 2 = 2.469. It is computed for every node
                // but written only for matched ones.
                decimal num2 = Convert.ToDecimal((element3.GetAttribute("gclliang") == "")? "0" : element3.GetAttribute("gclliang")) * Convert.ToDecimal((gcZHB.GetAttribute("zbjysl") == "")? "0" : gcZHB.GetAttribute("zbjysl"));
                decimal num3 = Math.Round(num2, 3, MidpointRounding.AwayFromZero);
                if (dict_info.ContainsKey(key))
                {
                    DataRow row = dict_info[key];
                    pdfGenerate.AddToCell2_Left(row["fxh"].ToString() + row["mc"].ToString(), 1, 4);
                    pdfGenerate.AddToCell2(row["dw"].ToString());
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((num3).ToString()), 1, 1);
                    // An empty je counts as 0 for the product, but the price or ratio cell still
                    // shows the raw je text.
                    decimal num4 = Convert.ToDecimal((row["je"].ToString() == "")? "0" : row["je"].ToString());
                    // For fklx "bd", compared case-insensitively, je is a unit price: it fills the
                    // unit-price column, je × quantity fills the total, and the discount cells
                    // stay empty. Other fklx values that passed the WriteReport filter put je in
                    // the two-column discount-ratio cell and je × quantity in the discount amount,
                    // e.g. je 12.5 and quantity 2.469 give 30.8625, shown as 30.86.
                    if (row["fklx"].ToString().ToLower() == "bd")
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row["je"].ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(num4 * num3, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 2);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row["je"].ToString()), 1, 2);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(num4 * num3, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    }
                }
            }
            // The closing row reads sbjysc and je_KHB1 from the outer node. The total column shows
            // their difference and the discount amount shows je_KHB1, e.g. 1000 and 150 give
            // 850.00 and 150.00. Quantity, unit price and ratio are fixed at 1.
            decimal num5 = Convert.ToDecimal((gcZHB.GetAttribute("sbjysc") == "")? "0" : gcZHB.GetAttribute("sbjysc"));
            decimal num6 = Convert.ToDecimal((gcZHB.GetAttribute("je_KHB1") == "")? "0" : gcZHB.GetAttribute("je_KHB1"));
            pdfGenerate.AddToCell2_Left("措施费（大写）", 1, 4);
            pdfGenerate.AddToCell2("项");
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(num5 - num6, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("1", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(num6, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
        }

        /// <summary>
        /// Emits one complete table for a gclzh node and always returns true. The JE_ZHBDJ fields
        /// are zeroed first, and the heading uses tree to pick its keys. The DJSS_HJ totals are
        /// zeroed after the heading and before the rows. The footer and quantities block come last,
        /// since they read those totals and the same node.
        /// </summary>
        private static bool handleMethod(XmlNode gclzhdj, PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, DataRow> dict_info, Dictionary<string, DataRow> dict_info_view, XmlNode tree, string sbmc)
        {
            JE_ZHBDJ_SB = JE_ZHBDJ_KHB1 = JE_ZHBDJ_KHB2 = 0M;
            XmlElement gclzhdj2= (XmlElement) gclzhdj;
            Dictionary<string, string> dict_khbzq = new Dictionary<string, string>();
            // Builds the amount lookup from the KHBAppend temp table, keyed by IsStandard with
            // Name1 as value; an empty Name1 becomes "0", and the first row wins for a repeated
            // key.
            DataSet set = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("//Temp/KHBAppend").OuterXml);
            if (set.Tables.Count != 0)
            {
                DataView defaultView = set.Tables[0].DefaultView;
                foreach (DataRow row in defaultView.Table.Rows)
                {
                    if (!dict_khbzq.ContainsKey(row["IsStandard"].ToString()))
                    {
                        dict_khbzq.Add(row["IsStandard"].ToString(), (row["Name1"].ToString() == "")? "0" : row["Name1"].ToString());
                    }
                }
            }
            GenerateTGCLQD20HEAD(gclzhdj2, pdfGenerate);
            // A blank row spanning all 12 columns separates the title row from the column heading.
            pdfGenerate.AddToCell2("", 1, 12);
            GenerateTGCLQD20ListHEAD(tree, pdfGenerate, dict_khbzq);
            DJSS_HJ_KHB1 = DJSS_HJ_KHB2 = DJSS_HJ_SJ = DJSS_HJ_YJ = DJSS_HJ_ZJ = DJSS_HJ_SB = DJSS_HJ_CJ = 0M;
            // Only direct gclzh children of this node become bidder rows; with none, the footer
            // prints totals of zero.
            foreach (XmlNode node in gclzhdj.SelectNodes("gclzh"))
            {
                XmlElement gclzhdj3= (XmlElement) node;
                GenerateTGCLQD20List(gclzhdj3, pdfGenerate, dict_info_view, sbmc);
            }
            GenerateTGCLQD20ListFooter(gclzhdj2, pdfGenerate);
            GenerateTGCLQD20Chengnuo(gclzhdj, pdfGenerate, dict_info);
            return true;
        }

        /// <summary>
        /// Builds the whole section. It hands the current chapter to AddInChapter and replaces it
        /// with a new Chapter(1), then writes the section title and bidder line. It then writes one
        /// table per gclzh node of gclzhfbxzTree and per qualifying node of sbzhfbxzTree, or a
        /// single placeholder table when neither tree yields any.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode gclzhdj = globalCache.ReadNode_Temp("//norm/sb");
            XmlElement gCLZHB = (XmlElement)gclzhdj;
            string strSBName = gCLZHB.GetAttribute("sbqdh");
            // The section is created on the chapter held before the replacement two lines down.
            Section section = pdfGenerate.CreateSection("投标工程量清单（20DE20）", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标工程量清单（20DE20）"), section);
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "投标人：" + globalCache.strDwgcMC + "\n\n"), section);
           
            // dict_info_view keeps every KHBDataView row keyed by externalid, the first row
            // winning for a repeated key, and feeds the bidder rows; dict_info feeds the
            // quantities block.
            Dictionary<string, DataRow> dict_info = new Dictionary<string, DataRow>();
            Dictionary<string, DataRow> dict_info_view = new Dictionary<string, DataRow>();
            DataSet set = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("//Temp/KHBDataView").OuterXml);
            DataView view = null;
            if (set.Tables.Count > 0)
            {
                view = set.Tables[0].DefaultView;
            }
            if (view != null)
            {
                foreach (DataRow row in view.Table.Rows)
                {
                    if (!dict_info_view.ContainsKey(row["externalid"].ToString()))
                    {
                        dict_info_view.Add(row["externalid"].ToString(), row);
                    }
                }
            }
            if (set.Tables.Count != 0)
            {
                // DataTable.Select keeps only rows whose fklx is gk, bd, kg or kc; a repeated
                // externalid keeps the first matching row.
                DataRow[] rowArray = set.Tables[0].Select("fklx = 'gk' or fklx='bd' or fklx='kg' or fklx='kc'");
                foreach (DataRow row in rowArray)
                {
                    if (!dict_info.ContainsKey(row["externalid"].ToString()))
                    {
                        dict_info.Add(row["externalid"].ToString(), row);
                    }
                }
            }
            ArrayList treeGCZHBNodes = new ArrayList();
            // tree stays the tree node itself and is passed to handleMethod, so its LocalName
            // selects the gclzhfbxzTree keys for the heading amounts.
            XmlNode tree = globalCache.ReadNode_Temp("//norm/gclzhfbxzTree");
            ReadTree(treeGCZHBNodes, tree);
            int num = 0;
            foreach (XmlNode node3 in treeGCZHBNodes)
            {
                // The widths are relative weights for the 12 columns. The table is created before
                // handleMethod writes its cells and added to the section after them, and a new
                // page follows each table.
                float[] fArray = new float[] { 4f, 4f, 2f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table = pdfGenerate.CreatePDFTable(0xc, fArray);
                handleMethod(node3, pdfGenerate, globalCache, dict_info, dict_info_view, tree, strSBName);
                pdfGenerate.AddToCell2_NoBoard("\n\n", 1, 15);
                pdfGenerate.AddInSection(table, section);
                pdfGenerate.NewSectionPage(section);
                // num counts tables across both loops. Every 50th table, e.g. table 50 or 100 from
                // either loop, the section's elements are copied into the document and the section
                // is cleared, so it holds at most 50 tables between flushes.
                num++;
                if ((num % 50) == 0)
                {
                    foreach (IElement element2 in section)
                    {
                        pdfGenerate.document.Add(element2);
                    }
                    (section).Clear();
                    GC.Collect();
                }
            }
            ArrayList sbzhdjNodesSercive = new ArrayList();
            bool flag = false;
            // tree is reassigned before the second loop, so handleMethod takes the sbzhfbxzTree
            // branch for these tables.
            tree = globalCache.ReadNode_Temp("//norm/sbzhfbxzTree");
            ReadTree(sbzhdjNodesSercive, tree);
            foreach (XmlNode node4 in sbzhdjNodesSercive)
            {
                XmlElement sbElement = (XmlElement)node4;
                // Only nodes with a nonzero sbjysc get a table, and an empty attribute counts as 0
                // and is skipped; flag records that at least one such table was written.
                decimal num15 = Convert.ToDecimal((sbElement.GetAttribute("sbjysc") == "")? "0" : sbElement.GetAttribute("sbjysc")); 
                if (num15 != 0M)
                {
                    flag = true;
                    float[] fArray2 = new float[] { 4f, 4f, 2f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table2 = pdfGenerate.CreatePDFTable(0xc, fArray2);
                    handleMethod(node4, pdfGenerate, globalCache, dict_info, dict_info_view, tree, strSBName);
                    pdfGenerate.AddToCell2_NoBoard("\n\n", 1, 15);
                    pdfGenerate.AddInSection(table2, section);
                    pdfGenerate.NewSectionPage(section);
                    num++;
                    if ((num % 50) == 0)
                    {
                        foreach (IElement element3 in section)
                        {
                            pdfGenerate.document.Add(element3);
                        }
                        (section).Clear();
                        GC.Collect();
                    }
                }
            }
            // The placeholder is written only when the first tree had no gclzh nodes and no node
            // of the second passed the sbjysc check; any node in the first tree suppresses it.
            if ((treeGCZHBNodes.Count == 0) && !flag)
            {
                float[] fArray3 = new float[] { 4f, 4f, 2f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table3 = pdfGenerate.CreatePDFTable(0xc, fArray3);
                GenerateTGCLQD20Empty(pdfGenerate);
                pdfGenerate.AddToCell2_NoBoard("\n\n", 1, 0xe);
                pdfGenerate.AddInSection(table3, section);
            }
            // The final flush copies the remaining elements into the document; then a new page
            // follows and a fresh Chapter(1) replaces globalCache.chap.
            foreach (IElement element4 in section)
            {
                pdfGenerate.document.Add(element4);
            }
            (section).Clear();
            pdfGenerate.NewSectionPage(section);
            globalCache.chap = new Chapter(1);
        }

        /// <summary>
        /// Collects gclzh nodes depth-first in document order, descending only into treenodes
        /// elements. A gclzh node's own children are not searched, and other elements are ignored.
        /// Results are appended to GCZHBList, so each caller passes a new list.
        /// </summary>
        private static void ReadTree(ArrayList GCZHBList, XmlNode node)
        {
            foreach (XmlNode node2 in node.ChildNodes)
            {
                if (node2.LocalName == "treenodes")
                {
                    ReadTree(GCZHBList, node2);
                    continue;
                }
                if (node2.LocalName == "gclzh")
                {
                    GCZHBList.Add(node2);
                }
            }
        }

        /// <summary>
        /// Writes a table with the same layout as a real one but with empty values and 无 in the
        /// first bidder cell and the quantities row.
        /// </summary>
        private static void GenerateTGCLQD20Empty(PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("评标区域");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("标段名称", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("标段编号");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("招标人");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("招标代理机构", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("投标报价", 2, 1);
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("投标人", 2, 1);
            pdfGenerate.AddToCell2("项目经理", 2, 1);
            pdfGenerate.AddToCell2("模拟标后预算价格（元）", 1, 4);
            pdfGenerate.AddToCell2("工期（日历天）");
            pdfGenerate.AddToCell2("质量（抽中的条款）");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("投标人报价（元）");
            pdfGenerate.AddToCell2("如为否决投标则填写\"0\"");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("比例（%）");
            pdfGenerate.AddToCell2("说明");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("无", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // Totals row with eight empty value cells after the four-column label, matching the
            // real footer's 4 + 8 columns.
            pdfGenerate.AddToCell2("投标人报价", 1, 4);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // Row span 3 covers the heading, the single 无 row and the fee row, the same count
            // GenerateTGCLQD20Chengnuo gives for one matched node.
            pdfGenerate.AddToCell2("序号", 3, 1);
            pdfGenerate.AddToCell2("内容", 1, 4);
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("折扣比例（%)", 1, 2);
            pdfGenerate.AddToCell2("折扣金额");
            pdfGenerate.AddToCell2("无", 1, 4);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("措施费（大写）", 1, 4);
            pdfGenerate.AddToCell2("项");
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("1", 1, 2);
            pdfGenerate.AddToCell2_Right("", 1, 1);
        }
    }
}
