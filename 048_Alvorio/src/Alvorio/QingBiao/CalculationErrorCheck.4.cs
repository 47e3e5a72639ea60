/*
 * Validates calculated design quantities for each unit (items of gGcList whose Lb is 2) and checks
 * summary rows against the sum of their component fields. For each unit, the first two checks add
 * up values named by semicolon-separated formulas from currentConfig.DicEleName. They then compare
 * one total with the product of two others, optionally divided by 100, within a configured
 * tolerance. Every compared unit adds an entry to ListErrorInfo through SetErrInfo, flagged 0 on
 * mismatch and 1 on match. Check_Dwgc_Zhdj runs Check_SingleData_Hz over every project item and
 * records only the mismatching rows.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.QingBiao
{
    public partial class CalculationErrorCheck
    {
        /// <summary>
        /// 检查分部工程区分高度 与 设计
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_QufeiGf(XmData tbxm)
        {
            DataCommon dataCom = new DataCommon();
            bool isCheckDetailOk = true;
            // Every configuration value is read through the indexer, so each key read this way
            // without a ContainsKey guard must be present in DicEleName.
            string fbgczsQuery = currentConfig.DicEleName["分部工程总数设计值求值"];
            string zysjQueryStr = currentConfig.DicEleName["子站设计数量计算公式"];
            string zysjJjQueryStr = currentConfig.DicEleName["子站设计建机数量计算公式"];
            string zysjGczsQueryStr = "";
            // The design total-count formula is preferred; when it is absent, the
            // current-evaluation formula fills arrZs, and the comparison below then takes its
            // multiplier from the summary project rather than from the unit.
            if (currentConfig.DicEleName.ContainsKey("子站设计工程总数计算公式"))
            {
                zysjGczsQueryStr = currentConfig.DicEleName["子站设计工程总数计算公式"];
            }
            else
            {
                zysjGczsQueryStr = currentConfig.DicEleName["子站现评工程总数计算公式"];
            }
            // Each formula string is a semicolon-separated list of terms whose values are summed;
            // an empty string yields one empty term.
            string[] arrGf = zysjQueryStr.Split(';');
            string[] arrSj = zysjJjQueryStr.Split(';');
            string[] arrZs = zysjGczsQueryStr.Split(';');
            foreach (UnitProject DwgcItem in tbxm.gGcList.Where(p => p.Lb == 2))
            {
                //检查分部工程
                decimal decGf = 0, decSj = 0, decZs = 0;
                // currentDwgc is set before any value of this unit is summed or reported, so it
                // always refers to the unit being checked.
                currentDwgc = DwgcItem;
                //子站 高度
                foreach (string item in arrGf)
                {
                    string[] itemArr = item.Split(',');
                    // A term may be "key" or "key,subkey"; only a two-part term passes its second
                    // part, and a term with three or more parts is looked up with an empty subkey.
                    string value = dataCom.GetKeyString(DwgcItem, itemArr[0], itemArr.Length == 2 ? itemArr[1] : "");
                    decimal decTemp;
                    // When the text does not parse, TryParse leaves decTemp at 0, so blank or
                    // non-numeric fields add nothing to the height total.
                    decimal.TryParse(value, out decTemp);
                    decGf += decTemp;
                }

                if (currentConfig.DicEleName.ContainsKey("子站设计数量计算公式"))
                {
                    string[] arrQuGfs = currentConfig.DicEleName["子站设计数量计算公式"].Split(';');
                    // The same formula is applied to every child of the unit, so decGf is the
                    // unit's own value plus the values of all its children.
                    foreach (var item in DwgcItem.Children)
                    {
                        foreach (string itemgf in arrQuGfs)
                        {
                            string[] itemArr = itemgf.Split(',');
                            string value = dataCom.GetKeyString(item, itemArr[0], itemArr.Length == 2 ? itemArr[1] : "");
                            decimal decTemp;
                            decimal.TryParse(value, out decTemp);
                            decGf += decTemp;
                        }
                    }
                }
                //子站 设计
                foreach (string item in arrSj)
                {
                    // decSj is the quantity the unit actually states, which is compared below
                    // against the derived product.
                    decSj += dataCommon.GetDwgcSum(DwgcItem, item);
                }

                if (currentConfig.DicEleName.ContainsKey("子站设计工程总数计算公式"))
                {
                    //子站 计算总数
                    foreach (string item in arrZs)
                    {
                        decZs += dataCommon.GetDwgcSum(DwgcItem, item);
                    }
                    // Expected value is height total times count total, for example decGf 2.5 and
                    // decZs 400 give 1000.
                    decimal decSjZs = decGf * decZs;
                    //如果设计单位是万m3，需要除以100
                    if (currentConfig.DicEleName["子站设计建机数量单位"] == "万m3")
                    {
                        // With the "万m3" unit the example 1000 becomes 10.
                        decSjZs = decSjZs / 100;
                    }
                    if (currentConfig.DicEleName["四舍五入算法"] == "银行家")
                    {
                        // Both sides are rounded to two decimals with midpoint away from zero, for
                        // example 10.005 becomes 10.01, before they are compared.
                        decSj = Math.Round(decSj, 2, MidpointRounding.AwayFromZero);
                        decSjZs = Math.Round(decSjZs, 2, MidpointRounding.AwayFromZero);
                    }
                    //比较
                    decimal decWc = 0;
                    if (currentConfig.DicEleName.ContainsKey("计算数据误差率"))
                    {
                        // A missing or unparsable tolerance leaves decWc at 0, which then demands
                        // an exact match.
                        decimal.TryParse(currentConfig.DicEleName["计算数据误差率"], out decWc);
                    }
                    // The check is strict: a difference exactly equal to the tolerance still
                    // passes, so with a tolerance of 0.01, the values 10.00 and 10.01 are
                    // accepted.
                    if (Math.Abs(decSj - decSjZs) > decWc)
                    {
                        isCheckDetailOk = false;
                        // The label embeds both factors, so the report shows how the expected
                        // value was formed; the stated value comes before the derived one.
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decGf + "×设计建机数量" + decZs, decSj, decSjZs, 0));
                    }
                    else
                    {
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decGf + "×设计建机数量" + decZs, decSj, decSjZs, 1));
                    }
                }
                else
                {
                    //获取汇总分部工程的，设计数据
                    UnitProject hzFbgc = GmDAychA6U.gGcList.FirstOrDefault(p => p.Lb == 3);
                    // The multiplier comes from the first item with Lb 3 in GmDAychA6U.gGcList,
                    // not in tbxm. When there is none, this unit is neither reported nor counted
                    // as failing.
                    if (hzFbgc != null)
                    {
                        foreach (string item in arrZs)
                        {
                            decZs += dataCommon.GetDwgcSum(hzFbgc, item);
                        }
                        decimal decSjZs = decGf * decZs;
                        //如果设计单位是万m3，需要除以100
                        if (currentConfig.DicEleName["子站设计建机数量单位"] == "万m3")
                        {
                            decSjZs = decSjZs / 100;
                        }
                        if (currentConfig.DicEleName["四舍五入算法"] == "银行家")
                        {
                            decSj = Math.Round(decSj, 2, MidpointRounding.AwayFromZero);
                            decSjZs = Math.Round(decSjZs, 2, MidpointRounding.AwayFromZero);
                        }
                        //比较
                        decimal decWc = 0;
                        if (currentConfig.DicEleName.ContainsKey("计算数据误差率"))
                        {
                            decimal.TryParse(currentConfig.DicEleName["计算数据误差率"], out decWc);
                        }
                        if (Math.Abs(decSj - decSjZs) > decWc)
                        {
                            isCheckDetailOk = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decGf + "×设计建机数量" + decZs, decSj, decSjZs, 0));
                        }
                        else
                        {
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decGf + "×设计建机数量" + decZs, decSj, decSjZs, 1));
                        }
                    }
                }
            }
            // True only if no unit produced a mismatch; matching units are still recorded with
            // flag 1.
            return isCheckDetailOk;

        }

        /// <summary>
        /// 比较分部工程区分 设计项与 房间电气和接地数据
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_QufeiSj(XmData tbxm)
        {
            // dataCom is not used below; every sum in this method goes through the dataCommon
            // field.
            DataCommon dataCom = new DataCommon();
            bool isCheckDetailOk = true;
            string fbgczsQuery = currentConfig.DicEleName["分部工程总数设计值求值"];
            string Sj = currentConfig.DicEleName["子站设计数量计算公式"];
            string SjJj = currentConfig.DicEleName["子站设计建机数量计算公式"];
            string xpZsQueryStr = "";
            if (currentConfig.DicEleName.ContainsKey("子站设计工程总数计算公式"))
            {
                xpZsQueryStr = currentConfig.DicEleName["子站设计工程总数计算公式"];
            }
            else
            {
                xpZsQueryStr = currentConfig.DicEleName["子站现评工程总数计算公式"];
            }
            //设计数量
            string[] arrSj = Sj.Split(';');
            //电气接线端子设计建机数量
            string[] arrDqJxdz = SjJj.Split(';');
            string[] arrZs = xpZsQueryStr.Split(';');
            // It mirrors Check_Dwgc_QufeiGf, but here the design quantity is the factor and the
            // terminal-count figure decDqJxdz is the value being checked.
            foreach (UnitProject DwgcItem in tbxm.gGcList.Where(p => p.Lb == 2))
            {
                //检查分部工程
                decimal decSj = 0, decDqJxdz = 0, decZs = 0;
                currentDwgc = DwgcItem;

                // Terms are passed whole to GetDwgcSum, unlike the key/subkey split used in the
                // height check.
                foreach (string item in arrSj)
                {
                    decSj += dataCommon.GetDwgcSum(DwgcItem, item);
                }
                //是否配置了组段电缆数量
                if (currentConfig.DicEleName.ContainsKey("子站设计数量计算公式"))
                {
                    string[] arrQuGfs = currentConfig.DicEleName["子站设计数量计算公式"].Split(';');
                    // Children add their design quantity to the unit's own, so the product uses
                    // the combined quantity.
                    foreach (var item in DwgcItem.Children)
                    {
                        foreach (string itemgf in arrQuGfs)
                        {
                            decSj += dataCommon.GetDwgcSum(item, itemgf);
                        }
                    }
                }
                foreach (string item in arrDqJxdz)
                {
                    decDqJxdz += dataCommon.GetDwgcSum(DwgcItem, item);
                }

                if (currentConfig.DicEleName.ContainsKey("子站设计工程总数计算公式"))
                {
                    //子站 计算总数
                    foreach (string item in arrZs)
                    {
                        decZs += dataCommon.GetDwgcSum(DwgcItem, item);
                    }
                    // For example, decSj 12 and decZs 50 give 600, or 6 after the "万m3" division.
                    decimal decSjZs = decSj * decZs;
                    //如果设计单位是万m3，需要除以100
                    if (currentConfig.DicEleName["子站设计建机数量单位"] == "万m3")
                    {
                        decSjZs = decSjZs / 100;
                    }
                    if (currentConfig.DicEleName["四舍五入算法"] == "银行家")
                    {
                        decDqJxdz = Math.Round(decDqJxdz, 2, MidpointRounding.AwayFromZero);
                        decSjZs = Math.Round(decSjZs, 2, MidpointRounding.AwayFromZero);
                    }
                    //比较
                    decimal decWc = 0;
                    if (currentConfig.DicEleName.ContainsKey("计算数据误差率"))
                    {
                        decimal.TryParse(currentConfig.DicEleName["计算数据误差率"], out decWc);
                    }
                    // The comparison is decDqJxdz against the derived product; the tolerance
                    // behaves as described in the height check, with 0 when the key is missing.
                    if (Math.Abs(decDqJxdz - decSjZs) > decWc)
                    {
                        isCheckDetailOk = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decSj + "×设计建机数量" + decZs, decDqJxdz, decSjZs, 0));
                    }
                    else
                    {
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decSj + "×设计建机数量" + decZs, decDqJxdz, decSjZs, 1));
                    }

                }
                else
                {
                    //获取汇总分部工程的，设计数据
                    UnitProject hzFbgc = GmDAychA6U.gGcList.FirstOrDefault(p => p.Lb == 3);
                    // Without a summary project this unit gets no entry, and isCheckDetailOk stays
                    // unaffected.
                    if (hzFbgc != null)
                    {
                        foreach (string item in arrZs)
                        {
                            decZs += dataCommon.GetDwgcSum(hzFbgc, item);
                        }
                        decimal decSjZs = decSj * decZs;
                        //如果设计单位是万m3，需要除以100
                        if (currentConfig.DicEleName["子站设计建机数量单位"] == "万m3")
                        {
                            decSjZs = decSjZs / 100;
                        }
                        if (currentConfig.DicEleName["四舍五入算法"] == "银行家")
                        {
                            decDqJxdz = Math.Round(decDqJxdz, 2, MidpointRounding.AwayFromZero);
                            decSjZs = Math.Round(decSjZs, 2, MidpointRounding.AwayFromZero);
                        }
                        //比较
                        decimal decWc = 0;
                        if (currentConfig.DicEleName.ContainsKey("计算数据误差率"))
                        {
                            decimal.TryParse(currentConfig.DicEleName["计算数据误差率"], out decWc);
                        }
                        if (Math.Abs(decDqJxdz - decSjZs) > decWc)
                        {
                            isCheckDetailOk = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decSj + "×设计建机数量" + decZs, decDqJxdz, decSjZs, 0));
                        }
                        else
                        {
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + "设计总数量" + decSj + "×设计建机数量" + decZs, decDqJxdz, decSjZs, 1));
                        }
                    }
                }
            }
            // A single mismatching unit makes the whole check false, while every unit is still
            // evaluated and logged.
            return isCheckDetailOk;
        }

        /// <summary>
        /// 检查分部工程汇总值 与 分部工程一致性
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_Zhdj(XmData tbxm)
        {
            bool isDetailCheckOk = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                UnitProject item = tbxm.gGcList[i];
                // "&=" does not short-circuit, so every item is checked and reports its own errors
                // even after an earlier one has failed.
                isDetailCheckOk &= Check_SingleData_Hz(item);
            }
            return isDetailCheckOk;
        }

        /// <summary>
        /// The JIT will not inline this method, so it always appears as its own frame in stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_SingleData_Hz(UnitProject dwgc)
        {
            // Items excluded by isCheckRuntime count as passing and produce no entries.
            if (!commonFun.isCheckRuntime(dwgc, currentConfig, null))
                return true;
            string DtypeKP = currentConfig.DicEleName["汇总信息标识"];
            // In this comma-separated setting, the first element names the data type and the
            // fourth names the summary field read below, so it needs at least four elements.
            string[] dataHzQuery = currentConfig.DicEleName["数据精度源_集合与分析"].Split(',');
            // Enum.Parse throws if the first element is not a member name of EnumDataType.
            DataBaseInterFace.Model.EnumDataType enumType = (DataBaseInterFace.Model.EnumDataType)Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), dataHzQuery[0]);
            // These comma-separated field names are the components whose sum each summary value
            // must equal.
            string[] ComputeQuery = currentConfig.DicEleName["子项数据源求和公式"].Split(',');
            bool r_ = true;
            //分部工程 有汇总信息
            if (dwgc.Lb.ToString() == DtypeKP)
            {
                // Only items whose Lb, written as text, equals the configured summary marker are
                // checked; all others return true unchanged.
                currentDwgc = dwgc;
                foreach (QingBiaoData item3 in dataCommon.GetDataList(dwgc, enumType, null, null))
                {
                    decimal jsData = 0;
                    foreach (string item2 in ComputeQuery)
                    {
                        // Empty component fields are skipped and add nothing to jsData.
                        if (item3.DicData[item2] != "")
                        {
                            jsData += dataCommon.GetPropValue(item3, item2);
                        }
                    }
                    // The stored summary value is compared with the computed component sum through
                    // commonFun.isError.
                    decimal HzpData = dataCommon.GetPropValue(item3, dataHzQuery[3]);
                    if (commonFun.isError(HzpData, jsData))
                    {
                        // EjIAonf829 keeps the last failing row, so after the loop it holds the
                        // final mismatch of this item.
                        EjIAonf829 = item3;
                        r_ = false;
                        // Only mismatches are logged here, with flag 0; the label joins the unit
                        // name with a field value of the failing row.
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["单位工程名称"] + StringTable.StringLookup.GetString(6112) + item3.DicData[StringTable.StringLookup.GetString(6128)], HzpData, jsData, 0));
                    }
                }
            }
            // False if any row of this item has a summary that differs from its component sum.
            return r_;
        }
    }
}
