/*
 * Builds report payloads for bill-of-quantities tables from one Dwgc. Each public static method
 * filters one of its item lists by DataType, and sometimes by Cslb, Xmlb or Lb. It turns each
 * match into a dictionary row with fixed column keys and appends it to ListDicData. It then stores
 * a SmallTitle and totals in DicData and returns a list holding that single ReportData. The
 * methods share no state and can be called in any order; rows keep the order of the source list,
 * and many DicData lookups index directly, so an absent key throws KeyNotFoundException.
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
        /// Fills one report from two sources in turn: ListFbfx items of type Qtfei or Qtfy, then
        /// ListCsxm items of type Qtfy with Cslb 2. Each Qtfy item yields a parent row followed by
        /// one row per child, and adds to three running column totals and a grand total.
        /// </summary>
        public static List<ReportData> WriteGclqdzj_HNTB(Dwgc gc, string args1, string args2)
        {
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            // hjAll sums the stored Hj of Qtfy items from both sources only; Qtfei rows are listed
            // but never added. The three Hj* totals below collect per-item column amounts, not the
            // per-child rows.
            decimal hjAll = 0;
            decimal HjSqzj = 0;
            decimal HjSj = 0;
            decimal HjFjs = 0;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                // A Qtfei row puts item.Xh under the "Bh" key and leaves Xh blank. It reads three
                // DicData values with no empty-string check, so those keys must exist.
                if (item.DataType == EnumDataType.Qtfei)
                {
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", "");
                    listDicData1.Add("Bh", item.Xh);
                    listDicData1.Add("Mc", item.Mc);
                    listDicData1.Add("Xmtz", "");
                    listDicData1.Add("Dw", "");
                    listDicData1.Add("Sl", "");
                    listDicData1.Add("Dj", "");
                    listDicData1.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    listDicData1.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(item.DicData["Jafy_Sqzj"]));
                    listDicData1.Add("Sj", WriteCommon.ConvertToJe(item.DicData["Sj"]));
                    listDicData1.Add("Fjs", WriteCommon.ConvertToJe(item.DicData["Fjs"]));
                    listDicData1.Add("Blank", "");
                    report1.ListDicData.Add(listDicData1);
                }
                // This is a separate if rather than else-if, but an item has one DataType, so at
                // most one branch runs.
                if (item.DataType == EnumDataType.Qtfy)
                {
                    decimal hj1 = 0;
                    decimal hj2 = 0;
                    decimal hj3 = 0;
                    // Items without children use ready-made "…hj" totals from their own DicData.
                    // Items with children rebuild the totals from the children. An empty string
                    // counts as zero; any other non-numeric text makes Convert.ToDecimal throw
                    // FormatException.
                    if (item.Children.Count() == 0)
                    {
                        hj1 = Convert.ToDecimal(item.DicData["Jafy_Sqzjhj"] == "" ? "0" : item.DicData["Jafy_Sqzjhj"]);
                        hj2 = Convert.ToDecimal(item.DicData["Sjhj"] == "" ? "0" : item.DicData["Sjhj"]);
                        hj3 = Convert.ToDecimal(item.DicData["Fjshj"] == "" ? "0" : item.DicData["Fjshj"]);
                        // In this branch the values are added to the grand totals as read, without
                        // the MathRound step used for items with children.
                        HjSqzj += hj1;
                        HjSj += hj2;
                        HjFjs += hj3;
                    }
                    else
                    {
                        // Each child's per-unit amount is multiplied by its Sl before summing.
                        // Example: children with Jafy_Sqzj "2", Sl 3 and "1.5", Sl 4 give hj1 = 6
                        // + 6 = 12.
                        foreach (QingBiaoData child in item.Children)
                        {
                            decimal sqzj = Convert.ToDecimal(child.DicData["Jafy_Sqzj"] == "" ? "0" : child.DicData["Jafy_Sqzj"]);
                            decimal fsj = Convert.ToDecimal(child.DicData["Sj"] == "" ? "0" : child.DicData["Sj"]);
                            decimal fjs = Convert.ToDecimal(child.DicData["Fjs"] == "" ? "0" : child.DicData["Fjs"]);
                            hj1 += sqzj * child.Sl;
                            hj2 += fsj * child.Sl;
                            hj3 += fjs * child.Sl;
                        }
                        // MathRound with 2 is applied once per item, to the unrounded sum of
                        // products. The grand totals are therefore sums of per-item results, not
                        // one rounding of the overall sum.
                        HjSqzj += WriteCommon.MathRound(hj1, 2);
                        HjSj += WriteCommon.MathRound(hj2, 2);
                        HjFjs += WriteCommon.MathRound(hj3, 2);
                    }
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", item.Xh);
                    listDicData1.Add("Bh", item.Bh);
                    listDicData1.Add("Mc", item.Mc);
                    listDicData1.Add("Xmtz", item.Xmtz);
                    listDicData1.Add("Dw", item.Dw);
                    listDicData1.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    listDicData1.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    listDicData1.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    // The parent row shows the same MathRound(…, 2) values that were added to the
                    // grand totals, so row and total agree.
                    listDicData1.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()));
                    listDicData1.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj2, 2).ToString()));
                    listDicData1.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj3, 2).ToString()));
                    listDicData1.Add("Blank", "");
                    report1.ListDicData.Add(listDicData1);
                    // Child rows round each child's product on its own. Their shown amounts can
                    // differ from the parent figure, which rounds the sum, by rounding.
                    foreach (var child in item.Children)
                    {
                        // The child values are parsed again with the same empty-as-zero rule, so
                        // the same format rules apply here.
                        decimal jafy_Sqzj = Convert.ToDecimal(child.DicData["Jafy_Sqzj"] == "" ? "0" : child.DicData["Jafy_Sqzj"]);
                        decimal sj = Convert.ToDecimal(child.DicData["Sj"] == "" ? "0" : child.DicData["Sj"]);
                        decimal fjs = Convert.ToDecimal(child.DicData["Fjs"] == "" ? "0" : child.DicData["Fjs"]);
                        listDicData1 = new Dictionary<string, string>();
                        listDicData1.Add("Xh", "");
                        listDicData1.Add("Bh", child.Bh);
                        listDicData1.Add("Mc", child.Mc);
                        listDicData1.Add("Xmtz", "");
                        listDicData1.Add("Dw", child.Dw);
                        listDicData1.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        listDicData1.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        listDicData1.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        listDicData1.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jafy_Sqzj * child.Sl, 2).ToString()));
                        listDicData1.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sj * child.Sl, 2).ToString()));
                        listDicData1.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjs * child.Sl, 2).ToString()));
                        listDicData1.Add("Blank", "");
                        report1.ListDicData.Add(listDicData1);
                    }
                    // The grand total takes the item's stored Hj, not a sum of its children's Hj.
                    hjAll += item.Hj;
                }
            }

            // This pass repeats the Qtfy handling for measure items. Its rows are appended after
            // every ListFbfx row, and it adds to the same totals.
            foreach (QingBiaoData cs in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Qtfy && p.Cslb == 2))
            {
                decimal hj1 = 0;
                decimal hj2 = 0;
                decimal hj3 = 0;
                // The leaf-or-parent choice works as in the first pass: stored "…hj" values for a
                // childless item, products of child amounts and Sl otherwise.
                if (cs.Children.Count() == 0)
                {
                    hj1 = Convert.ToDecimal(cs.DicData["Jafy_Sqzjhj"] == "" ? "0" : cs.DicData["Jafy_Sqzjhj"]);
                    hj2 = Convert.ToDecimal(cs.DicData["Sjhj"] == "" ? "0" : cs.DicData["Sjhj"]);
                    hj3 = Convert.ToDecimal(cs.DicData["Fjshj"] == "" ? "0" : cs.DicData["Fjshj"]);
                    HjSqzj += hj1;
                    HjSj += hj2;
                    HjFjs += hj3;
                }
                else
                {
                    foreach (QingBiaoData child in cs.Children)
                    {
                        decimal sqzj = Convert.ToDecimal(child.DicData["Jafy_Sqzj"] == "" ? "0" : child.DicData["Jafy_Sqzj"]);
                        decimal fsj = Convert.ToDecimal(child.DicData["Sj"] == "" ? "0" : child.DicData["Sj"]);
                        decimal fjs = Convert.ToDecimal(child.DicData["Fjs"] == "" ? "0" : child.DicData["Fjs"]);
                        hj1 += sqzj * child.Sl;
                        hj2 += fsj * child.Sl;
                        hj3 += fjs * child.Sl;
                    }
                    // As above, each item's sum is rounded once before entering the grand totals.
                    HjSqzj += WriteCommon.MathRound(hj1, 2);
                    HjSj += WriteCommon.MathRound(hj2, 2);
                    HjFjs += WriteCommon.MathRound(hj3, 2);
                }
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", cs.Xh);
                listDicData1.Add("Bh", cs.Bh);
                listDicData1.Add("Mc", cs.Mc);
                listDicData1.Add("Xmtz", cs.Xmtz);
                listDicData1.Add("Dw", cs.Dw);
                listDicData1.Add("Sl", WriteCommon.ConvertToJe(cs.Sl.ToString()));
                listDicData1.Add("Dj", WriteCommon.ConvertToJe(cs.Dj.ToString()));
                listDicData1.Add("Hj", WriteCommon.ConvertToJe(cs.Hj.ToString()));
                listDicData1.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()));
                listDicData1.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj2, 2).ToString()));
                listDicData1.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj3, 2).ToString()));
                listDicData1.Add("Blank", "");
                report1.ListDicData.Add(listDicData1);
                // Child rows follow their parent row directly, with Xh and Xmtz left blank.
                foreach (QingBiaoData child in cs.Children)
                {
                    decimal jafy_Sqzj = Convert.ToDecimal(child.DicData["Jafy_Sqzj"] == "" ? "0" : child.DicData["Jafy_Sqzj"]);
                    decimal sj = Convert.ToDecimal(child.DicData["Sj"] == "" ? "0" : child.DicData["Sj"]);
                    decimal fjs = Convert.ToDecimal(child.DicData["Fjs"] == "" ? "0" : child.DicData["Fjs"]);
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", "");
                    listDicData1.Add("Bh", child.Bh);
                    listDicData1.Add("Mc", child.Mc);
                    listDicData1.Add("Xmtz", "");
                    listDicData1.Add("Dw", child.Dw);
                    listDicData1.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                    listDicData1.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                    listDicData1.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                    listDicData1.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jafy_Sqzj * child.Sl, 2).ToString()));
                    listDicData1.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sj * child.Sl, 2).ToString()));
                    listDicData1.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjs * child.Sl, 2).ToString()));
                    listDicData1.Add("Blank", "");
                    report1.ListDicData.Add(listDicData1);
                }
                // Only cs.Hj feeds hjAll here, matching the first pass.
                hjAll += cs.Hj;
            }

            // The header keys are read by the report template. SmallTitle joins args1 and gc.Mc
            // into fixed label text, and the totals are formatted with ConvertToJe without a
            // further MathRound.
            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("SmallTitle", "工程名称：" + args1 + "      标段：      单位工程名称：" + gc.Mc);
            report1.DicData.Add("hjall", WriteCommon.ConvertToJe(hjAll.ToString()));
            report1.DicData.Add("Jafy_Sqzjhj", WriteCommon.ConvertToJe(HjSqzj.ToString()));
            report1.DicData.Add("Sjhj", WriteCommon.ConvertToJe(HjSj.ToString()));
            report1.DicData.Add("Fjshj", WriteCommon.ConvertToJe(HjFjs.ToString()));
            report1.DicData.Add("Blank", "");
            list.Add(report1);
            return list;
        }

        //措施项目 河南
        public static List<ReportData> WriteZjcs_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListCsxm items of type Cs with Cslb 1, one row each, and totals their Hj.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData cs in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Cslb == 1))
            {
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", cs.Xh);
                listDicData1.Add("Bh", cs.Bh);
                listDicData1.Add("Mc", cs.Mc);
                // Every listed row must carry a "Solsatia" entry, or the indexer throws
                // KeyNotFoundException.
                listDicData1.Add("Solsatia", cs.DicData["Solsatia"]);
                // Fl is formatted with ConvertToFl, while the amount column Je comes from cs.Hj
                // through ConvertToJe.
                listDicData1.Add("Fl", WriteCommon.ConvertToFl(cs.Fl.ToString()));
                listDicData1.Add("Je", WriteCommon.ConvertToJe(cs.Hj.ToString()));
                listDicData1.Add("Bz", "");

                report1.ListDicData.Add(listDicData1);
                // hj is summed unrounded; MathRound with 2 is applied once, when the total is
                // written.
                hj += cs.Hj;
            }
            report1.DicData = new Dictionary<string, string>();
            // This title uses gc.Mc as the project name, not args1 as in WriteGclqdzj_HNTB.
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            list.Add(report1);
            return list;
        }

        //其他项目 河南
        public static List<ReportData> WriteQtxm_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxm items of type Qtxm, skipping Xmlb "11", then appends a total row
            // whose amount depends on which Xmlb codes are present.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            // The filtered list is materialised once because it is queried three times below.
            List<QingBiaoData> ListQtxm = gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm).ToList();
            decimal hj = 0;
            int index = 0;

            foreach (QingBiaoData qt in ListQtxm)
            {
                // Items with Xmlb "11" get no row, and neither total formula below includes them.
                if (qt.Xmlb != "11")
                {
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", qt.Xh);
                    listDicData1.Add("Mc", qt.Mc);
                    listDicData1.Add("Je", WriteCommon.ConvertToJe(qt.Hj.ToString()));
                    listDicData1.Add("JsJe", "");
                    // "Bz" is indexed directly, so every listed item needs it.
                    listDicData1.Add("Bz", qt.DicData["Bz"]);
                    report1.ListDicData.Add(listDicData1);
                    // index ends as the Xh of the last listed row and numbers the total row.
                    // Example: last Xh "8" gives a total row numbered "9". int.TryParse sets index
                    // to 0 when Xh is not an integer, which numbers the total row "1"; with no
                    // listed rows it stays 0.
                    int.TryParse(qt.Xh, out index);
                }

            }

            // Without any Xmlb "6" item, the total sums codes 1–5, 7 and 8; with one, it sums only
            // 6, 7 and 8. Example: items coded 1 (100), 6 (300) and 7 (20) total 320; without the
            // code-6 item, 120. Other codes are listed but never summed.
            if (ListQtxm.Where(p => p.Xmlb == "6").Count() == 0)
            {
                hj = ListQtxm.Where(p => p.Xmlb == "1" || p.Xmlb == "2" || p.Xmlb == "3" || p.Xmlb == "4" || p.Xmlb == "5" || p.Xmlb == "7" || p.Xmlb == "8").Sum(p => p.Hj);
            }
            else
            {
                hj = ListQtxm.Where(p => p.Xmlb == "6" || p.Xmlb == "7" || p.Xmlb == "8").Sum(p => p.Hj);
            }
            // The total row is appended last in ListDicData, and the same rounded value is
            // repeated in DicData["Hj"].
            listDicData1 = new Dictionary<string, string>();
            listDicData1.Add("Xh", (index + 1).ToString());
            listDicData1.Add("Mc", "合计");
            listDicData1.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            listDicData1.Add("JsJe", "");
            listDicData1.Add("Bz", "");
            report1.ListDicData.Add(listDicData1);

            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }

        //暂列金额 河南
        public static List<ReportData> WriteZlje_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxmEx items of type Zlje, showing Hj under the "Zdje" key, and totals
            // their Hj.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            decimal hj1 = 0;
            foreach (QingBiaoData zl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zlje))
            {
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", zl.Xh);
                listDicData1.Add("Mc", zl.Mc);
                listDicData1.Add("Dw", zl.Dw);
                listDicData1.Add("Zdje", WriteCommon.ConvertToJe(zl.Hj.ToString()));
                // "Bz" must be present in every item's DicData.
                listDicData1.Add("Bz", zl.DicData["Bz"]);
                report1.ListDicData.Add(listDicData1);
                // hj1 is summed raw and rounded once, with MathRound and 2, for DicData["Hj"].
                hj1 += zl.Hj;
            }
            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()));
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }

        //材料估价表 河南
        public static List<ReportData> WriteClzg_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxmEx items of type Clzg, with quantity, unit price and amount, and
            // totals Hj.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData cl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
            {
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", cl.Xh);
                // The name and the "Gg" value are joined with "\r\n" into one field, so they
                // appear on separate lines. Both "Gg" and "Bz" must exist in DicData.
                listDicData1.Add("Mc", cl.Mc + "\r\n" + cl.DicData["Gg"]);
                listDicData1.Add("Dw", cl.Dw);
                listDicData1.Add("Sl", WriteCommon.ConvertToJe(cl.Sl.ToString()));
                // "Blank" is an always-empty column key that the template expects in this row
                // layout.
                listDicData1.Add("Blank", "");
                listDicData1.Add("Dj", WriteCommon.ConvertToJe(cl.Dj.ToString()));
                listDicData1.Add("Hj", WriteCommon.ConvertToJe(cl.Hj.ToString()));
                listDicData1.Add("Bz", cl.DicData["Bz"]);
                report1.ListDicData.Add(listDicData1);
                // Only Hj is summed; Sl and Dj are shown but not used in the total.
                hj += cl.Hj;
            }
            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }

        //专业工程估价表 河南
        public static List<ReportData> WriteZygczg_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxmEx items of type Zygczg, with the "Gznr" text and amount, and totals
            // Hj; "Gznr" and "Bz" must exist in DicData.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData cl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
            {
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", cl.Xh);
                listDicData1.Add("Mc", cl.Mc);
                listDicData1.Add("Gznr", cl.DicData["Gznr"]);
                listDicData1.Add("Je", WriteCommon.ConvertToJe(cl.Hj.ToString()));
                listDicData1.Add("Blank", "");
                listDicData1.Add("Bz", cl.DicData["Bz"]);
                report1.ListDicData.Add(listDicData1);
                hj += cl.Hj;
            }
            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }

        public static List<ReportData> WriteJrg_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxmEx items of type Jrg as groups: a header row, one row per child, and a
            // subtotal row. The grand total is the sum of all children's Hj.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            // ListData gets one subtotal label per group, in the same order as the subtotal rows.
            report1.ListData = new List<string>();
            decimal hj = 0;
            foreach (QingBiaoData qt in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", qt.Xh);
                listDicData1.Add("Mc", qt.Mc);
                listDicData1.Add("Dw", "");
                listDicData1.Add("Sl", "");
                listDicData1.Add("Sjsl", "");
                listDicData1.Add("Dj", "");
                // The header row shows the group's stored Hj, while its subtotal and the grand
                // total use the summed children's Hj, so the two figures come from different
                // sources.
                listDicData1.Add("Hj", WriteCommon.ConvertToJe(qt.Hj.ToString()));
                listDicData1.Add("Sjhj", "");
                report1.ListDicData.Add(listDicData1);
                // hj1 is reset for each group; a group with no children gets a subtotal of 0.
                decimal hj1 = 0;

                foreach (QingBiaoData child in qt.Children)
                {
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", child.Xh);
                    listDicData1.Add("Mc", child.Mc);
                    listDicData1.Add("Dw", child.Dw);
                    listDicData1.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                    listDicData1.Add("Sjsl", "");
                    listDicData1.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                    listDicData1.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                    listDicData1.Add("Sjhj", "");
                    report1.ListDicData.Add(listDicData1);
                    hj1 += child.Hj;
                }
                // Group sums are added unrounded; MathRound with 2 is applied once, when the grand
                // total is written.
                hj += hj1;
                listDicData1 = new Dictionary<string, string>();
                // The subtotal row repeats the same label text in six columns, and only Hj carries
                // a number; the same text is also recorded in ListData below.
                listDicData1.Add("Xh", qt.Mc + "小计");
                listDicData1.Add("Mc", qt.Mc + "小计");
                listDicData1.Add("Dw", qt.Mc + "小计");
                listDicData1.Add("Sl", qt.Mc + "小计");
                listDicData1.Add("Sjsl", qt.Mc + "小计");
                listDicData1.Add("Dj", qt.Mc + "小计");
                listDicData1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()));
                listDicData1.Add("Sjhj", "");
                report1.ListDicData.Add(listDicData1);
                report1.ListData.Add(qt.Mc + "小计");
            }
            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }

        public static List<ReportData> WriteZcbfwf_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxmEx items of type Zcbfwf in two layouts chosen by Lb: "标题" gives a row
            // with blank detail columns, "明细" gives a row with details. Items with any other Lb
            // get no row.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData ws in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zcbfwf))
            {
                if (ws.Lb == "标题")
                {
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", ws.Xh);
                    listDicData1.Add("Mc", ws.Mc);
                    listDicData1.Add("Xmjz", "");
                    listDicData1.Add("Fwnr", "");
                    listDicData1.Add("Fl", "");
                    listDicData1.Add("Je", WriteCommon.ConvertToJe(ws.Hj.ToString()));
                    report1.ListDicData.Add(listDicData1);
                }
                else if (ws.Lb == "明细")
                {
                    listDicData1 = new Dictionary<string, string>();
                    listDicData1.Add("Xh", ws.Xh);
                    listDicData1.Add("Mc", ws.Mc);
                    // Detail columns are optional; each is blank when its DicData key is absent.
                    // Xmjz shows the "Dj" entry passed through ConvertToJe.
                    listDicData1.Add("Xmjz", ws.DicData.ContainsKey("Dj") ? WriteCommon.ConvertToJe(ws.DicData["Dj"]) : "");
                    listDicData1.Add("Fwnr", ws.DicData.ContainsKey("Fwnr") ? ws.DicData["Fwnr"] : "");
                    // The "Fl" key only decides whether the column is filled; the value shown
                    // comes from the ws.Fl property, formatted with ConvertToJe rather than
                    // ConvertToFl.
                    listDicData1.Add("Fl", ws.DicData.ContainsKey("Fl") ? WriteCommon.ConvertToJe(ws.Fl.ToString()) : "");
                    listDicData1.Add("Je", WriteCommon.ConvertToJe(ws.Hj.ToString()));
                    report1.ListDicData.Add(listDicData1);
                }

                // Whether an item counts toward the total depends only on the "Fwnr" key, not on
                // Lb. A title row without it is excluded, and an item with it but an unlisted Lb
                // still counts.
                if (ws.DicData.ContainsKey("Fwnr"))
                {
                    hj += ws.Hj;
                }

            }

            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }

        //发包人材料 河南
        public static List<ReportData> WriteFbrCl_HN(Dwgc gc, string args1, string args2)
        {
            // Lists ListQtxmEx items of type FaBaoRenCl with no total; DicData holds only
            // SmallTitle. Name and "Gg" are joined with a space, and "Gg", "Jhfs", "Sddd" and "Bz"
            // must all exist in DicData.
            List<ReportData> list = new List<ReportData>();
            ReportData report1 = new ReportData();
            report1.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> listDicData1 = new Dictionary<string, string>();
            foreach (QingBiaoData cl in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.FaBaoRenCl))
            {
                listDicData1 = new Dictionary<string, string>();
                listDicData1.Add("Xh", cl.Xh);
                listDicData1.Add("Mc", cl.Mc + " " + cl.DicData["Gg"]);
                listDicData1.Add("Dw", cl.Dw);
                listDicData1.Add("Sl", WriteCommon.ConvertToJe(cl.Sl.ToString()));
                listDicData1.Add("Dj", WriteCommon.ConvertToJe(cl.Dj.ToString()));
                listDicData1.Add("Jhfs", cl.DicData["Jhfs"]);
                listDicData1.Add("Sddd", cl.DicData["Sddd"]);
                listDicData1.Add("Bz", cl.DicData["Bz"]);
                report1.ListDicData.Add(listDicData1);

            }

            report1.DicData = new Dictionary<string, string>();
            report1.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            list.Add(report1);
            return list;
        }
    }
}
