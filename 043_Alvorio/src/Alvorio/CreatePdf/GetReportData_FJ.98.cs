/*
 * Builds the rows of one report table from a project's measure items, grouped by their Xmlb code.
 * The table has a grand-total row, then one header row per group, each followed by one row per
 * item in that group. A first pass buckets the items by code and gets a total for each group, so
 * the grand total is known before the first row is written. A second pass over the same grouping
 * emits the headers and item rows. One counter numbers every row and another numbers only the
 * group headers; the table comes back as the single element of a list.
 */
namespace Alvorio.CreatePdf {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataBaseInterFace.Model;
    using System.Text.RegularExpressions;
    using System.Runtime.CompilerServices;
    
    
    internal partial class GetReportData_FJ {
        
        /// <summary>
        /// Returns null, not an empty list, when the project's Xjfy entry is "06". Otherwise the
        /// list holds exactly one TableContext whose row list is filled in place while its
        /// single-value map gets the constraint text first and the grand total "Hj" last.
        /// NoInlining only stops the JIT from inlining this method and does not change the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<ReportModels2.TableContext> WriteZjcs_ZB_YC13(DataBaseInterFace.Model.ReportData gc, string args1, string args2) {
            // Early exit happens before any table is created, so callers must handle a null result
            // for this project type.
            if ((gc.DicData["Xjfy"] == "06")) {
                return null;
            }
            // Outer container returned to the caller; only Report_Main is ever added to it.
            System.Collections.Generic.List<ReportModels2.TableContext> list_All = new System.Collections.Generic.List<ReportModels2.TableContext>();
            ReportModels2.TableContext Report_Main = new ReportModels2.TableContext();
            // The row list must exist before any GetRowMaps().Add call further down.
            Report_Main.SetRowMaps(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>());
            System.Collections.Generic.Dictionary<string, string> dic2 = new System.Collections.Generic.Dictionary<string, string>();
            // Separate single-value map for the table, distinct from the per-row dictionaries; it
            // receives "Fylb" here and "Hj" at the very end.
            Report_Main.SetRowMap(new System.Collections.Generic.Dictionary<string, string>());
            // Constraint caption is built from the project's Mc and Bh values concatenated inside
            // fixed Chinese text.
            Report_Main.GetRowMap().Add("Fylb", "约束条件：工程名称为“" + gc.Mc + "”单位工程名称为“" + gc.Bh + "”");
            decimal hejijine = 0;
            // Row counter written into every row's "Xgl" and post-incremented, so the grand-total
            // row gets 1 and each later row the next integer.
            int runid = 1;
            // Group counter used only in header rows, producing "Group 1", "Group 2" and so on in
            // the order the groups are emitted.
            int xuhao = 1;
            decimal Total_Zjs = 0;
            decimal Total_Jfs = 0;
            decimal Total_Gfs = 0;
            decimal Total_Qtfy = 0;
            decimal Total_Aqwmsgf = 0;
            decimal Total_Htbgf = 0;
            decimal Total_Sxf = 0;
            decimal Total_QsApsf = 0;
            // Maps an Xmlb code to the items carrying that code; it is filled once and then read
            // by both passes below.
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData>> listGroupDataByXmlb = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData>>();
            // Only items whose Xmlb is one of 04 through 09 enter the grouping; items with any
            // other code are left out of every row and every total.
            foreach (QingBiaoData item in gc.ListCsxm.Where(x => x.Xmlb == "04" || x.Xmlb == "05" || x.Xmlb == "06" || x.Xmlb == "07" || x.Xmlb == "08" || x.Xmlb == "09")) {
                // A code's list is created the first time an item with that code is seen, so codes
                // with no items never get a key, header or row.
                if (!listGroupDataByXmlb.ContainsKey(item.Xmlb)) {
                    listGroupDataByXmlb.Add(item.Xmlb, new List<QingBiaoData>());
                }
                // List.Contains keeps an item from being listed twice in its group when the same
                // item occurs more than once in ListCsxm.
                if (!listGroupDataByXmlb[item.Xmlb].Contains(item)) {
                    listGroupDataByXmlb[item.Xmlb].Add(item);
                }
            }
            // Each group's total comes from SumJe_YC13, called with the group's key and the whole
            // grouping. The totals are stored before any row is written because the grand-total
            // row must come first.
            foreach (string key in listGroupDataByXmlb.Keys) {
                if ((key == "04")) {
                    // A total stays 0 when its code had no items, because its branch never runs.
                    Total_Zjs = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "05")) {
                    Total_Jfs = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "06")) {
                    Total_Gfs = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "07")) {
                    Total_Qtfy = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "08")) {
                    Total_Aqwmsgf = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "09")) {
                    Total_Htbgf = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "11")) {
                    Total_Sxf = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
                if ((key == "12")) {
                    Total_QsApsf = Alvorio.CreatePdf.GetReportData_FJ.SumJe_YC13(key, listGroupDataByXmlb);
                }
            }
            // Grand total is the plain sum of all eight group totals before rounding. For example,
            // totals of 100.004 and 50.004 give 150.008, which is rounded once to 150.01 when
            // written, instead of each part being rounded separately.
            hejijine = Total_Zjs + Total_Jfs + Total_Gfs + Total_Qtfy + Total_Aqwmsgf + Total_Htbgf + Total_Sxf + Total_QsApsf;
            // Each row is a fresh dictionary with the same nine keys, so the table layout sees a
            // uniform column set; only Xgl, Xh, Fylb, Je3 and Note ever carry values.
            dic2 = new System.Collections.Generic.Dictionary<string, string>();
            // First row written, so it always receives Xgl "1" and carries no group number.
            dic2.Add("Xgl", runid++.ToString());
            dic2.Add("Xh", "");
            dic2.Add("Fylb", "工程项目投资估算金额");
            dic2.Add("Je1", "");
            dic2.Add("Je2", "");
            // Amounts are rounded to two places with MathRound, turned into a string, and then
            // formatted by ConvertToJe. The header rows below follow the same pattern.
            dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(hejijine, 2).ToString()));
            dic2.Add("Bz", "");
            dic2.Add("Je4", "");
            dic2.Add("Note", "");
            Report_Main.GetRowMaps().Add(dic2);
            // Second pass over the same grouping. Groups appear in the order the dictionary
            // enumerates its keys, not in a sorted code order. Row numbering continues from the
            // grand-total row. For example, if group 04 has two items and group 05 has one, rows
            // get Xgl 2 ("Group 1" header), 3 and 4 (items), 5 ("Group 2" header) and 6 (item).
            foreach (string key in listGroupDataByXmlb.Keys) {
                // Each code branch writes a header row with its own label and the total from the
                // first pass, then one row per item. The branches differ only in label text and in
                // which total they use.
                if ((key == "04")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    // The group number comes from xuhao, so it reflects emission order rather than
                    // the Xmlb code itself.
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "宽带线路建设投资估算");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Zjs, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    // Item rows keep the order in which items were added to the group, which is
                    // their order in ListCsxm.
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        // Item rows show the item's own Bh as the sequence cell, in place of a
                        // group number.
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        // Item amounts go through ConvertToJe without the MathRound step the
                        // header and total rows use, so their rounding rests on ConvertToJe and on
                        // Hj's own value.
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        // Each item's DicData is read with the key "Note"; the header and total
                        // rows always leave Note empty.
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                // Same header-plus-items layout as the 04 branch, using the 05 total.
                if ((key == "05")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "管道建设投资估算");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Jfs, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                // Same layout, using the 06 total.
                if ((key == "06")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "光缆建设投资估算");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Gfs, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                // Same layout, using the 07 total.
                if ((key == "07")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "其他费用");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Qtfy, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                // Same layout, using the 08 total.
                if ((key == "08")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "安全文明生产费");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Aqwmsgf, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                // Same layout, using the 09 total.
                if ((key == "09")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "合同包干费");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Htbgf, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                if ((key == "11")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "施工费");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_Sxf, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
                if ((key == "12")) {
                    dic2 = new System.Collections.Generic.Dictionary<string, string>();
                    dic2.Add("Xgl", runid++.ToString());
                    dic2.Add("Xh", string.Concat("Group ", xuhao++));
                    dic2.Add("Fylb", "勘察设计费");
                    dic2.Add("Je1", "");
                    dic2.Add("Je2", "");
                    dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Total_QsApsf, 2).ToString()));
                    dic2.Add("Bz", "");
                    dic2.Add("Je4", "");
                    dic2.Add("Note", "");
                    Report_Main.GetRowMaps().Add(dic2);
                    foreach (DataBaseInterFace.Model.QingBiaoData itemqb in listGroupDataByXmlb[key]) {
                        dic2 = new System.Collections.Generic.Dictionary<string, string>();
                        dic2.Add("Xgl", runid++.ToString());
                        dic2.Add("Xh", itemqb.Bh);
                        dic2.Add("Fylb", itemqb.Mc);
                        dic2.Add("Je1", "");
                        dic2.Add("Je2", "");
                        dic2.Add("Je3", Alvorio.CreatePdf.WriteCommon.ConvertToJe(itemqb.Hj.ToString()));
                        dic2.Add("Bz", "");
                        dic2.Add("Je4", "");
                        dic2.Add("Note", itemqb.DicData["Note"]);
                        Report_Main.GetRowMaps().Add(dic2);
                    }
                }
            }
            // "Hj" repeats the grand-total row's Je3 value, rounded and formatted the same way. It
            // is added last, after all rows are built. With no qualifying items, every total stays
            // 0 and both this value and the first row show the formatted zero amount.
            Report_Main.GetRowMap().Add("Hj", Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(hejijine, 2).ToString()));
            // The single table is placed in the list only after both its maps are complete.
            list_All.Add(Report_Main);
            return list_All;
        }
    }
}
