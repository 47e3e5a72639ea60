/*
 * Builds three table layouts for the PDF report from one project's measure items
 * (`xm.xmdw.ListCsxm`). Each method returns a `TableContext` with a header map, a list of row
 * dictionaries and a name list. The first method sums `hpk_HP` amounts by the `byTbf_Sum_Xg` code
 * into four fixed summary rows. The other two walk Group and DanMu items in list order and print
 * each group followed by its children, keeping DanMu items only at a chosen level. The last of
 * them also fills unit price and amount and totals the amount into the header.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.Class;
using System.Windows.Forms;
using System.Linq;
using Alvorio.CreatePdf.Properties;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

        /// <summary>
        /// Returns a four-row summary plus a grand total, built only from the `DicData` of measure
        /// items whose `byTbf_Sum_Xg` is 1, 2 or 3; items with any other code are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteCsHj_Xm_ShBh(XmData xm, string args1, string args2)
        {
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            data.SetRowMap(new Dictionary<string, string>());
            // The header map carries values for the page as a whole: the project name, the tool
            // label and, at the end, the total.
            data.GetRowMap().Add("hp_GXMC", "工程名称：" + xm.Xmxx.Mc);
            // The key holds no `hp_`, so `Replace` leaves it as `hpk_TBRQ`.
            data.GetRowMap().Add("hpk_TBRQ".Replace("hp_", ""), "投标文件制作工具：" + xm.Xmxx.DicData["hpk_TBRQ"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            decimal decBzsg = 0;
            decimal decJjzc = 0;
            decimal decZfjt = 0;
            decimal decGrjj = 0;
            decimal decAll = 0;
            // Code 1 items feed the deposit bucket whenever their `DicData` has entries;
            // `hpk_ZBQY` is not checked here.
            foreach (var v in xm.xmdw.ListCsxm.Where(t => t.byTbf_Sum_Xg == 1))
            {
                if (v.DicData.Count != 0)
                    decBzsg += WriteCommon.ConvertToDecimal(v.DicData["hpk_HP"]);
            }
            // Code 2 items count only when `hpk_ZBQY` is "Y", and each amount goes both to the
            // personal total and to the government-deferred total.
            foreach (var v in xm.xmdw.ListCsxm.Where(t => t.byTbf_Sum_Xg == 2))
            {
                if (v.DicData.Count != 0 && v.DicData["hpk_ZBQY"] == "Y")
                {
                    decGrjj += WriteCommon.ConvertToDecimal(v.DicData["hpk_HP"]);
                    decZfjt += WriteCommon.ConvertToDecimal(v.DicData["hpk_HP"]);
                }
            }
            // Code 3 items, also gated by `hpk_ZBQY` "Y", add to the personal total and to the
            // fund-expense total, so `decGrjj` always equals `decZfjt` plus `decJjzc`.
            foreach (var v in xm.xmdw.ListCsxm.Where(t => t.byTbf_Sum_Xg == 3))
            {
                if (v.DicData.Count != 0 && v.DicData["hpk_ZBQY"] == "Y")
                {
                    decGrjj += WriteCommon.ConvertToDecimal(v.DicData["hpk_HP"]);
                    decJjzc += WriteCommon.ConvertToDecimal(v.DicData["hpk_HP"]);
                }
            }
            // For example, one code 2 item of 100, one code 3 item of 50 and one code 1 item of 20
            // give rows of 150, 100, 50 and 20, and a total of 170.
            decAll = decGrjj + decBzsg;
            dic = new Dictionary<string, string>();
            // Rows are numbered 1 to 4 in this fixed order. Each amount is formatted by
            // `ConvertToJe` without rounding; only the total below is rounded.
            dic.Add("hp_XH", "1");
            dic.Add("hp_GXMC", "个人缴纳");
            dic.Add("hpk_HP", WriteCommon.ConvertToJe(decGrjj.ToString()));
            data.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("hp_XH", "2");
            dic.Add("hp_GXMC", "政府缓缴");
            dic.Add("hpk_HP", WriteCommon.ConvertToJe(decZfjt.ToString()));
            data.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("hp_XH", "3");
            dic.Add("hp_GXMC", "基金支出");
            dic.Add("hpk_HP", WriteCommon.ConvertToJe(decJjzc.ToString()));
            data.GetRowMaps().Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("hp_XH", "4");
            dic.Add("hp_GXMC", "保证金");
            dic.Add("hpk_HP", WriteCommon.ConvertToJe(decBzsg.ToString()));
            data.GetRowMaps().Add(dic);
            // The total is rounded to two places before formatting. The key stays `hpk_HP` because
            // it holds no `hp_`.
            data.GetRowMap().Add("hpk_HP".Replace("hp_", ""), WriteCommon.ConvertToJe(WriteCommon.MathRound(decAll, 2).ToString()));
            return data;
        }

        /// <summary>
        /// Produces the measure list without prices: the `hp_Col9` and `hpk_HP` columns are left
        /// blank in every row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_ZBXm_ShBh(XmData xm, string args1, string args2)
        {
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("hp_GXMC", "工程名称：" + xm.Xmxx.Mc);
            data.GetRowMap().Add("hpk_TBRQ".Replace("hp_", ""), "投标文件制作工具：" + xm.Xmxx.DicData["hpk_TBRQ"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            // A level of -1 means no item is marked `WillPrint`, and then all DanMu items are
            // shown. Otherwise the level of the first marked item in list order is used. `Any`
            // runs first, so `FirstOrDefault` cannot return null here.
            int intLevel = -1;
            if (xm.xmdw.ListCsxm.Any(t => t.WillPrint))
            {
                intLevel = xm.xmdw.ListCsxm.FirstOrDefault(t => t.WillPrint).Level;
            }
            // Items are handled in list order, so group headers, their children and stand-alone
            // DanMu rows appear exactly as ordered in `ListCsxm`.
            foreach (var v in xm.xmdw.ListCsxm.Where(t => t.DataType == EnumDataType.Group || t.DataType == EnumDataType.DanMu))
            {
                if (v.DataType == EnumDataType.Group)
                {
                    // The group header row repeats the group name in three columns and blanks the
                    // rest. The name is also added to the name list, one entry per group.
                    dic = new Dictionary<string, string>();
                    dic.Add("hp_XH", "");
                    dic.Add("hpk_DWMC", "");
                    dic.Add("hp_GXMC", v.Mc);
                    dic.Add("hpk_HeJi", v.Mc);
                    dic.Add("hpk_LJ", v.Mc);
                    dic.Add("hpk_GXGZL", "");
                    dic.Add("hpk_SL", "");
                    dic.Add("hp_Col9", "");
                    dic.Add("hpk_HP", "");
                    dic.Add("hp_ETOP", "");
                    data.GetRowMaps().Add(dic);
                    data.GetNameList().Add(v.Mc);
                    // Children are written after their group with no level or `WillPrint`
                    // filtering, so a group's rows all appear even when the level filter would
                    // drop a DanMu of that level.
                    foreach (var md in v.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("hp_XH", md.Xh);
                        dic.Add("hpk_DWMC", md.Bh);
                        dic.Add("hp_GXMC", md.Mc);
                        // The `hpk_HeJi` column takes the `hpk_GXGZL` data value, while the
                        // `hpk_GXGZL` column takes the unit `Dw`; the keys are the report's column
                        // names, not the data names.
                        dic.Add("hpk_HeJi", md.DicData["hpk_GXGZL"]);
                        dic.Add("hpk_LJ", md.DicData["hpk_LJ"]);
                        dic.Add("hpk_GXGZL", md.Dw);
                        dic.Add("hpk_SL", WriteCommon.ConvertToJe(md.Sl.ToString()));
                        dic.Add("hp_Col9", "");
                        dic.Add("hpk_HP", "");
                        dic.Add("hp_ETOP", "");
                        data.GetRowMaps().Add(dic);
                    }
                    continue;
                }
                if (v.DataType == EnumDataType.DanMu)
                {
                    // For example, if the first marked item has level 2, DanMu items at level 1 or
                    // 3 produce no row.
                    if (intLevel == -1 || (v.Level == intLevel))
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("hp_XH", v.Xh);
                        dic.Add("hpk_DWMC", v.Bh);
                        dic.Add("hp_GXMC", v.Mc);
                        dic.Add("hpk_HeJi", v.DicData["hpk_GXGZL"]);
                        dic.Add("hpk_LJ", v.DicData["hpk_LJ"]);
                        dic.Add("hpk_GXGZL", v.Dw);
                        dic.Add("hpk_SL", WriteCommon.ConvertToJe(v.Sl.ToString()));
                        dic.Add("hp_Col9", "");
                        dic.Add("hpk_HP", "");
                        dic.Add("hp_ETOP", "");
                        data.GetRowMaps().Add(dic);
                    }
                }
            }
            return data;
        }
        /// <summary>
        /// Same walk and level filter as `WriteDjcs_ZBXm_ShBh`, but rows also carry unit price and
        /// amount. The last key is `hpk_JC` instead of `hp_ETOP`, and the printed amounts are
        /// summed into the header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_TBXm_ShBh(XmData xm, string args1, string args2)
        {
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("hp_GXMC", "工程名称：" + xm.Xmxx.Mc);
            data.GetRowMap().Add("hpk_TBRQ".Replace("hp_", ""), "投标文件制作工具：" + xm.Xmxx.DicData["hpk_TBRQ"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            // Accumulates the unformatted `hpk_HP` value of every child and DanMu row that is
            // written; group header rows add nothing.
            decimal decHP = 0;
            int intLevel = -1;
            if (xm.xmdw.ListCsxm.Any(t => t.WillPrint))
            {
                intLevel = xm.xmdw.ListCsxm.FirstOrDefault(t => t.WillPrint).Level;
            }
            foreach (var v in xm.xmdw.ListCsxm.Where(t => t.DataType == EnumDataType.Group || t.DataType == EnumDataType.DanMu))
            {
                if (v.DataType == EnumDataType.Group)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("hp_XH", "");
                    dic.Add("hpk_DWMC", "");
                    dic.Add("hp_GXMC", v.Mc);
                    dic.Add("hpk_HeJi", v.Mc);
                    dic.Add("hpk_LJ", v.Mc);
                    dic.Add("hpk_GXGZL", "");
                    dic.Add("hpk_SL", "");
                    dic.Add("hp_Col9", "");
                    dic.Add("hpk_HP", "");
                    dic.Add("hpk_JC", "");
                    data.GetRowMaps().Add(dic);
                    data.GetNameList().Add(v.Mc);
                    foreach (var md in v.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("hp_XH", md.Xh);
                        dic.Add("hpk_DWMC", md.Bh);
                        dic.Add("hp_GXMC", md.Mc);
                        dic.Add("hpk_HeJi", md.DicData["hpk_GXGZL"]);
                        dic.Add("hpk_LJ", md.DicData["hpk_LJ"]);
                        dic.Add("hpk_GXGZL", md.Dw);
                        dic.Add("hpk_SL", WriteCommon.ConvertToJe(md.Sl.ToString()));
                        // Unit price `Dj` and the stored amount are each formatted on their own;
                        // the amount is not recomputed from quantity times price.
                        dic.Add("hp_Col9", WriteCommon.ConvertToJe(md.Dj.ToString()));
                        dic.Add("hpk_HP", WriteCommon.ConvertToJe(md.DicData["hpk_HP"].ToString()));
                        dic.Add("hpk_JC", "");
                        data.GetRowMaps().Add(dic);
                        // Only rows that passed the filter are added, so the header total always
                        // matches the amounts shown in the table.
                        decHP += WriteCommon.ConvertToDecimal(md.DicData["hpk_HP"]);
                    }
                    continue;
                }
                if (v.DataType == EnumDataType.DanMu)
                {
                    if (intLevel == -1 || (v.Level == intLevel))
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("hp_XH", v.Xh);
                        dic.Add("hpk_DWMC", v.Bh);
                        dic.Add("hp_GXMC", v.Mc);
                        dic.Add("hpk_HeJi", v.DicData["hpk_GXGZL"]);
                        dic.Add("hpk_LJ", v.DicData["hpk_LJ"]);
                        dic.Add("hpk_GXGZL", v.Dw);
                        dic.Add("hpk_SL", WriteCommon.ConvertToJe(v.Sl.ToString()));
                        dic.Add("hp_Col9", WriteCommon.ConvertToJe(v.Dj.ToString()));
                        dic.Add("hpk_HP", WriteCommon.ConvertToJe(v.DicData["hpk_HP"].ToString()));
                        dic.Add("hpk_JC", "");
                        data.GetRowMaps().Add(dic);
                        decHP += WriteCommon.ConvertToDecimal(v.DicData["hpk_HP"]);
                    }
                }
            }
            // The header total is rounded to two places once, after all rows are summed, so small
            // rounding gaps against the formatted row values are possible.
            data.GetRowMap().Add("hpk_HP".Replace("hp_", ""), WriteCommon.ConvertToJe(WriteCommon.MathRound(decHP, 2).ToString()));
            return data;
        }
    }
}
