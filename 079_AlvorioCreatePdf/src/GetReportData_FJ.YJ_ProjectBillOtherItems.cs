/*
 * Builds the rows for several project report tables from one XmData: a cost summary, a
 * section-and-item pricing list, several lists of other items filtered by EnumDataType, a priced
 * and a quantity-only day-work list, and a fees-and-taxes list. Each public method creates a fresh
 * ReportData. It puts the project name into DicData under "Mc", appends one string dictionary per
 * printed row to ListDicData, and usually adds a footer total under "Hj". Amounts become text
 * through WriteCommon.ConvertToJe and rates through ConvertToFl, and most footer totals pass
 * through WriteCommon.MathRound with 2 first. The methods read only their xm argument, so they can
 * be called in any order, and a source row missing a DicData key makes the indexer throw
 * KeyNotFoundException.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    internal partial class GetReportData_FJ
    {
        #region 附件8：[表-04]分析费汇总表01(含二次取费和工程量清单)[发包单位][招标]

        /// <summary>
        /// 分析费汇总表[项目投资]
        /// </summary>
        public ReportData WriteFyhz_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Rows come from xm.xmdw.ListDwhz in list order. The row whose Fylb is "6" is not
            // printed as a row; it feeds the footer Hj and Zgj instead.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
            m.DicData.Add("Mc", "工程名称:"+xm.Xmxx.Mc);//表头

            var dic = new Dictionary<string, string>();
            m.ListData = new List<string>();

            // Both footer values stay 0 when no row has Fylb "6". With several such rows the last
            // one wins, because the values are assigned, not summed.
            decimal hj = 0;//合计
            decimal zgj = 0;//最高限价
            foreach (var item in xm.xmdw.ListDwhz)
            {
                if (item.Fylb == "6")
                {
                    //规费+税金
                    hj = item.Hj;
                    // Convert.ToDecimal parses the stored string with the current culture. A null
                    // entry yields 0, while a non-numeric one throws FormatException and aborts
                    // the whole table.
                    zgj = Convert.ToDecimal( item.DicData["Zgj"]);
                }
                else
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    // Zgj is kept as the stored string and only formatted, so every ListDwhz row
                    // other than the "6" row must carry a Zgj key in DicData.
                    dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                    m.ListDicData.Add(dic);
                }
            }
            // Unlike the other tables here, this footer skips WriteCommon.MathRound, so it shows
            // the stored Hj of the "6" row exactly as ConvertToJe formats it.
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(hj.ToString()));//合计
            m.DicData.Add("Zgj", WriteCommon.ConvertToJe(zgj.ToString()));//最高限价
            return m;
        }
        #endregion 附件8：[表-04]分析费汇总表01(含二次取费和工程量清单)[发包单位][招标]

        #region  附件9：[表-05]分部分项工程和单价措施项目清单与计价表[发包单位][招标][预结算]
        /// <summary>
        /// 分部分项汇总表[项目投资]
        /// </summary>
        public ReportData WriteFbfx_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Walks xm.xmdw.ListFbfx once. Each FenBu item gives a heading row followed by one row
            // per child, and each QingDan item at the section level gives a standalone row; items
            // of any other DataType are dropped.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();

            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头  

            var dic = new Dictionary<string, string>();
            m.ListData = new List<string>();

            //取得分部类的级别
            int levelFb = -1;
            // levelFb holds the Level of the first FenBu item, or -1 when there is none; Any
            // guarantees that FirstOrDefault below finds an item. Only the first section's level
            // is used, so every QingDan is compared against that one value.
            if (xm.xmdw.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))//分部
            {
                levelFb = xm.xmdw.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
             
            decimal hj = 0;//分部分项费合计
            foreach (var item in xm.xmdw.ListFbfx)
            {
                // Section headings fill only the name and the stored Hj and Zgj. All other cells
                // are empty strings, so every row carries the same key set as the item rows.
                if (item.DataType == EnumDataType.FenBu)//分部
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", "");
                    dic.Add("Mc", item.Mc);
 
                    dic.Add("Xmtz","");
                    dic.Add("Gznr", "");
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    // The section row shows its own stored Hj, but that value is not added to hj;
                    // the footer total is built from the item rows only.
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dic.Add("Rgf", "");
                    dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                     
                    dic.Add("Bz", "");
                    m.ListDicData.Add(dic);

                    //循环清单列表
                    foreach (var itemChild in item.Children)
                    {
                        // A child's Hj is summed here under its section, so a child printed
                        // through Children adds to the footer once.
                        hj+=itemChild.Hj;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh",itemChild.Xh);
                        dic.Add("Bh", itemChild.Bh);
                        dic.Add("Mc", itemChild.Mc);
                        dic.Add("Xmtz",itemChild.Xmtz);
                        // Gznr, Zgj and Bz are read through the DicData indexer, so each child
                        // must carry all three keys.
                        dic.Add("Gznr", itemChild.DicData["Gznr"]);
                        dic.Add("Dw", itemChild.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(itemChild.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(itemChild.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(itemChild.Hj.ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(itemChild.Rgf.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(itemChild.DicData["Zgj"]));
                        dic.Add("Bz", itemChild.DicData["Bz"]);
                        m.ListDicData.Add(dic);

                    }
                }
                else if (item.DataType == EnumDataType.QingDan)//投资条目
                {

                    // Example: with the first FenBu at Level 1, a QingDan at Level 1 is printed
                    // and added to hj, while one at Level 2 is skipped. If ListFbfx also holds
                    // section children at the deeper level, this keeps them from being printed and
                    // counted twice. With no FenBu at all, every QingDan is taken.
                    if (levelFb == -1 || item.Level == levelFb)//没有分部 或是投资条目级别与分部级别相同
                    {
                        hj += item.Hj;

                        dic = new Dictionary<string, string>();
                       dic.Add("Xh", item.Xh);
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
 
                        dic.Add("Xmtz", item.Xmtz);
                        dic.Add("Gznr", item.DicData["Gznr"]);
                        dic.Add("Dw", item.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe (item.Hj.ToString()));
                        dic.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        dic.Add("Bz", item.DicData["Bz"]);
                        m.ListDicData.Add(dic);
                    }
                }
            }
            // The footer sums the Hj of every printed item row, e.g. 100.004 + 50.001 = 150.005,
            // before WriteCommon.MathRound(…, 2) and ConvertToJe format it.
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));//分部分项费合计       
            return m;
        }
        #endregion  附件9：[表-05]分部分项工程和单价措施项目清单与计价表[发包单位][招标][预结算]

        #region 附件10：[表-10]其他项目清单与计价表01 [总包单位][招标][预结算]
        /// <summary>
        /// 其他项目清单 招标版
        /// </summary>
        public ReportData WriteZlje_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Prints one row per ListQtxmEx item of DataType Zlje in list order and totals their
            // Hj. With no such items the table has no rows and the footer shows a formatted 0.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();

            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头  
            var dic = new Dictionary<string, string>();
            m.ListData = new List<string>();
 
            decimal hj = 0;//合计
            // The Where filter keeps list order, and items of every other DataType are handled by
            // the sibling methods below.
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o=>o.DataType==EnumDataType.Zlje))//其他项目列表
            {
                hj += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh",item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Dw",item.Dw);
                dic.Add("Hj",WriteCommon.ConvertToJe(item.Hj.ToString()));
                // Bz comes from DicData and must exist on every Zlje item, or the indexer throws
                // KeyNotFoundException.
                dic.Add("Bz", item.DicData["Bz"]);

                m.ListDicData.Add(dic);
            }
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));//合计       
            return m;
        }


        /// <summary>
        /// 其他项目清单 招标版
        /// </summary>
        public ReportData WriteZygczg_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Follows the same pattern as the Zlje table but is filtered to Zygczg items. Each row
            // adds Fbfs and Fbr from the item's DicData.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();

            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头 
            var dic = new Dictionary<string, string>();
            m.ListData = new List<string>();
 
            decimal hj = 0;//合计
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg))//其他项目列表
            {
                hj += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                // Both keys must exist in DicData. Their strings go into the row unformatted,
                // while Hj goes through ConvertToJe.
                dic.Add("Fbfs", item.DicData["Fbfs"]);
                dic.Add("Fbr", item.DicData["Fbr"]);
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));

                m.ListDicData.Add(dic);
            }
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));//合计       
            return m;
        }


        /// <summary>
        /// 甲方材料供应表
        /// </summary>
        public ReportData WriteClzg_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Lists ListQtxmEx items of DataType Clzg with quantity, unit price and amount,
            // summing their Hj for the footer.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
 
            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头 
            Dictionary<string, string> dic = new Dictionary<string, string>();
            m.ListData = new List<string>();
            decimal hj = 0;//合计
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))//其他项目列表
            {
                hj += item.Hj;
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc);
                // The row key and the source key differ here: Ggxh is filled from DicData["Gg"]
                // and Fbfs from DicData["Cgfs"], so renaming either side breaks the column
                // mapping. Fbr is always blank.
                dic.Add("Ggxh", item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Fbfs", item.DicData["Cgfs"]);
                dic.Add("Fbr", "");
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                m.ListDicData.Add(dic);
            }
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));//合计       
            return m;
        }


        /// <summary>
        /// 计日工
        /// </summary>
        public ReportData WriteJrg_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Builds the priced day-work table from ListQtxmEx items of DataType Jrg. Each item is
            // a group whose Children hold the priced rows, and Lb selects how the group's heading
            // and closing rows look.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();

            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头 
            Dictionary<string, string> dic = new Dictionary<string, string>();
            m.ListData = new List<string>();

            // hj sums the children's Hj across all groups, so the footer is built from the detail
            // rows, not from the groups' own Hj.
            decimal hj = 0;//合计
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg))//其他项目列表
            {
                // Lb "1", "2" and "3" each print a heading row with blank figures, then the child
                // rows, then a subtotal row. Any other Lb prints a title row and the children with
                // no subtotal.
                if (item.Lb == "1")
                {
                    //人合计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl","");
                    dic.Add("Dj","");
                    dic.Add("Hj","");

                    m.ListDicData.Add(dic);

                    //循环人工列表
                    foreach (var rg in item.Children)
                    {
                        // A child's Hj goes into the grand total the moment its row is written;
                        // the group's own Hj is never added.
                        hj += rg.Hj;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(rg.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(rg.Hj.ToString()));
                        m.ListDicData.Add(dic);
                    }

                    //人工小计
                    dic = new Dictionary<string, string>();
                    // Every text cell of the subtotal row holds the same label, and only Hj
                    // carries a figure.
                    dic.Add("Xh","人工小计");
                    dic.Add("Mc","人工小计");
                    dic.Add("Dw","人工小计");
                    dic.Add("Sl","人工小计");
                    dic.Add("Dj","人工小计");
                    // The subtotal shows the group's stored Hj rather than the sum of its
                    // children. It matches this group's share of the footer only when the stored
                    // value equals that sum.
                    dic.Add("Hj",WriteCommon.ConvertToJe(item.Hj.ToString()));
                    m.ListDicData.Add(dic);
                     
                }
                else if (item.Lb == "2")
                {
                    //材料合计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    m.ListDicData.Add(dic);

                    //循环材料列表
                    foreach (var rg in item.Children)
                    {
                        // Children in this group are accumulated the same way as in the first
                        // group.
                        hj += rg.Hj;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(rg.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(rg.Hj.ToString()));
                        m.ListDicData.Add(dic);
                    }

                    //材料小计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "材料小计");
                    dic.Add("Mc", "材料小计");
                    dic.Add("Dw", "材料小计");
                    dic.Add("Sl", "材料小计");
                    dic.Add("Dj", "材料小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    m.ListDicData.Add(dic);
                }
                else if (item.Lb == "3")
                {
                    //机械合计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    m.ListDicData.Add(dic);

                    //循环机械列表
                    foreach (var rg in item.Children)
                    {
                        // Children in this group are accumulated the same way as in the first
                        // group.
                        hj += rg.Hj;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(rg.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(rg.Hj.ToString()));
                        m.ListDicData.Add(dic);
                    }

                    //机械小计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "机械小计");
                    dic.Add("Mc", "机械小计");
                    dic.Add("Dw", "机械小计");
                    dic.Add("Sl", "机械小计");
                    dic.Add("Dj", "机械小计");
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    m.ListDicData.Add(dic);
                }
                else//其他情况
                {
                    //其他类别标题
                    dic = new Dictionary<string, string>();
                    // For other groups the title text is Xh, "、" and Mc joined, e.g. Xh "4" and Mc
                    // "Misc" give "4、Misc". That text fills five cells, and Hj is left blank.
                    dic.Add("Xh", item.Xh+"、"+item.Mc);
                    dic.Add("Mc", item.Xh + "、" + item.Mc);
                    dic.Add("Dw", item.Xh + "、" + item.Mc);
                    dic.Add("Sl", item.Xh + "、" + item.Mc);
                    dic.Add("Dj", item.Xh + "、" + item.Mc);
                    dic.Add("Hj", "");
                    m.ListDicData.Add(dic);

                    //循环明细列表
                    foreach (var rg in item.Children)
                    {
                        // Detail rows of other groups still count toward the footer, even though
                        // their group gets no subtotal row.
                        hj += rg.Hj;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(rg.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(rg.Hj.ToString()));
                        m.ListDicData.Add(dic);
                    }
                    // ListData collects one title string per group that took this branch, in list
                    // order, so its length equals the number of such groups.
                    m.ListData.Add(item.Xh + "、"+ item.Mc);
                }
            }
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));//合计       
            return m;
        }

        #endregion 附件10：[表-10]其他项目清单与计价表01 [总包单位][招标][预结算] 

        #region 附件11：[表-11]其他项目清单与计价表02 [总包单位][招标][预结算]


        /// <summary>
        /// 其他项目清单 招标版
        /// </summary>
        public ReportData WriteJrg_Xm_ZB_YJ(XmData xm, string args1, string args2)
        {
            // A quantity-only variant of the day-work table, with the same groups, branches and
            // row order as WriteJrg_Xm_YJ. Its rows carry no Dj or Hj, subtotals sum the
            // children's Sl, and DicData gets no Hj footer.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();

            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头 
            Dictionary<string, string> dic = new Dictionary<string, string>();
            m.ListData = new List<string>();
 
            // Groups are read from the same Jrg filter as the priced table, so both tables list
            // the same groups and children in the same order.
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg))//其他项目列表
            {
                if (item.Lb == "1")
                {
                    //人合计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    m.ListDicData.Add(dic);

                    //循环人工列表
                    decimal sl = 0;
                    foreach (var rg in item.Children)
                    {
                        sl += rg.Sl;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        m.ListDicData.Add(dic);
                    }

                    //人工小计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "人工小计");
                    dic.Add("Mc", "人工小计");
                    dic.Add("Dw", "人工小计");
                    // Example: children with Sl 1.2 and 2.5 give sl = 3.7, which goes through
                    // WriteCommon.MathRound(…, 2) and ConvertToJe for the subtotal cell.
                    dic.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl,2).ToString()));
                    m.ListDicData.Add(dic);

                }
                else if (item.Lb == "2")
                {
                    //材料合计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    m.ListDicData.Add(dic);

                    //循环材料列表
                    decimal sl = 0;
                    foreach (var rg in item.Children)
                    {
                       // Summed the same way as in the first group, starting again from 0 for this
                       // group.
                       sl += rg.Sl;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        m.ListDicData.Add(dic);
                    }

                    //材料小计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "材料小计");
                    dic.Add("Mc", "材料小计");
                    dic.Add("Dw", "材料小计");
                    dic.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 2).ToString()));
                    m.ListDicData.Add(dic);
                }
                else if (item.Lb == "3")
                {
                    //机械合计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    m.ListDicData.Add(dic);

                    //循环机械列表
                    decimal sl = 0;
                    foreach (var rg in item.Children)
                    {
                        sl += rg.Sl;

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        m.ListDicData.Add(dic);
                    }

                    //机械小计
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "机械小计");
                    dic.Add("Mc", "机械小计");
                    dic.Add("Dw", "机械小计");
                    dic.Add("Sl", WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 2).ToString()));
                    m.ListDicData.Add(dic);
                }
                else//其他情况
                {
                    //其他类别标题
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", item.Xh + "、" + item.Mc);
                    dic.Add("Mc", item.Xh + "、" + item.Mc);
                    dic.Add("Dw", item.Xh + "、" + item.Mc);
                    // Other groups get a title row with blank Sl, then their child rows, no
                    // subtotal, and their title added to ListData.
                    dic.Add("Sl", "");
                    m.ListDicData.Add(dic);

                    //循环明细列表
                    foreach (var rg in item.Children)
                    {
 
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", rg.Xh);
                        dic.Add("Mc", rg.Mc);
                        dic.Add("Dw", rg.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(rg.Sl.ToString()));
                        m.ListDicData.Add(dic);
                    }
                    m.ListData.Add(item.Xh + "、" + item.Mc);
                }
            } 
            // DicData holds only Mc here; unlike the other tables, no Hj entry is added.
            return m;
        }



        /// <summary>
        /// 总承包服务费
        /// </summary>
        public ReportData WriteZcbfwf_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Prints ListQtxmEx items of DataType Zcbfwf in list order and totals their Hj for the
            // footer.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();
  
            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头 
            Dictionary<string, string> dic = new Dictionary<string, string>();
            m.ListData = new List<string>();
 
            decimal hj = 0;
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf))//其他项目列表
            {
                hj += item.Hj;

                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                // The Xmjz column is filled from item.Dj, and the rate Fl is formatted with
                // ConvertToFl rather than ConvertToJe. Fwnr must exist in DicData.
                dic.Add("Xmjz", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Fwnr", item.DicData["Fwnr"]);
                dic.Add("Fl", WriteCommon.ConvertToFl( item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                

                m.ListDicData.Add(dic);
            }
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));//合计       
            return m;
        }


        /// <summary>
        /// 规费及税金
        /// </summary>
        public ReportData WriteGfSj_Xm_YJ(XmData xm, string args1, string args2)
        {
            // Prints every item of xm.xmdw.ListGfsj as a row, but only items whose Fylb is "4" or
            // "5" count toward the footer total.
            ReportData m = new ReportData();
            m.ListDicData = new List<Dictionary<string, string>>();
            m.DicData = new Dictionary<string, string>();

            m.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);//表头 
            Dictionary<string, string> dic = new Dictionary<string, string>();
            m.ListData = new List<string>();

            decimal hj = 0;
            foreach (var item in  xm.xmdw.ListGfsj)//规费及其税金
            {
                // Example: rows with Fylb "4" and Hj 100, Fylb "5" and Hj 20, and another Fylb
                // with Hj 50 give hj = 120, even though all three rows are printed.
                if (item.Fylb=="4" || item.Fylb=="5")
                {
                    hj += item.Hj;
                }


                dic = new Dictionary<string, string>();
                dic.Add("Xh",item.Xh);
                dic.Add("Mc", item.Mc);
                // Jsjc must exist in each item's DicData. The rate and the amount are formatted
                // separately, through ConvertToFl and ConvertToJe.
                dic.Add("Jsjc",item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                m.ListDicData.Add(dic);
            }
            m.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()));//合计       
            return m;
        }


     #endregion 附件11：[表-11]其他项目清单与计价表02 [总包单位][招标][预结算] 

    }
}
