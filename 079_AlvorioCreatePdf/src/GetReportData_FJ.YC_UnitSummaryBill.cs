/*
 * Two static methods each turn one unit project (Dwgc) into a list holding a single ReportData.
 * The report's DicData carries header values and its ListDicData carries one dictionary per table
 * row, all with a fixed key set. WriteDwhz_YC copies summary lines from ListDwhz and prices main
 * materials by walking bill items, their Children and their resource lines against ListRcjhzMx. It
 * then appends unit-data rows whose choice depends on DicData["Jjms"]. WriteFbfx_YC lists ListFbfx
 * groups and items and then ListCsxm bill items with running Hj/Zgj totals; the two methods share
 * no state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DataBaseInterFace.Model;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "Constant Encoding")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "Anti Tamper")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "Anti Dump")]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "Resource Encryption")]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 单位工程汇总表(原创)
        /// </summary>
        public static List<ReportData> WriteDwhz_YC(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // The result always holds exactly one report; header "Mc" is set now, while header
            // "Hj" and "Zgj" are added at the end from totals gathered along the way.
            List<ReportData> result = new List<ReportData>();
            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            Dictionary<string, string> row = new Dictionary<string, string>();

            // laborCost, materialCost and machineCost are first filled from ListQtxmEx split rows
            // and later topped up from gc.DicData before they are shown.
            decimal estimateTotal = 0;
            decimal laborCost = 0;
            decimal materialCost = 0;
            decimal machineCost = 0;

            // estimateTotal is the sum of Hj over ListQtxm entries whose Xmlb is "4"; it feeds the
            // Zgj column of the Fylb "3" and "7" rows and the header Zgj.
            foreach (QingBiaoData qtxm in gc.ListQtxm)
            {
                if (qtxm.Xmlb == "4")
                {
                    estimateTotal = estimateTotal + qtxm.Hj;
                }
            }
            //循环汇总项目汇总表
            decimal summaryZgj = 0;
            decimal summaryHj = 0;
            // Fylb "5" rows are skipped; every other ListDwhz row becomes one table row in list
            // order, with its Zgj chosen by Fylb.
            foreach (QingBiaoData dwhz in gc.ListDwhz)
            {
                if (dwhz.Fylb != "5")
                {
                    if (dwhz.Fylb == "3")
                    {
                        // For Fylb "3" the Zgj column ignores the row's own DicData value and
                        // shows only estimateTotal rounded to 2 places.
                        row = new Dictionary<string, string>();
                        row.Add("Xh", dwhz.Xh);
                        row.Add("Mc", dwhz.Mc);
                        row.Add("Hj", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                        row.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(estimateTotal, 2).ToString()));
                        report.ListDicData.Add(row);
                    }
                    else if (dwhz.Fylb == "7")
                    {
                        row = new Dictionary<string, string>();
                        row.Add("Xh", dwhz.Xh);
                        row.Add("Mc", dwhz.Mc);
                        row.Add("Hj", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                        // For Fylb "7" the Zgj is estimateTotal plus the row's own Zgj, with an
                        // empty string taken as 0; e.g. estimateTotal 1000 and Zgj "250.5" give
                        // 1250.5 before ConvertToJe.
                        row.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(estimateTotal + Convert.ToDecimal(dwhz.DicData["Zgj"] == "" ? "0" : dwhz.DicData["Zgj"]), 2).ToString()));
                        report.ListDicData.Add(row);
                        // Keeps this row's Hj and Zgj for the header totals; if several Fylb "7"
                        // rows exist the last one wins, and with none both stay 0.
                        summaryHj = dwhz.Hj;
                        summaryZgj = Convert.ToDecimal(dwhz.DicData["Zgj"] == "" ? "0" : dwhz.DicData["Zgj"]);
                    }
                    else
                    {
                        row = new Dictionary<string, string>();
                        row.Add("Xh", dwhz.Xh);
                        row.Add("Mc", dwhz.Mc);
                        row.Add("Hj", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                        // Other rows pass their Zgj string straight to ConvertToJe, without
                        // rounding and without the empty-to-zero substitution used above.
                        row.Add("Zgj", WriteCommon.ConvertToJe(dwhz.DicData["Zgj"]));
                        report.ListDicData.Add(row);
                    }
                }
            }

            //遍历分部分项和措施项目，计算出主材费
            decimal mainMaterialCost = 0;
            // The main-material figure is computed only when ListRcjhzMx is present; otherwise
            // mainMaterialCost stays 0 in both the material row and the main-material row.
            if (gc.ListRcjhzMx != null)
            {
                //遍历分部分项工程
                foreach (QingBiaoData fbfx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    //分部分项数量
                    decimal fbfxQuantity = fbfx.Sl;
                    //分部分项主材费
                    decimal fbfxMainMaterial = 0;
                    //子项目数据
                    foreach (QingBiaoData child in fbfx.Children)
                    {
                        // A child's share of its parent's quantity scales the child's per-unit
                        // main-material amount back to one unit of the parent.
                        decimal childQuantity = child.Sl;
                        decimal ratio = 0;
                        //计算比例
                        if (fbfxQuantity != 0)
                        {
                            // Rounded to 6 places; a parent quantity of zero leaves ratio at 0, so
                            // that child adds nothing.
                            ratio = Math.Round(childQuantity / fbfxQuantity, 6, MidpointRounding.AwayFromZero);
                        }
                        //计算主材费(元/单位)
                        decimal unitMainMaterial = 0;
                        //子项目人材机数据
                        foreach (QingBiaoData rcj in child.ListRcj)
                        {
                            // Takes the first summary entry with the same RcjId and Rcjlb "4";
                            // resources with no such entry add nothing, and the whole list is
                            // searched again for each resource.
                            QingBiaoData summaryRcj = gc.ListRcjhzMx.Where(p => p.RcjId == rcj.RcjId && p.Rcjlb == "4").FirstOrDefault();
                            if (summaryRcj != null)
                            {
                                decimal rcjQuantity = rcj.Sl;
                                decimal price = summaryRcj.Dj;
                                // Each price times quantity is rounded to 6 places before summing,
                                // and the sum is then rounded to 2 places below.
                                unitMainMaterial = unitMainMaterial + Math.Round(price * rcjQuantity, 6, MidpointRounding.AwayFromZero);

                            }
                        }
                        //保留2为小数
                        unitMainMaterial = Math.Round(unitMainMaterial, 2, MidpointRounding.AwayFromZero);
                        // Example: parent Sl 4, child Sl 2 gives ratio 0.5; one resource with Dj
                        // 12.5 and Sl 1.02 gives 12.75; 12.75 × 0.5 = 6.375, which rounds away
                        // from zero to 6.38.
                        fbfxMainMaterial = fbfxMainMaterial + Math.Round(unitMainMaterial * ratio, 2, MidpointRounding.AwayFromZero);
                    }

                    // Continuing the example, 6.38 × 4 = 25.52 is added; because every stage
                    // rounds, the total can differ by cents from a single final rounding.
                    mainMaterialCost = mainMaterialCost + Math.Round(fbfxMainMaterial * fbfxQuantity, 2, MidpointRounding.AwayFromZero);

                }

                //遍历单价措施项目
                foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    //措施项目数量
                    decimal csxmQuantity = csxm.Sl;
                    //措施项目主材费
                    decimal csxmMainMaterial = 0;
                    //子项目数据
                    foreach (QingBiaoData child in csxm.Children)
                    {
                        // The measure loop repeats the same four-stage rounding over ListCsxm bill
                        // items, adding into the same mainMaterialCost as the loop above.
                        decimal childQuantity = child.Sl;
                        decimal ratio = 0;
                        //计算比例
                        if (csxmQuantity != 0)
                        {
                            ratio = Math.Round(childQuantity / csxmQuantity, 6, MidpointRounding.AwayFromZero);
                        }
                        //计算主材费(元/单位)
                        decimal unitMainMaterial = 0;
                        //子项目人材机数据
                        foreach (QingBiaoData rcj in child.ListRcj)
                        {
                            // Same lookup as for bill items: the first Rcjlb "4" summary entry
                            // with a matching RcjId supplies the price.
                            QingBiaoData summaryRcj = gc.ListRcjhzMx.Where(p => p.RcjId == rcj.RcjId && p.Rcjlb == "4").FirstOrDefault();
                            if (summaryRcj != null)
                            {
                                decimal rcjQuantity = rcj.Sl;
                                decimal price = summaryRcj.Dj;
                                unitMainMaterial = unitMainMaterial + Math.Round(price * rcjQuantity, 6, MidpointRounding.AwayFromZero);

                            }
                        }
                        //保留2为小数
                        unitMainMaterial = Math.Round(unitMainMaterial, 2, MidpointRounding.AwayFromZero);
                        csxmMainMaterial = csxmMainMaterial + Math.Round(unitMainMaterial * ratio, 2, MidpointRounding.AwayFromZero);
                    }

                    mainMaterialCost = mainMaterialCost + Math.Round(csxmMainMaterial * csxmQuantity, 2, MidpointRounding.AwayFromZero);

                }
            }


            //遍历汇总项目拆分项目
            foreach (QingBiaoData splitItem in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChaifenQT))
            {
                // ChaifenQT rows are sorted by Lb: "1" into laborCost, "2" into materialCost, "3"
                // into machineCost; any other Lb is ignored.
                if (splitItem.Lb == "1")
                {
                    laborCost = laborCost + splitItem.Hj;
                }
                else if (splitItem.Lb == "2")
                {
                    materialCost = materialCost + splitItem.Hj;
                }
                else if (splitItem.Lb == "3")
                {
                    machineCost = machineCost + splitItem.Hj;
                }
            }

            //单位数据
            row = new Dictionary<string, string>();
            // A heading row with empty Xh, Hj and Zgj separates the copied summary rows from the
            // unit data rows that follow.
            row.Add("Xh", "");
            row.Add("Mc", "单位工程数据：");
            row.Add("Hj", "");
            row.Add("Zgj", "");
            report.ListDicData.Add(row);
            //人工费
            row = new Dictionary<string, string>();
            row.Add("Xh", "");
            row.Add("Mc", "人工费");
            // "Rgf" is added only when the key exists; a value that Convert.ToDecimal cannot parse
            // throws FormatException.
            laborCost = laborCost + (gc.DicData.ContainsKey("Rgf") ? Convert.ToDecimal(gc.DicData["Rgf"]) : 0);
            row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(laborCost, 2).ToString()));
            row.Add("Zgj", "");
            report.ListDicData.Add(row);
            //材料费
            row = new Dictionary<string, string>();
            row.Add("Xh", "");
            row.Add("Mc", "材料费");
            // equipmentCost is read here, before the mode branches, so it can be taken out of the
            // material figure.
            decimal equipmentCost = gc.DicData.ContainsKey("Sbf") ? Convert.ToDecimal(gc.DicData["Sbf"]) : 0;
            materialCost = materialCost + (gc.DicData.ContainsKey("Clf") ? Convert.ToDecimal(gc.DicData["Clf"]) : 0);
            // The material row shows materialCost minus mainMaterialCost minus equipmentCost; e.g.
            // 5000 − 25.52 − 300 = 4674.48. Both subtracted amounts then get rows of their own in
            // either mode.
            row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(materialCost - mainMaterialCost - equipmentCost, 2).ToString()));
            row.Add("Zgj", "");
            report.ListDicData.Add(row);

            //全费用单价计价模式
            if (gc.DicData["Jjms"] == "2")
            {
                //施工机具使用费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "施工机具使用费");
                // machineCost is topped up from "Jxf" the same way as "Rgf", and only inside a
                // mode branch.
                machineCost = machineCost + (gc.DicData.ContainsKey("Jxf") ? Convert.ToDecimal(gc.DicData["Jxf"]) : 0);
                row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(machineCost, 2).ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //费用
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "费用");
                // "Fy", "Aqwmf", "Gf", "Sbf" and "Sj" are read by indexer without ContainsKey, so
                // they must be present when Jjms is "2".
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Fy"].ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //安全文明施工费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "安全文明施工费合计");
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Aqwmf"].ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //扬尘污染防治增加费
                decimal dustControlFee = 0;
                decimal taxRate = 0;
                // Scans ListQtxx key/value rows for two keys; a repeated key takes the last match,
                // a missing one leaves 0, and every entry needs a "Key" entry.
                foreach (QingBiaoData info in gc.ListQtxx)
                {
                    if (info.DicData["Key"] == "扬尘防治增加费合计")
                    {
                        dustControlFee = Convert.ToDecimal(info.DicData["Value"] == "" ? "0" : info.DicData["Value"]);
                    }
                    if (info.DicData["Key"] == "单位工程税金费率")
                    {
                        taxRate = Convert.ToDecimal(info.DicData["Value"] == "" ? "0" : info.DicData["Value"]);
                    }
                }
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "扬尘污染防治增加费");
                row.Add("Hj", WriteCommon.ConvertToJe(dustControlFee.ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);

                //规费合计
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "规费合计");
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Gf"].ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //主材费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "主材费");
                row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(mainMaterialCost, 2).ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //设备费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "设备费");
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Sbf"].ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //增值税
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "增值税");
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Sj"].ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);

                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "增值税率（%）");
                // Under Jsfs "1" the rate comes from ListQtxx; any other Jsfs shows the literal
                // "3".
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Jsfs"] == "1" ? taxRate.ToString() : "3"));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);

            }
            else if (gc.DicData["Jjms"] == "1")
            {
                //机械费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "机械费");
                // Same top-up from "Jxf" as in the other mode.
                machineCost = machineCost + (gc.DicData.ContainsKey("Jxf") ? Convert.ToDecimal(gc.DicData["Jxf"]) : 0);
                row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(machineCost, 2).ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //设备费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "设备费");
                row.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Sbf"].ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);
                //主材费
                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "主材费");
                row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(mainMaterialCost, 2).ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);

                //扬尘污染防治增加费
                decimal dustControlFee = 0;
                // In this mode dustControlFee is summed from ListCsxm rows of type Cs with Xmlb
                // "6" instead of being read from ListQtxx.
                foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
                {
                    if (item.Xmlb == "6")
                    {
                        dustControlFee = dustControlFee + item.Hj;
                    }
                }

                row = new Dictionary<string, string>();
                row.Add("Xh", "");
                row.Add("Mc", "扬尘污染防治增加费");
                row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dustControlFee, 2).ToString()));
                row.Add("Zgj", "");
                report.ListDicData.Add(row);

            }

            // Header Hj is the last Fylb "7" row's Hj; header Zgj adds estimateTotal to that row's
            // Zgj, matching the Zgj column of that row.
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(summaryHj, 2).ToString()));
            report.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(summaryZgj + estimateTotal, 2).ToString()));
            result.Add(report);
            return result;
        }

        /// <summary>
        /// 分部分项单价措施表(原创)
        /// </summary>
        public static List<ReportData> WriteFbfx_YC(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            // Returns null rather than an empty list when Jjms is "2", so callers must check for
            // null.
            List<ReportData> result = new List<ReportData>();

            if (gc.DicData["Jjms"] == "2")
            {
                return null;
            }

            ReportData report = new ReportData();
            report.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> row = new Dictionary<string, string>();
            report.ListData = new List<string>();
            report.DicData = new Dictionary<string, string>();
            report.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");
            // "Jsfs" and "Jjms" are read by indexer; any Jsfs other than "1" gets the second
            // label, and so does any Jjms other than "1" that got past the check above.
            report.DicData.Add("Jsfs", "计税方式:" + (gc.DicData["Jsfs"] == "1" ? "一般计税" : "简易计税"));
            report.DicData.Add("Jjms", "计价模式:" + (gc.DicData["Jjms"] == "1" ? "综合单价" : "全费用单价"));
            decimal totalHj = 0;
            decimal totalZgj = 0;
            // index numbers item rows continuously across group children, top-level items and
            // measures; heading and subtotal rows leave Xh empty.
            int index = 1;
            //最低显示级数
            int minLevel = -1;
            // minLevel is the Level of the first FenBu entry; -1 means ListFbfx has no FenBu.
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                minLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.FenBu)
                {

                    // Each FenBu gets a heading row and then one numbered row per direct child;
                    // only that one level of Children is printed.
                    row = new Dictionary<string, string>();
                    row.Add("Xh", "");
                    row.Add("Bh", item.Bh);
                    row.Add("Mc", item.Mc);
                    row.Add("Xmtz", "");
                    row.Add("Dw", "");
                    row.Add("Sl", "");
                    row.Add("Dj", "");
                    row.Add("Hj", "");
                    row.Add("Zgj", "");
                    report.ListDicData.Add(row);
                    foreach (QingBiaoData child in item.Children)
                    {
                        row = new Dictionary<string, string>();
                        row.Add("Xh", (index++).ToString());
                        row.Add("Bh", child.Bh);
                        row.Add("Mc", child.Mc);
                        row.Add("Xmtz", child.Xmtz);
                        row.Add("Dw", child.Dw);
                        row.Add("Sl", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        row.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        row.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        row.Add("Zgj", WriteCommon.ConvertToJe(child.DicData["Zgj"]));
                        report.ListDicData.Add(row);
                        // Children's Hj and Zgj go into the grand totals while the FenBu's own Hj
                        // is not added, so each amount is counted once.
                        totalHj = totalHj + child.Hj;
                        totalZgj = totalZgj + WriteCommon.ConvertToDecimal(child.DicData["Zgj"]);
                    }

                    // A subtotal is written only for groups with children, and it shows the
                    // group's stored Hj and Zgj rather than the sum computed here.
                    if (item.Children.Count > 0)
                    {
                        row = new Dictionary<string, string>();
                        row.Add("Xh", "");
                        row.Add("Bh", "");
                        row.Add("Mc", "分部小计");
                        row.Add("Xmtz", "");
                        row.Add("Dw", "");
                        row.Add("Sl", "");
                        row.Add("Dj", "");
                        row.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        row.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        report.ListDicData.Add(row);
                    }

                }
                else if (item.DataType == EnumDataType.QingDan)
                {

                    // A list-level QingDan is printed only when no FenBu exists or when it sits at
                    // minLevel; e.g. with minLevel 1 an item at Level 2 is skipped.
                    if (minLevel == -1 || item.Level == minLevel)
                    {

                        row = new Dictionary<string, string>();
                        row.Add("Xh", (index++).ToString());
                        row.Add("Bh", item.Bh);
                        row.Add("Mc", item.Mc);
                        row.Add("Xmtz", item.Xmtz);
                        row.Add("Dw", item.Dw);
                        row.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        row.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        row.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        row.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        report.ListDicData.Add(row);
                        totalHj = totalHj + item.Hj;
                        totalZgj = totalZgj + WriteCommon.ConvertToDecimal(item.DicData["Zgj"]);
                    }
                }
            }

            //单价措施项目
            decimal measureHj = gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan).Sum(o => o.Hj);
            // measureZgj is built up in the loop below, while measureHj was summed up front with
            // the same filter, so the subtotal Hj equals the sum of the measure rows.
            decimal measureZgj = 0;

            // This heading row is written before the loop; measureHj already holds the measure
            // amounts, and the subtotal row below shows the same total.
            row = new Dictionary<string, string>();
            row.Add("Xh", "");
            row.Add("Bh", "");
            row.Add("Mc", "单价措施项目");
            row.Add("Xmtz", "");
            row.Add("Dw", "");
            row.Add("Sl", "");
            row.Add("Dj", "");
            row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(measureHj, 2).ToString()));
            row.Add("Zgj", "");
            report.ListDicData.Add(row);


            foreach (QingBiaoData measure in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {

                row = new Dictionary<string, string>();
                row.Add("Xh", (index++).ToString());
                row.Add("Bh", measure.Bh);
                row.Add("Mc", measure.Mc);
                // Measures take Xmtz from DicData["Xmtz"] instead of the Xmtz property used for
                // ListFbfx rows, so that key must exist.
                row.Add("Xmtz", measure.DicData["Xmtz"]);
                row.Add("Dw", measure.Dw);
                row.Add("Sl", WriteCommon.ConvertToJe(measure.Sl.ToString()));
                row.Add("Dj", WriteCommon.ConvertToJe(measure.Dj.ToString()));
                row.Add("Hj", WriteCommon.ConvertToJe(measure.Hj.ToString()));
                row.Add("Zgj", WriteCommon.ConvertToJe(measure.DicData["Zgj"]));
                report.ListDicData.Add(row);
                // Measures count toward the grand totals and toward their own Zgj subtotal
                // (measureHj already holds their amounts).
                totalHj = totalHj + measure.Hj;
                totalZgj = totalZgj + WriteCommon.ConvertToDecimal(measure.DicData["Zgj"]);
                measureZgj += WriteCommon.ConvertToDecimal(measure.DicData["Zgj"]);
            }

            // Closing subtotal for the measures, with Hj and Zgj rounded to 2 places.
            row = new Dictionary<string, string>();
            row.Add("Xh", "");
            row.Add("Bh", "");
            row.Add("Mc", "分部小计");
            row.Add("Xmtz", "");
            row.Add("Dw", "");
            row.Add("Sl", "");
            row.Add("Dj", "");
            row.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(measureHj, 2).ToString()));
            row.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(measureZgj, 2).ToString()));
            report.ListDicData.Add(row);

            // Header totals cover every numbered row: group children, top-level items and
            // measures.
            report.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));
            report.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZgj, 2).ToString()));
            result.Add(report);
            return result;
        }

    }
}
