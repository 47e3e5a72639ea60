/*
 * Turns the lists held by a Dwgc into table data for five report layouts. Each method picks rows
 * from one or two of gc's lists and turns each kept item into a dictionary of formatted strings
 * keyed by column name. It adds each kept amount into a running decimal total. It returns a
 * one-element list whose ReportData has the rows in ListDicData and a header dictionary holding
 * the rounded total "Hj" and a "SmallTitle" built from gc.Mc. The methods share no state, and none
 * of them reads args1 or args2.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Lists the items of gc.ListRcjhzMx that pass a three-way category filter, numbers them
        /// from 1 and totals their HsXhj values.
        /// </summary>
        public static List<ReportData> WriteRcj_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            int index = 1;
            // Keeps category "1" items, category "2" items whose RcjlbMx is "4" or whose Zyclbz is
            // "true" (any case) and whose IsChaiFen is "false", and category "3" items whose
            // RcjlbMx is not "6", "7" or "8". An item whose Dw is "%" is dropped in every
            // category. Because || and && short-circuit, the DicData keys are read only for items
            // of the matching Rcjlb.
            var temp = gc.ListRcjhzMx.Where(p => (p.Rcjlb == "1" && p.Dw != "%") 
            || ((p.Rcjlb == "2" && (p.DicData["RcjlbMx"] == "4" || p.DicData["Zyclbz"].ToLower() == "true") && p.Dw != "%" && p.DicData["IsChaiFen"].ToLower() == "false")) 
            || (p.Rcjlb == "3" && p.DicData["RcjlbMx"] != "6" && p.DicData["RcjlbMx"] != "7" && p.DicData["RcjlbMx"] != "8" && p.Dw != "%"));
            foreach (QingBiaoData item in temp)
            {
                // A new dictionary is needed for each row because the list stores the reference;
                // reusing one would make every row show the last item.
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (index++).ToString());
                dic.Add("Bh", item.Bh);
                // The spec (Gg) is joined to the name with a space, so an empty Gg leaves a
                // trailing space.
                dic.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("CsXxj", WriteCommon.ConvertToJe(item.DicData["CsXxj"]));
                dic.Add("HsXxj", WriteCommon.ConvertToJe(item.DicData["HsXxj"]));
                dic.Add("HsXhj", WriteCommon.ConvertToJe(item.DicData["HsXhj"]));
                dic.Add("Bz", item.DicData["Bz"]);
                data.ListDicData.Add(dic);
                // The total is built from the raw HsXhj strings, not from the formatted values. An
                // empty string counts as 0, while other non-numeric text makes Convert.ToDecimal
                // throw. For example, "12.5", "" and "3" give 15.5.
                hj += Convert.ToDecimal(item.DicData["HsXhj"] == "" ? "0" : item.DicData["HsXhj"]);
            }
            data.DicData = new Dictionary<string, string>();
            // The total is rounded to two places before ConvertToJe formats it.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Lists the ListDwhz items whose Fylb is exactly one of "2.4.1" to "2.4.6" and sums their
        /// Hj. A value such as "2.4" or "2.4.7" is skipped.
        /// </summary>
        public static List<ReportData> WriteGF_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            int index = 1;
            foreach (QingBiaoData item in gc.ListDwhz)
            {
                if (item.Fylb == "2.4.1" || item.Fylb == "2.4.2" || item.Fylb == "2.4.3" || item.Fylb == "2.4.4" || item.Fylb == "2.4.5" || item.Fylb == "2.4.6")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (index++).ToString());
                    dic.Add("Mc", item.Mc);
                    dic.Add("Jsjc", item.DicData["Jsjc"]);
                    // The rate is formatted with ConvertToFl rather than the amount formatter used
                    // for Je.
                    dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                    dic.Add("Je", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dic);
                    hj += item.Hj;
                }
            }
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Lists the ListQtxmEx items typed Pscl. Each row keeps the item's own Xh instead of a
        /// running number, and the Hj values are summed.
        /// </summary>
        public static List<ReportData> WritePscl_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Pscl))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Bh", item.Bh);
                dic.Add("Mc", item.Mc + " " + item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.ListDicData.Add(dic);
                hj += item.Hj;
            }
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Collects FengBuFenXiang rows flagged Lb "true" (any case) in two passes: first from
        /// ListFbfx, then from the ListCsxm items whose Cslb is 2.
        /// </summary>
        public static List<ReportData> WritePsqd_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            // One counter serves both passes, so the numbering runs on. If three rows come from
            // ListFbfx, the first ListCsxm row gets 4.
            int index = 1;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.FengBuFenXiang)
                {
                    if (item.DicData["Lb"].ToLower() == "true")
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (index++).ToString());
                        dic.Add("Bh", item.Bh);
                        dic.Add("Mc", item.Mc);
                        dic.Add("Xmtz", item.Xmtz);
                        dic.Add("Dw", item.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        data.ListDicData.Add(dic);
                        hj += item.Hj;
                    }
                }
            }
            // The second pass applies the DataType filter in Where, while the first checks it
            // inside the loop; both select the same kind of item.
            foreach (var item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.FengBuFenXiang && p.Cslb == 2))
            {
                if (item.DicData["Lb"].ToLower() == "true")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", (index++).ToString());
                    dic.Add("Bh", item.Bh);
                    dic.Add("Mc", item.Mc);
                    dic.Add("Xmtz", item.Xmtz);
                    dic.Add("Dw", item.Dw);
                    dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    data.ListDicData.Add(dic);
                    hj += item.Hj;
                }
            }
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            // The total covers the rows from both lists.
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Emits every ListGfsj item as a row, but adds an item's Hj to the total only when its Xh
        /// contains no ".".
        /// </summary>
        public static List<ReportData> WriteGFSJ_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData item in gc.ListGfsj)
            {
                // Numbered sub-rows such as "1.1" are listed but not summed. For example, rows 1
                // (100), 1.1 (60), 1.2 (40) and 2 (50) give a total of 150. A null Xh would throw
                // here.
                if (item.Xh.IndexOf(".") < 0)
                {
                    hj += item.Hj;
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                data.ListDicData.Add(dic);
            }
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            // Unlike the other four methods, this title holds only the project name, with no
            // section label.
            data.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(data);
            return list;
        }

    }
}
