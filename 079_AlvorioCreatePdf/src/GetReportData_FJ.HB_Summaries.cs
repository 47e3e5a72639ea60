/*
 * Builds the data behind two summary tables, one for a whole project and one for a single unit
 * project, as rows of string dictionaries inside a single ReportData. Each row has the columns Xh,
 * Mc, Hj and Zgj, and the project table adds Aqwmf and Gf. Both methods work the same way: they
 * sum amounts from the unit data, work out a main-material total by walking each bill item's
 * children and their resource lines, then append labelled cost rows. The row set and row order
 * depend on the Jjms value. Amounts go through WriteCommon.MathRound and WriteCommon.ConvertToJe
 * before they are stored as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [Obfuscation]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 汇总表【河北】
        /// </summary>
        public static List<ReportData> WriteDxhz_HB(XmData xm, string args1, string args2)
        {
            // The returned list always holds exactly one ReportData. Its ListDicData gets one row
            // per included unit, then the summary rows in a fixed order.
            List<ReportData> listdata = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicdata = new Dictionary<string, string>();
            data.ListData = new List<string>();
            // Serial number shown in the Xh column of the unit rows; it counts up from 1 over the
            // included units only.
            int i = 1;
            // These accumulators run across all included units and feed the total rows and the
            // cost-breakdown rows built after the loop.
            decimal gcHj = 0;
            decimal gczHj = 0;
            decimal Aqwmf = 0;
            decimal Gf = 0;
            decimal CsMaterial = 0;
            decimal RzMaterial = 0;
            decimal ManualCost = 0, MachinaryCost = 0;
            // Only units whose Lb equals 3 are listed and summed; units of any other Lb leave no
            // trace in the table.
            foreach (Dwgc dw in xm.gGcList.Where(s => s.Lb == 3))
            {
                // An empty string is read as 0 before Convert.ToDecimal; text that is not numeric
                // would make Convert.ToDecimal throw a FormatException.
                decimal dZjJe = Convert.ToDecimal(dw.DicData["Clzg"] == "" ? "0" : dw.DicData["Clzg"]),
                    dJxZgj = Convert.ToDecimal(dw.DicData["Zygczg"] == "" ? "0" : dw.DicData["Zygczg"]);
                // The per-unit Zgj figure is the sum of the Clzg and Zygczg values, and the same
                // sum goes into the project total gczHj.
                gczHj += dZjJe + dJxZgj;
                gcHj += dw.Zzj;
                Aqwmf += Convert.ToDecimal(dw.DicData["Aqwmf"] == "" ? "0" : dw.DicData["Aqwmf"]);
                Gf += Convert.ToDecimal(dw.DicData["Gf"] == "" ? "0" : dw.DicData["Gf"]);
                //--生成一行数据
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", (i++).ToString());
                dicdata.Add("Mc", dw.Mc);
                // Hj takes the unit's Zzj as it stands, while Zgj is rounded to 2 places first.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(dw.Zzj.ToString()));
                dicdata.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound((dZjJe + dJxZgj), 2).ToString()));
                // Aqwmf and Gf are passed to ConvertToJe as raw text, so an empty value reaches
                // the row unchanged, while the totals above count it as 0.
                dicdata.Add("Aqwmf", WriteCommon.ConvertToJe(dw.DicData["Aqwmf"].ToString()));
                dicdata.Add("Gf", WriteCommon.ConvertToJe(dw.DicData["Gf"].ToString()));
                data.ListDicData.Add(dicdata);
                //--计算材料费
                List<QingBiaoData> listRcj = dw.ListRcjhzMx;
                // When the unit has no resource summary list, the main-material pass is skipped
                // and CsMaterial gets nothing from this unit.
                if (listRcj != null)
                {
                    //--计算分部分项材料费
                    foreach (var nodeSection in dw.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        decimal fbfxSl = nodeSection.Sl;
                        decimal fbfxZcf = 0;
                        foreach (QingBiaoData nodeTree in nodeSection.Children)
                        {
                            decimal treeSl = nodeTree.Sl;
                            decimal rateValue = 0;
                            // With an item quantity of 0 the rate stays 0, and the item's final
                            // product fbfxZcf × 0 also adds nothing, so no division by zero
                            // occurs.
                            if (fbfxSl != 0)
                            {
                                rateValue = Math.Round(treeSl / fbfxSl, 6, MidpointRounding.AwayFromZero);
                            }
                            decimal treeZcfGj = 0;
                            foreach (QingBiaoData nodeCl in nodeTree.ListRcj)
                            {
                                // A resource line counts only if the summary list has an entry
                                // with the same RcjId and Rcjlb "4"; the first such entry's Dj is
                                // used as the unit price. Unmatched lines add nothing.
                                QingBiaoData nodeRcjHzmx = listRcj.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                                if (nodeRcjHzmx != null)
                                {
                                    decimal clSl = nodeCl.Sl;
                                    decimal clZcj = (nodeRcjHzmx.Dj);
                                    treeZcfGj += Math.Round(clZcj * clSl, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            // The child total is rounded to 2 places before the rate is applied,
                            // and each product is rounded again, so intermediate rounding affects
                            // the final figure.
                            treeZcfGj = Math.Round(treeZcfGj, 2, MidpointRounding.AwayFromZero);
                            fbfxZcf += Math.Round(treeZcfGj * rateValue, 2, MidpointRounding.AwayFromZero);
                        }
                        CsMaterial += Math.Round(fbfxZcf * fbfxSl, 2, MidpointRounding.AwayFromZero);
                    }
                    //--计算措施项目材料费
                    foreach (var nodeSection in dw.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        decimal fbfxSl = nodeSection.Sl;
                        decimal fbfxZcf = 0;
                        foreach (var nodeTree in nodeSection.Children)
                        {
                            decimal treeSl = nodeTree.Sl;
                            decimal rateValue = 0;
                            if (fbfxSl != 0)
                            {
                                rateValue = Math.Round(treeSl / fbfxSl, 6, MidpointRounding.AwayFromZero);
                            }
                            decimal treeZcfGj = 0;
                            foreach (var nodeCl in nodeTree.ListRcj)
                            {
                                QingBiaoData nodeRcjHzmx = listRcj.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                                if (nodeRcjHzmx != null)
                                {
                                    decimal clSl = nodeCl.Sl;
                                    decimal clZcj = (nodeRcjHzmx.Dj);
                                    treeZcfGj += Math.Round(clZcj * clSl, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            treeZcfGj = Math.Round(treeZcfGj, 2, MidpointRounding.AwayFromZero);
                            fbfxZcf += Math.Round(treeZcfGj * rateValue, 2, MidpointRounding.AwayFromZero);
                        }
                        CsMaterial += Math.Round(fbfxZcf * fbfxSl, 2, MidpointRounding.AwayFromZero);
                    }
                }
                // Only extension entries with the unit other-item DataType are used. Lb "1", "2"
                // and "3" go to labour, material and machine cost; any other Lb is ignored.
                foreach (var t in dw.ListQtxmEx.Where(o => o.DataType == EnumDataType.单位工程其他项目))
                {
                    if (t.Lb == "1")
                        ManualCost += t.Hj;
                    else if (t.Lb == "2")
                        RzMaterial += t.Hj;
                    else if (t.Lb == "3")
                        MachinaryCost += t.Hj;
                }
            }
            // With Jjms "2" the total row goes here, before the section header. With any other
            // value a differently labelled total row is appended at the very end instead.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "合计：");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcHj, 2).ToString()));
                dicdata.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczHj, 2).ToString()));
                dicdata.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Aqwmf, 2).ToString()));
                dicdata.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Gf, 2).ToString()));
                data.ListDicData.Add(dicdata);
            }
            //2、单位工程汇总
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "");
            dicdata.Add("Mc", "单项工程数据：");
            dicdata.Add("Hj", "");            
            dicdata.Add("Zgj", "");
            dicdata.Add("Aqwmf", "");
            dicdata.Add("Gf", "");
            data.ListDicData.Add(dicdata);

            ///2.1：人工费
            ManualCost += xm.Ztbxx.DicData.ContainsKey("Rgf") ? xm.Ztbxx.Rgf : 0;

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "");
            dicdata.Add("Mc", "人工费");
            dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(ManualCost, 2).ToString()));
            dicdata.Add("Zgj", "");
            dicdata.Add("Aqwmf", "");
            dicdata.Add("Gf", "");
            data.ListDicData.Add(dicdata);
            //2.2：材料费
            RzMaterial += xm.Ztbxx.DicData.ContainsKey("Clf") ? xm.Ztbxx.Clf : 0;
            // Equipment cost, 0 when no "Sbf" key exists; it is subtracted from the material row
            // and not added anywhere else in this method.
            decimal WytMaterial = xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0;
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "");
            dicdata.Add("Mc", "材料费");
            // Material shown = other-item material + project Clf − main material − equipment.
            // Example: 1000 − 90 − 200 = 710.00.
            dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound((RzMaterial - CsMaterial - WytMaterial), 2).ToString()));
            dicdata.Add("Zgj", "");
            dicdata.Add("Aqwmf", "");
            dicdata.Add("Gf", "");
            data.ListDicData.Add(dicdata);

            // Any Jjms other than "2" goes to the else branch, so an unexpected value produces the
            // shorter row set.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                //--工程类型为建安工程
                //--机械使用
                MachinaryCost += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;

                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "施工机具使用费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(MachinaryCost, 2).ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                dicdata = new Dictionary<string, string>();
                //--2.4:企业管理费
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "费用");
                // "Fy" is read without the ContainsKey check used for the other keys and is
                // formatted without rounding.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Fy"].ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                //--2.4:主材费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "主材费");
                // The main-material row shows the CsMaterial total that was subtracted from the
                // material row above.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(CsMaterial, 2).ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                //--2.5设备费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "设备费");
                // The equipment row shows the unrounded Sbf value, or 0 when the key is absent.
                dicdata.Add("Hj", WriteCommon.ConvertToJe((xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0).ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                //--2.6:增值税
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "增值税");
                // "Sj" is read directly and is not rounded, like "Fy".
                dicdata.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Sj"].ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
            }
            else
            {
                //--工程类型为拆除工程、设备安装工程
                //--机械费
                MachinaryCost += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "机械费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(MachinaryCost, 2).ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                //--设备费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "设备费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe((xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0).ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                //--主材费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "主材费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(CsMaterial, 2).ToString()));
                dicdata.Add("Zgj", "");
                dicdata.Add("Aqwmf", "");
                dicdata.Add("Gf", "");
                data.ListDicData.Add(dicdata);
                //---合数
                dicdata = new Dictionary<string, string>();
                // The total row puts "合计" in both Xh and Mc and repeats the four totals collected
                // in the unit loop.
                dicdata.Add("Xh", "合计");
                dicdata.Add("Mc", "合计");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcHj, 2).ToString()));
                dicdata.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczHj, 2).ToString()));
                dicdata.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Aqwmf, 2).ToString()));
                dicdata.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(Gf, 2).ToString()));
                data.ListDicData.Add(dicdata);
                // "合计" is also added to ListData; in the Jjms "2" branch ListData stays empty.
                data.ListData.Add("合计");
            }
            // Every row built above belongs to this single ReportData.
            listdata.Add(data);
            return listdata;
        }

        /// <summary>
        /// 单位工程汇总表
        /// </summary>
        public static List<ReportData> WriteDwhz_HB(Dwgc gc, string args1, string args2)
        {
            // Unit-level counterpart of the project table above. Rows come first from the unit's
            // ListDwhz, then from its own cost breakdown, and the table totals go into
            // data.DicData.
            List<ReportData> listdata = new List<ReportData>();
            ReportData data = new ReportData();
            data.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicdata = new Dictionary<string, string>();
            // gcHj is the sum of Hj over other items whose Xmlb is "4"; it is added into the Zgj
            // column of the Fylb "3" and "7" rows.
            var gcHj = new decimal(0);
            //--计算其他项目合计
            foreach (var q in gc.ListQtxm)
            {
                // Only Xmlb "4" items count; every other Xmlb is left out of gcHj.
                if (q.Xmlb == "4")
                {
                    gcHj += q.Hj;
                }
            }
            // csHj and csHj1 keep the Hj and Zgj of the Fylb "7" row and feed data.DicData at the
            // end; both stay 0 when no such row exists.
            var csHj = new decimal(0);
            var csHj1 = new decimal(0);
            //--单位工程汇总
            foreach (var q in gc.ListDwhz)
            {
                //--过滤暂列金额
                if (q.Fylb == "5")
                    continue;
                //--处理分部分项
                else if (q.Fylb == "3")
                {
                    // For Fylb "3" rows the Zgj column shows gcHj instead of the row's own Zgj
                    // value.
                    dicdata = new Dictionary<string, string>();
                    dicdata.Add("Xh", q.Xh);
                    dicdata.Add("Mc", q.Mc);
                    dicdata.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    dicdata.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcHj, 2).ToString()));
                    data.ListDicData.Add(dicdata);
                    continue;
                }
                //--处理措施项目
                else if (q.Fylb == "7")
                {
                    // For Fylb "7" rows Zgj is gcHj plus the row's own Zgj. Example: gcHj 500 and
                    // Zgj "120" give 620.00; an empty Zgj gives 500.00.
                    dicdata = new Dictionary<string, string>();
                    dicdata.Add("Xh", q.Xh);
                    dicdata.Add("Mc", q.Mc);
                    dicdata.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    dicdata.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound((gcHj + Convert.ToDecimal(q.DicData["Zgj"] == "" ? "0" : q.DicData["Zgj"])), 2).ToString()));
                    data.ListDicData.Add(dicdata);
                    // If several Fylb "7" rows exist, the last one seen sets csHj and csHj1.
                    csHj = q.Hj;
                    csHj1 = Convert.ToDecimal(q.DicData["Zgj"] == "" ? "0" : q.DicData["Zgj"]);
                }
                else
                {
                    // All other rows except Fylb "5", which is skipped above, pass their own Zgj
                    // text to ConvertToJe unconverted.
                    dicdata = new Dictionary<string, string>();
                    dicdata.Add("Xh", q.Xh);
                    dicdata.Add("Mc", q.Mc);
                    dicdata.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    dicdata.Add("Zgj", WriteCommon.ConvertToJe(q.DicData["Zgj"]));
                    data.ListDicData.Add(dicdata);
                }
            }
            // Main-material total for this unit, worked out the same way as in the project table:
            // bill items and measure items, with matches against Rcjlb "4" summary entries.
            decimal CsMaterial = 0;
            //--计算材料费
            List<QingBiaoData> listRcj = gc.ListRcjhzMx;
            if (listRcj != null)
            {
                //--计算分部分项材料费
                foreach (var nodeSection in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    // Quantity of the bill item; each child's rate is its own Sl divided by this,
                    // and the item's per-unit cost is multiplied by it again at the end.
                    decimal fbfxSl = nodeSection.Sl;
                    decimal fbfxZcf = 0;
                    foreach (QingBiaoData nodeTree in nodeSection.Children)
                    {
                        decimal treeSl = nodeTree.Sl;
                        decimal rateValue = 0;
                        if (fbfxSl != 0)
                        {
                            rateValue = Math.Round(treeSl / fbfxSl, 6, MidpointRounding.AwayFromZero);
                        }
                        decimal treeZcfGj = 0;
                        foreach (QingBiaoData nodeCl in nodeTree.ListRcj)
                        {
                            // The first summary entry with the same RcjId and Rcjlb "4" supplies
                            // the price; lines without a match add nothing.
                            QingBiaoData nodeRcjHzmx = listRcj.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                            if (nodeRcjHzmx != null)
                            {
                                decimal clSl = nodeCl.Sl;
                                decimal clZcj = (nodeRcjHzmx.Dj);
                                treeZcfGj += Math.Round(clZcj * clSl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        treeZcfGj = Math.Round(treeZcfGj, 2, MidpointRounding.AwayFromZero);
                        fbfxZcf += Math.Round(treeZcfGj * rateValue, 2, MidpointRounding.AwayFromZero);
                    }
                    // Rounded to 2 places for each item before it is added, so the total is a sum
                    // of rounded parts.
                    CsMaterial += Math.Round(fbfxZcf * fbfxSl, 2, MidpointRounding.AwayFromZero);
                }
                //--计算措施项目材料费
                foreach (var nodeSection in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    // The measure-item pass repeats the bill-item calculation and adds to the same
                    // CsMaterial.
                    decimal fbfxSl = nodeSection.Sl;
                    decimal fbfxZcf = 0;
                    foreach (var nodeTree in nodeSection.Children)
                    {
                        decimal treeSl = nodeTree.Sl;
                        decimal rateValue = 0;
                        if (fbfxSl != 0)
                        {
                            rateValue = Math.Round(treeSl / fbfxSl, 6, MidpointRounding.AwayFromZero);
                        }
                        decimal treeZcfGj = 0;
                        foreach (var nodeCl in nodeTree.ListRcj)
                        {
                            QingBiaoData nodeRcjHzmx = listRcj.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                            if (nodeRcjHzmx != null)
                            {
                                decimal clSl = nodeCl.Sl;
                                decimal clZcj = (nodeRcjHzmx.Dj);
                                treeZcfGj += Math.Round(clZcj * clSl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        treeZcfGj = Math.Round(treeZcfGj, 2, MidpointRounding.AwayFromZero);
                        fbfxZcf += Math.Round(treeZcfGj * rateValue, 2, MidpointRounding.AwayFromZero);
                    }
                    CsMaterial += Math.Round(fbfxZcf * fbfxSl, 2, MidpointRounding.AwayFromZero);
                }
            }
            // The unit's extension entries are split by Lb into labour, material and machine, as
            // in the project table.
            decimal RzMaterial = 0;
            decimal ManualCost = 0, MachinaryCost = 0;
            foreach (var t in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.单位工程其他项目))
            {

                if (t.Lb == "1")
                    ManualCost += t.Hj;
                else if (t.Lb == "2")
                    RzMaterial += t.Hj;
                else if (t.Lb == "3")
                    MachinaryCost += t.Hj;
            }
            //--1.3：单位工程其他项目-材料扩展-人材机+主材+机械
            dicdata = new Dictionary<string, string>();
            // Header row that separates the ListDwhz rows from the cost breakdown; its Hj and Zgj
            // are blank.
            dicdata.Add("Xh", "");
            dicdata.Add("Mc", "单位工程数据：");
            dicdata.Add("Hj", "");
            dicdata.Add("Zgj", "");
            data.ListDicData.Add(dicdata);
            ///2.1：人工费
            ManualCost += Convert.ToDecimal(gc.DicData["Rgf"] == "" ? "0" : gc.DicData["Rgf"]);
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "");
            dicdata.Add("Mc", "人工费");
            dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(ManualCost, 2).ToString()));
            dicdata.Add("Zgj", "");
            data.ListDicData.Add(dicdata);
            //2.2：材料费
            RzMaterial += Convert.ToDecimal(gc.DicData["Clf"] == "" ? "0" : gc.DicData["Clf"]);
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "");
            dicdata.Add("Mc", "材料费");
            dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(RzMaterial, 2).ToString()));
            dicdata.Add("Zgj", "");
            data.ListDicData.Add(dicdata);
            // Jjms "2" and "1" each add their own rows; any other value adds no rows after the
            // material row.
            if (gc.DicData["Jjms"] == "2")
            {
                //--工程类型为建安工程
                //--机械使用
                MachinaryCost += Convert.ToDecimal(gc.DicData["Jxf"] == "" ? "0" : gc.DicData["Jxf"]);
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "施工机具使用费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(MachinaryCost, 2).ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
                dicdata = new Dictionary<string, string>();
                //--2.4:企业管理费
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "费用");
                // "Fy" is shown as raw text without rounding.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Fy"].ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
                //--2.4:主材费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "主材费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(CsMaterial, 2).ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
                //--2.5设备费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "设备费");
                // Equipment comes straight from the "Sbf" text, with no empty-string handling or
                // rounding.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Sbf"].ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
                //--2.6:增值税
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "增值税");
                // VAT is shown as the raw "Sj" text.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Sj"].ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
            }
            else if (gc.DicData["Jjms"] == "1")
            {
                //--工程类型为拆除工程、设备安装工程
                //--机械费
                MachinaryCost += Convert.ToDecimal(gc.DicData["Jxf"] == "" ? "0" : gc.DicData["Jxf"]);
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "机械费");
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(MachinaryCost, 2).ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
                //--设备费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "设备费");
                // Equipment row, placed before main material in this branch, the reverse of the
                // Jjms "2" order.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(gc.DicData["Sbf"].ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
                //--主材费
                dicdata = new Dictionary<string, string>();
                dicdata.Add("Xh", "");
                dicdata.Add("Mc", "主材费");
                // The main-material row shows CsMaterial rounded to 2 places, the same figure in
                // both branches.
                dicdata.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(CsMaterial, 2).ToString()));
                dicdata.Add("Zgj", "");
                data.ListDicData.Add(dicdata);
            }
            // Table totals: Hj is the measure row's Hj, and Zgj is gcHj plus that row's Zgj.
            // Example: gcHj 500 and csHj1 120 give Zgj 620.00.
            data.DicData = new Dictionary<string, string>();
            data.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csHj, 2).ToString()));
            data.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcHj + csHj1, 2).ToString()));

            // As in the project table, the list holds this one ReportData.
            listdata.Add(data);
            return listdata;
        }
    }
}
