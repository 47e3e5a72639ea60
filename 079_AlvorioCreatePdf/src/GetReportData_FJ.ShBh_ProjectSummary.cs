/*
 * Builds the row data for two bid-price summary tables: a full project breakdown by building,
 * measures, other items, fees and tax, and a smaller table of measure costs alone. Both methods
 * read the project-level unit (xmdw), and the first also reads the building list (gGcList). They
 * sum string amounts from each item's DicData through ConvertToDecimal and append one dictionary
 * per table row to ListDicData, in the order the rows should appear. Each row holds Xh, Mc and Hj,
 * and rows from the first method also hold Zgj. Header entries, such as the project name, the
 * section and the two-place rounded grand totals, go into DicData. The methods share no state, and
 * each one starts from a fresh ReportData.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static Alvorio.CreatePdf.WriteCommon;

namespace Alvorio.CreatePdf
{
    [Obfuscation(Exclude = true)]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Produces the project summary. Row 1 and its 1.x and 1.x.y children cover buildings with
        /// Lb 2 and their sub-units. Rows 2 to 2.2 cover project-level measures, rows 3 to 3.4
        /// cover other items, row 4 covers fees and row 5 covers tax. Any item with non-empty
        /// DicData must hold an Hj entry, and loops that test IsBT or read Zgj need those keys as
        /// well. Items with empty DicData are skipped.
        /// </summary>
        public ReportData WriteXmhz_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();

            // The header lookup of Bdh is not guarded, so Xmxx.DicData must contain that key.
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dicdata = new Dictionary<string, string>();
            rd.ListData = new List<string>();

            // xh numbers the buildings (1.1, 1.2, ...) and zh numbers the sub-units within one
            // building. Both advance only in the second building loop.
            int xh = 1;
            int zh = 1;
            // dj and zj hold the price and provisional-price totals for buildings. The z and g
            // variables are independent running sums, filled by the loops below and read when rows
            // are built.
            decimal zj = 0, dj = 0;
            decimal z1 = 0, z2 = 0, z3 = 0, z4 = 0, z5 = 0, z6 = 0, z7 = 0, z8 = 0, z9 = 0, z10 = 0, z11 = 0;
            decimal g1 = 0, g2 = 0, g3 = 0, g4 = 0, g5 = 0, g6 = 0, g7 = 0, g8 = 0, g9 = 0, g10 = 0, g11 = 0, g12 = 0;
            decimal g13 = 0, g14 = 0, g15 = 0, g16 = 0, g17 = 0, g18 = 0, g19 = 0, g20 = 0, g21 = 0, g22 = 0, g23 = 0, g24 = 0;
            // First pass: sums every building into one grand total for row 1. Nothing is reset
            // inside this loop, so the accumulators grow across buildings. The dj and zj assigned
            // on the last pass therefore equal the totals over all buildings. If no building has
            // Lb 2, dj and zj stay 0.
            foreach (Dwgc gc in xm.gGcList.Where(s => s.Lb == 2))
            {
                //分部分项
                foreach (QingBiaoData qbd in gc.ListCsxm.Where(s => s.Cslb == 2 && s.DataType != EnumDataType.FenBu))
                {
                    // Unit-price measures (Cslb 2, not a FenBu heading) add their Hj to the price
                    // and their Zgj to the provisional price.
                    if (qbd.DicData.Count > 0)
                    {
                        g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                        g12 += ConvertToDecimal(qbd.DicData["Zgj"]);
                    }
                }
                //措施项目非不含税
                foreach (QingBiaoData qbd in gc.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu && s.Cslb == 1))
                {
                    // Cslb 1 measures count only when IsBT is exactly the string "false". Any
                    // other value, "False" included, leaves the item out.
                    if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                    {
                        g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                    }
                }
                //措施项目累加秩序册措施项目0
                foreach (QingBiaoData qbd in gc.ListCsxm.Where(o => o.Sublb == 1))
                {
                    // Sublb 1 measure items add their Hj to the building's price under the same
                    // IsBT rule.
                    if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                    {
                        g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                    }
                }
                //其他项目
                foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Qtxm || s.DataType == EnumDataType.Zlje || s.DataType == EnumDataType.Zygczg || s.DataType == EnumDataType.Zcbfwf))
                {
                    // For the four other-item types, each parent's own Hj is added. For a Qtxm
                    // parent, each child's Hj is added on top of it.
                    if (qbd.DicData.Count > 0)
                    {
                        g9 += ConvertToDecimal(qbd.DicData["Hj"]);//其他项目
                    }
                    if (qbd.DataType == EnumDataType.Qtxm)
                    {
                        foreach (QingBiaoData qbd2 in qbd.Children)
                        {
                            if (qbd2.DicData.Count > 0)
                            {
                                g9 += ConvertToDecimal(qbd2.DicData["Hj"]);//其他项目
                            }
                        }
                    }
                }
                //规费
                foreach (QingBiaoData qbd in gc.ListGfsj)
                {
                    if (qbd.DicData.Count > 0)
                    {
                        // Every fee line of the building adds to g10, whatever its Fylb.
                        g10 += ConvertToDecimal(qbd.DicData["Hj"]);//规费
                    }
                }
                // Sub-units contribute only through their ListDwhz summary lines. The five price
                // codes (FbfxHj, CsxmHj, QtxmHj, Gf, Sj) go to z7, the two provisional-price codes
                // go to z8, and any other code is ignored.
                foreach (Dwgc dwgc in gc.Children)
                {
                    foreach (QingBiaoData qbd in dwgc.ListDwhz)
                    {
                        if (qbd.Bh == "FbfxHj" || qbd.Bh == "CsxmHj" || qbd.Bh == "QtxmHj" || qbd.Bh == "Gf" || qbd.Bh == "Sj")
                        {
                            z7 += qbd.Hj;
                        }
                        else if (qbd.Bh == "FbfxZgj" || qbd.Bh == "DjcsZgj")
                        {
                            z8 += qbd.Hj;
                        }
                    }
                }
                // Example: two buildings with g2 = 100 + 50, g9 = 10 + 0, g10 = 5 + 5 and z7 = 300
                // + 200 end with dj = 150 + 10 + 10 + 500 = 670.
                dj = g2 + g9 + g10 + z7;
                zj = z8 + g12;
            }

            // For the project-level unit, unit-price measures feed three sums: g1 (all measures),
            // z1 (unit-price measures only) and z5 (their provisional price).
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(s => s.Cslb == 2 && s.DataType != EnumDataType.FenBu))
            {
                if (qbd.DicData.Count > 0)
                {
                    g1 += ConvertToDecimal(qbd.DicData["Hj"]);
                    z1 += ConvertToDecimal(qbd.DicData["Hj"]);
                    z5 += ConvertToDecimal(qbd.DicData["Zgj"]);
                }
            }
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu && s.Cslb == 1))
            {
                if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                {
                    // Lump-sum Cslb 1 measures with IsBT "false" raise g1 but none of the
                    // row-specific sums.
                    g1 += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            //措施项目累加秩序册措施项目1.1
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(o => o.Sublb == 1))
            {
                if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                {
                    // Sublb 1 items go into g1 and also into z2, which is shown on its own as row
                    // 2.1.1.
                    g1 += ConvertToDecimal(qbd.DicData["Hj"]);
                    z2 += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            //其他项目
            foreach (QingBiaoData qbd in xm.xmdw.ListQtxmEx.Where(s => s.DataType == EnumDataType.Qtxm || s.DataType == EnumDataType.Zlje || s.DataType == EnumDataType.Zygczg || s.DataType == EnumDataType.Zcbfwf))
            {
                // z3 totals the project-level other items, again adding Qtxm children on top of
                // the parent's own Hj. It is printed as row 3 and feeds the grand total.
                if (qbd.DicData.Count > 0)
                {
                    z3 += ConvertToDecimal(qbd.DicData["Hj"]);
                }
                if (qbd.DataType == EnumDataType.Qtxm)
                {
                    foreach (QingBiaoData qbd2 in qbd.Children)
                    {
                        if (qbd2.DicData.Count > 0)
                        {
                            z3 += ConvertToDecimal(qbd2.DicData["Hj"]);
                        }
                    }
                }
            }
            //规费
            foreach (QingBiaoData qbd in xm.xmdw.ListGfsj)
            {
                if (qbd.DicData.Count > 0)
                {
                    // z4 takes every project-level fee line, tax included, for the grand total.
                    // Rows 4 and 5 later split the same list by Fylb.
                    z4 += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            z9 = dj;
            z10 = zj;
            // Grand price total z11 = buildings (dj) + measures (g1) + other items (z3) + fees and
            // tax (z4), for example 670 + 80 + 20 + 30 = 800. The provisional total z6 adds the
            // measures' Zgj (z5) to the buildings' Zgj (zj).
            z11 = dj + g1 + z3 + z4;//措施项目+其他项目+规费
            z6 = z5 + zj;
            // Row 1 is appended before the per-building rows, so in the list it sits above them.
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "1");
            dicdata.Add("Mc", "单体工程分部分项报价汇总");
            dicdata.Add("Hj", ConvertToJe(z9.ToString()));
            dicdata.Add("Zgj", ConvertToJe(z10.ToString()));
            rd.ListDicData.Add(dicdata);
            // Second pass: the same sums, computed per building. Every accumulator used here is
            // reset at the top, because the first pass left them holding totals across all
            // buildings. Without the reset, each building row would also carry the amounts of the
            // buildings before it.
            foreach (Dwgc gc in xm.gGcList.Where(s => s.Lb == 2))
            {
                dj = 0;
                zj = 0;
                g2 = 0; g9 = 0; g10 = 0; g12 = 0;
                z7 = 0; z8 = 0;
                // zh restarts for every building, so sub-unit numbering begins at .1 under each
                // one.
                zh = 1;
                //分部分项
                foreach (QingBiaoData qbd in gc.ListCsxm.Where(s => s.Cslb == 2 && s.DataType != EnumDataType.FenBu))
                {
                    if (qbd.DicData.Count > 0)
                    {
                        g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                        g12 += ConvertToDecimal(qbd.DicData["Zgj"]);
                    }
                }
                //措施项目非不含税
                foreach (QingBiaoData qbd in gc.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu && s.Cslb == 1))
                {
                    if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                    {
                        g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                    }
                }
                //措施项目累加秩序册措施项目0
                foreach (QingBiaoData qbd in gc.ListCsxm.Where(o => o.Sublb == 1))
                {
                    if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                    {
                        g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                    }
                }
                //其他项目
                foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Qtxm || s.DataType == EnumDataType.Zlje || s.DataType == EnumDataType.Zygczg || s.DataType == EnumDataType.Zcbfwf))
                {
                    if (qbd.DicData.Count > 0)
                    {
                        g9 += ConvertToDecimal(qbd.DicData["Hj"]);//其他项目
                    }
                    if (qbd.DataType == EnumDataType.Qtxm)
                    {
                        foreach (QingBiaoData qbd2 in qbd.Children)
                        {
                            if (qbd2.DicData.Count > 0)
                            {
                                g9 += ConvertToDecimal(qbd2.DicData["Hj"]);//其他项目
                            }
                        }
                    }
                }

                //规费
                foreach (QingBiaoData qbd in gc.ListGfsj)
                {
                    if (qbd.DicData.Count > 0)
                    {
                        g10 += ConvertToDecimal(qbd.DicData["Hj"]);//规费
                    }
                }
                // This walk over Children feeds only the building's own row. The walk below resets
                // z7 and z8 for each sub-unit to build that child's row.
                foreach (Dwgc dwgc in gc.Children)
                {
                    foreach (QingBiaoData qbd in dwgc.ListDwhz)
                    {
                        if (qbd.Bh == "FbfxHj" || qbd.Bh == "CsxmHj" || qbd.Bh == "QtxmHj" || qbd.Bh == "Gf" || qbd.Bh == "Sj")
                        {
                            z7 += qbd.Hj;
                        }
                        else if (qbd.Bh == "FbfxZgj" || qbd.Bh == "DjcsZgj")
                        {
                            z8 += qbd.Hj;
                        }
                    }
                }
                dj = g2 + g9 + g10 + z7;
                zj = g12 + z8;
                dicdata = new Dictionary<string, string>();
                // Example: the second building, with xh 2, gets Xh "1.2".
                dicdata.Add("Xh", "1." + xh.ToString());
                dicdata.Add("Mc", gc.Mc);
                dicdata.Add("Hj", ConvertToJe(dj.ToString()));
                dicdata.Add("Zgj", ConvertToJe(zj.ToString()));
                rd.ListDicData.Add(dicdata);
                //循环分部工程
                foreach (Dwgc dwgc in gc.Children)
                {
                    z7 = 0;
                    z8 = 0;
                    foreach (QingBiaoData qbd in dwgc.ListDwhz)
                    {
                        if (qbd.Bh == "FbfxHj" || qbd.Bh == "CsxmHj" || qbd.Bh == "QtxmHj" || qbd.Bh == "Gf" || qbd.Bh == "Sj")
                        {
                            z7 += qbd.Hj;
                        }
                        else if (qbd.Bh == "FbfxZgj" || qbd.Bh == "DjcsZgj")
                        {
                            z8 += qbd.Hj;
                        }
                    }
                    dicdata = new Dictionary<string, string>();
                    // zh++ yields the current value and then advances, so building 2's sub-units
                    // become 1.2.1, 1.2.2 and so on.
                    dicdata.Add("Xh", "1." + xh.ToString() + "." + zh++);
                    dicdata.Add("Mc", dwgc.Mc);
                    dicdata.Add("Hj", ConvertToJe(z7.ToString()));
                    dicdata.Add("Zgj", ConvertToJe(z8.ToString()));
                    rd.ListDicData.Add(dicdata);
                }
                xh++;
            }
            //2 措施项目
            //2.1措施项目累加秩序册措施项目0
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(o => o.Sublb != 1 && o.Cslb == 1).Where(s => s.Cslb == 1))
            {
                // g18 collects project-level Cslb 1 items that are not Sublb 1 and have IsBT
                // "false". It is shown as row 2.1.2. This filter has no FenBu test, unlike the g1
                // loops.
                if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                {
                    g18 += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            //其他项目
            foreach (QingBiaoData qbd in xm.xmdw.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zlje))
            {
                if (qbd.DicData.Count > 0)
                {
                    // Rows 3.1 to 3.4 each take a single other-item type from the same ListQtxmEx
                    // that z3 read.
                    g20 += ConvertToDecimal(qbd.DicData["Hj"]);//暂列金额
                }
            }
            //其他项目
            foreach (QingBiaoData qbd in xm.xmdw.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zygczg))
            {
                if (qbd.DicData.Count > 0)
                {
                    g21 += ConvertToDecimal(qbd.DicData["Hj"]);//专业工程暂估价
                }
            }
            //其他项目
            foreach (QingBiaoData qbd in xm.xmdw.ListQtxmEx.Where(s => s.DataType == EnumDataType.Qtxm))
            {
                // For Qtxm, only the children's Hj is summed into row 3.3. The parent's own Hj,
                // which z3 includes, is not added here.
                foreach (QingBiaoData qbd2 in qbd.Children)
                {
                    if (qbd2.DicData.Count > 0)
                    {
                        g22 += ConvertToDecimal(qbd2.DicData["Hj"]);//计日工
                    }
                }
            }
            //其他项目
            foreach (QingBiaoData qbd in xm.xmdw.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zcbfwf))
            {
                if (qbd.DicData.Count > 0)
                {
                    g23 += ConvertToDecimal(qbd.DicData["Hj"]);//总承包服务费
                }
            }
            foreach (QingBiaoData qbd in xm.xmdw.ListGfsj)
            {
                if (qbd.DicData.Count > 0)
                {
                    // Fee lines whose Fylb is exactly 税金 go to row 5 (tax), and all other fee
                    // lines go to row 4.
                    if (qbd.Fylb != "税金")
                    {
                        g19 += ConvertToDecimal(qbd.DicData["Hj"]);//规费
                    }
                    else
                    {
                        g24 += ConvertToDecimal(qbd.DicData["Hj"]);//税金
                    }
                }
            }
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "2");
            dicdata.Add("Mc", "措施项目费");
            // Row 2 shows all project-level measures (g1), paired with the unit-price provisional
            // price z5.
            dicdata.Add("Hj", ConvertToJe(g1.ToString()));
            dicdata.Add("Zgj", ConvertToJe(z5.ToString()));
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "2.1");
            dicdata.Add("Mc", "整体措施费（总价措施费）");
            // Row 2.1 is the sum of its children 2.1.1 (z2) and 2.1.2 (g18). Rows without a
            // provisional price get an empty string for Zgj.
            dicdata.Add("Hj", ConvertToJe((z2 + g18).ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "2.1.1");
            dicdata.Add("Mc", "安全防护、文明施工费");
            dicdata.Add("Hj", ConvertToJe(z2.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "2.1.2");
            dicdata.Add("Mc", "其他措施项目费");
            dicdata.Add("Hj", ConvertToJe(g18.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "2.2");
            dicdata.Add("Mc", "单项措施费（单价措施费）");
            // Row 2.2 repeats the unit-price totals z1 and z5, so rows 2 and 2.2 show the same
            // Zgj.
            dicdata.Add("Hj", ConvertToJe(z1.ToString()));
            dicdata.Add("Zgj", ConvertToJe(z5.ToString()));
            rd.ListDicData.Add(dicdata);

            //其他项目费
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "3");
            dicdata.Add("Mc", "其他项目费");
            dicdata.Add("Hj", ConvertToJe(z3.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "3.1");
            dicdata.Add("Mc", "暂列金额");
            dicdata.Add("Hj", ConvertToJe(g20.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "3.2");
            dicdata.Add("Mc", "专业工程暂估价");
            dicdata.Add("Hj", ConvertToJe(g21.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "3.3");
            dicdata.Add("Mc", "计日工");
            dicdata.Add("Hj", ConvertToJe(g22.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "3.4");
            dicdata.Add("Mc", "总承包服务费");
            dicdata.Add("Hj", ConvertToJe(g23.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            //规费
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "4");
            dicdata.Add("Mc", "规费");
            dicdata.Add("Hj", ConvertToJe(g19.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            //税金
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "5");
            dicdata.Add("Mc", "税金");
            dicdata.Add("Hj", ConvertToJe(g24.ToString()));
            dicdata.Add("Zgj", "");
            rd.ListDicData.Add(dicdata);

            // Only the header totals are rounded to two places before formatting. Row amounts are
            // passed to ConvertToJe as they are.
            rd.DicData.Add("Hj", ConvertToJe(MathRound(z11, 2).ToString()));
            rd.DicData.Add("Zgj", ConvertToJe(MathRound(z6, 2).ToString()));

            return rd;
        }

        /// <summary>
        /// Builds the measure-cost table for the project-level unit. It has row 1 (lump-sum
        /// measures) with children 1.1 and 1.2, row 2 (unit-price measures), and the two-place
        /// rounded total in DicData. None of these rows carry a Zgj entry.
        /// </summary>
        public ReportData WriteCsHj_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();

            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            // As in the summary method, Xmxx.DicData must contain Bdh.
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dicdata = new Dictionary<string, string>();
            rd.ListData = new List<string>();

            decimal ZhiNeng = 0;
            decimal zzzj = 0;
            decimal z1 = 0, z2 = 0, z3 = 0, z5 = 0, z6 = 0;
            decimal g1 = 0, g2 = 0, g3 = 0, g4 = 0, g5 = 0, g6 = 0, g7 = 0;
            // zzzj sums the Hj of unit-price measures (Cslb 2, not FenBu) and is shown as row 2.
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(s => s.Cslb == 2 && s.DataType != EnumDataType.FenBu))
            {
                if (qbd.DicData.Count > 0)
                {
                    zzzj += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            // Excluding Sublb 1 here keeps these items apart from the ZhiNeng loop below. The
            // filter matches the g18 loop in WriteXmhz_ShBh, so row 1.2 here equals row 2.1.2
            // there.
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(o => o.Sublb != 1 && o.Cslb == 1))
            {
                if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                {
                    g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                    g5 += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            foreach (QingBiaoData qbd in xm.xmdw.ListCsxm.Where(o => o.Sublb == 1))
            {
                if (qbd.DicData.Count > 0 && qbd.DicData["IsBT"] == "false")
                {
                    g2 += ConvertToDecimal(qbd.DicData["Hj"]);
                    // ZhiNeng uses the same selection as z2 in WriteXmhz_ShBh, so row 1.1 matches
                    // row 2.1.1 of that table.
                    ZhiNeng += ConvertToDecimal(qbd.DicData["Hj"]);
                }
            }
            // g2 is g5 plus ZhiNeng, so row 1 equals rows 1.1 + 1.2, for example 50 + 30 = 80. The
            // total adds the unit-price measures, for example 80 + 120 = 200.
            g1 = g2 + zzzj;
            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "1");
            dicdata.Add("Mc", "整体措施费（总价措施费）");
            dicdata.Add("Hj", ConvertToJe(g2.ToString()));
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "1.1");
            dicdata.Add("Mc", "安全防护、文明施工费");
            dicdata.Add("Hj", ConvertToJe(ZhiNeng.ToString()));
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "1.2");
            dicdata.Add("Mc", "其他措施项目费");
            dicdata.Add("Hj", ConvertToJe(g5.ToString()));
            rd.ListDicData.Add(dicdata);

            dicdata = new Dictionary<string, string>();
            dicdata.Add("Xh", "2");
            dicdata.Add("Mc", "单项措施费（单价措施费）");
            dicdata.Add("Hj", ConvertToJe(zzzj.ToString()));
            rd.ListDicData.Add(dicdata);

            // Only this header total is rounded to two places. The row values go to ConvertToJe
            // unrounded.
            rd.DicData.Add("Hj", ConvertToJe(MathRound(g1, 2).ToString()));

            return rd;
        }
    }
}
