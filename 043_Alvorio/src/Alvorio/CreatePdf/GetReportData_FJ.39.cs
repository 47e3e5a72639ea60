/*
 * Builds the row data for several report tables from project data. Each method returns a new
 * TableContext whose header map holds the project name and the 编制单位 value, and whose row list
 * holds one dictionary per table row, keyed by column name. Amounts go through
 * WriteCommon.ConvertToJe and rates through ConvertToFl. The cost-fee method sums its items in two
 * passes before it writes rows. The other methods flatten material lists, filter measure items by
 * type and level, or sum each child report's entries by fixed Bh codes.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels2;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 生成报表中用到的数据
    /// </summary>
    internal partial class GetReportData_FJ
    {
        #region 获取对象报表中对象用到的数据

        /// <summary>
        /// Writes two summary rows and then one row per ListGfsj item. Example with items of Hj 100
        /// (not 其他费用), 50 (其他费用, 设计文件 "有") and 20 (其他费用, 设计文件 "无"): the summary rows show 100 and
        /// 50, and the header 总价 shows 170.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_Xm_ShBh(XmData xm, string args1, string args2)
        {
            // The row list and header map are set before any Add, because every later write goes
            // through GetRowMap or GetRowMaps.
            TableContext V = new TableContext();
            V.SetRowMaps(new List<Dictionary<string, string>>());
            V.SetRowMap(new Dictionary<string, string>());

            V.GetRowMap().Add("名称", "项目名称:" + xm.Xmxx.Mc);
            V.GetRowMap().Add("编制单位", "编制单位:" + xm.Xmxx.DicData["编制单位"]);
            V.SetNameList(new List<string>());
            decimal Hj = 0;
            decimal AllHj = 0;
            decimal jsdwsHj = 0;
            int xhIndex = 1;
            // AllHj counts every item whose Fylb is not "其他费用", whatever its 设计文件 value is.
            foreach (QingBiaoData item in xm.xmdw.ListGfsj)
            {
                if (item.Fylb != "其他费用")
                    AllHj += item.Hj;
            }

            foreach (QingBiaoData item in xm.xmdw.ListGfsj)
            {
                // Only "其他费用" items marked "有" or "可研" enter jsdwsHj, so items marked "无" are left
                // out of the second summary row.
                if (item.Fylb == "其他费用")
                    if (item.DicData["设计文件"] == "有" || item.DicData["设计文件"] == "可研")
                        jsdwsHj += item.Hj;
            }

            // The two summary rows are added before the item rows, so they always appear first in
            // the table.
            Dictionary<string, string> l = new Dictionary<string, string>();
            l.Add("编号", "工程费用");
            l.Add("名称", "");
            l.Add("单项编制说明", "");
            l.Add("费率", "");
            l.Add("总价", WriteCommon.ConvertToJe(AllHj.ToString()));
            V.GetRowMaps().Add(l);


            l = new Dictionary<string, string>();
            l.Add("编号", "工程其他费用");
            l.Add("名称", "");
            l.Add("单项编制说明", "");
            l.Add("费率", "");
            l.Add("总价", WriteCommon.ConvertToJe(jsdwsHj.ToString()));
            V.GetRowMaps().Add(l);

            // Only items that are not 其他费用 and whose 设计文件 is not "无" get a numbered 编号. xhIndex
            // advances only for these items, so their numbers stay consecutive (1, 2, 3) even when
            // other rows come between them.
            foreach (QingBiaoData item in xm.xmdw.ListGfsj)
            {
                Dictionary<string, string> d2 = new Dictionary<string, string>();
                if (item.Fylb != "其他费用")
                {
                    if (item.DicData["设计文件"] != "无")
                    {
                        d2.Add("编号", "建安工程费用" + (xhIndex++).ToString());
                        d2.Add("名称", item.Mc);
                        d2.Add("单项编制说明", item.DicData["单项编制说明"]);
                        d2.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        d2.Add("总价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    }
                    else
                    {
                        d2.Add("编号", "");
                        d2.Add("名称", item.Mc);
                        d2.Add("单项编制说明", item.DicData["单项编制说明"]);
                        d2.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        d2.Add("总价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    }
                }
                else
                {
                    d2.Add("编号", "");
                    d2.Add("名称", item.Mc);
                    d2.Add("单项编制说明", item.DicData["单项编制说明"]);
                    d2.Add("费率", WriteCommon.ConvertToFl(item.Fl.ToString()));
                    d2.Add("总价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                }
                // Hj adds every item, including the ones left out of both summary rows, so the
                // header total can be larger than the two summary rows together.
                Hj += item.Hj;
                V.GetRowMaps().Add(d2);
            }
            // Only this header total is rounded to 2 places with MathRound; the summary and item
            // amounts are formatted without rounding.
            V.GetRowMap().Add("总价", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));

            return V;
        }




        /// <summary>
        /// 资源材料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZycl_Xm_ShBh(XmData xm, string args1, string args2)
        {
            // Copies each ListRcjhzMx item into one row, in list order, without filtering and
            // without a header total. The 设计文件 column takes RcjId, and 数量 is formatted as an
            // amount while 综合单价 is formatted as a rate.
            TableContext V = new TableContext();
            V.SetRowMaps(new List<Dictionary<string, string>>());
            V.SetRowMap(new Dictionary<string, string>());

            V.GetRowMap().Add("名称", "项目名称:" + xm.Xmxx.Mc);
            V.GetRowMap().Add("编制单位", "编制单位:" + xm.Xmxx.DicData["编制单位"]);
            Dictionary<string, string> l = new Dictionary<string, string>();
            foreach (QingBiaoData item in xm.xmdw.ListRcjhzMx)
            {
                // A new dictionary is made for each row because the row list keeps references to
                // the dictionaries; reusing one dictionary would make every row show the last
                // item.
                l = new Dictionary<string, string>();
                l.Add("编号", item.Bh);
                l.Add("设计文件", item.RcjId);
                l.Add("名称", item.Mc);
                l.Add("规格型号", item.DicData["材料型号"]);
                l.Add("计量单位", item.Dw);
                l.Add("数量", WriteCommon.ConvertToJe(item.Sl.ToString()));
                l.Add("综合单价", WriteCommon.ConvertToFl(item.Dj.ToString()));
                l.Add("总价", WriteCommon.ConvertToJe(item.Hj.ToString()));
                V.GetRowMaps().Add(l);
            }

            return V;
        }
        /// <summary>
        /// 资源材料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZyzhdj_Xm_ShBh(XmData xm, string args1, string args2)
        {         
            // Lists ListCsxm entries that match IsCslbTwoAlt and carry CbfCSFlag "Y". For 材料
            // entries it lists their children, for 机械 entries it lists the entries themselves, and
            // it ignores all other types.
            TableContext V = new TableContext();
            V.SetRowMaps(new List<Dictionary<string, string>>());
            V.SetRowMap(new Dictionary<string, string>());

            V.GetRowMap().Add("名称", "项目名称:" + xm.Xmxx.Mc);
            V.GetRowMap().Add("编制单位", "编制单位:" + xm.Xmxx.DicData["编制单位"]);
            Dictionary<string, string> l = new Dictionary<string, string>();
            V.SetNameList(new List<string>());
            // level stays -1 when no entry matches IsDataTypeOneAndCslbTwo, and in that case 机械
            // entries are not filtered by level.
            int level = -1;
            // Any runs before FirstOrDefault so that the result is never null when .Level is read.
            if (xm.xmdw.ListCsxm.Any(PredicateCache.Instance.IsDataTypeOneAndCslbTwo))
                level = xm.xmdw.ListCsxm.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneAndCslbTwo).Level;
            foreach (QingBiaoData item in xm.xmdw.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoAlt))
            {
                // A 材料 entry gives no row of its own. Its children are listed without any level
                // check.
                if(item.DataType==EnumDataType.材料)
                {
                    foreach(QingBiaoData item2 in item.Children)
                    {
                        if (item2.DicData["CbfCSFlag"] == "Y")
                        {
                            l = new Dictionary<string, string>();
                            l.Add("编号", item2.Xh);
                            l.Add("设计文件", item2.Bh);
                            l.Add("名称", item2.Mc);
                            l.Add("计量单位", item2.Dw);
                            // Here 综合单价 goes through ConvertToJe, unlike the rate format used for
                            // 综合单价 in WriteZycl_Xm_ShBh.
                            l.Add("综合单价", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                            V.GetRowMaps().Add(l);
                        }
                    }
                }
                else if(item.DataType==EnumDataType.机械)
                {
                    // Example: if the first matching entry has Level 2, only 机械 entries at Level 2
                    // can give a row.
                    if (level == -1 || item.Level == level)
                    {
                        if (item.DicData["CbfCSFlag"] == "Y")
                        {
                            l = new Dictionary<string, string>();
                            l.Add("编号", item.Xh);
                            l.Add("设计文件", item.Bh);
                            l.Add("名称", item.Mc);
                            l.Add("计量单位", item.Dw);
                            l.Add("综合单价", WriteCommon.ConvertToJe(item.Dj.ToString()));
                            V.GetRowMaps().Add(l);
                        }
                    }
                }
            }

            return V;
        }

        /// <summary>
        /// Writes one numbered row per child report. The row has two sums taken from that child's
        /// ListDwhz, and the header holds the rounded totals of these sums over all children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDxhz_ShBh(ReportData gc, string args1, string args2)
        {
            TableContext V = new TableContext();
            V.SetRowMaps(new List<Dictionary<string, string>>());
            V.SetRowMap(new Dictionary<string, string>());

            V.GetRowMap().Add("名称", "项目名称:" + gc.Mc);
            // The name comes from gc itself, but 编制单位 is read from gc.xmParent.
            V.GetRowMap().Add("编制单位", "编制单位:" + gc.xmParent.Xmxx.DicData["编制单位"]);
            Dictionary<string, string> l = new Dictionary<string, string>();
            V.SetNameList(new List<string>());
            int xhIndex = 1;
            decimal AllHj = 0;
            decimal AllHj2 = 0;

            foreach (ReportData item in gc.Children)
            {
                decimal Hj = 0;
                decimal Hj2 = 0;
                foreach (QingBiaoData item2 in item.ListDwhz)
                {
                    // Bh must equal one of the codes exactly. Example: entries 1.1.1=10, 1.3.2=5,
                    // 2.2=3 and 1.1.3=7 give Hj 15 and Hj2 3, and 1.1.3 is ignored.
                    if (item2.Bh == "1.1.1" || item2.Bh == "1.1.2" || item2.Bh == "1.2.1" || item2.Bh == "1.3.1" || item2.Bh == "1.3.2")
                        Hj += item2.Hj;
                    else if(item2.Bh=="2.1"||item2.Bh=="2.2")
                        Hj2 += item2.Hj;
                }
                AllHj += Hj;
                AllHj2 += Hj2;
                l = new Dictionary<string, string>();
                l.Add("编号", (xhIndex++).ToString());
                l.Add("名称", item.Mc);
                l.Add("总价", WriteCommon.ConvertToJe(Hj.ToString()));
                l.Add("拆除工程及其他费用", WriteCommon.ConvertToJe(Hj2.ToString()));
                V.GetRowMaps().Add(l);
            }           

            // Only the totals are rounded to 2 places; each row shows its unrounded Hj and Hj2.
            V.GetRowMap().Add("总价", WriteCommon.ConvertToJe(WriteCommon.MathRound(AllHj, 2).ToString()));

            V.GetRowMap().Add("拆除工程及其他费用", WriteCommon.ConvertToJe(WriteCommon.MathRound(AllHj2, 2).ToString()));

            return V;
        }
        #endregion
    }
}
