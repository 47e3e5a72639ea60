/*
 * Builds the row data for the Hubei "other items" report tables: the other-items summary,
 * provisional sums, provisional material unit prices, specialty provisional estimates, daywork,
 * the general contracting service fee and fees with taxes. Each public writer reads one of the
 * Dwgc item lists (ListQtxm, ListQtxmEx or ListDwhz), picks items by DataType or by a category
 * code, and turns each item into a dictionary of display strings keyed by column name. While it
 * does this it adds up a decimal total, and it returns a one-element list whose ReportData holds
 * the rows in ListDicData and, in most writers, the total rounded to two places in DicData["Hj"].
 * The value of gc.DicData["Jjms"], "1" or "2", picks the row layout and the filtering rules, and
 * in WriteGfsj_HB mode "2" returns null instead of a list.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 求指定分组的合计金额
        /// </summary>
        /// <param name="key"></param>
        /// <param name="MxList"></param>
        /// <returns></returns>
        private static decimal SumJe(string key, Dictionary<string, List<QingBiaoData>> MxList)
        {
            // Adds up Hj over every item in the group stored under key, so an empty group gives 0;
            // a key that is missing makes the Dictionary indexer throw KeyNotFoundException.
            decimal Sum = 0;
            foreach (QingBiaoData kl in MxList[key])
            {
                Sum += kl.Hj;
            }
            return Sum;
        }

        /// <summary>
        /// 其他项目-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteQtxm_HB(Dwgc gc, string args1, string args2)
        {
            // Holds one ReportData: each item becomes one row dictionary in ListDicData, and the
            // totals go into DicData once the loop ends.
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            decimal je = 0;
            decimal jsje = 0;
            int num = 1;
            // In mode "2" Xmlb decides both counting and listing: "1" is summed and listed, "2" is
            // summed but hidden, "3" is neither, "4" is listed but not summed, and any other value
            // is both.
            if (gc.DicData["Jjms"] == "2")
            {
                foreach (QingBiaoData kl in gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm))
                {
                    if (kl.Xmlb != "3" && kl.Xmlb != "4")
                    {
                        je += kl.Hj;
                        // An empty Jsje string counts as zero, but a non-numeric string makes
                        // Convert.ToDecimal throw FormatException, and a missing "Jsje" key throws
                        // KeyNotFoundException.
                        jsje += Convert.ToDecimal(kl.DicData["Jsje"] == "" ? "0" : kl.DicData["Jsje"]);
                    }
                    if (kl.Xmlb != "2" && kl.Xmlb != "3")
                    {
                        dic_data = new Dictionary<string, string>();
                        // Post-increment numbers only the rows that are actually listed, so the
                        // first visible row gets "1" even if hidden Xmlb "2" rows come before it.
                        dic_data.Add("Xh", (num++).ToString());
                        dic_data.Add("Mc", kl.Mc);
                        dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                        // The raw Jsje string goes to ConvertToJe here, so an empty value is not
                        // swapped for "0" the way it is in the total above.
                        dic_data.Add("Jsje", WriteCommon.ConvertToJe(kl.DicData["Jsje"]));
                        dic_data.Add("Bz", kl.DicData["Bz"]);
                        datadata.ListDicData.Add(dic_data);
                    }
                }
            }
            else
            {
                // In any mode other than "2", every Qtxm item is listed under its own Xh instead
                // of a running number.
                foreach (QingBiaoData kl in gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm))
                {
                    // Only rows whose Xh has no dot add to the totals: "2" is summed, "2.1" is
                    // shown but not added. A null Xh would throw.
                    if (kl.Xh.IndexOf(".") < 0)
                    {
                        je += kl.Hj;
                        jsje += Convert.ToDecimal(kl.DicData["Jsje"] == "" ? "0" : kl.DicData["Jsje"]);
                    }
                    dic_data = new Dictionary<string, string>();
                    dic_data.Add("Xh", kl.Xh);
                    dic_data.Add("Mc", kl.Mc);
                    dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                    dic_data.Add("Jsje", WriteCommon.ConvertToJe(kl.DicData["Jsje"]));
                    dic_data.Add("Bz", kl.DicData["Bz"]);
                    datadata.ListDicData.Add(dic_data);
                }
            }

            datadata.DicData = new Dictionary<string, string>();
            // Both totals are rounded to two decimals once, after all the unrounded item amounts
            // have been summed, and then formatted.
            datadata.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            datadata.DicData.Add("Jsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(jsje, 2).ToString()));
            ListAll.Add(datadata);
            return ListAll;
        }

        /// <summary>
        /// 暂列金额-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZlje_HB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            decimal je = 0;
            // Each provisional-sum item (DataType Zlje) from ListQtxmEx becomes one row in source
            // order, and every row's Hj goes into the total.
            foreach (QingBiaoData kl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zlje))
            {
                dic_data = new Dictionary<string, string>();
                dic_data.Add("Xh", kl.Xh);
                dic_data.Add("Mc", kl.Mc);
                dic_data.Add("Dw", kl.Dw);
                dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                // Every Zlje item must have a "Bz" entry in DicData, or the indexer throws.
                dic_data.Add("Bz", kl.DicData["Bz"]);
                je += kl.Hj;
                datadata.ListDicData.Add(dic_data);
            }
            datadata.DicData = new Dictionary<string, string>();
            datadata.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            ListAll.Add(datadata);
            return ListAll;
        }

        /// <summary>
        /// 材料暂估单价-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteClzg_HB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            decimal je = 0;
            // Reads only the Clzg items from ListQtxmEx; each one gives a single row with
            // estimated, confirmed and difference columns.
            foreach (QingBiaoData kl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
            {
                dic_data = new Dictionary<string, string>();
                dic_data.Add("Xh", kl.Xh);
                // Name and specification ("Gg") are joined by a newline, so the name cell shows
                // two lines.
                dic_data.Add("Mc", kl.Mc + "\n" + kl.DicData["Gg"]);
                dic_data.Add("Dw", kl.Dw);
                // The source keys (ZgSl, QrSl, QrDj, QrHj, CeDj, CeHj) use different casing from
                // the output column keys, and each must be present in DicData.
                dic_data.Add("Zgsl", WriteCommon.ConvertToJe(kl.DicData["ZgSl"]));
                dic_data.Add("Qrsl", WriteCommon.ConvertToJe(kl.DicData["QrSl"]));
                dic_data.Add("Zgdj", WriteCommon.ConvertToJe(kl.Dj.ToString()));
                dic_data.Add("Zghj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                dic_data.Add("Qrdj", WriteCommon.ConvertToJe(kl.DicData["QrDj"]));
                dic_data.Add("Qrhj", WriteCommon.ConvertToJe(kl.DicData["QrHj"]));
                dic_data.Add("Cedj", WriteCommon.ConvertToJe(kl.DicData["CeDj"]));
                dic_data.Add("Cehj", WriteCommon.ConvertToJe(kl.DicData["CeHj"]));
                dic_data.Add("Bz", kl.DicData["Bz"]);
                // The table total adds up only the estimated amount Hj; the confirmed and
                // difference amounts are shown per row but never summed.
                je += kl.Hj;
                datadata.ListDicData.Add(dic_data);
            }
            datadata.DicData = new Dictionary<string, string>();
            datadata.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            ListAll.Add(datadata);
            return ListAll;
        }

        /// <summary>
        /// 专业工程暂估价-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZygczg_HB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            decimal je = 0;
            // Every Zygczg item from ListQtxmEx becomes one row, and its Hj fills the
            // estimated-amount column Zgje.
            foreach (QingBiaoData kl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
            {
                dic_data = new Dictionary<string, string>();
                dic_data.Add("Xh", kl.Xh);
                dic_data.Add("Mc", kl.Mc);
                // The output column "Gcnr" is filled from the DicData key "Gznr".
                dic_data.Add("Gcnr", kl.DicData["Gznr"]);
                dic_data.Add("Zgje", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                // The settlement and difference columns are always written blank, whatever the
                // item holds.
                dic_data.Add("Jsje", "");
                dic_data.Add("Ce", "");
                dic_data.Add("Bz", kl.DicData["Bz"]);
                je += kl.Hj;
                datadata.ListDicData.Add(dic_data);
            }
            datadata.DicData = new Dictionary<string, string>();
            datadata.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            ListAll.Add(datadata);
            return ListAll;
        }

        /// <summary>
        /// 计日工表-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteJrg_HB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            // Stores the labels of the subtotal and fee rows. Category subtotals are stored with
            // value 1, and the Lb "4"–"6" fee rows with value 0.
            datadata.ListData_Dic = new Dictionary<string, int>();//用于判断合计是否变色的
            // The three category accumulators are reset for each top-level item, so two groups
            // with the same Lb each get their own subtotal.
            decimal rg_je = 0;
            decimal cl_je = 0;
            decimal jj_je = 0;
            decimal je = 0;
            // Goes through the daywork groups in ListQtxmEx; Lb picks how each group is laid out,
            // and groups with an Lb outside "1"–"6" produce no rows and add nothing.
            foreach (QingBiaoData kl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                rg_je = 0;
                cl_je = 0;
                jj_je = 0;
                // Lb "1", "2" and "3" share one layout: a header row carrying the group's own Hj,
                // one row per child, then a subtotal row.
                if (kl.Lb == "1")
                {//人工
                    dic_data = new Dictionary<string, string>();
                    dic_data.Add("Xh", kl.Xh);
                    dic_data.Add("Mc", kl.Mc);
                    dic_data.Add("Dw", "");
                    dic_data.Add("ZdSl", "");
                    dic_data.Add("SjSl", "");
                    dic_data.Add("Dj", "");
                    // The header row shows kl.Hj, but the subtotal and the grand total use only
                    // the summed children's Hj, so the header amount is not counted twice.
                    dic_data.Add("Zdhj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                    dic_data.Add("Sjhj", "");
                    datadata.ListDicData.Add(dic_data);
                    // Child rows fill the provisional quantity, unit price and amount columns; the
                    // actual-quantity and actual-amount columns stay blank.
                    foreach (QingBiaoData jrgs in kl.Children)
                    {
                        dic_data = new Dictionary<string, string>();
                        dic_data.Add("Xh", jrgs.Xh);
                        dic_data.Add("Mc", jrgs.Mc);
                        dic_data.Add("Dw", jrgs.Dw);
                        dic_data.Add("ZdSl", WriteCommon.ConvertToJe(jrgs.Sl.ToString()));
                        dic_data.Add("SjSl", "");
                        dic_data.Add("Dj", WriteCommon.ConvertToJe(jrgs.Dj.ToString()));
                        dic_data.Add("Zdhj", WriteCommon.ConvertToJe(jrgs.Hj.ToString()));
                        dic_data.Add("Sjhj", "");
                        rg_je += jrgs.Hj;
                        datadata.ListDicData.Add(dic_data);
                    }
                    dic_data = new Dictionary<string, string>();
                    // The same subtotal label goes into every text column from Xh to Dj, and only
                    // Zdhj holds the amount.
                    dic_data.Add("Xh", "人工小计");
                    dic_data.Add("Mc", "人工小计");
                    dic_data.Add("Dw", "人工小计");
                    dic_data.Add("ZdSl", "人工小计");
                    dic_data.Add("SjSl", "人工小计");
                    dic_data.Add("Dj", "人工小计");
                    // Children are summed unrounded and rounded to two places only for display; je
                    // takes the unrounded subtotal, e.g. children 10.004 + 5.004 show 15.01 here
                    // while 15.008 goes into je.
                    dic_data.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(rg_je, 2).ToString()));
                    dic_data.Add("Sjhj", "");
                    je += rg_je;
                    datadata.ListDicData.Add(dic_data);
                    // Dictionary.Add throws ArgumentException on a duplicate key, so this check
                    // lets a second labour group share the one label entry.
                    if (!datadata.ListData_Dic.ContainsKey("人工小计"))
                    {
                        datadata.ListData_Dic.Add("人工小计", 1);
                    }
                }
                else if (kl.Lb == "2")
                {//材料
                    dic_data = new Dictionary<string, string>();
                    dic_data.Add("Xh", kl.Xh);
                    dic_data.Add("Mc", kl.Mc);
                    dic_data.Add("Dw", "");
                    dic_data.Add("ZdSl", "");
                    dic_data.Add("SjSl", "");
                    dic_data.Add("Dj", "");
                    dic_data.Add("Zdhj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                    dic_data.Add("Sjhj", "");
                    datadata.ListDicData.Add(dic_data);
                    foreach (QingBiaoData jrgs in kl.Children)
                    {
                        dic_data = new Dictionary<string, string>();
                        dic_data.Add("Xh", jrgs.Xh);
                        dic_data.Add("Mc", jrgs.Mc);
                        dic_data.Add("Dw", jrgs.Dw);
                        dic_data.Add("ZdSl", WriteCommon.ConvertToJe(jrgs.Sl.ToString()));
                        dic_data.Add("SjSl", "");
                        dic_data.Add("Dj", WriteCommon.ConvertToJe(jrgs.Dj.ToString()));
                        dic_data.Add("Zdhj", WriteCommon.ConvertToJe(jrgs.Hj.ToString()));
                        dic_data.Add("Sjhj", "");
                        cl_je += jrgs.Hj;
                        datadata.ListDicData.Add(dic_data);
                    }
                    dic_data = new Dictionary<string, string>();
                    dic_data.Add("Xh", "材料小计");
                    dic_data.Add("Mc", "材料小计");
                    dic_data.Add("Dw", "材料小计");
                    dic_data.Add("ZdSl", "材料小计");
                    dic_data.Add("SjSl", "材料小计");
                    dic_data.Add("Dj", "材料小计");
                    dic_data.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(cl_je, 2).ToString()));
                    dic_data.Add("Sjhj", "");
                    je += cl_je;
                    datadata.ListDicData.Add(dic_data);
                    if (!datadata.ListData_Dic.ContainsKey("材料小计"))
                    {
                        datadata.ListData_Dic.Add("材料小计", 1);
                    }
                }
                else if (kl.Lb == "3")
                {//机械
                    dic_data = new Dictionary<string, string>();
                    dic_data.Add("Xh", kl.Xh);
                    dic_data.Add("Mc", kl.Mc);
                    dic_data.Add("Dw", "");
                    dic_data.Add("ZdSl", "");
                    dic_data.Add("SjSl", "");
                    dic_data.Add("Dj", "");
                    dic_data.Add("Zdhj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                    dic_data.Add("Sjhj", "");
                    datadata.ListDicData.Add(dic_data);
                    foreach (QingBiaoData jrgs in kl.Children)
                    {
                        dic_data = new Dictionary<string, string>();
                        dic_data.Add("Xh", jrgs.Xh);
                        dic_data.Add("Mc", jrgs.Mc);
                        dic_data.Add("Dw", jrgs.Dw);
                        dic_data.Add("ZdSl", WriteCommon.ConvertToJe(jrgs.Sl.ToString()));
                        dic_data.Add("SjSl", "");
                        dic_data.Add("Dj", WriteCommon.ConvertToJe(jrgs.Dj.ToString()));
                        dic_data.Add("Zdhj", WriteCommon.ConvertToJe(jrgs.Hj.ToString()));
                        dic_data.Add("Sjhj", "");
                        jj_je += jrgs.Hj;
                        datadata.ListDicData.Add(dic_data);
                    }
                    dic_data = new Dictionary<string, string>();
                    dic_data.Add("Xh", "施工机具使用费小计");
                    dic_data.Add("Mc", "施工机具使用费小计");
                    dic_data.Add("Dw", "施工机具使用费小计");
                    dic_data.Add("ZdSl", "施工机具使用费小计");
                    dic_data.Add("SjSl", "施工机具使用费小计");
                    dic_data.Add("Dj", "施工机具使用费小计");
                    dic_data.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jj_je, 2).ToString()));
                    dic_data.Add("Sjhj", "");
                    je += jj_je;
                    datadata.ListDicData.Add(dic_data);
                    if (!datadata.ListData_Dic.ContainsKey("施工机具使用费小计"))
                    {
                        datadata.ListData_Dic.Add("施工机具使用费小计", 1);
                    }
                }
                else if (kl.Lb == "4" || kl.Lb == "5" || kl.Lb == "6")
                {
                    // Mode "2" repeats the item name across the text columns. If Jjms is neither
                    // "1" nor "2", these items are skipped entirely and not summed.
                    if (gc.DicData["Jjms"] == "2") {
                        dic_data = new Dictionary<string, string>();
                        dic_data.Add("Xh", kl.Xh);
                        dic_data.Add("Mc", kl.Mc);
                        dic_data.Add("Dw", kl.Mc);
                        dic_data.Add("ZdSl", kl.Mc);
                        dic_data.Add("SjSl", kl.Mc);
                        dic_data.Add("Dj", kl.Mc);
                        dic_data.Add("Zdhj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                        dic_data.Add("Sjhj", "");
                        datadata.ListDicData.Add(dic_data);
                        je += kl.Hj;
                        if (!datadata.ListData_Dic.ContainsKey(kl.Mc))
                        {
                            // Fee-row labels are stored with value 0, unlike the category
                            // subtotals, and the guard stops a repeated name from throwing.
                            datadata.ListData_Dic.Add(kl.Mc, 0);
                        }
                    }   else if (gc.DicData["Jjms"] == "1") {
                        dic_data = new Dictionary<string, string>();
                        // Mode "1" labels the fee row as Xh and Mc joined by "、", for example Xh
                        // "4" and name X give "4、X", and it uses the same string as its
                        // ListData_Dic key.
                        dic_data.Add("Xh", kl.Xh + "、" + kl.Mc);
                        dic_data.Add("Mc", kl.Xh + "、" + kl.Mc);
                        dic_data.Add("Dw", kl.Xh + "、" + kl.Mc);
                        dic_data.Add("ZdSl", kl.Xh + "、" + kl.Mc);
                        dic_data.Add("SjSl", kl.Xh + "、" + kl.Mc);
                        dic_data.Add("Dj", kl.Xh + "、" + kl.Mc);
                        dic_data.Add("Zdhj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                        dic_data.Add("Sjhj", "");
                        datadata.ListDicData.Add(dic_data);
                        je += kl.Hj;
                        if (!datadata.ListData_Dic.ContainsKey(kl.Xh + "、" + kl.Mc))
                        {
                            datadata.ListData_Dic.Add(kl.Xh + "、" + kl.Mc, 0);
                        }
                    }
                }
            }
            datadata.DicData = new Dictionary<string, string>();
            // The grand total adds up the category subtotals and the Lb "4"–"6" amounts, and is
            // rounded once at the end.
            datadata.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            ListAll.Add(datadata);
            return ListAll;
        }

        /// <summary>
        /// 总承包服务费-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteZcbfwf_HB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            // ListData collects the labels of the subtotal and total rows, but only mode "2" adds
            // to it.
            datadata.ListData = new List<string>();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            decimal je = 0;
            // Goes over the whole ListQtxmEx list; which items produce rows depends on the check
            // below.
            foreach (QingBiaoData kl in gc.ListQtxmEx)
            {
                // This Count() is worked out again on every pass but gives the same answer each
                // time. If any Zcbfwf item exists, only Zcbfwf items produce rows; otherwise only
                // 单价措施项目 items do.
                if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf).Count() > 0)
                {
                    if (kl.DataType == EnumDataType.Zcbfwf)
                    {
                        dic_data = new Dictionary<string, string>();
                        dic_data.Add("Xh", kl.Xh);
                        dic_data.Add("Mc", kl.Mc);
                        dic_data.Add("Xmjz", "");
                        dic_data.Add("Fwnr", "");
                        dic_data.Add("Jsjc", "");
                        dic_data.Add("Fl", "");
                        dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                        datadata.ListDicData.Add(dic_data);
                        // Only the group's own Hj goes into the total; its children are shown but
                        // not added, so their amounts are not counted twice.
                        je += kl.Hj;
                        foreach (QingBiaoData qmd in kl.Children)
                        {
                            dic_data = new Dictionary<string, string>();
                            dic_data.Add("Xh", qmd.Xh);
                            dic_data.Add("Mc", qmd.Mc);
                            // The project-value column Xmjz takes the child's Dj, and the rate
                            // column is formatted with ConvertToFl instead of ConvertToJe.
                            dic_data.Add("Xmjz", WriteCommon.ConvertToJe(qmd.Dj.ToString()));
                            dic_data.Add("Fwnr", qmd.DicData["Fwnr"]);
                            dic_data.Add("Jsjc", qmd.DicData["Jsjc"]);
                            dic_data.Add("Fl", WriteCommon.ConvertToFl(qmd.Fl.ToString()));
                            dic_data.Add("Hj", WriteCommon.ConvertToJe(qmd.Hj.ToString()));
                            datadata.ListDicData.Add(dic_data);
                        }
                        // After each group's children comes a subtotal row that repeats the
                        // group's Hj. Mode "2" writes the label into every text column and records
                        // it in ListData, mode "1" puts it only in Mc, and other modes write no
                        // subtotal.
                        if (gc.DicData["Jjms"] == "2") {
                            dic_data = new Dictionary<string, string>();
                            dic_data.Add("Xh", "小计");
                            dic_data.Add("Mc", "小计");
                            dic_data.Add("Xmjz", "小计");
                            dic_data.Add("Fwnr", "小计");
                            dic_data.Add("Jsjc", "小计");
                            dic_data.Add("Fl", "小计");
                            dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                            datadata.ListDicData.Add(dic_data);
                            datadata.ListData.Add("小计");
                        }
                        else if (gc.DicData["Jjms"] == "1") {
                            dic_data = new Dictionary<string, string>();
                            dic_data.Add("Xh", "");
                            dic_data.Add("Mc", "小计");
                            dic_data.Add("Xmjz", "");
                            dic_data.Add("Fwnr", "");
                            dic_data.Add("Jsjc", "");
                            dic_data.Add("Fl", "");
                            dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                            datadata.ListDicData.Add(dic_data);
                        }
                    }
                }
                else
                {
                    // When there are no Zcbfwf items, each 单价措施项目 item becomes a flat row using
                    // its own Dj, Fl and DicData entries.
                    if (kl.DataType == EnumDataType.单价措施项目)
                    {
                        dic_data = new Dictionary<string, string>();
                        dic_data.Add("Xh", kl.Xh);
                        dic_data.Add("Mc", kl.Mc);
                        dic_data.Add("Xmjz", WriteCommon.ConvertToJe(kl.Dj.ToString()));
                        dic_data.Add("Fwnr", kl.DicData["Fwnr"]);
                        dic_data.Add("Jsjc", kl.DicData["Jsjc"]);
                        dic_data.Add("Fl", WriteCommon.ConvertToFl(kl.Fl.ToString()));
                        dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                        // Only Xmlb "1" or "2" rows count toward the total; rows of any other
                        // category are listed with their amount but not summed.
                        if (kl.Xmlb == "1" || kl.Xmlb == "2")
                        {
                            je += kl.Hj;
                        }
                        datadata.ListDicData.Add(dic_data);
                    }
                }
            }
            // The total row comes after all item rows. For a Jjms that is neither "1" nor "2", no
            // total row is written but the list is still returned.
            if (gc.DicData["Jjms"] == "2") {
                dic_data = new Dictionary<string, string>();
                dic_data.Add("Xh", "合计");
                dic_data.Add("Mc", "合计");
                dic_data.Add("Xmjz", "合计");
                dic_data.Add("Fwnr", "合计");
                dic_data.Add("Jsjc", "合计");
                dic_data.Add("Fl", "合计");
                dic_data.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
                datadata.ListDicData.Add(dic_data);
                datadata.ListData.Add("合计");
            }
            else if (gc.DicData["Jjms"] == "1") {
                dic_data = new Dictionary<string, string>();
                dic_data.Add("Xh", "");
                // The leading spaces are part of the label text in mode "1" and carry through to
                // the output cell.
                dic_data.Add("Mc", "         合计");
                dic_data.Add("Xmjz", "");
                dic_data.Add("Fwnr", "");
                dic_data.Add("Jsjc", "");
                dic_data.Add("Fl", "");
                dic_data.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
                datadata.ListDicData.Add(dic_data);
            }

            ListAll.Add(datadata);
            return ListAll;
        }

        /// <summary>
        /// 规费税金-湖北省
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteGfsj_HB(Dwgc gc, string args1, string args2)
        {
            // Mode "2" returns null rather than an empty list, so callers must check for null
            // before using the result.
            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }
            List<ReportData> ListAll = new List<ReportData>();
            ReportData datadata = new ReportData();
            datadata.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic_data = new Dictionary<string, string>();
            decimal je = 0;
            // Groups ListDwhz by Fylb. Only the groups "4", "5" and "6" are written; items in any
            // other group are ignored.
            Dictionary<string, List<QingBiaoData>> MxList = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData yy in gc.ListDwhz)
            {
                if (!MxList.ContainsKey(yy.Fylb))
                {
                    MxList.Add(yy.Fylb, new List<QingBiaoData>());
                }
                MxList[yy.Fylb].Add(yy);
            }
            // bh_index goes up only when a one-character Xh is seen. For a longer Xh, its current
            // value replaces the first character.
            int bh_index = 0;
            foreach (KeyValuePair<string, List<QingBiaoData>> kv in MxList)
            {
                if (kv.Key == "4")
                {//招标人部分
                    dic_data = new Dictionary<string, string>();
                    // The list is never empty, because a group is created only when its first item
                    // is added, so index 0 always exists.
                    QingBiaoData zbr = kv.Value[0];//这里只取第一条暂列金额
                    if (zbr.Xh.Length > 1)
                    {
                        // The first character of Xh is swapped for bh_index: with Xh "3.1" and
                        // bh_index 0, Substring gives "3", Replace turns it into "0", and ".1" is
                        // appended, giving "0.1".
                        dic_data.Add("Xh", zbr.Xh.Substring(0, 1).Replace(zbr.Xh.Substring(0, 1), bh_index.ToString()) + zbr.Xh.Substring(1));//前部分编号变化
                    }
                    else
                    {
                        // With a one-character or empty Xh, bh_index is raised first and the new
                        // value is written, so the first such row gets "1". A null Xh throws at
                        // the Length check.
                        dic_data.Add("Xh", (bh_index = bh_index + 1).ToString());//前部分编号变化
                    }
                    dic_data.Add("Mc", zbr.Mc);
                    dic_data.Add("Jsjc", zbr.DicData["Jsjc"]);
                    // The column "Jsjs" is filled from the DicData key "Js".
                    dic_data.Add("Jsjs", WriteCommon.ConvertToJe(zbr.DicData["Js"]));
                    dic_data.Add("Fl", WriteCommon.ConvertToFl(zbr.Fl.ToString()));
                    dic_data.Add("Hj", WriteCommon.ConvertToJe(zbr.Hj.ToString()));
                    datadata.ListDicData.Add(dic_data);
                    je += zbr.Hj;
                    // Moves to the next group once the first key "4" item has been written, so any
                    // further items in that group are not shown or summed.
                    continue;
                }
                if (kv.Key == "5")
                {//分部部分
                    // Every key "5" item is written as a row, but none of them is added to je, so
                    // they appear in the table without changing the total.
                    foreach (QingBiaoData kl in kv.Value)
                    {
                        dic_data = new Dictionary<string, string>();
                        if (kl.Xh.Length > 1)
                        {
                            dic_data.Add("Xh", kl.Xh.Substring(0, 1).Replace(kl.Xh.Substring(0, 1), bh_index.ToString()) + kl.Xh.Substring(1));//前部分编号变化
                        }
                        else
                        {
                            dic_data.Add("Xh", (bh_index = bh_index + 1).ToString());//前部分编号变化
                        }
                        dic_data.Add("Mc", kl.Mc);
                        dic_data.Add("Jsjc", kl.DicData["Jsjc"]);
                        dic_data.Add("Jsjs", WriteCommon.ConvertToJe(kl.DicData["Js"]));
                        dic_data.Add("Fl", WriteCommon.ConvertToFl(kl.Fl.ToString()));
                        dic_data.Add("Hj", WriteCommon.ConvertToJe(kl.Hj.ToString()));
                        datadata.ListDicData.Add(dic_data);
                    }
                }
                if (kv.Key == "6")
                {//安全文明等
                    dic_data = new Dictionary<string, string>();
                    // As with key "4", only the first item of the key "6" group is shown and added
                    // to the total.
                    QingBiaoData zbr = kv.Value[0];//这里只取第一条
                    if (zbr.Xh.Length > 1)
                    {
                        dic_data.Add("Xh", zbr.Xh.Substring(0, 1).Replace(zbr.Xh.Substring(0, 1), bh_index.ToString()) + zbr.Xh.Substring(1));//前部分编号变化
                    }
                    else
                    {
                        dic_data.Add("Xh", (bh_index = bh_index + 1).ToString());//前部分编号变化
                    }
                    dic_data.Add("Mc", zbr.Mc);
                    dic_data.Add("Jsjc", zbr.DicData["Jsjc"]);
                    dic_data.Add("Jsjs", WriteCommon.ConvertToJe(zbr.DicData["Js"]));
                    dic_data.Add("Fl", WriteCommon.ConvertToFl(zbr.Fl.ToString()));
                    dic_data.Add("Hj", WriteCommon.ConvertToJe(zbr.Hj.ToString()));
                    datadata.ListDicData.Add(dic_data);
                    je += zbr.Hj;
                    continue;
                }
            }
            datadata.DicData = new Dictionary<string, string>();
            // The total adds up only the first items of groups "4" and "6", unrounded, and is
            // rounded to two places here.
            datadata.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            ListAll.Add(datadata);
            return ListAll;
        }

    }
}
