/*
 * Builds the row data for two cost-table reports from a flat list of QingBiaoData nodes, each row
 * being a string-keyed map of display columns such as "xh", "bm", "je". The Fbfx rows are produced
 * either recursively with dotted numbers (GetReportData_JzFbfFormBT) or in a single pass over the
 * list with numbers from GetXh (GetReportData_JzFbfFormBT_SL). The installation table starts at
 * GetReportData_AzFbfx_SL, which resets rowCounter and hjall, picks qualifying root nodes and
 * recurses through GetReportData_AzFbfFormBT. Every long_string row adds its Hj to the shared
 * hjall, which in this code only GetReportData_AzFbfx_SL resets. IsHasXMBM is a separate
 * depth-first search over a node's Children.
 */
using DataBaseInterFace.BLL;
using DataBaseInterFace.Common;
using DataBaseInterFace.DAL;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using ReportModels2;
using System.Collections.Generic;
namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_SL
    {


        /// <summary>
        /// 建筑安装工程费用项目组成及计算表（不含合计）
        /// </summary>
        /// <param name="listqdxm"></param>
        /// <param name="ch"></param>
        /// <param name="ListDicData"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetReportData_JzFbfFormBT(List<QingBiaoData> listqdxm, QingBiaoData ch, List<Dictionary<string, string>> ListDicData, ref string strxh)
        {
            // xh1 numbers only the children that pass the Fbfx check, so with strxh "2" the
            // qualifying children become "2.1", "2.2" and skipped children use up no number.
            int xh1 = 1;
            decimal sum = 0;

            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Only the row for ch itself depends on this check; its children are still visited by
            // the loop at the end.
            if (WriteCommon.isHasBh(listqdxm, ch, "Fbfx"))
            {
                dic.Add("xh", strxh);
                // int_string nodes become group rows with blank unit, quantity and price;
                // long_string nodes become item rows; a node of any other type gets no row.
                if (ch.DataType == EnumDataType.int_string)
                {
                    dic.Add("bm", ch.Bh);
                    dic.Add("fxmc", ch.Mc);
                    dic.Add("jg", "");
                    dic.Add("sl", "");
                    dic.Add("dj", "");
                    dic.Add("je", WriteCommon.ConvertToJe(ch.Hj.ToString()));
                    dic.Add("jsgz", ch.DicData["jsgz"]);
                    dic.Add("bz", "");
                    // When Fbcch is "1" the group's own Hj is replaced by the sum of its children
                    // from GetChildren whose Bh equals "Fbfx" exactly, then rounded to 2 places;
                    // e.g. children of 100.5 and 20.25 give 120.75.
                    if (ch.Fbcch == "1")
                    {
                        foreach (var item in WriteCommon.GetChildren(listqdxm, ch))
                        {
                            if (item.Bh == "Fbfx")
                            {
                                // sum is local to this call and starts at 0, so each group sums
                                // only its own children.
                                sum += item.Hj;
                            }
                        }
                        dic["je"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString());
                    }
                    ListDicData.Add(dic);
                }
                else if (ch.DataType == EnumDataType.long_string)
                {
                    dic.Add("bm", ch.Bh);
                    // The name joins Mc, Xmtz and DicData["apby"] with hyphens, e.g. "A-B-C".
                    dic.Add("fxmc", ch.Mc + "-" + ch.Xmtz + "-" + ch.DicData["apby"]);
                    dic.Add("jg", ch.Dw);
                    dic.Add("sl", WriteCommon.TrimDouble(ch.Sl.ToString()));
                    dic.Add("dj", WriteCommon.ConvertToJe(ch.Dj.ToString()));
                    dic.Add("je", WriteCommon.ConvertToJe(ch.Hj.ToString()));
                    dic.Add("jsgz", ch.DicData["jsgz"]);
                    dic.Add("bz", ch.DicData["bz"]);
                    // Only item rows add to hjall; group rows do not, so a group and its items are
                    // not counted twice.
                    hjall += ch.Hj;
                    ListDicData.Add(dic);
                }
            }
            // Each child gets its own strxh_sub, so the recursive call cannot change this call's
            // strxh through the ref parameter.
            foreach (var item in WriteCommon.GetChildren(listqdxm, ch))
            {
                if (WriteCommon.isHasBh(listqdxm, item, "Fbfx"))
                {
                    var strxh_sub = strxh + "." + xh1++;
                    GetReportData_JzFbfFormBT(listqdxm, item, ListDicData, ref strxh_sub);
                }
            }

        }




        /// <summary>
        /// 建筑安装工程费用项目组成及计算表（含合计）
        /// </summary>
        /// <param name="listqdxm"></param>
        /// <param name="ListDicData"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<Dictionary<string, string>> GetReportData_JzFbfFormBT_SL(List<QingBiaoData> listqdxm, List<Dictionary<string, string>> ListDicData)
        {
            decimal sum = 0;

            // lvel is updated for every item, including those that get no row, so GetXh always
            // sees the level of the item just before in list order.
            int lvel = -1;//记录上一个系统层级
            Dictionary<int, int> Keylvel = new Dictionary<int, int>();//记录遍历到的层级对应的序号
            string bh = "";//编号标记
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Every item is visited once in list order; unlike the recursive form, nesting comes
            // only from each item's Level.
            foreach (var item in listqdxm)
            {
                bh = WriteCommon.GetXh(Keylvel, item.Level, lvel);
                lvel = item.Level;
                if (WriteCommon.isHasBh(listqdxm, item, "Fbfx"))
                {
                    // A new dictionary is needed per row because the list holds references;
                    // reusing one would make all rows alike.
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", bh);
                    if (item.DataType == EnumDataType.int_string)
                    {
                        dic.Add("bm", item.Bh);
                        dic.Add("fxmc", item.Mc);
                        dic.Add("jg", "");
                        dic.Add("sl", "");
                        dic.Add("dj", "");
                        dic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("jsgz", item.DicData["jsgz"]);
                        dic.Add("bz", "");
                        if (item.Fbcch == "1")//此处为“是”的字段,错的话此判定以下方法失效
                        {
                            // sum is declared outside the loop, so it must be reset here or each
                            // group's total would include the previous groups.
                            sum = 0;
                            foreach (var it in WriteCommon.GetChildren(listqdxm, item))
                            {
                                if (it.Bh == "Fbfx")
                                {
                                    sum += it.Hj;
                                }
                            }
                            dic["je"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString());
                        }
                        ListDicData.Add(dic);
                    }
                    else if (item.DataType == EnumDataType.long_string)
                    {

                        dic.Add("bm", item.Bh);
                        dic.Add("fxmc", item.Mc + "-" + item.Xmtz + "-" + item.DicData["apby"]);
                        dic.Add("jg", item.Dw);
                        dic.Add("sl", WriteCommon.TrimDouble(item.Sl.ToString()));
                        dic.Add("dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dic.Add("je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        dic.Add("jsgz", item.DicData["jsgz"]);
                        dic.Add("bz", item.DicData["bz"]);
                        hjall += item.Hj;
                        ListDicData.Add(dic);
                    }
                }
            }

            // The list passed in is returned after rows are appended to it.
            return ListDicData;
        }



        /// <summary>
        /// 判断节点是否包含指定属性
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool IsHasXMBM(QingBiaoData data, string key)
        {
            // Only descendants are tested, never data itself; the search returns true on the first
            // Bh that starts with key at any depth, and false when there are no children.
            foreach (var item in data.Children)
            {
                if (item.Bh.StartsWithEx(key) == true)
                {
                    return true;
                }
                else
                {
                    if (IsHasXMBM(item, key))//修复遗漏情况
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// 安装费用系数计算表
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<TableContext> GetReportData_AzFbfx_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext model = new TableContext();
            model.SetRowMaps(new List<Dictionary<string, string>>());
            // rowCounter and hjall are shared class state, reset here so numbering starts at 1 and
            // the total covers only this Dwgc.
            rowCounter = 0;
            hjall = 0;
            foreach (var item in gc.ListFbfx)
            {
                // A root is a node for which GetParent returns null; rowCounter increases only for
                // roots that pass the Zqv check, so root numbers have no gaps.
                if (WriteCommon.GetParent(gc.ListFbfx, item) == null && WriteCommon.isHasBh(gc.ListFbfx, item, "Zqv"))
                {
                    string strxh = (++rowCounter).ToString();
                    GetReportData_AzFbfFormBT(gc.ListFbfx, item, model.GetRowMaps(), ref strxh);
                }
            }
            // The separate summary map holds the rounded total of all item rows in "je" with an
            // empty "bz".
            model.SetRowMap(new Dictionary<string, string>());
            model.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjall, 2).ToString()));
            model.GetRowMap().Add("bz", "");
            // The result always holds exactly one TableContext.
            list.Add(model);
            return list;
        }



        /// <summary>
        /// 安装工程
        /// </summary>
        /// <param name="listqdxm"></param>
        /// <param name="ch"></param>
        /// <param name="ListDicData"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetReportData_AzFbfFormBT(List<QingBiaoData> listqdxm, QingBiaoData ch, List<Dictionary<string, string>> ListDicData, ref string strxh)
        {
            int xh1 = 1;
            decimal sum = 0;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // No check on ch here: both callers test isHasBh with "Zqv" before calling, so every
            // visited node of a known type gets a row.
            dic.Add("xh", strxh);
            if (ch.DataType == EnumDataType.int_string)
            {
                dic.Add("bm", ch.Bh);
                dic.Add("fxmc", ch.Mc);
                dic.Add("jg", "");
                dic.Add("sl", "");
                dic.Add("jzsl", "");
                dic.Add("zb", "");
                dic.Add("dj", "");
                dic.Add("ljzsl", "");
                dic.Add("ljzb", "");
                dic.Add("je", WriteCommon.ConvertToJe(ch.Hj.ToString()));
                dic.Add("jsgz", ch.DicData["jsgz"]);
                dic.Add("bz", "");
                // As in the Fbfx case, Fbcch "1" makes the group amount the sum of direct children
                // whose Bh equals "Zqv".
                if (ch.Fbcch == "1")
                {
                    foreach (var item in WriteCommon.GetChildren(listqdxm, ch))
                    {
                        if (item.Bh == "Zqv")
                        {
                            sum += item.Hj;
                        }
                    }
                    dic["je"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString());
                }
                ListDicData.Add(dic);
            }
            else if (ch.DataType == EnumDataType.long_string)
            {
                dic.Add("bm", ch.Bh);
                dic.Add("fxmc", ch.Mc + "-" + ch.Xmtz + "-" + ch.DicData["apby"]);
                dic.Add("jg", ch.Dw);
                dic.Add("sl", WriteCommon.TrimDouble(ch.Sl.ToString()));
                // These columns split the unit price Dj into the Sbf part and the remainder, and
                // the total the same way; e.g. Dj 50, Sbf 20, Sl 3, Hj 150 give jzsl 20, zb 30,
                // ljzsl 60, ljzb 90.
                dic.Add("jzsl", WriteCommon.ConvertToJe(ch.Sbf.ToString()));
                dic.Add("zb", WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Dj - ch.Sbf, 2).ToString()));
                dic.Add("dj", WriteCommon.ConvertToJe(ch.Dj.ToString()));
                dic.Add("ljzsl", WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Sbf * ch.Sl, 2).ToString()));
                dic.Add("ljzb", WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Hj - ch.Sbf * ch.Sl, 2).ToString()));
                dic.Add("je", WriteCommon.ConvertToJe(ch.Hj.ToString()));
                dic.Add("jsgz", ch.DicData["jsgz"]);
                // Unlike the Fbfx item row, bz is left blank here instead of read from DicData.
                dic.Add("bz", "");
                hjall += ch.Hj;
                ListDicData.Add(dic);
            }
            foreach (var item in WriteCommon.GetChildren(listqdxm, ch))
            {
                if (WriteCommon.isHasBh(listqdxm, item, "Zqv"))
                {
                    // Child numbers extend the parent number, e.g. "1.2.1", and only children
                    // passing the Zqv check take a number.
                    var strxh_sub = strxh + "." + xh1++;
                    GetReportData_AzFbfFormBT(listqdxm, item, ListDicData, ref strxh_sub);
                }
            }
        }
    }

}
