/*
 * Builds the row and header data for four attachment tables from one Dwgc project, each returned
 * as a fresh ReportData. Every method puts the project name and the parent project's "Bdh" value
 * into DicData, then walks a flat item list and adds one string dictionary per table row to
 * ListDicData. Group (FenBu) nodes contribute their direct Children, and top-level QingDan nodes
 * are kept only when no group exists or their Level matches the first group's Level. Display
 * values pass through WriteCommon.ConvertToJe, while totals are summed as decimals and passed
 * through WriteCommon.MathRound with 2 digits at the end. The methods keep their working values in
 * locals and read only from their gc argument.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 附件报表类
    /// </summary>
    partial class GetReportData_FJ
    {
        #region 附2-1：分部分项工程项目清单与计价表

        /// <summary>
        /// 附2-1：分部分项工程项目清单与计价表
        /// </summary>
        /// <param name="gc">工程</param>
        public static ReportData WriteFbfx_TB_ShBh(Dwgc gc, string args1, string args2)
        {
            // This method is static while the other three are instance methods. The result carries
            // three outputs: DicData for header and footer values, ListDicData with one dictionary
            // per printed row, and ListData with the Mc of each FenBu node in the order met.
            ReportData dt = new ReportData();
            dt.ListDicData = new List<Dictionary<string, string>>();
            dt.DicData = new Dictionary<string, string>();
            dt.DicData.Add("Mc", "工程名称:" + gc.Mc);
            // The indexer throws KeyNotFoundException when the parent project's Xmxx.DicData has
            // no "Bdh" entry, so every method here needs gc.xmParent and that key to be present.
            dt.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dd = new Dictionary<string, string>();
            dt.ListData = new List<string>();
            // The three totals are summed from the raw DicData strings rather than from the
            // formatted row text, and are rounded only once at the end. For example, child Hj
            // values "10.005" and "20.004" sum to 30.009 before MathRound(…, 2) is applied.
            decimal dHj = 0;
            decimal dRgf = 0;
            decimal dZgj = 0;//总工日

            // Stays -1 when the list has no FenBu node; otherwise it takes the Level of the first
            // FenBu node in list order. FirstOrDefault cannot return null here because Any has
            // already confirmed a match.
            int? levelMax = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                levelMax = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            foreach (QingBiaoData item in gc.ListFbfx)
            {
                // A group yields a header row whose Mc, Xmtz and Gznr all hold the group name and
                // whose other columns are empty strings. That row is followed by one row per
                // direct child, with no DataType filter on the children and no deeper nesting
                // walked.
                if (item.DataType == EnumDataType.FenBu)
                {
                    dd = new Dictionary<string, string>();
                    dd.Add("Xh", "");
                    dd.Add("Bh", "");
                    dd.Add("Mc", item.Mc);
                    dd.Add("Xmtz", item.Mc);
                    dd.Add("Gznr", item.Mc);
                    dd.Add("Dw", "");
                    dd.Add("Sl", "");
                    dd.Add("Dj", "");
                    dd.Add("Hj", "");
                    dd.Add("Rgf", "");
                    dd.Add("Zgj", "");
                    dd.Add("Bz", "");
                    dt.ListDicData.Add(dd);
                    // Only group names go into ListData, so its length equals the number of FenBu
                    // nodes visited.
                    dt.ListData.Add(item.Mc);
                    foreach (QingBiaoData item2 in item.Children)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item2.Xh);
                        dd.Add("Bh", item2.Bh);
                        dd.Add("Mc", item2.Mc);
                        // Each child's DicData must contain "Qdtz", "Gznr", "Hj", "Rgf" and "Zgj",
                        // or the indexer throws. Sl and Dj come from properties, while Hj, Rgf and
                        // Zgj come from DicData strings.
                        dd.Add("Xmtz", item2.DicData["Qdtz"]);
                        dd.Add("Gznr", item2.DicData["Gznr"]);
                        dd.Add("Dw", item2.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dd.Add("Hj", WriteCommon.ConvertToJe(item2.DicData["Hj"]));
                        dd.Add("Rgf", WriteCommon.ConvertToJe(item2.DicData["Rgf"]));
                        dd.Add("Zgj", WriteCommon.ConvertToJe(item2.DicData["Zgj"]));
                        dd.Add("Bz", "");

                        dt.ListDicData.Add(dd);

                        // Group header rows add nothing to the totals, so a group's amounts reach
                        // the footer only through its children.
                        dHj += WriteCommon.ConvertToDecimal(item2.DicData["Hj"]);
                        dRgf += WriteCommon.ConvertToDecimal(item2.DicData["Rgf"]);
                        dZgj += WriteCommon.ConvertToDecimal(item2.DicData["Zgj"]);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // Top-level list items are emitted only if no group exists or their Level
                    // equals the first group's Level. For example, in [FenBu L1, QingDan L2,
                    // QingDan L1], the L2 item is skipped here and the L1 item is printed. Rows
                    // under a group come only from that group's Children.
                    if (levelMax == -1 || item.Level == levelMax)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item.Xh);
                        dd.Add("Bh", item.Bh);
                        dd.Add("Mc", item.Mc);
                        dd.Add("Xmtz", item.DicData["Qdtz"]);
                        dd.Add("Gznr", item.DicData["Gznr"]);
                        dd.Add("Dw", item.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dd.Add("Hj", WriteCommon.ConvertToJe(item.DicData["Hj"]));
                        dd.Add("Rgf", WriteCommon.ConvertToJe(item.DicData["Rgf"]));
                        dd.Add("Zgj", WriteCommon.ConvertToJe(item.DicData["Zgj"]));
                        dd.Add("Bz", "");
                        dt.ListDicData.Add(dd);

                        dHj += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                        dRgf += WriteCommon.ConvertToDecimal(item.DicData["Rgf"]);
                        dZgj += WriteCommon.ConvertToDecimal(item.DicData["Zgj"]);
                    }
                }

            }

            // The labour and Zgj totals are stored under the keys "Rfgall" and "Zgjall" exactly as
            // spelled, so a template must read those keys.
            dt.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dHj, 2).ToString()));
            dt.DicData.Add("Rfgall", WriteCommon.ConvertToJe(WriteCommon.MathRound(dRgf, 2).ToString()));
            dt.DicData.Add("Zgjall", WriteCommon.ConvertToJe(WriteCommon.MathRound(dZgj, 2).ToString()));

            return dt;
        }

        #endregion

        #region 附2-2：单价措施项目清单与计价表
        /// <summary>
        /// 附2-2：单价措施项目清单与计价表
        /// </summary>
        /// <param name="gc">工程</param>
        public ReportData WriteDjcs_TB_ShBh(Dwgc gc, string args1, string args2)
        {
            // Follows the same row walk as the first method, but over ListCsxm entries with Cslb
            // == 2. Rows have no Rgf or Zgj keys, and only Hj is totalled.
            ReportData dt = new ReportData();
            dt.ListDicData = new List<Dictionary<string, string>>();
            dt.DicData = new Dictionary<string, string>();
            dt.DicData.Add("Mc", "工程名称:" + gc.Mc);
            dt.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dd = new Dictionary<string, string>();
            dt.ListData = new List<string>();
            decimal dHj = 0;

            int? levelMax = -1;
            // The level is read from the first group node with Cslb == 2.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                levelMax = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }

            // A FenBu whose Cslb is not 2 is skipped together with its children. The children of a
            // kept group are printed whatever their own Cslb is.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    dd = new Dictionary<string, string>();
                    dd.Add("Xh", "");
                    dd.Add("Bh", "");
                    dd.Add("Mc", item.Mc);
                    dd.Add("Xmtz", item.Mc);
                    dd.Add("Gznr", item.Mc);
                    dd.Add("Dw", "");
                    dd.Add("Sl", "");
                    dd.Add("Dj", "");
                    dd.Add("Hj", "");
                    // These row dictionaries lack the "Rgf" and "Zgj" keys, so the template for
                    // this table must not look them up.
                    dd.Add("Bz", "");
                    dt.ListDicData.Add(dd);
                    dt.ListData.Add(item.Mc);
                    foreach (QingBiaoData item2 in item.Children)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item2.Xh);
                        dd.Add("Bh", item2.Bh);
                        dd.Add("Mc", item2.Mc);
                        // Each child must carry "Qdtz", "Gznr" and "Hj" in DicData, or the indexer
                        // throws.
                        dd.Add("Xmtz", item2.DicData["Qdtz"]);
                        dd.Add("Gznr", item2.DicData["Gznr"]);
                        dd.Add("Dw", item2.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        dd.Add("Hj", WriteCommon.ConvertToJe(item2.DicData["Hj"]));
                        dd.Add("Bz", "");

                        dt.ListDicData.Add(dd);

                        // Only child rows and level-matching top-level rows feed dHj, and group
                        // header rows add nothing.
                        dHj += WriteCommon.ConvertToDecimal(item2.DicData["Hj"]);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    if (levelMax == -1 || item.Level == levelMax)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item.Xh);
                        dd.Add("Bh", item.Bh);
                        dd.Add("Mc", item.Mc);
                        dd.Add("Xmtz", item.DicData["Qdtz"]);
                        dd.Add("Gznr", item.DicData["Gznr"]);
                        dd.Add("Dw", item.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dd.Add("Hj", WriteCommon.ConvertToJe(item.DicData["Hj"]));
                        dd.Add("Bz", "");

                        dt.ListDicData.Add(dd);

                        dHj += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                    }
                }
            }

            // Hj is the only footer value in this table.
            dt.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dHj, 2).ToString()));

            return dt;
        }
        #endregion

        #region 附2-3：单价措施项目费用分析表
        /// <summary>
        /// 附2-3：单价措施项目费用分析表
        /// </summary>
        /// <param name="gc">工程</param>
        public ReportData WriteDjcsfxb_TB_ShBh(Dwgc gc, string args1, string args2)
        {
            // Fills one ListDicData in two passes with the same column layout: first the items of
            // ListFbfx, then the Cslb == 2 entries of ListCsxm. No totals are written and ListData
            // stays empty.
            ReportData dt = new ReportData();
            dt.ListDicData = new List<Dictionary<string, string>>();
            dt.DicData = new Dictionary<string, string>();
            dt.DicData.Add("Mc", "工程名称:" + gc.Mc);
            dt.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dd = new Dictionary<string, string>();
            dt.ListData = new List<string>();

            // Applies the same level rule as the first method. If the list holds no FenBu node,
            // every top-level QingDan is printed.
            int? levelMax = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                levelMax = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    // Unlike the list tables, a group produces no row of its own here; only its
                    // children and their De entries appear.
                    foreach (QingBiaoData item2 in item.Children)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item2.Xh);
                        dd.Add("Bh", item2.Bh);
                        // Item rows leave Debh empty and fill Xh and Bh, while De rows do the
                        // reverse. The two row kinds can be told apart by which of these columns
                        // is set.
                        dd.Add("Debh", "");
                        dd.Add("Mc", item2.Mc);
                        dd.Add("Dw", item2.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dd.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dd.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dd.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        // The "Glflr" column is filled from the Glf property.
                        dd.Add("Glflr", WriteCommon.ConvertToJe(item2.Glf.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));

                        dt.ListDicData.Add(dd);

                        //其他费用明显
                        foreach (QingBiaoData item3 in item2.Children.Where(o => o.DataType == EnumDataType.De))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("Debh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Sl", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dd.Add("Rgf", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dd.Add("Clf", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dd.Add("Jxf", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dd.Add("Glflr", WriteCommon.ConvertToJe(item3.Glf.ToString()));
                            // On De rows the Dj column holds item3.Hj, whereas item rows put the
                            // Dj property there.
                            dd.Add("Dj", WriteCommon.ConvertToJe(item3.Hj.ToString()));

                            dt.ListDicData.Add(dd);
                        }
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    if (levelMax == -1 || item.Level == levelMax)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item.Xh);
                        dd.Add("Bh", item.Bh);
                        dd.Add("Debh", "");
                        dd.Add("Mc", item.Mc);
                        dd.Add("Dw", item.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dd.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dd.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                        dd.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                        dd.Add("Glflr", WriteCommon.ConvertToJe(item.Glf.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));

                        dt.ListDicData.Add(dd);

                        //其他费用明细
                        foreach (QingBiaoData item3 in item.Children.Where(o => o.DataType == EnumDataType.De))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("Debh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Sl", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dd.Add("Rgf", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dd.Add("Clf", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dd.Add("Jxf", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dd.Add("Glflr", WriteCommon.ConvertToJe(item3.Glf.ToString()));
                            dd.Add("Dj", WriteCommon.ConvertToJe(item3.Hj.ToString()));

                            dt.ListDicData.Add(dd);
                        }
                    }
                }
            }

            // The reset is needed before the second pass; without it, a ListCsxm list with no Cslb
            // == 2 group would filter its items by the ListFbfx group level.
            levelMax = -1;
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                levelMax = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }

            // This pass mirrors the first one, but only over entries with Cslb == 2, and its rows
            // follow the ListFbfx rows in the same list.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    foreach (QingBiaoData item2 in item.Children)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item2.Xh);
                        dd.Add("Bh", item2.Bh);
                        dd.Add("Debh", "");
                        dd.Add("Mc", item2.Mc);
                        dd.Add("Dw", item2.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        dd.Add("Rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        dd.Add("Clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        dd.Add("Jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        dd.Add("Glflr", WriteCommon.ConvertToJe(item2.Glf.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));

                        dt.ListDicData.Add(dd);

                        //其他费用明显
                        foreach (QingBiaoData item3 in item2.Children.Where(o => o.DataType == EnumDataType.De))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("Debh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Sl", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dd.Add("Rgf", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dd.Add("Clf", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dd.Add("Jxf", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dd.Add("Glflr", WriteCommon.ConvertToJe(item3.Glf.ToString()));
                            dd.Add("Dj", WriteCommon.ConvertToJe(item3.Hj.ToString()));

                            dt.ListDicData.Add(dd);
                        }
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // This uses the level of the first Cslb == 2 group, computed just above, not
                    // the one from the first pass.
                    if (levelMax == -1 || item.Level == levelMax)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item.Xh);
                        dd.Add("Bh", item.Bh);
                        dd.Add("Debh", "");
                        dd.Add("Mc", item.Mc);
                        dd.Add("Dw", item.Dw);
                        dd.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dd.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dd.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                        dd.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                        dd.Add("Glflr", WriteCommon.ConvertToJe(item.Glf.ToString()));
                        dd.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));

                        dt.ListDicData.Add(dd);

                        //其他费用明显
                        foreach (QingBiaoData item3 in item.Children.Where(o => o.DataType == EnumDataType.De))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("Debh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Sl", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dd.Add("Rgf", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dd.Add("Clf", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dd.Add("Jxf", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dd.Add("Glflr", WriteCommon.ConvertToJe(item3.Glf.ToString()));
                            dd.Add("Dj", WriteCommon.ConvertToJe(item3.Hj.ToString()));

                            dt.ListDicData.Add(dd);
                        }
                    }
                }
            }

            // DicData holds only the Mc and Bdh header entries for this table.
            return dt;
        }
        #endregion

        #region 附2-5：安全文明施工费
        /// <summary>
        /// 附2-5：安全文明施工费
        /// </summary>
        /// <param name="gc">工程</param>
        public ReportData WriteAqwm_ShBh(Dwgc gc, string args1, string args2)
        {
            // Lists ListCsxm entries with Sublb == 1, giving an amount only to rows flagged with
            // "IsBT" equal to "false", and totals those amounts. Rows use "Xmmc" rather than "Mc"
            // for the name column.
            ReportData dt = new ReportData();
            dt.ListDicData = new List<Dictionary<string, string>>();
            dt.DicData = new Dictionary<string, string>();
            dt.DicData.Add("Mc", "工程名称:" + gc.Mc);
            dt.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dd = new Dictionary<string, string>();
            dt.ListData = new List<string>();
            decimal dHj = 0;

            // Every entry with Sublb == 1 gets exactly one row whatever its DataType. Level is not
            // checked, and Children are not walked.
            foreach (QingBiaoData item in gc.ListCsxm.Where(o => o.Sublb == 1))
            {
                // An entry gets an amount only if its DicData is non-empty and "IsBT" is exactly
                // the string "false"; the comparison is case-sensitive, so "False" falls to the
                // else branch. A non-empty DicData without "IsBT" makes the indexer throw.
                if (item.DicData.Count != 0 && item.DicData["IsBT"] == "false")
                {
                    // Unlike the other tables, the total here sums the Hj property rather than a
                    // DicData string.
                    dHj += item.Hj;
                    dd = new Dictionary<string, string>();
                    dd.Add("Xh", item.Xh);
                    dd.Add("Bh", item.Bh);
                    dd.Add("Dw", item.Dw);
                    dd.Add("Xmmc", item.Mc);
                    dd.Add("Gznr", item.DicData["Gznr"]);
                    dd.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));

                    dt.ListDicData.Add(dd);
                }
                else
                {
                    // Rows in this branch show identity columns but a blank Hj and add nothing to
                    // the total. An empty DicData also lands here, and the ContainsKey check then
                    // gives an empty Gznr.
                    dd = new Dictionary<string, string>();
                    dd.Add("Xh", item.Xh);
                    dd.Add("Bh", item.Bh);
                    dd.Add("Dw", item.Dw);
                    dd.Add("Xmmc", item.Mc);
                    dd.Add("Gznr", item.DicData.ContainsKey("Gznr") ? item.DicData["Gznr"] : "");
                    dd.Add("Hj", "");

                    dt.ListDicData.Add(dd);
                }
            }

            // For example, entries flagged "false" with Hj 100.5 and 200.25 plus one flagged
            // "true" with Hj 50 sum to 300.75 before rounding; the 50 is printed without an amount
            // and left out.
            dt.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dHj, 2).ToString()));

            return dt;
        }
        #endregion
    }
}
