/*
 * Builds a table of fee-base amounts (gc.Qfblb) for each unit project of a bill-of-quantities job,
 * keyed by configured names. The public InitialQfblb stores the configuration list and walks the
 * projects whose Lb is 3, loading and releasing each one's data when isByDwgc is set. It passes
 * each project to the virtual per-project InitialQfblb. That method gathers rows from the sub-item
 * list and the unit-price measures, indexes resource summaries and groups rows by JjcxId. Each
 * configuration then picks one total through a switch. GetSumData sums extra DicData fields only
 * when first needed and reuses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataBaseInterFace.Model;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// 工程量清单基础数据读取、相关费用重新计算读取数据
    /// </summary>
    public class QB_Initial
    {
        CommonFun commonFun = new CommonFun();

        /// <summary>
        /// Set by the public InitialQfblb and read by the per-project overload, so the public
        /// method must run first: calling an override of the per-project method directly leaves
        /// this null and its configuration loop throws.
        /// </summary>
        List<ConfigData_QingBiao> ListConfig_qfbl;
        #region 区分部类
        /// <summary>
        /// 区分部类（默认取措施项目、其他项目、分部分析）
        /// </summary>
        /// <param name="tbxm"></param>
        /// <param name="ListConfig">配置信息（取费信息）</param>
        /// <returns></returns>
        public bool InitialQfblb(XmData tbxm, List<ConfigData_QingBiao> ListConfig)
        {
            // Setting doQfblb to false turns the whole step into a no-op that reports success and
            // leaves every project's Qfblb as it was.
            if (doQfblb == false) return true;
            // Starts as true, so a job with no Lb 3 projects reports success.
            bool result=true;

            // The per-project overload takes no configuration parameter and reads this field, so
            // it must be assigned before the loop.
            this.ListConfig_qfbl = ListConfig;
            foreach (Dwgc dgc in tbxm.gGcList.Where(s => s.Lb == 3))
            {
                //提取按单位工程价，需要读取单位工程
                if (tbxm.isByDwgc == true)
                {
                    DataOperate.InitialDwgc(dgc);
                }

                // result is overwritten on each pass, so the value returned is the one from the
                // last project processed.
                result = InitialQfblb(dgc);

                //清除读入内存的单位工程
                if (tbxm.isByDwgc == true)
                {
                    DataOperate.DeleteData(dgc);
                }

            }

            return result;
        }

        /// <summary>
        /// 根据配置信息（取费信息），区分部类
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        protected virtual bool InitialQfblb(Dwgc gc)
        {
            //分部分析项目list
            List<QingBiaoData> ListSfList = new List<QingBiaoData>();
            // Only the children of line-item (QingDan) rows are collected here; those children
            // carry the resource lines (ListRcj) used by the fuel and power price-difference
            // categories.
            foreach (QingBiaoData dtemp in gc.ListFbfx.Where(s => s.DataType == EnumDataType.QingDan))
            {
                foreach (QingBiaoData dtemp1 in dtemp.Children)
                {
                    ListSfList.Add(dtemp1);
                }
            }
            //措施项目list
            List<QingBiaoData> ListSfListcs = new List<QingBiaoData>();
            // Cslb 2 selects the measures priced like line items, which is why they are pooled
            // with the sub-items; lump-sum measures (Cslb 1) are totalled separately by Hj in the
            // switch.
            foreach (QingBiaoData dtemp in gc.ListCsxm.Where(s => s.DataType == EnumDataType.QingDan && s.Cslb == 2))
            {
                foreach (QingBiaoData dtemp1 in dtemp.Children)
                {
                    ListSfListcs.Add(dtemp1);
                }
            }

            //人材机汇总分析MX哈散表
            Dictionary<string, QingBiaoData> dicrcjhzmx = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData dtemp in gc.ListRcjhzMx)
            {
                // Dictionary.Add throws on a repeated key, so each RcjId may appear only once in
                // ListRcjhzMx.
                dicrcjhzmx.Add(dtemp.RcjId,dtemp);
            }

            //分部分析项目按节key树状数据分解
            Dictionary<string, List<QingBiaoData>> dicSfTree = new Dictionary<string, List<QingBiaoData>>();
            // For each JjcxId this gathers the child rows of line items (sub-items and Cslb 2
            // measures) with that JjcxId; only 燃油动力费价差_JjcxMc reads it, because it needs the
            // children's ListRcj. A repeated JjcxId in ListJjcx makes the Add below throw.
            foreach (QingBiaoData dtemp in gc.ListJjcx)
            {
                List<QingBiaoData> tempListChd = new List<QingBiaoData>();
                foreach (QingBiaoData dtemp1 in gc.ListFbfx.Where(s => s.DataType == EnumDataType.QingDan))
                {
                    foreach (QingBiaoData dtemp2 in dtemp1.Children)
                    {
                        if (dtemp2.DicData["JjcxId"] == dtemp.DicData["JjcxId"])
                        {
                            tempListChd.Add(dtemp2);
                        }
                    }
                }

                foreach (QingBiaoData dtemp1 in gc.ListCsxm.Where(s => s.DataType == EnumDataType.QingDan && s.Cslb == 2))
                {
                    foreach (QingBiaoData dtemp2 in dtemp1.Children)
                    {
                        if (dtemp2.DicData["JjcxId"] == dtemp.DicData["JjcxId"])
                        {
                            tempListChd.Add(dtemp2);
                        }
                    }
                }

                dicSfTree.Add(dtemp.DicData["JjcxId"], tempListChd);
            }

            //分部分析项目按节key列表分解
            Dictionary<string, List<QingBiaoData>> dicSfList = new Dictionary<string, List<QingBiaoData>>();
            // Same grouping as dicSfTree but over the line-item rows themselves, whose Rgf, Jxf
            // and Sl the per-Jjcx cost categories multiply.
            foreach (QingBiaoData dtemp in gc.ListJjcx)
            {
                List<QingBiaoData> tempListChd = new List<QingBiaoData>();
                foreach (QingBiaoData dtemp2 in gc.ListFbfx.Where(s => s.DataType == EnumDataType.QingDan))
                {
                    if (dtemp2.DicData["JjcxId"] == dtemp.DicData["JjcxId"])
                    {
                        tempListChd.Add(dtemp2);
                    }
                }

                foreach (QingBiaoData dtemp2 in gc.ListCsxm.Where(s => s.DataType == EnumDataType.QingDan && s.Cslb == 2))
                {
                    if (dtemp2.DicData["JjcxId"] == dtemp.DicData["JjcxId"])
                    {
                        tempListChd.Add(dtemp2);
                    }
                }

                dicSfList.Add(dtemp.DicData["JjcxId"], tempListChd);
            }

            //分部分析小计
            decimal SumRgf_Sfxj = 0;
            decimal SumClf_Sfxj = 0;
            decimal SumFcf_Sfxj = 0;
            decimal SumZcf_Sfxj = 0;
            decimal SumSbf_Sfxj = 0;
            decimal SumJxf_Sfxj = 0;
            decimal SumGlf_Sfxj = 0;
            decimal SumLr_Sfxj = 0;

            decimal SumRgjj_sfxj = 0;
            decimal SumCljj_sfxj = 0;
            decimal SumFcjj_sfxj = 0;
            decimal SumZcjj_sfxj = 0;
            decimal SumSbjj_sfxj = 0;
            decimal SumJxjj_sfxj = 0;

            decimal Sumzgr_sfxj = 0;
            decimal Sumjgf_sfxj = 0;
            decimal Sumjgsbf_sfxj = 0;
            decimal Sumzgj_sfxj = 0;

            // Each total rounds every row's amount times quantity to 2 places with AwayFromZero
            // before adding. For example, two rows of 0.125 × 1 give 0.13 + 0.13 = 0.26, where
            // rounding the raw total would give 0.25.
            List<QingBiaoData> ListSfListTemp_sfxj = gc.ListFbfx.Where(s => s.DataType == EnumDataType.QingDan).ToList();
            // With no line items the component totals simply stay 0.
            if (ListSfListTemp_sfxj.Count > 0)
            {
                SumRgf_Sfxj = ListSfListTemp_sfxj.Sum(s => Math.Round(s.Rgf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumClf_Sfxj = ListSfListTemp_sfxj.Sum(s => Math.Round(s.Clf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumFcf_Sfxj = ListSfListTemp_sfxj.Sum(
                    s => Math.Round(Convert.ToDecimal(s.DicData["Fcf"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumZcf_Sfxj = ListSfListTemp_sfxj.Sum(
                    s => Math.Round(Convert.ToDecimal(s.DicData["Zcf"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumSbf_Sfxj = ListSfListTemp_sfxj.Sum(
                    s => Math.Round(Convert.ToDecimal(s.DicData["Sbf"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumJxf_Sfxj = ListSfListTemp_sfxj.Sum(s => Math.Round(s.Jxf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumGlf_Sfxj = ListSfListTemp_sfxj.Sum(s => Math.Round(s.Glf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumLr_Sfxj = ListSfListTemp_sfxj.Sum(s => Math.Round(s.Lr * s.Sl, 2, MidpointRounding.AwayFromZero));

            }
            decimal SumRgf_Sfxjcs = 0;
            decimal SumClf_Sfxjcs = 0;
            decimal SumFcf_Sfxjcs = 0;
            decimal SumZcf_Sfxjcs = 0;
            decimal SumSbf_Sfxjcs = 0;
            decimal SumJxf_Sfxjcs = 0;
            decimal SumGlf_Sfxjcs = 0;
            decimal SumLr_Sfxjcs = 0;

            decimal SumRgjj_sfxjcs = 0;
            decimal SumCljj_sfxjcs = 0;
            decimal SumFcjj_sfxjcs = 0;
            decimal SumZcjj_sfxjcs = 0;
            decimal SumSbjj_sfxjcs = 0;
            decimal SumJxjj_sfxjcs = 0;

            decimal Sumzgr_sfxjcs = 0;
            decimal Sumjgf_sfxjcs = 0;
            decimal Sumjgsbf_sfxjcs = 0;
            decimal Sumzgj_sfxjcs = 0;

            // Measure-side counterparts of the sub-item totals, built from Cslb 2 line items with
            // the same per-row rounding; the combined categories add the two sides.
            List<QingBiaoData> ListSfListTemp_sfxjcs =
                gc.ListCsxm.Where(s => s.DataType == EnumDataType.QingDan && s.Cslb == 2).ToList();
            if (ListSfListTemp_sfxjcs.Count > 0)
            {
                SumRgf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(s => Math.Round(s.Rgf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumClf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(s => Math.Round(s.Clf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumFcf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(
                    s => Math.Round(Convert.ToDecimal(s.DicData["Fcf"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumZcf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(
                    s => Math.Round(Convert.ToDecimal(s.DicData["Zcf"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumSbf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(
                    s => Math.Round(Convert.ToDecimal(s.DicData["Sbf"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumJxf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(
                    s => Math.Round(s.Jxf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumGlf_Sfxjcs = ListSfListTemp_sfxjcs.Sum(
                    s => Math.Round(s.Glf * s.Sl, 2, MidpointRounding.AwayFromZero));
                SumLr_Sfxjcs = ListSfListTemp_sfxjcs.Sum(s => Math.Round(s.Lr * s.Sl, 2, MidpointRounding.AwayFromZero));

            }

            // Emptied first so the table is rebuilt only from the current configurations rather
            // than adding to entries from an earlier run.
            gc.Qfblb.Clear();

            //清单项目小合
            //      一般这是对分部项目来取的，但是我们把措施项目也汇总在内，便于取费赋值。
            decimal dTemp = 0;
            // Configurations are processed in list order, and each non-grouped one adds exactly
            // one entry named by its Mc.
            foreach (ConfigData_QingBiao config in ListConfig_qfbl)
            {
                switch (config.enumQfbl)
                {
                    case EnumQfblb.分部分项合计:
                        // Takes only sub-item line items, with no measures, and sums their stored
                        // Hj without re-multiplying by quantity.
                        dTemp = ListSfListTemp_sfxj.Sum(s => s.Hj);
                        break;
                    case EnumQfblb.措施项目合计:
                        //由于未刷新措施项目表，所以需要将措施项目中的分部措施项目引入该项
                        dTemp = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.Cs).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.总价措施项目合计:
                        // Narrows the lump-sum measures (Cslb 1) to those whose Xmlb occurs in the
                        // configured Xmlb text, tested with Contains and no quote wrapping.
                        dTemp = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.Cs && config.DicEleName["Xmlb"].Contains(s.DicData["Xmlb"])).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.安全文明施工费:
                        // One lump-sum measure category (Cslb 1, exact "Xmlb" match), not the unit-price measures (Cslb 2).
                        dTemp = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.Cs && s.DicData["Xmlb"] == config.DicEleName["Xmlb"]).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.人工费:
                        // The combined cost categories add the sub-item total to the unit-price
                        // measure total computed above.
                        dTemp = SumRgf_Sfxj + SumRgf_Sfxjcs;
                        break;
                    case EnumQfblb.材料费:
                        dTemp = SumClf_Sfxj + SumClf_Sfxjcs;
                        break;
                    case EnumQfblb.辅材费:
                        dTemp = SumFcf_Sfxj + SumFcf_Sfxjcs;
                        break;
                    case EnumQfblb.主材费:
                        dTemp = SumZcf_Sfxj + SumZcf_Sfxjcs;
                        break;
                    case EnumQfblb.设备费:
                        dTemp = SumSbf_Sfxj + SumSbf_Sfxjcs;
                        break;
                    case EnumQfblb.机械费:
                        dTemp = SumJxf_Sfxj + SumJxf_Sfxjcs;
                        break;
                    case EnumQfblb.人工基价:
                        // The 基价 and other DicData-based totals are computed on demand through
                        // GetSumData, and the combined and 分部分项 variants share the same sub-item
                        // variable, so whichever category comes first fills it for the other.
                        GetSumData(ListSfListTemp_sfxj, "Rgjj", ref SumRgjj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Rgjj", ref SumRgjj_sfxjcs);
                        dTemp = SumRgjj_sfxj + SumRgjj_sfxjcs;
                        break;
                    case EnumQfblb.材料基价:
                        GetSumData(ListSfListTemp_sfxj, "Cljj", ref SumCljj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Cljj", ref SumCljj_sfxjcs);
                        dTemp = SumCljj_sfxj + SumCljj_sfxjcs;
                        break;
                    case EnumQfblb.辅材基价:
                        GetSumData(ListSfListTemp_sfxj, "Fcjj", ref SumFcjj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Fcjj", ref SumFcjj_sfxjcs);
                        dTemp = SumFcjj_sfxj + SumFcjj_sfxjcs;
                        break;
                    case EnumQfblb.主材基价:
                        GetSumData(ListSfListTemp_sfxj, "Zcjj", ref SumZcjj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Zcjj", ref SumZcjj_sfxjcs);
                        dTemp = SumZcjj_sfxj + SumZcjj_sfxjcs;
                        break;
                    case EnumQfblb.设备基价:
                        GetSumData(ListSfListTemp_sfxj, "Sbjj", ref SumSbjj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Sbjj", ref SumSbjj_sfxjcs);
                        dTemp = SumSbjj_sfxj + SumSbjj_sfxjcs;
                        break;
                    case EnumQfblb.机械基价:
                        GetSumData(ListSfListTemp_sfxj, "Jxjj", ref SumJxjj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Jxjj", ref SumJxjj_sfxjcs);
                        dTemp = SumJxjj_sfxj + SumJxjj_sfxjcs;
                        break;
                    case EnumQfblb.管理费:
                        dTemp = SumGlf_Sfxj + SumGlf_Sfxjcs;
                        break;
                    case EnumQfblb.利润:
                        dTemp = SumLr_Sfxj + SumLr_Sfxjcs;
                        break;
                    case EnumQfblb.总工日:
                        GetSumData(ListSfListTemp_sfxj, "Zgr", ref Sumzgr_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Zgr", ref Sumzgr_sfxjcs);
                        dTemp = Sumzgr_sfxj + Sumzgr_sfxjcs;
                        break;
                    case EnumQfblb.甲供材料费:
                        GetSumData(ListSfListTemp_sfxj, "Jgf", ref Sumjgf_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Jgf", ref Sumjgf_sfxjcs);
                        dTemp = Sumjgf_sfxj + Sumjgf_sfxjcs;
                        break;
                    case EnumQfblb.甲供设备费:
                        GetSumData(ListSfListTemp_sfxj, "Jgsbf", ref Sumjgsbf_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Jgsbf", ref Sumjgsbf_sfxjcs);
                        dTemp = Sumjgsbf_sfxj + Sumjgsbf_sfxjcs;
                        break;
                    case EnumQfblb.材料暂估价:
                        GetSumData(ListSfListTemp_sfxj, "Zgj", ref Sumzgj_sfxj);
                        GetSumData(ListSfListTemp_sfxjcs, "Zgj", ref Sumzgj_sfxjcs);
                        dTemp = Sumzgj_sfxj + Sumzgj_sfxjcs;
                        break;

                    case EnumQfblb.分部分项人工费:
                        // The 分部分项 variants return only the sub-item side, leaving out the Cslb 2
                        // measures.
                        dTemp = SumRgf_Sfxj;
                        break;
                    case EnumQfblb.分部分项材料费:
                        dTemp = SumClf_Sfxj;
                        break;
                    case EnumQfblb.分部分项辅材费:
                        dTemp = SumFcf_Sfxj;
                        break;
                    case EnumQfblb.分部分项主材费:
                        dTemp = SumZcf_Sfxj;
                        break;
                    case EnumQfblb.分部分项设备费:
                        dTemp = SumSbf_Sfxj;
                        break;
                    case EnumQfblb.分部分项机械费:
                        dTemp = SumJxf_Sfxj;
                        break;
                    case EnumQfblb.分部分项人工基价:
                        GetSumData(ListSfListTemp_sfxj, "Rgjj", ref SumRgjj_sfxj);
                        dTemp = SumRgjj_sfxj;
                        break;
                    case EnumQfblb.分部分项材料基价:
                        GetSumData(ListSfListTemp_sfxj, "Cljj", ref SumCljj_sfxj);
                        dTemp = SumCljj_sfxj;
                        break;
                    case EnumQfblb.分部分项辅材基价:
                        GetSumData(ListSfListTemp_sfxj, "Fcjj", ref SumFcjj_sfxj);
                        dTemp = SumFcjj_sfxj;
                        break;
                    case EnumQfblb.分部分项主材基价:
                        GetSumData(ListSfListTemp_sfxj, "Zcjj", ref SumZcjj_sfxj);
                        dTemp = SumZcjj_sfxj;
                        break;
                    case EnumQfblb.分部分项设备基价:
                        GetSumData(ListSfListTemp_sfxj, "Sbjj", ref SumSbjj_sfxj);
                        dTemp = SumSbjj_sfxj;
                        break;
                    case EnumQfblb.分部分项机械基价:
                        GetSumData(ListSfListTemp_sfxj, "Jxjj", ref SumJxjj_sfxj);
                        dTemp = SumJxjj_sfxj;
                        break;
                    case EnumQfblb.分部分项管理费:
                        dTemp = SumGlf_Sfxj;
                        break;
                    case EnumQfblb.分部分项利润:
                        dTemp = SumLr_Sfxj;
                        break;
                    case EnumQfblb.分部分项甲供材料费:
                        GetSumData(ListSfListTemp_sfxj, "Jgf", ref Sumjgf_sfxj);
                        dTemp = Sumjgf_sfxj;
                        break;
                    case EnumQfblb.分部分项甲供设备费:
                        GetSumData(ListSfListTemp_sfxj, "Jgsbf", ref Sumjgsbf_sfxj);
                        dTemp = Sumjgsbf_sfxj;
                        break;
                    case EnumQfblb.分部分项暂估材料费:
                        GetSumData(ListSfListTemp_sfxj, "Zgj", ref Sumzgj_sfxj);
                        dTemp = Sumzgj_sfxj;
                        break;

                    case EnumQfblb.其他项目合计:
                        // The row's Xmlb is wrapped in single quotes before the Contains test.
                        // With a configured text of 'A1','B2', rows whose Xmlb is A1 or B2 match,
                        // and a row whose Xmlb is just 1 does not.
                        dTemp = gc.ListQtxm.Where(s => config.DicEleName["Xmlb"].Contains("'" + s.DicData["Xmlb"] + "'")).Sum(s => s.Hj);
                        break;

                    case EnumQfblb.暂列金额:
                        // The four other-item categories split ListQtxmEx by DataType and sum Hj
                        // for the one type each selects.
                        dTemp = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zlje).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.专业工程暂估价:
                        dTemp = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zygczg).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.计日工:
                        dTemp = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Jrg).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.总承包服务费:
                        dTemp = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zcbfwf).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.燃油动力费价差:
                        // Reset here because this case accumulates with += instead of assigning.
                        dTemp = 0;
                        //分部分析
                        foreach (QingBiaoData dtemp in ListSfList)
                        {
                            foreach (QingBiaoData dtemp1 in dtemp.ListRcj)
                            {
                                QingBiaoData tpt = null;
                                // A resource line with no summary row leaves tpt null and is
                                // skipped by the null check below.
                                dicrcjhzmx.TryGetValue(dtemp1.RcjId, out tpt);

                                if (tpt!=null&&tpt.DicData["RcjLbMx"] ==
                                    config.DicEleName["RcjlbMx"])
                                {
                                    // Adds the amount above the quota amount for each matching
                                    // resource line: Hj 120 with Dehj 100 adds 20, and a line
                                    // below quota (Hj 90) subtracts 10.
                                    dTemp += (dtemp1.Hj-Convert.ToDecimal(dtemp1.DicData["Dehj"]));
                                }
                            }
                        }

                        //措施项目
                        foreach (QingBiaoData dtemp in ListSfListcs)
                        {
                            foreach (QingBiaoData dtemp1 in dtemp.ListRcj)
                            {
                                QingBiaoData tpt = null;
                                dicrcjhzmx.TryGetValue(dtemp1.RcjId, out tpt);

                                if (tpt!=null&&tpt.DicData["RcjLbMx"] ==config.DicEleName["RcjlbMx"])
                                {
                                    dTemp += (dtemp1.Hj - Convert.ToDecimal(dtemp1.DicData["Dehj"]));
                                }
                            }
                        }

                        break;
                    case EnumQfblb.机械用人工:
                        // Reads the resource summary directly and sums Hj for rows of the
                        // configured detail category, with no per-line-item breakdown.
                        dTemp = gc.ListRcjhzMx.Where(s => s.DicData["RcjLbMx"] ==config.DicEleName["RcjlbMx"]).Sum(s=>s.Hj);
                        break;
                    case EnumQfblb.建筑面积:
                        // Taken from the parent (Parent) of the unit project rather than from the
                        // project's own rows.
                        dTemp = Convert.ToDecimal(gc.Parent.DicData["Jzmj"]);
                        break;

                    #region 分部分析-键营安费-六项费用三主费等表格里根据键营安费列的统计
                    #region 综合单价合计形式的取费基数

                    case EnumQfblb.人工费_JjcxMc:
                        foreach (QingBiaoData dtemp in gc.ListJjcx)
                        {
                            // Each group's total is stored immediately under Mc followed by
                            // JjcxMc, so a Mc of Rg_ and a JjcxMc of X produce the key Rg_X. The
                            // dicSfList indexer expects every JjcxId in ListJjcx to have been
                            // grouped above.
                            dTemp = dicSfList[dtemp.DicData["JjcxId"]].Sum(s => Math.Round(s.Rgf * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(config.DicEleName["Mc"] + dtemp.DicData["JjcxMc"], dTemp);
                        }
                        break;

                    #endregion

                    #region 综合单价分析形式的取费基数(人材机乘以含量)

                    case EnumQfblb.人工基价_JjcxMc:
                        foreach (QingBiaoData dtemp in gc.ListJjcx)
                        {
                            // Same per-group pattern, with the unit rate read from DicData["Rgjj"]
                            // instead of a typed property.
                            dTemp = dicSfList[dtemp.DicData["JjcxId"]].Sum(
                                s => Math.Round(Convert.ToDecimal(s.DicData["Rgjj"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(config.DicEleName["Mc"] + dtemp.DicData["JjcxMc"], dTemp);
                        }
                        break;
                    case EnumQfblb.机械费_JjcxMc:
                        foreach (QingBiaoData dtemp in gc.ListJjcx)
                        {
                            dTemp = dicSfList[dtemp.DicData["JjcxId"]].Sum(
                                s => Math.Round(s.Jxf * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(config.DicEleName["Mc"] + dtemp.DicData["JjcxMc"], dTemp);
                        }
                        break;
                    case EnumQfblb.机械基价_JjcxMc:
                        foreach (QingBiaoData dtemp in gc.ListJjcx)
                        {
                            dTemp = dicSfList[dtemp.DicData["JjcxId"]].Sum(
                                s => Math.Round(Convert.ToDecimal(s.DicData["Jxjj"]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(config.DicEleName["Mc"] + dtemp.DicData["JjcxMc"], dTemp);
                        }
                        break;

                    #endregion

                    #region 综合单价合计与暂估材料形式

                    case EnumQfblb.燃油动力费价差_JjcxMc:
                        foreach (QingBiaoData dtemp in gc.ListJjcx)
                        {
                            // Reset for each group so one group's price difference does not carry
                            // into the next.
                            dTemp = 0;

                            // Uses the child-row grouping because the resource lines hang under
                            // the children, not under the line items.
                            List<QingBiaoData> ListTemp = dicSfTree[dtemp.DicData["JjcxId"]];

                            foreach (QingBiaoData dtemp1 in ListTemp)
                            {
                                foreach (QingBiaoData dtemp2 in dtemp1.ListRcj)
                                {
                                    QingBiaoData tpt = null;
                                    dicrcjhzmx.TryGetValue(dtemp2.RcjId, out tpt);

                                    if (tpt!=null&&tpt.DicData["RcjLbMx"] ==
                                        config.DicEleName["RcjlbMx"])
                                    {
                                        dTemp += (dtemp2.Hj - Convert.ToDecimal(dtemp2.DicData["Dehj"]));
                                    }
                                }
                            }

                            gc.Qfblb.Add(config.DicEleName["Mc"] + dtemp.DicData["JjcxMc"], dTemp);
                        }

                        break;
                    #endregion
                    #endregion
                }

                // The five per-group categories have already added one entry per Jjcx inside their
                // case. Any new per-group case must be listed here too, or it would also add a
                // single entry under the bare Mc name.
                if (config.enumQfbl != EnumQfblb.人工费_JjcxMc &&
                    config.enumQfbl != EnumQfblb.人工基价_JjcxMc &&
                    config.enumQfbl != EnumQfblb.机械费_JjcxMc &&
                    config.enumQfbl != EnumQfblb.机械基价_JjcxMc &&
                    config.enumQfbl != EnumQfblb.燃油动力费价差_JjcxMc)
                    gc.Qfblb.Add(config.DicEleName["Mc"], dTemp);
            }

            return true;

        }

        /// <summary>
        /// Fills sum from the named DicData field times Sl, rounded per row like the other totals,
        /// but only while sum is still 0. This lets several categories reuse one computation within
        /// a single per-project call. A field whose true total is 0 is just summed again on each
        /// request.
        /// </summary>
        private void GetSumData(List<QingBiaoData> dedata, string propname,ref decimal sum)
        {
            if (sum == 0)
            {
                sum = dedata.Sum(
                 s => Math.Round(Convert.ToDecimal(s.DicData[propname]) * s.Sl, 2, MidpointRounding.AwayFromZero));
            }
        }

        #endregion
        /// <summary>
        /// Public switch read at the start of the public InitialQfblb. It defaults to true so
        /// fee-base tables are built unless a caller turns the step off.
        /// </summary>
        public bool doQfblb = true;
    }
}
