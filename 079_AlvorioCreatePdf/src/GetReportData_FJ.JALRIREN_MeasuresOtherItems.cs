/*
 * Builds the row data for a set of measure-item and other-item cost tables from a unit project's
 * cost lists. Each method returns a one-element list holding a single ReportData page. Each one
 * filters gc.ListCsxm, gc.ListQtxm or gc.ListQtxmEx by data type, and for measures also by Sublb.
 * It turns each matching item into a dictionary of display strings keyed by column name and
 * appends it to ListDicData in list order. Page-level values go in DicData: "SmallTitle" built
 * from the project name and, in most tables, a rounded total under "Hj". Amounts pass through
 * WriteCommon.ConvertToJe and rates through ConvertToFl, and since the methods share no state they
 * can run in any order.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        #region 获取PDF数据
        /// <summary>
        /// 措施项目费汇总表
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteCsxm1_JALRIREN(Dwgc gc, string args1, string args2)
        {
            // The result always holds exactly one page, and the section sums below come from the
            // same filtered lists as the detail rows, so heading figures and rows stay consistent.
            List<ReportData> list = new List<ReportData>();
            //页1
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            // This first dictionary is discarded; every row gets a fresh dictionary before being
            // added, because reusing one instance would make all rows point to the same object.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //安全文明施工费
            decimal aqwmsgf = 0;
            //脚手架费
            decimal jsjf = 0;
            //其他措施项目费
            decimal qtcsxmf = 0;
            //专业工程措施项目费
            decimal zygccsxmf = 0;
            //措施项目费
            decimal csxmf = 0;
            // Sublb picks the category: 1 and 2 both feed the first section's sum, 2 also feeds
            // the scaffolding row, 3 feeds section two and 4 feeds section three, while csxmf
            // collects all four. Example: Sublb 1 items of 100 and 50 plus a Sublb 2 item of 30
            // give aqwmsgf 180, jsjf 30 and csxmf 180 before sections two and three add to it.
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 1))
            {
                aqwmsgf += item.Hj;
                csxmf += item.Hj;
            }
            // Scaffolding amounts go into aqwmsgf as well as jsjf, so the scaffolding row printed
            // later sits inside section one rather than forming a section of its own.
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 2))
            {
                aqwmsgf += item.Hj;
                jsjf += item.Hj;
                csxmf += item.Hj;
            }
            // Sublb 3 items make up section two; they are counted only in qtcsxmf and the grand
            // total.
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 3))
            {
                qtcsxmf += item.Hj;
                csxmf += item.Hj;
            }
            // Sublb 4 items make up section three; like the others they are also added to csxmf.
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 4))
            {
                zygccsxmf += item.Hj;
                csxmf += item.Hj;
            }

            // Section heading rows carry a Chinese numeral in Xh and leave code, basis, rate and
            // remark blank; only the summed amount is shown, rounded to two places before
            // formatting.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "一");
            dic.Add("Bh", "");
            dic.Add("Mc", "安全文明施工费");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmsgf, 2).ToString()));
            dic.Add("Bz", "");
            data.ListDicData.Add(dic);

            // num numbers section one's detail rows from 1 and keeps counting into the scaffolding
            // row, so three Sublb 1 items are numbered 1, 2, 3 and the scaffolding row becomes 4.
            int num = 1;
            // The same filter as the summing loop is run again, so the rows listed here are
            // exactly the ones that made up aqwmsgf apart from scaffolding.
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 1))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (num++).ToString());
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc);
                // Each listed item is expected to carry "Jsjc" and "Bz" entries in DicData; they
                // are read by key with no fallback.
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                // Detail amounts are formatted from item.Hj without the MathRound step that the
                // heading and total rows use.
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);
            }

            // The scaffolding row has no code and uses the running counter; its amount jsjf is
            // already inside section one's heading sum and must not be counted again anywhere.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", (num++).ToString());
            dic.Add("Bh", "");
            dic.Add("Mc", "脚手架费（按黑建造价[2014]1号文件，包括垂直防护架、垂直封闭防护、水平防护架）");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jsjf, 2).ToString()));
            dic.Add("Bz", "");
            data.ListDicData.Add(dic);

            // Section two's heading row shows the sum of the Sublb 3 items.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "二");
            dic.Add("Bh", "");
            dic.Add("Mc", "其他措施项目费");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qtcsxmf, 2).ToString()));
            dic.Add("Bz", "");
            data.ListDicData.Add(dic);

            // Numbering restarts at 1 for section two's detail rows.
            num = 1;
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 3))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (num++).ToString());
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc);
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);
            }

            // Section three's heading row shows the sum of the Sublb 4 items.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "三");
            dic.Add("Bh", "");
            dic.Add("Mc", "专业工程措施项目费");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zygccsxmf, 2).ToString()));
            dic.Add("Bz", "");
            data.ListDicData.Add(dic);

            // Numbering restarts at 1 again for section three's detail rows.
            num = 1;
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 4))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (num++).ToString());
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc);
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);
            }

            // The page total is csxmf, the sum over all four Sublb categories. Because scaffolding
            // is counted only once, inside section one, it equals the sum of the three section
            // headings: (s1+s2)+s3+s4.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmf, 2).ToString()));
            // The subtitle is the fixed project-name label followed by gc.Mc.
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 脚手架费明细
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteJsjmx_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            //页1
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Lists the same Sublb 2 items that make up the scaffolding row of the summary table.
            // Rows keep the item's own Xh instead of a counter, and quantity, unit price, amount
            // and the DicData "Zgj" value are all formatted as money.
            foreach (QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Sublb == 2))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc);
                dic.Add("Xmtz", item.Xmtz);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                data.ListDicData.Add(dic);
            }

            // Unlike the other tables, this page stores no "Hj" total, only the subtitle.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 其他项目费
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteQtxm_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            //总价
            decimal zj = 0;
            // This table reads gc.ListQtxm rather than ListQtxmEx, and parent and child lines are
            // emitted in list order.
            foreach (QingBiaoData item in gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                // Items whose Xmlb is exactly "2.1" show an empty amount cell. Whether their Hj
                // counts toward the total still depends only on Xh below.
                if (item.Xmlb == "2.1")
                {
                    dic.Add("Hj", "");
                }
                else
                {
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                }
                // The settlement-amount column is always left blank here.
                dic.Add("JsJe", "");
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);

                // Only lines whose Xh contains no dot count toward the total. Example: Xh "1" at
                // 1000, "2" at 500, "2.1" at 300 and "2.2" at 200 give zj = 1500, leaving the
                // dotted sub-lines out. Xh must not be null, because IndexOf is called on it.
                if (item.Xh.IndexOf(".") < 0)
                {
                    zj += item.Hj;
                }
            }

            data.DicData = new Dictionary<string, string>();
            // The unrounded sum is rounded to two places only once, here, before formatting.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 暂列金额
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteZlje_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            //总价
            decimal zj = 0;

            // Every provisional-sum item is listed and its Hj added to zj; no rows are skipped or
            // grouped.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zlje))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Dw", item.Dw);
                // "Jsjc" and "Bz" are read from DicData by key for each item with no fallback.
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);

                // The total is the plain sum of Hj over the listed rows, rounded once at the end.
                zj += item.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 材料暂估单价
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteClzg_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            //总价
            decimal zj = 0;

            // Rows show only the unit price, but the page total sums each item's Hj, so the total
            // is an amount figure rather than a sum of the prices shown.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                // Name and specification share one cell, split by a newline; each item must carry
                // a "Gg" entry in DicData.
                dic.Add("Mc", item.Mc + "\n" + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);

                // zj adds Hj, not the Dj value printed in the row.
                zj += item.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 材料暂估单价
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteClzg_JALRIREN_ZB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            //总价
            decimal zj = 0;

            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc + "\n" + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);

                zj += item.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            // This variant leaves the total cell blank, even though it lists the same rows as
            // WriteClzg_JALRIREN.
            data.DicData.Add("Hj", "");
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 零星用工
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteZygczg_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            //总价
            decimal zj = 0;

            // Each row shows the work content from DicData "Gznr" with quantity, unit price and
            // amount, all formatted as money.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Gznr", item.DicData["Gznr"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.ListDicData.Add(dic);
                // Every listed item's Hj goes into the total, which is rounded to two places
                // below.
                zj += item.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 计日工
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteJrg_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // ListData collects, in order, the heading text of each item whose Lb is not "1", "2"
            // or "3".
            data.ListData = new List<string>();

            //总价
            decimal zj = 0;
            //一人工费小计
            decimal yrgfXj = 0;
            //二材料费小计
            decimal cljfXj = 0;
            //三机械费小计
            decimal jxfXj = 0;

            // Lb selects the branch. For "1", "2" and "3" the code emits a heading row with the
            // item's own Hj, then one row per child, then a subtotal row. Any other Lb emits a
            // single heading-style row whose Hj is added to zj directly. Example: an Lb "1" item
            // with children of 200 and 150 yields four rows and a subtotal of 350, and zj gains
            // 350.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                if (item.Lb == "1")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    // The heading row displays the group item's own Hj, but only the children's
                    // amounts are summed into the subtotal and zj.
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData child in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", child.Xh);
                        dic.Add("Mc", child.Mc);
                        dic.Add("Dw", child.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        data.ListDicData.Add(dic);
                        // yrgfXj sums the children's unrounded Hj; rounding happens only when the
                        // subtotal row is formatted.
                        yrgfXj += child.Hj;
                    }
                    // zj takes the running labour subtotal after all children of this item have
                    // been added.
                    zj += yrgfXj;
                    dic = new Dictionary<string, string>();
                    // The subtotal row puts the same label into every text column and the rounded
                    // subtotal into Hj.
                    dic.Add("Xh", "人工小计");
                    dic.Add("Mc", "人工小计");
                    dic.Add("Dw", "人工小计");
                    dic.Add("Sl", "人工小计");
                    dic.Add("Dj", "人工小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(yrgfXj, 2).ToString()));
                    data.ListDicData.Add(dic);
                }
                else if (item.Lb == "2")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData child in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", child.Xh);
                        dic.Add("Mc", child.Mc);
                        dic.Add("Dw", child.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        data.ListDicData.Add(dic);
                        // cljfXj sums the material children's Hj in the same way as the labour
                        // branch.
                        cljfXj += child.Hj;
                    }
                    // zj takes the material subtotal, then a subtotal row with the same label in
                    // every text column follows.
                    zj += cljfXj;
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "材料小计");
                    dic.Add("Mc", "材料小计");
                    dic.Add("Dw", "材料小计");
                    dic.Add("Sl", "材料小计");
                    dic.Add("Dj", "材料小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(cljfXj, 2).ToString()));
                    data.ListDicData.Add(dic);
                }
                else if (item.Lb == "3")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dic);
                    foreach (QingBiaoData child in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", child.Xh);
                        dic.Add("Mc", child.Mc);
                        dic.Add("Dw", child.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        data.ListDicData.Add(dic);
                        // jxfXj sums the machinery children's Hj for this branch's subtotal.
                        jxfXj += child.Hj;
                    }
                    // zj takes the machinery subtotal, again followed by a labelled subtotal row.
                    zj += jxfXj;
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "机械小计");
                    dic.Add("Mc", "机械小计");
                    dic.Add("Dw", "机械小计");
                    dic.Add("Sl", "机械小计");
                    dic.Add("Dj", "机械小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfXj, 2).ToString()));
                    data.ListDicData.Add(dic);
                }
                else
                {
                    // For any other Lb, every text column holds the same "Xh、Mc" text, and its
                    // children, if any, are not listed.
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh + "、" + item.Mc);
                    dic.Add("Mc", item.Xh + "、" + item.Mc);
                    dic.Add("Dw", item.Xh + "、" + item.Mc);
                    dic.Add("Sl", item.Xh + "、" + item.Mc);
                    dic.Add("Dj", item.Xh + "、" + item.Mc);
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dic);
                    // This item's own Hj goes straight into the page total, and its text is also
                    // appended to ListData.
                    zj += item.Hj;
                    data.ListData.Add(item.Xh + "、" + item.Mc);
                }
            }

            data.DicData = new Dictionary<string, string>();
            // The page total is the sum of the three group subtotals and any ungrouped items,
            // rounded to two places.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }

        /// <summary>
        /// 总承包服务费
        /// </summary>
        /// <param name="gc">项目</param>
        /// <returns></returns>
        public static List<ReportData> WriteZcbfwf_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();

            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            //总价
            decimal zj = 0;

            // Each row shows the project value from DicData "Xmjz" formatted as money, the service
            // content, the calculation basis, the rate and the amount. All three keys must be
            // present for every item.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zcbfwf))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Xmjz", WriteCommon.ConvertToJe(item.DicData["Xmjz"]));
                dic.Add("Fwnr", item.DicData["Fwnr"]);
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.ListDicData.Add(dic);
                // The page total sums each row's Hj and is rounded to two places when stored
                // below.
                zj += item.Hj;
            }

            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);

            list.Add(data);

            return list;
        }
        #endregion
    }
}
