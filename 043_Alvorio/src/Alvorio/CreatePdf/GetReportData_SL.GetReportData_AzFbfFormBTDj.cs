/*
 * Turns bill-of-quantities rows into report rows, each a dictionary from field name to cell text,
 * for the section-item and extra-fee tables. The tree builders start at each root row, recurse
 * through WriteCommon.GetChildren and build hierarchical sequence numbers. The flat builder
 * derives numbers from each row's Level through WriteCommon.GetXh. Every item row adds its Hj to
 * the class-level hjall total. The _JS builder also shares rowCounter, subIndex and subSubIndex
 * and resets them before its walk, so its numbers depend on the order in which the recursion
 * visits rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportModels2;
using Alvorio.ImportMem;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_SL
    {

        //分部分项
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetReportData_AzFbfFormBTDj(List<DataBaseInterFace.Model.QingBiaoData> listqdxm
            , DataBaseInterFace.Model.QingBiaoData ch
            , List<Dictionary<string, string>> ListDicData
            , ref string strxh)
        {
            // The counter is local to each call, so each parent numbers its own children from 1:
            // with strxh "2", the children become "2.1", "2.2" and so on. It only advances for
            // children that pass the isHasBh "A" check.
            int s = 1;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("字段_序号", strxh);
            // A row of any other DataType adds no row of its own, but its children are still
            // visited below.
            if (ch.DataType == DataBaseInterFace.Model.EnumDataType.FBFX)
            {
                dic.Add("字段_项目编码", ch.Bh);
                dic.Add("字段_项目名称", ch.Mc);
                dic.Add("字段_计量单位", "");
                dic.Add("字段_安装费单价", "");
                dic.Add("字段_人材机费单价", "");
                dic.Add("字段_综合单价", "");

                ListDicData.Add(dic);
            }
            else if (ch.DataType == DataBaseInterFace.Model.EnumDataType.QD)
            {
                dic.Add("字段_项目编码", ch.Bh);
                // The name cell joins the name, the feature text and DicData["ts"] with <br>. If
                // the "ts" key is absent, the dictionary indexer throws KeyNotFoundException.
                dic.Add("字段_项目名称", ch.Mc + "<br>" + ch.Xmtz + "<br>" + ch.DicData["ts"]);
                dic.Add("字段_计量单位", ch.Dw);
                dic.Add("字段_安装费单价", WriteCommon.ConvertToJe(ch.Sbf.ToString()));
                dic.Add("字段_人材机费单价", WriteCommon.ConvertToJe(ch.Dj.ToString()));
                // Here the composite price is Sbf plus Dj, rounded to 2 places: for example, Sbf
                // 12.5 and Dj 30.25 give 42.75.
                dic.Add("字段_综合单价", WriteCommon.ConvertToJe((WriteCommon.MathRound(ch.Sbf + ch.Dj, 2)).ToString()));
                // hjall is never reset in this method, so it keeps adding up across calls.
                hjall += ch.Hj;

                ListDicData.Add(dic);
            }
            foreach (DataBaseInterFace.Model.QingBiaoData child in WriteCommon.GetChildren(listqdxm, ch))
            {
                if (WriteCommon.isHasBh(listqdxm, child, "A"))
                {
                    string newxh = strxh + "." + (s++).ToString();
                    GetReportData_AzFbfFormBTDj(listqdxm, child, ListDicData, ref newxh);
                }
            }
        }


        //分部分项
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_AzFbfxDj_SL_JS(
            DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            // These shared counters carry the numbering state through the recursive walk, so they
            // are reset for each report to start again from 1.
            rowCounter = 0;
            subIndex = 0;
            subSubIndex = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData curdata in gc.ListFbfx)
            {
                // Only rows without a parent start a walk, and each one begins with an empty
                // strxh. Because strxh is passed by ref, the recursion can rewrite it as it goes.
                if (WriteCommon.GetParent(gc.ListFbfx, curdata) == null)
                {
                    string strxh = "";
                    GetReportData_AzFbfFormBTDj_JS(gc.ListFbfx
                        , curdata
                        , rd.GetRowMaps()
                        , ref strxh);
                }
            }
            ListReportData.Add(rd);
            return ListReportData;
        }

        //分部分项
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetReportData_AzFbfFormBTDj_JS(
            List<DataBaseInterFace.Model.QingBiaoData> listqdxm
            , DataBaseInterFace.Model.QingBiaoData ch
            , List<Dictionary<string, string>> ListDicData
            , ref string strxh)
        {
            // A chapter row clears the inherited prefix. If the chapter's code does not start with
            // "A", strxh stays "", and its items are numbered at the top level through rowCounter.
            if (ch.DataType == DataBaseInterFace.Model.EnumDataType.FBFX && ch.DicData["root"] == "章")
            {
                strxh = "";
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if ((ch.DataType == DataBaseInterFace.Model.EnumDataType.FBFX && ch.Bh.StartsWithEx("A"))
                    && (ch.DicData["root"] == "章" || ch.DicData["root"] == "节")
                    )
            {
                // A section directly under an "A" chapter gets chapter.section numbering. Any
                // other qualifying chapter or section takes the next top-level number.
                if (ch.DicData["root"] == "节" && WriteCommon.GetParent(listqdxm, ch) != null && WriteCommon.GetParent(listqdxm, ch).DicData["root"] == "章"
                    && WriteCommon.GetParent(listqdxm, ch).Bh.StartsWithEx("A")
                    )
                {
                    // For example, after chapter "1" its first section gets "1.1", and strxh
                    // becomes "1.1" so that its items get "1.1.n".
                    dic.Add("字段_序号", rowCounter + "." + (++subIndex));
                    strxh = rowCounter + "." + (subIndex);
                    subSubIndex = 0;
                }
                else
                {
                    // A new top-level number restarts both sub-counters, so the next chapter's
                    // sections start again at ".1".
                    dic.Add("字段_序号", (++rowCounter).ToString());
                    strxh = rowCounter.ToString();
                    subIndex = 0;
                    subSubIndex = 0;
                }
                dic.Add("字段_项目编码", ch.Bh);
                dic.Add("字段_项目名称", ch.Mc);
                dic.Add("字段_计量单位", "");
                dic.Add("字段_安装费单价", "");
                dic.Add("字段_人材机费单价", "");
                dic.Add("字段_综合单价", "");
                ListDicData.Add(dic);
            }
            else if (ch.DataType == DataBaseInterFace.Model.EnumDataType.QD)
            {
                if (ch.Bh.StartsWithEx("A") || ch.Bh.StartsWithEx("Quotes "))
                {
                    // The prefix decides the depth. An empty prefix gives the next top-level
                    // number. A dotted prefix (a section) adds ++subSubIndex. A plain prefix (a
                    // chapter) adds ++subIndex, which is the same counter the sections use: after
                    // item "1.1" under chapter 1, a following section gets "1.2".
                    if (strxh == "")
                    {
                        dic.Add("字段_序号", (++rowCounter).ToString());
                    }
                    else if (strxh.Contains("."))
                    {
                        dic.Add("字段_序号", strxh + "." + (++subSubIndex));
                    }
                    else
                    {
                        dic.Add("字段_序号", strxh + "." + (++subIndex));
                    }
                    dic.Add("字段_项目编码", ch.Bh);
                    dic.Add("字段_项目名称", ch.Mc + "<br>" + ch.Xmtz + "<br>" + ch.DicData["ts"]);
                    dic.Add("字段_计量单位", ch.Dw);
                    dic.Add("字段_安装费单价", WriteCommon.ConvertToJe(ch.Sbf.ToString()));
                    // In this variant Dj is treated as the composite price, and the
                    // labour-material-machine price is Dj minus Sbf: for example, Dj 50 and Sbf 12
                    // give 38.00.
                    dic.Add("字段_人材机费单价", WriteCommon.ConvertToJe((WriteCommon.MathRound(ch.Dj - ch.Sbf, 2)).ToString()));
                    dic.Add("字段_综合单价", WriteCommon.ConvertToJe(ch.Dj.ToString()));
                    hjall += ch.Hj;
                    ListDicData.Add(dic);
                }
            }
            // Children must carry an "A" or "Quotes " code to be visited. Since strxh goes by ref,
            // a section's prefix stays set after its subtree returns, so later items under the
            // same chapter are numbered under that section's prefix.
            foreach (DataBaseInterFace.Model.QingBiaoData child in WriteCommon.GetChildren(listqdxm, ch))
            {
                if (WriteCommon.isHasBh(listqdxm, child, "A") || WriteCommon.isHasBh(listqdxm, child, "Quotes "))
                {
                    GetReportData_AzFbfFormBTDj_JS(listqdxm, child, ListDicData, ref strxh);
                }
            }
        }

         [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Dictionary<string, string>> GetReportData_AzFbfFormBTDj_SL(
            List<DataBaseInterFace.Model.QingBiaoData> listqdxm
            , List<Dictionary<string, string>> ListDicData)
        {
            // oldlevel starts at -1 so the first row counts as a level change. xh2level persists
            // across the loop and holds whatever per-level state WriteCommon.GetXh keeps.
            int oldlevel = -1;
            Dictionary<int, int> xh2level = new Dictionary<int, int>();
            string curXh = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataBaseInterFace.Model.QingBiaoData ch in listqdxm)
            {
                // The number is computed before any filtering, so rows skipped below still advance
                // oldlevel and the numbering state.
                curXh = WriteCommon.GetXh(xh2level, ch.Level, oldlevel);
                oldlevel = ch.Level;
                dic = new Dictionary<string, string>();
                dic.Add("字段_序号", curXh);
                // Rows whose code starts with "B" produce no output.
                if (!ch.Bh.StartsWithEx("B"))
                {
                    if (ch.DataType == DataBaseInterFace.Model.EnumDataType.FBFX)
                    {
                        // Only chapter or section rows are written as heading rows. Other
                        // section-type rows fall through to the QD check, fail it and produce no
                        // row.
                        if (ch.Fbcch == "章" || ch.Fbcch == "节")
                        {
                            dic.Add("字段_项目编码", ch.Bh);
                            dic.Add("字段_项目名称", ch.Mc);
                            dic.Add("字段_计量单位", "");
                            dic.Add("字段_安装费单价", "");
                            dic.Add("字段_人材机费单价", "");
                            dic.Add("字段_综合单价", "");

                            ListDicData.Add(dic);
                            continue;
                        }
                    }
                    if (ch.DataType == DataBaseInterFace.Model.EnumDataType.QD)
                    {
                        dic.Add("字段_项目编码", ch.Bh);
                        dic.Add("字段_项目名称", ch.Mc + "<br>" + ch.Xmtz + "<br>" + ch.DicData["ts"]);
                        dic.Add("字段_计量单位", ch.Dw);
                        dic.Add("字段_安装费单价", WriteCommon.ConvertToJe(ch.Sbf.ToString()));
                        dic.Add("字段_人材机费单价", WriteCommon.ConvertToJe(ch.Dj.ToString()));
                        dic.Add("字段_综合单价", WriteCommon.ConvertToJe((WriteCommon.MathRound(ch.Sbf + ch.Dj, 2)).ToString()));
                        hjall += ch.Hj;
                        ListDicData.Add(dic);
                    }
                }
            }
            // The caller's list is appended to and returned as the same instance.
            return ListDicData;
        }

        //其他费用
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Qcfl_SL(
            DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicxx = new Dictionary<string, string>();
            // Only the fee rows whose category is "其他费用" are kept. The sequence number comes from
            // the stored Xh without renumbering, and every listed DicData key must exist or the
            // lookup throws.
            foreach (DataBaseInterFace.Model.QingBiaoData curdata in gc.ListGfsj)
            {
                if (curdata.Fylb == "其他费用")
                {
                    dicxx = new Dictionary<string, string>();
                    dicxx.Add("字段_序号", curdata.Xh);
                    dicxx.Add("字段_项目名称", curdata.Mc);
                    // The amount columns are formatted through WriteCommon.ConvertToJe, while the
                    // remark column is copied unchanged.
                    dicxx.Add("字段_人工费", WriteCommon.ConvertToJe(curdata.DicData["字段_人工费"]));
                    dicxx.Add("字段_材料费", WriteCommon.ConvertToJe(curdata.DicData["字段_材料费"]));
                    dicxx.Add("字段_机具费", WriteCommon.ConvertToJe(curdata.DicData["字段_机具费"]));
                    dicxx.Add("字段_人材机小计", WriteCommon.ConvertToJe(curdata.DicData["字段_人材机小计"]));
                    dicxx.Add("字段_管理费利润", WriteCommon.ConvertToJe(curdata.DicData["字段_管理费利润"]));
                    dicxx.Add("字段_备注", curdata.DicData["字段_备注"]);
                    rd.GetRowMaps().Add(dicxx);
                }
            }
            ListReportData.Add(rd);
            return ListReportData;
        }

        //设备费用
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Sbfl_SL(
            DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // This has the same shape as the other-fee table, but keeps rows of category "设备费用"
            // and adds the equipment name and specification columns.
            List<TableContext> ListReportData = new List<TableContext>();
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicxx = new Dictionary<string, string>();
            foreach (DataBaseInterFace.Model.QingBiaoData curdata in gc.ListGfsj)
            {
                if (curdata.Fylb == "设备费用")
                {
                    dicxx = new Dictionary<string, string>();
                    dicxx.Add("字段_序号", curdata.Xh);
                    dicxx.Add("字段_项目名称", curdata.Mc);
                    dicxx.Add("字段_设备名称", curdata.DicData["字段_设备名称"]);
                    dicxx.Add("字段_规格型号", curdata.DicData["字段_规格型号"]);
                    dicxx.Add("字段_人工费", WriteCommon.ConvertToJe(curdata.DicData["字段_人工费"]));
                    dicxx.Add("字段_材料费", WriteCommon.ConvertToJe(curdata.DicData["字段_材料费"]));
                    dicxx.Add("字段_机具费", WriteCommon.ConvertToJe(curdata.DicData["字段_机具费"]));
                    dicxx.Add("字段_人材机小计", WriteCommon.ConvertToJe(curdata.DicData["字段_人材机小计"]));
                    dicxx.Add("字段_管理费利润", WriteCommon.ConvertToJe(curdata.DicData["字段_管理费利润"]));
                    dicxx.Add("字段_备注", curdata.DicData["字段_备注"]);
                    rd.GetRowMaps().Add(dicxx);
                }
            }
            ListReportData.Add(rd);
            return ListReportData;
        }
    }
}
