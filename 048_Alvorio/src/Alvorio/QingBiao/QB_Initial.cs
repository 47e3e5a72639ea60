/*
 * Builds, for each unit project, a table of named numeric variables in gc.Qfblb, driven by a
 * configuration list. The public InitialQfblb stores the configuration in a field. It then passes
 * every unit whose Lb is 3 to the protected per-unit overload, wrapping each call in DataOperate
 * calls when isByDwgc is set. The per-unit overload first gathers helper collections from the
 * unit's lists and precomputes rounded totals for its ListFbfx and ListCsxm groups. It then walks
 * the configuration in order, picks a number by each entry's enumQfbl, and adds it under the
 * entry's name. Totals that are only needed by some entries are summed on demand by SumFeiyong and
 * SumFeiyong4 into local variables that act as caches shared across entries.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// Each public call overwrites the stored configuration, and the per-unit overload reads it
    /// from that field, so the two overloads must run in that order on the same instance.
    /// </summary>
    public class QB_Initial
    {
        CommonFun cF = new CommonFun();

        /// <summary>
        /// Checked only at the start of the public InitialQfblb; the per-unit overload does not
        /// look at it, so a direct call to the overload runs regardless.
        /// </summary>
        public bool IsEnabled = true;

        #region 汇总与分摊

        //计算清表变量
        List<ConfigData_QingBiao> gList_BLQD_Config;

        /// <summary>
        /// 变量清单
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        public bool InitialQfblb(XmData tbxm, List<ConfigData_QingBiao> ListConfig)
        {
            // When IsEnabled is false the call returns true at once, leaving every unit's Qfblb
            // and the stored configuration untouched.
            if (IsEnabled == false) return true;
            // ok is overwritten on each pass, so it holds only the result for the last unit
            // processed; with no unit whose Lb is 3 the method returns true, and the shown
            // per-unit overload itself always returns true.
            bool ok = true;
            // The per-unit overload reads the configuration from this field rather than from a
            // parameter, so it must be set before that overload runs; iterating a field that was
            // never set would throw NullReferenceException.
            this.gList_BLQD_Config = ListConfig;


            // Only units whose Lb equals 3 are processed; other entries in gGcList are skipped and
            // keep whatever Qfblb they already had.
            foreach (var gc in tbxm.gGcList.Where(s => s.Lb == 3))
            {//实例化单位工程数据
                // With isByDwgc set, each unit goes to DataOperate.InitialDwgc before its
                // variables are computed and to DataOperate.DeleteData right after, so the
                // per-unit work must stay between these two calls; if the per-unit call throws,
                // DeleteData is not reached for that unit.
                if (tbxm.isByDwgc) DataOperate.InitialDwgc(gc);
                ok = InitialQfblb(gc);
                if (tbxm.isByDwgc) DataOperate.DeleteData(gc);
            }
            return ok;
        }

        /// <summary>
        /// Rebuilds gc.Qfblb for one unit from the stored configuration, adding one entry per
        /// configuration item, or one per ListJjcx entry for the five 截取项 kinds. Because it is
        /// virtual, a subclass can replace the whole computation, but it then depends on the public
        /// overload having set gList_BLQD_Config. The shown body always returns true. Bad input
        /// stops it through exceptions, such as a failed dictionary Add or a failed conversion.
        /// </summary>
        protected virtual bool InitialQfblb(UnitProject gc)
        {
            #region 初始化

            // Collects only the direct children of every DataType2 item in ListFbfx; deeper
            // descendants are not walked. These child lists feed the 指定 adjustment cases, 指定人材机合计
            // and the 指定类别合计 cases. The DataType2 items themselves feed the rounded totals further
            // down.
            List<QingBiaoData> listqbData_fxnd = new List<QingBiaoData>();
            //将分项列表的子结点（不包括孙结点）加入子结点列表
            foreach (var item in gc.ListFbfx.Where(s => s.DataType == EnumDataType.DataType2))
            {
                foreach (var itemChild in item.Children)
                {
                    listqbData_fxnd.Add(itemChild);
                }
            }

            // Same one-level collection for ListCsxm, limited to DataType2 items whose Cslb is 2;
            // Cslb 1 items contribute no children here.
            List<QingBiaoData> listqbData_csxm = new List<QingBiaoData>();
            //将措施项目列表的子节点（不包括孙结点）加入子结点列表
            foreach (var item in gc.ListCsxm.Where(s => s.DataType == EnumDataType.DataType2 && s.Cslb == 2))
            {
                foreach (var itemChild in item.Children)
                {
                    listqbData_csxm.Add(itemChild);
                }
            }

            //获取人材机合计明细字典，用于查找自定义费用项明细
            Dictionary<string, QingBiaoData> dicData_rcjMx = new Dictionary<string, QingBiaoData>();
            // Keyed by RcjId so that each child's ListRcj entry can find its summary row directly;
            // two summary rows with the same RcjId make Dictionary.Add throw ArgumentException,
            // which ends the unit's computation.
            foreach (var item in gc.ListRcjhzMx)
            {
                dicData_rcjMx.Add(item.RcjId, item);
            }

            //获取截取符号集合支持一个费用项截取变量多组符号判断
            Dictionary<string, List<QingBiaoData>> dicQfblb_jjcx_Fx = new Dictionary<string, List<QingBiaoData>>();
            // For each ListJjcx entry, gathers the children (not the DataType2 items) from both
            // groups whose value under the lookup key equals that entry's value; only the 截取项人材机
            // case reads these lists.
            foreach (var item in gc.ListJjcx)
            {
                List<QingBiaoData> list_jjcx = new List<QingBiaoData>();
                foreach (var item1 in gc.ListFbfx.Where(s => s.DataType == EnumDataType.DataType2))
                {
                    foreach (var itemChild in item1.Children)
                    {
                        // The comparison is string equality, so codes must match exactly; the
                        // child's DicData is indexed without a ContainsKey check, so every child
                        // is expected to carry the key.
                        if (itemChild.DicData[StringTable.StringLookup.GetString(4854)] == item.DicData[StringTable.StringLookup.GetString(4854)]) list_jjcx.Add(itemChild);
                    }
                }
                foreach (var item1 in gc.ListCsxm.Where(s => s.DataType == EnumDataType.DataType2 && s.Cslb == 2))
                {
                    foreach (var itemChild in item1.Children)
                    {
                        if (itemChild.DicData[StringTable.StringLookup.GetString(4854)] == item.DicData[StringTable.StringLookup.GetString(4854)]) list_jjcx.Add(itemChild);
                    }
                }
                // The entry's value becomes the dictionary key, so two ListJjcx entries with equal
                // values make Add throw. An entry that matches nothing still gets an empty list,
                // which later sums to 0.
                dicQfblb_jjcx_Fx.Add(item.DicData[StringTable.StringLookup.GetString(4854)], list_jjcx);
            }
            //获取截取符号集合支持一个费用项截取变量多组符号判断
            Dictionary<string, List<QingBiaoData>> dicQfblb_jjcx = new Dictionary<string, List<QingBiaoData>>();
            // Declared outside the loop and reassigned only when a group has at least one
            // qualifying item; when a group is empty its loop has nothing to visit, so a leftover
            // flag value has no effect.
            bool isQfbFxFeiYongCode = false;
            // Unlike dicQfblb_jjcx_Fx, this map holds the DataType2 items themselves from ListFbfx
            // and from ListCsxm with Cslb 2. The 截取项人工费, 截取项人工费调整值, 截取项机械费 and 截取项机械费调整值 cases sum
            // from it.
            foreach (var item in gc.ListJjcx)
            {
                List<QingBiaoData> list_jjcx = new List<QingBiaoData>();
                QingBiaoData itemQfbJJCX = gc.ListFbfx.Where(s => s.DataType == EnumDataType.DataType2).FirstOrDefault();
                // Only the first qualifying item is tested for the key. If it lacks the key, the
                // whole group is skipped for this entry. If it has the key, every later item is
                // indexed without a check.
                if (itemQfbJJCX != null) isQfbFxFeiYongCode = itemQfbJJCX.DicData.ContainsKey(StringTable.StringLookup.GetString(4854));
                if (isQfbFxFeiYongCode)
                {
                    foreach (var item1 in gc.ListFbfx.Where(s => s.DataType == EnumDataType.DataType2))
                    {
                        // Here the DataType2 item itself is compared, not its children, again by
                        // exact string equality.
                        if (item1.DicData[StringTable.StringLookup.GetString(4854)] == item.DicData[StringTable.StringLookup.GetString(4854)]) list_jjcx.Add(item1);
                    }
                }
                itemQfbJJCX = gc.ListCsxm.Where(s => s.DataType == EnumDataType.DataType2 && s.Cslb == 2).FirstOrDefault();
                if (itemQfbJJCX != null) isQfbFxFeiYongCode = itemQfbJJCX.DicData.ContainsKey(StringTable.StringLookup.GetString(4854));
                if (isQfbFxFeiYongCode)
                {
                    foreach (var item1 in gc.ListCsxm.Where(s => s.DataType == EnumDataType.DataType2 && s.Cslb == 2))
                    {
                        if (item1.DicData[StringTable.StringLookup.GetString(4854)] == item.DicData[StringTable.StringLookup.GetString(4854)]) list_jjcx.Add(item1);
                    }
                }
                dicQfblb_jjcx.Add(item.DicData[StringTable.StringLookup.GetString(4854)], list_jjcx);
            }
            #endregion
            #region 分项合计

            // Of the twenty-two _fx locals, only the eight assigned in the block below are filled
            // eagerly. The rest stay 0 until SumFeiyong or SumFeiyong4 fills them from the switch,
            // and the _cs locals follow the same split.
            decimal rgf_fx = 0;
            decimal clf_fx = 0;
            decimal gclf_fx = 0;
            decimal zcf_fx = 0;
            decimal sbf_fx = 0;
            decimal jxf_fx = 0;
            decimal rgftzz_fx = 0;
            decimal clftzz_fx = 0;
            decimal gclftzz_fx = 0;
            decimal zcftzz_fx = 0;
            decimal sbftzz_fx = 0;
            decimal jxftzz_fx = 0;
            decimal glf_fx = 0;
            decimal lr_fx = 0;
            decimal qtfy1_fx = 0;
            decimal qtfy2_fx = 0;
            decimal qtfy3_fx = 0;
            decimal qtfy4_fx = 0;
            decimal rgftzz_zd1_fx = 0;
            decimal jxftzz_zd1_fx = 0;
            decimal rgftzz_zd2_fx = 0;
            decimal jxftzz_zd2_fx = 0;

            // listQbDataFbfx is reused by the 分部分项合计 case and by every SumFeiyong call on the
            // ListFbfx side, so all of them see the same DataType2 items. The Count check only
            // skips Sum calls that would yield 0 on an empty list anyway.
            var listQbDataFbfx = gc.ListFbfx.Where(s => s.DataType == EnumDataType.DataType2).ToList();
            if (listQbDataFbfx.Count > 0)
            {
                // Each row's product is rounded to 2 decimals, away from zero, before summing, so
                // the total can differ from rounding the raw sum. Two rows of 0.005 with Sl 1 give
                // 0.01 + 0.01 = 0.02, while rounding their sum 0.010 once gives 0.01.
                rgf_fx = listQbDataFbfx.Sum(s => Math.Round(s.Rgf * s.Sl, 2, MidpointRounding.AwayFromZero));
                clf_fx = listQbDataFbfx.Sum(s => Math.Round(s.Clf * s.Sl, 2, MidpointRounding.AwayFromZero));
                // These three read their unit values from DicData text through Convert.ToDecimal,
                // which parses with the current culture; a null value counts as 0, and text that
                // is not a number throws FormatException.
                gclf_fx = listQbDataFbfx.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(8606)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                zcf_fx = listQbDataFbfx.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(8616)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                sbf_fx = listQbDataFbfx.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(8626)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                jxf_fx = listQbDataFbfx.Sum(s => Math.Round(s.Jxf * s.Sl, 2, MidpointRounding.AwayFromZero));
                glf_fx = listQbDataFbfx.Sum(s => Math.Round(s.Glf * s.Sl, 2, MidpointRounding.AwayFromZero));
                lr_fx = listQbDataFbfx.Sum(s => Math.Round(s.Lr * s.Sl, 2, MidpointRounding.AwayFromZero));
            }
            #endregion
            #region 措施合计

            decimal rgf_cs = 0;
            decimal clf_cs = 0;
            decimal gclf_cs = 0;
            decimal zcf_cs = 0;
            decimal sbf_cs = 0;
            decimal jxf_cs = 0;
            decimal rgftzz_cs = 0;
            decimal clftzz_cs = 0;
            decimal gclftzz_cs = 0;
            decimal zcftzz_cs = 0;
            decimal sbftzz_cs = 0;
            decimal jxftzz_cs = 0;
            decimal glf_cs = 0;
            decimal lr_cs = 0;
            decimal qtfy1_cs = 0;
            decimal qtfy2_cs = 0;
            decimal qtfy3_cs = 0;
            decimal qtfy4_cs = 0;
            decimal rgftzz_zd1_cs = 0;
            decimal jxftzz_zd1_cs = 0;
            decimal rgftzz_zd2_cs = 0;
            decimal jxftzz_zd2_cs = 0;

            // Same totals for the ListCsxm side, restricted to DataType2 items with Cslb 2. Cslb 1
            // DataType3 items are summed only by the 措施项目合计 and 总价措施 cases, directly from
            // ListCsxm.
            List<QingBiaoData> listQbDataCsxm = gc.ListCsxm.Where(s => s.DataType == EnumDataType.DataType2 && s.Cslb == 2).ToList();
            if (listQbDataCsxm.Count > 0)
            {
                rgf_cs = listQbDataCsxm.Sum(s => Math.Round(s.Rgf * s.Sl, 2, MidpointRounding.AwayFromZero));
                clf_cs = listQbDataCsxm.Sum(s => Math.Round(s.Clf * s.Sl, 2, MidpointRounding.AwayFromZero));
                gclf_cs = listQbDataCsxm.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(8606)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                zcf_cs = listQbDataCsxm.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(8616)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                sbf_cs = listQbDataCsxm.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(8626)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                jxf_cs = listQbDataCsxm.Sum(s => Math.Round(s.Jxf * s.Sl, 2, MidpointRounding.AwayFromZero));
                glf_cs = listQbDataCsxm.Sum(s => Math.Round(s.Glf * s.Sl, 2, MidpointRounding.AwayFromZero));
                lr_cs = listQbDataCsxm.Sum(s => Math.Round(s.Lr * s.Sl, 2, MidpointRounding.AwayFromZero));
            }
            #endregion
            // Clearing first means a second run for the same unit leaves only the latest values
            // instead of mixing runs.
            gc.Qfblb.Clear();
            // Shared by all configuration entries; each listed case assigns it before the Add
            // after the switch stores it.
            decimal fylbNum = 0;
            // Entries are processed in list order. The order matters for the on-demand totals:
            // within one unit, the first non-zero result written to a cache variable is kept for
            // every later entry that reads it.
            foreach (var itemfund in gList_BLQD_Config)
            {
                switch (itemfund.enumQfbl)
                {
                    case EnumQfblb.Qfblb_分部分项合计:
                        // Sums the stored Hj of the DataType2 items directly, without the per-row
                        // rounding used for the component totals.
                        fylbNum = listQbDataFbfx.Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_措施项目合计:
                        // With the lookup key present in DicEleName, only Cslb 1 DataType3 items
                        // whose code occurs as a substring of the configured text are counted,
                        // plus all Cslb 2 DataType2 items. Without the key, both groups are
                        // counted in full. Because the test is a substring test, configured text
                        // "12" also accepts an item whose code is "1".
                        if (itemfund.DicEleName.ContainsKey(StringTable.StringLookup.GetString(4870)))
                        {
                            fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3 && itemfund.DicEleName[StringTable.StringLookup.GetString(4870)].Contains(s.DicData[StringTable.StringLookup.GetString(4870)])).Sum(s => s.Hj);
                            fylbNum += gc.ListCsxm.Where(s => s.Cslb == 2 && s.DataType == EnumDataType.DataType2).Sum(s => s.Hj);
                        }
                        else
                            fylbNum = gc.ListCsxm.Where(s => (s.Cslb == 1 && s.DataType == EnumDataType.DataType3) ||
                            (s.Cslb == 2 && s.DataType == EnumDataType.DataType2)).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_总价措施合计:
                        // Same substring filter as the case above, but only the Cslb 1 DataType3
                        // items are summed.
                        if (itemfund.DicEleName.ContainsKey(StringTable.StringLookup.GetString(4870)))
                            fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3 && itemfund.DicEleName[StringTable.StringLookup.GetString(4870)].Contains(s.DicData[StringTable.StringLookup.GetString(4870)])).Sum(s => s.Hj);
                        else
                            fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_单价措施合计:
                        fylbNum = gc.ListCsxm.Where(s => s.Cslb == 2 && s.DataType == EnumDataType.DataType2).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_指定总价措施:
                        // Here the code must equal the configured text exactly. DicEleName is
                        // indexed without a ContainsKey check, so the configuration entry must
                        // carry that key.
                        fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3 && s.DicData[StringTable.StringLookup.GetString(4870)] == itemfund.DicEleName[StringTable.StringLookup.GetString(4870)]).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_人工费:
                        fylbNum = rgf_fx + rgf_cs;
                        break;
                    case EnumQfblb.Qfblb_材料费:
                        fylbNum = clf_fx + clf_cs;
                        break;
                    case EnumQfblb.Qfblb_工程材料费:
                        fylbNum = gclf_fx + gclf_cs;
                        break;
                    case EnumQfblb.Qfblb_主材费:
                        fylbNum = zcf_fx + zcf_cs;
                        break;
                    case EnumQfblb.Qfblb_设备费:
                        fylbNum = sbf_fx + sbf_cs;
                        break;
                    case EnumQfblb.Qfblb_机械费:
                        fylbNum = jxf_fx + jxf_cs;
                        break;
                    case EnumQfblb.Qfblb_人工费调整值:
                        // SumFeiyong fills rgftzz_fx and rgftzz_cs only while they are 0, so a
                        // later 分部分项人工费调整值 or 措施项目人工费调整值 entry reuses these sums instead of
                        // recomputing them. The other adjustment pairs below share their caches
                        // the same way.
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4882), ref rgftzz_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4882), ref rgftzz_cs);
                        fylbNum = rgftzz_fx + rgftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_材料费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4894), ref clftzz_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4894), ref clftzz_cs);
                        fylbNum = clftzz_fx + clftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_工程材料费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4906), ref gclftzz_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4906), ref gclftzz_cs);
                        fylbNum = gclftzz_fx + gclftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_主材费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4918), ref zcftzz_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4918), ref zcftzz_cs);
                        fylbNum = zcftzz_fx + zcftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_设备费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4930), ref sbftzz_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4930), ref sbftzz_cs);
                        fylbNum = sbftzz_fx + sbftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_机械费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4942), ref jxftzz_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4942), ref jxftzz_cs);
                        fylbNum = jxftzz_fx + jxftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_管理费:
                        fylbNum = glf_fx + glf_cs;
                        break;
                    case EnumQfblb.Qfblb_利润:
                        fylbNum = lr_fx + lr_cs;
                        break;
                    case EnumQfblb.Qfblb_其他费用1:
                        // When IsMatchCondition holds, each row is rounded to 4 decimals via
                        // SumFeiyong4; otherwise it is rounded to 2 via SumFeiyong. Both write
                        // qtfy1_fx and qtfy1_cs, so within one unit the first non-zero sum fixes
                        // the value for every later 其他费用1 entry.
                        if (IsMatchCondition(gc, itemfund))
                        {
                            SumFeiyong4(listQbDataFbfx, StringTable.StringLookup.GetString(4954), ref qtfy1_fx);
                            SumFeiyong4(listQbDataCsxm, StringTable.StringLookup.GetString(4954), ref qtfy1_cs);
                        }
                        else
                        {
                            SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4954), ref qtfy1_fx);
                            SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4954), ref qtfy1_cs);
                        }
                        fylbNum = qtfy1_fx + qtfy1_cs;
                        break;
                    case EnumQfblb.Qfblb_其他费用2:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4964), ref qtfy2_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4964), ref qtfy2_cs);
                        fylbNum = qtfy2_fx + qtfy2_cs;
                        break;
                    case EnumQfblb.Qfblb_其他费用3:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4974), ref qtfy3_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4974), ref qtfy3_cs);
                        fylbNum = qtfy3_fx + qtfy3_cs;
                        break;
                    case EnumQfblb.Qfblb_其他费用4:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4988), ref qtfy4_fx);
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4988), ref qtfy4_cs);
                        fylbNum = qtfy4_fx + qtfy4_cs;
                        break;
                    case EnumQfblb.Qfblb_指定人工费调整值1:
                        // The four 指定 adjustment cases filter the child lists, not the DataType2
                        // items, keeping children whose code is a substring of the configured
                        // text. Each case has its own cache pair, so within one unit a second
                        // entry of the same kind receives the first non-zero total.
                        SumFeiyong(listqbData_fxnd.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4882), ref rgftzz_zd1_fx);
                        SumFeiyong(listqbData_csxm.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4882), ref rgftzz_zd1_cs);
                        fylbNum = rgftzz_zd1_fx + rgftzz_zd1_cs;
                        break;
                    case EnumQfblb.Qfblb_指定机械费调整值1:
                        SumFeiyong(listqbData_fxnd.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4942), ref jxftzz_zd1_fx);
                        SumFeiyong(listqbData_csxm.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4942), ref jxftzz_zd1_cs);
                        fylbNum = jxftzz_zd1_fx + jxftzz_zd1_cs;
                        break;
                    case EnumQfblb.Qfblb_指定人工费调整值2:
                        SumFeiyong(listqbData_fxnd.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4882), ref rgftzz_zd2_fx);
                        SumFeiyong(listqbData_csxm.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4882), ref rgftzz_zd2_cs);
                        fylbNum = rgftzz_zd2_fx + rgftzz_zd2_cs;
                        break;
                    case EnumQfblb.Qfblb_指定机械费调整值2:
                        SumFeiyong(listqbData_fxnd.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4942), ref jxftzz_zd2_fx);
                        SumFeiyong(listqbData_csxm.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(8696)].Contains(s.DicData[StringTable.StringLookup.GetString(8696)])).ToList(), StringTable.StringLookup.GetString(4942), ref jxftzz_zd2_cs);
                        fylbNum = jxftzz_zd2_fx + jxftzz_zd2_cs;
                        break;
                    case EnumQfblb.Qfblb_分部分项人工费:
                        fylbNum = rgf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项材料费:
                        fylbNum = clf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项工程材料费:
                        fylbNum = gclf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项主材费:
                        fylbNum = zcf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项设备费:
                        fylbNum = sbf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项机械费:
                        fylbNum = jxf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项人工费调整值:
                        // Returns only the ListFbfx half; if an earlier combined entry already
                        // filled rgftzz_fx, that cached value is used as it stands.
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4882), ref rgftzz_fx);
                        fylbNum = rgftzz_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项材料费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4894), ref clftzz_fx);
                        fylbNum = clftzz_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项工程材料费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4906), ref gclftzz_fx);
                        fylbNum = gclftzz_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项主材费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4918), ref zcftzz_fx);
                        fylbNum = zcftzz_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项设备费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4930), ref sbftzz_fx);
                        fylbNum = sbftzz_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项机械费调整值:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4942), ref jxftzz_fx);
                        fylbNum = jxftzz_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项管理费:
                        fylbNum = glf_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项利润:
                        fylbNum = lr_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项其他费用2:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4964), ref qtfy2_fx);
                        fylbNum = qtfy2_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项其他费用3:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4974), ref qtfy3_fx);
                        fylbNum = qtfy3_fx;
                        break;
                    case EnumQfblb.Qfblb_分部分项其他费用4:
                        SumFeiyong(listQbDataFbfx, StringTable.StringLookup.GetString(4988), ref qtfy4_fx);
                        fylbNum = qtfy4_fx;
                        break;
                    case EnumQfblb.Qfblb_总价措施人工费:
                        // Sums the stored Rgf of Cslb 1 DataType3 items without multiplying by Sl
                        // or rounding, unlike rgf_cs, which covers only Cslb 2 items; the next
                        // case does the same with Rgjj.
                        fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3).Sum(s => s.Rgf);
                        break;
                    case EnumQfblb.Qfblb_总价措施人工基价:
                        fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3).Sum(s => s.Rgjj);
                        break;
                    case EnumQfblb.Qfblb_措施项目人工费:
                        fylbNum = rgf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目材料费:
                        fylbNum = clf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目工程材料费:
                        fylbNum = gclf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目主材费:
                        fylbNum = zcf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目设备费:
                        fylbNum = sbf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目机械费:
                        fylbNum = jxf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目人工费调整值:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4882), ref rgftzz_cs);
                        fylbNum = rgftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目材料费调整值:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4894), ref clftzz_cs);
                        fylbNum = clftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目工程材料费调整值:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4906), ref gclftzz_cs);
                        fylbNum = gclftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目主材费调整值:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4918), ref zcftzz_cs);
                        fylbNum = zcftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目设备费调整值:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4930), ref sbftzz_cs);
                        fylbNum = sbftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目机械费调整值:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4942), ref jxftzz_cs);
                        fylbNum = jxftzz_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目管理费:
                        fylbNum = glf_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目利润:
                        fylbNum = lr_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目其他费用2:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4964), ref qtfy2_cs);
                        fylbNum = qtfy2_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目其他费用3:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4974), ref qtfy3_cs);
                        fylbNum = qtfy3_cs;
                        break;
                    case EnumQfblb.Qfblb_措施项目其他费用4:
                        SumFeiyong(listQbDataCsxm, StringTable.StringLookup.GetString(4988), ref qtfy4_cs);
                        fylbNum = qtfy4_cs;
                        break;
                    case EnumQfblb.Qfblb_指定其他项目:
                        // The item's code is wrapped on both sides by the same lookup string
                        // before the substring test against the configured text, whereas the 措施
                        // cases above test the bare code.
                        fylbNum = gc.ListQtxm.Where(s => itemfund.DicEleName[StringTable.StringLookup.GetString(4870)].Contains(StringTable.StringLookup.GetString(680) + s.DicData[StringTable.StringLookup.GetString(4870)] + StringTable.StringLookup.GetString(680))).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_优质工程增加费:
                        // Each of these cases sums Hj over the ListQtxmEx rows of one DataType; a
                        // DataType with no rows yields 0.
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType9).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_暂列金额:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType11).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_暂估价:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType13).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_索赔与现场签证:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType16).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_专业工程暂估价:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType12).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_计日工:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType14).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_总承包服务费:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType15).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_零星工作项目:
                        fylbNum = gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.DataType18).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_指定人材机合计:
                        fylbNum = 0;
                        // Walks every ListRcj entry under the ListFbfx and ListCsxm children. An
                        // entry contributes its Hj minus a second DicData amount when its summary
                        // row's value under one lookup key equals the configured value. Entries
                        // without a summary row are skipped. Example: Hj 100 and that amount 20
                        // add 80.
                        foreach (var item in listqbData_fxnd)
                        {
                            foreach (var itemRcj in item.ListRcj)
                            {
                                QingBiaoData itemex;
                                // On a miss, TryGetValue leaves itemex null, and the null check
                                // below relies on that.
                                dicData_rcjMx.TryGetValue(itemRcj.RcjId, out itemex);
                                if (itemex != null)
                                {
                                    if (itemex.DicData[StringTable.StringLookup.GetString(4998)] == itemfund.DicEleName[StringTable.StringLookup.GetString(5016)])
                                    {
                                        fylbNum += itemRcj.Hj - Convert.ToDecimal(itemRcj.DicData[StringTable.StringLookup.GetString(5034)]);
                                    }
                                }
                            }
                        }
                        foreach (var item in listqbData_csxm)
                        {
                            foreach (var itemRcj in item.ListRcj)
                            {
                                QingBiaoData itemex;
                                dicData_rcjMx.TryGetValue(itemRcj.RcjId, out itemex);
                                if (itemex != null)
                                {
                                    if (itemex.DicData[StringTable.StringLookup.GetString(4998)] == itemfund.DicEleName[StringTable.StringLookup.GetString(5016)])
                                    {
                                        fylbNum += itemRcj.Hj - Convert.ToDecimal(itemRcj.DicData[StringTable.StringLookup.GetString(5034)]);
                                    }
                                }
                            }
                        }
                        break;
                    case EnumQfblb.Qfblb_指定人材机汇总:
                        // Unlike 指定人材机合计, this sums the Hj of the matching summary rows
                        // themselves, without subtracting anything and without walking the
                        // children's ListRcj.
                        fylbNum = gc.ListRcjhzMx.Where(s => s.DicData[StringTable.StringLookup.GetString(4998)] == itemfund.DicEleName[StringTable.StringLookup.GetString(5016)]).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_项目参数:
                        // Reads a single value from the parent's DicData; gc.Parent must be set,
                        // and a null value converts to 0.
                        fylbNum = Convert.ToDecimal(gc.Parent.DicData[StringTable.StringLookup.GetString(5046)]);
                        break;
                    case EnumQfblb.Qfblb_截取项人工费:
                        // The five 截取项 cases add one Qfblb entry per ListJjcx entry, named by the
                        // configuration name followed by that entry's value under another lookup
                        // key. They are excluded from the single Add after the switch, so with an
                        // empty ListJjcx they add nothing for this configuration entry.
                        foreach (var itemexFybl in gc.ListJjcx)
                        {
                            // Sums the DataType2 items matched to this ListJjcx entry, rounding
                            // each row like rgf_fx. The key cannot miss, because the map was built
                            // from the same ListJjcx with the same key.
                            fylbNum = dicQfblb_jjcx[itemexFybl.DicData[StringTable.StringLookup.GetString(4854)]].Sum(s => Math.Round(s.Rgf * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(itemfund.DicEleName[StringTable.StringLookup.GetString(2232)] + itemexFybl.DicData[StringTable.StringLookup.GetString(5058)], fylbNum);
                        }
                        break;
                    case EnumQfblb.Qfblb_截取项人工费调整值:
                        foreach (var itemexFybl in gc.ListJjcx)
                        {
                            // The adjustment variants read the amount from DicData and multiply by
                            // Sl, rounding each row to 2 decimals. They bypass the cached totals,
                            // so every ListJjcx entry is summed afresh.
                            fylbNum = dicQfblb_jjcx[itemexFybl.DicData[StringTable.StringLookup.GetString(4854)]].Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(4882)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(itemfund.DicEleName[StringTable.StringLookup.GetString(2232)] + itemexFybl.DicData[StringTable.StringLookup.GetString(5058)], fylbNum);
                        }
                        break;
                    case EnumQfblb.Qfblb_截取项机械费:
                        foreach (var itemexFybl in gc.ListJjcx)
                        {
                            fylbNum = dicQfblb_jjcx[itemexFybl.DicData[StringTable.StringLookup.GetString(4854)]].Sum(s => Math.Round(s.Jxf * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(itemfund.DicEleName[StringTable.StringLookup.GetString(2232)] + itemexFybl.DicData[StringTable.StringLookup.GetString(5058)], fylbNum);
                        }
                        break;
                    case EnumQfblb.Qfblb_截取项机械费调整值:
                        foreach (var itemexFybl in gc.ListJjcx)
                        {
                            fylbNum = dicQfblb_jjcx[itemexFybl.DicData[StringTable.StringLookup.GetString(4854)]].Sum(s => Math.Round(Convert.ToDecimal(s.DicData[StringTable.StringLookup.GetString(4942)]) * s.Sl, 2, MidpointRounding.AwayFromZero));
                            gc.Qfblb.Add(itemfund.DicEleName[StringTable.StringLookup.GetString(2232)] + itemexFybl.DicData[StringTable.StringLookup.GetString(5058)], fylbNum);
                        }
                        break;
                    case EnumQfblb.Qfblb_截取项人材机:
                        foreach (var itemexFybl in gc.ListJjcx)
                        {
                            // Reset for each ListJjcx entry because this case accumulates with +=.
                            // It walks the ListRcj of the matched children from dicQfblb_jjcx_Fx,
                            // applying the same summary-row test and Hj-minus-amount rule as
                            // 指定人材机合计.
                            fylbNum = 0;
                            foreach (var item in dicQfblb_jjcx_Fx[itemexFybl.DicData[StringTable.StringLookup.GetString(4854)]])
                            {
                                foreach (var itemRcj in item.ListRcj)
                                {
                                    QingBiaoData itemex;
                                    dicData_rcjMx.TryGetValue(itemRcj.RcjId, out itemex);
                                    if (itemex != null)
                                    {
                                        if (itemex.DicData[StringTable.StringLookup.GetString(4998)] == itemfund.DicEleName[StringTable.StringLookup.GetString(5016)])
                                        {
                                            fylbNum += itemRcj.Hj - Convert.ToDecimal(itemRcj.DicData[StringTable.StringLookup.GetString(5034)]);
                                        }
                                    }
                                }
                            }
                            gc.Qfblb.Add(itemfund.DicEleName[StringTable.StringLookup.GetString(2232)] + itemexFybl.DicData[StringTable.StringLookup.GetString(5058)], fylbNum);
                        }
                        break;
                    case EnumQfblb.Qfblb_总价措施指定类型:
                        // Substring test of one fixed lookup string against each Cslb 1 DataType3
                        // item's value under the same key that names the Qfblb entries.
                        fylbNum = gc.ListCsxm.Where(s => s.Cslb == 1 && s.DataType == EnumDataType.DataType3
                            && s.DicData[StringTable.StringLookup.GetString(2232)].Contains(StringTable.StringLookup.GetString(8636))).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_规费税金1:
                        // Selects ListGfsj rows by exact Fylb match against a lookup string; the
                        // 规费税金2 case differs only in that string.
                        fylbNum = gc.ListGfsj.Where(s => s.Fylb == StringTable.StringLookup.GetString(8648)).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_规费税金2:
                        fylbNum = gc.ListGfsj.Where(s => s.Fylb == StringTable.StringLookup.GetString(8666)).Sum(s => s.Hj);
                        break;
                    case EnumQfblb.Qfblb_指定类别合计1:
                        // Both 指定类别合计 cases sum Hj of the children whose value under one key
                        // equals either of two lookup strings; they share the first string and
                        // differ in the second.
                        decimal fylb1_fx = listqbData_fxnd.Where(s => s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(1278)
                            || s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(7156)).Sum(s => s.Hj);
                        decimal fylb1_cs = listqbData_csxm.Where(s => s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(1278)
                            || s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(7156)).Sum(s => s.Hj);
                        fylbNum = fylb1_fx + fylb1_cs;
                        break;
                    case EnumQfblb.Qfblb_指定类别合计2:
                        decimal fylb2_fx = listqbData_fxnd.Where(s => s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(1278)
                            || s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(2810)).Sum(s => s.Hj);
                        decimal fylb2_cs = listqbData_csxm.Where(s => s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(1278)
                            || s.DicData[StringTable.StringLookup.GetString(8684)] == StringTable.StringLookup.GetString(2810)).Sum(s => s.Hj);
                        fylbNum = fylb2_fx + fylb2_cs;
                        break;
                }
                // The 截取项 kinds already added their own rows inside the switch, so they are left
                // out here. Every other kind adds exactly one row, named by the configuration
                // entry's DicEleName value, so that entry must carry the key.
                if (itemfund.enumQfbl != EnumQfblb.Qfblb_截取项人工费 && itemfund.enumQfbl != EnumQfblb.Qfblb_截取项人工费调整值
                    && itemfund.enumQfbl != EnumQfblb.Qfblb_截取项机械费 && itemfund.enumQfbl != EnumQfblb.Qfblb_截取项机械费调整值
                    && itemfund.enumQfbl != EnumQfblb.Qfblb_截取项人材机)
                {
                    gc.Qfblb.Add(itemfund.DicEleName[StringTable.StringLookup.GetString(2232)], fylbNum);
                }
            }

            // Always true; data problems stop the method through exceptions from the dictionary
            // Adds or conversions above rather than through this result.
            return true;
        }

        /// <summary>
        /// Fills a cached total on demand: the sum runs only while currency is 0, so a value set by
        /// an earlier configuration entry is kept. A sum that comes out as 0 is recomputed on each
        /// later call, which gives 0 again for the same list. Each row is
        /// Convert.ToDecimal(DicData[feiyongcode]) times Sl, rounded to 2 decimals away from zero.
        /// </summary>
        private void SumFeiyong(List<QingBiaoData> ListQbData, string feiyongcode, ref decimal currency)
        {
            if (currency == 0)
            {
                currency = ListQbData.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[feiyongcode]) * s.Sl, 2, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// Same caching rule as SumFeiyong but rounds each row to 4 decimals: a value of 1.23456
        /// with Sl 1 gives 1.2346 here and 1.23 there. Only the 其他费用1 case calls it, and only when
        /// IsMatchCondition holds.
        /// </summary>
        private void SumFeiyong4(List<QingBiaoData> ListQbData, string code, ref decimal currency)
        {
            if (currency == 0)
            {
                currency = ListQbData.Sum(s => Math.Round(Convert.ToDecimal(s.DicData[code]) * s.Sl, 4, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// True only when the configuration entry has both lookup keys and each value, split on
        /// commas into a field name and an expected value, matches the unit's DicData. For example,
        /// "A,B" requires gc.DicData["A"] to equal "B". Text after a second comma is ignored. A
        /// value without a comma makes the [1] index throw IndexOutOfRangeException.
        /// </summary>
        private bool IsMatchCondition(UnitProject gc, ConfigData_QingBiao itemfund)
        {
            if (itemfund.DicEleName.ContainsKey(StringTable.StringLookup.GetString(5074)) && itemfund.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2284)))
            {
                var valarr = itemfund.DicEleName[StringTable.StringLookup.GetString(5074)].Split(',');
                var valarr1 = itemfund.DicEleName[StringTable.StringLookup.GetString(2284)].Split(',');
                if (gc.DicData[valarr[0]] == valarr[1] && gc.DicData[valarr1[0]] == valarr1[1])
                {
                    return true;
                }
            }
            return false;
        }
        #endregion 
    }
}
