/*
 * Configuration-driven consistency checks that run on one unit of a project at a time. Each check
 * reads property lists and conditions from currentConfig.DicEleName, sums or multiplies values
 * fetched through dataCommon, and compares them with commonFun.isError or a configured rule.
 * Results are appended to ListErrorInfo through SetErrInfo. The overloads taking XmData only hand
 * off to commonFun.Check_Auto or Check_Auto_New with their own method group, while the Dwgc
 * overloads do the per-unit work and return false when a comparison fails. Before recording a
 * result, each Dwgc check stores the unit and the current data row in currentDwgc and EjIAonf829,
 * and it only compares when the unit's Lb string equals a configured category.
 */
using Alvorio.ImportMem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QingBiao
{
    public partial class CalculationErrorCheck
    {
        /// <summary>
        /// Checks each distinct DpId separately. For every DpId found in the configured data list,
        /// the 甲类 property sums are tested against the 乙类 sums with commonFun.isError. Only failing
        /// DpIds are added to ListErrorInfo, with flag 0. Returns true when no DpId fails,
        /// including when the category does not match or no DpId is found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_MultiJj(DataBaseInterFace.Model.Dwgc dwgc)
        {
            //通用方法可以进行调用
            //检查甲类材料属性合，和乙类材料属性合 ， 合计+逻辑性条件
            string DwLbj = currentConfig.DicEleName["检查措施项目：甲类材料"];
            // The value is comma-separated: item 0 names an EnumDataType member, item 1 and item 2
            // select the data list, and item 3 is the key for the per-DpId runtime condition.
            // arr_D[3] is only read once a DpId is found.
            string[] arr_D = DwLbj.Split(',');
            // Enum.Parse is case-sensitive here and throws ArgumentException when item 0 is not a
            // member name.
            DataBaseInterFace.Model.EnumDataType enumDType = (DataBaseInterFace.Model.EnumDataType)Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), arr_D[0]);
            // Item 2 holds several type names separated by colons, and all of them are passed to
            // GetDataList together.
            List<string> listDTypeName = arr_D[2].Split(':').ToList();//单价类别  材料单价
            string CostName = currentConfig.DicEleName["测算检查-单位工程级别条件"];
            string JjPropNames = currentConfig.DicEleName["检查项目_类别属性：甲类"];
            string YjPropNames = currentConfig.DicEleName["检查项目_类别属性：乙类"];
            // Both values are semicolon-separated property names, and each name adds one
            // GetDwgcSum term.
            string[] arrJ = JjPropNames.Split(';');
            string[] arrY = YjPropNames.Split(';');

            List<DataBaseInterFace.Model.QingBiaoData> listJj = new List<DataBaseInterFace.Model.QingBiaoData>();

            bool isContinue = true;

            if (dwgc.Lb.ToString() == CostName)

            {
                // Distinct collapses repeated DpId values, so each DpId is checked once, in
                // first-seen order.
                foreach (string DpId in dataCommon.GetDataList(dwgc, enumDType, arr_D[1], listDTypeName).Select(x => x.DpId).Distinct())
                {
                    // 跳过检查
                    string run_Prop = arr_D[3] + "=" + DpId + ",value=false";
                    // For example, a key X and DpId 5 give the condition "X=5,value=false". When
                    // isCheckRuntime rejects that condition, the DpId is skipped and adds no
                    // entry.
                    if (!this.commonFun.isCheckRuntime(dwgc, currentConfig, run_Prop)) { continue; }

                    // The sums restart at zero for each DpId, so totals never carry over from one
                    // DpId to the next.
                    decimal dec_Jj = 0;
                    decimal dec_Yj = 0;
                    listJj.Clear();
                    foreach (string propName in arrJ)
                    {
                        // listJj is cleared for each DpId, so the row kept below comes from the
                        // current DpId.
                        dec_Jj += dataCommon.GetDwgcSum(dwgc, propName, listJj, run_Prop);
                    }

                    foreach (string propName in arrY)
                    {
                        // Only the 甲类 sums collect rows. The 乙类 sums pass null, so the row stored
                        // below can only be a 甲类 row, or null when none was collected.
                        dec_Yj += dataCommon.GetDwgcSum(dwgc, propName, null, run_Prop);
                    }

                    // These fields are overwritten for each DpId, so when a result is recorded
                    // they hold the current unit and the first 甲类 row.
                    currentDwgc = dwgc;
                    EjIAonf829 = listJj.FirstOrDefault();
                    // Unlike the general checks, a passing DpId records nothing here.
                    if (commonFun.isError(dec_Jj, dec_Yj))
                    {
                        isContinue = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj, 0));
                    }
                }

            }
            return isContinue;

        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_General(DataBaseInterFace.Model.XmData tbxm)
        {



            // Project-level entry point. The per-unit work is left to commonFun.Check_Auto, which
            // receives this method group as its callback.
            return commonFun.Check_Auto(tbxm, this.Check_Dwgc_General);
        }


        /// <summary>
        /// 常规扣减差异检查，挖出来的扣减集从大于号右侧扣除。
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_General(DataBaseInterFace.Model.Dwgc dwgc)
        {

            // 跳过检查
            if (!this.commonFun.isCheckRuntime(dwgc, currentConfig, null)) { return true; }

            // Compares the 甲类 sum with the 乙类 sum minus the optional 扣类 sum. A unit rejected by
            // isCheckRuntime, or one with no counterpart in CompareProject, counts as passing.
            string DwLbj = currentConfig.DicEleName["测算检查-单位工程级别条件"];
            string JjPropNames = currentConfig.DicEleName["检查项目_类别属性：甲类"];
            string YjPropNames = currentConfig.DicEleName["检查项目_类别属性：乙类"];
            string[] arrJ = JjPropNames.Split(';');
            string[] arrY = YjPropNames.Split(';');
            // a-b-c??? 但的确少见
            string KjPropNames = currentConfig.DicEleName.ContainsKey("检查项目_类别属性：扣类") ? currentConfig.DicEleName["检查项目_类别属性：扣类"] : null;
            string[] arrK = KjPropNames == null ? null : KjPropNames.Split(';');

            List<DataBaseInterFace.Model.QingBiaoData> listJj = new List<DataBaseInterFace.Model.QingBiaoData>();

            bool isContinue = true;
            int isSendMess = 1;

            bool isKZJ = false;
            // IsCanNullConfigured returns one flag and sets isKZJ through ref. Together they
            // decide whether the unit is looked up in CompareProject.
            bool isKzjQB = commonFun.IsCanNullConfigured(currentConfig, ref isKZJ);

            if (isKzjQB)
            {
                // With isKZJ set and no CompareProject, only a log line is written, and the check
                // goes on with the original unit.
                if (isKZJ && CompareProject == null)
                {
                    commonFun.Log.WriteLog("跨专业清标没有关联该专业设置的第一个项目工程分类！");
                }
                else
                {
                    // From here on, dwgc refers to the unit in CompareProject whose Lb string and
                    // Bh both equal the original's. The first match wins.
                    dwgc = CompareProject.gGcList.FirstOrDefault(a => a.Lb.ToString() == dwgc.Lb.ToString() && a.Bh == dwgc.Bh);
                    if (dwgc == null)
                    {
                        commonFun.Log.WriteLog("请检查专业配置项，根据专业配置项没有该专业配置的单位工程为：");
                        // A missing counterpart is logged and treated as a pass, so no entry is
                        // added.
                        return true;
                    }

                }
            }


            // Units of any other category return true without any comparison.
            if (dwgc.Lb.ToString() == DwLbj)

            {
                decimal dec_Jj = 0;
                decimal dec_Yj = 0;
                decimal dec_KJ = 0;
                foreach (string propName in arrJ)
                {
                    // Only the 甲类 sums pass listJj, so it collects the rows behind the left-hand
                    // side. Whether it is empty drives BlankAck, and its first row becomes
                    // EjIAonf829.
                    dec_Jj += dataCommon.GetDwgcSum(dwgc, propName, listJj, null);

                }

                foreach (string propName in arrY)
                {
                    dec_Yj += dataCommon.GetDwgcSum(dwgc, propName, null, null);
                }

                if (KjPropNames != null)//允许没有扣类属性
                {
                    foreach (string propName in arrK)
                    {
                        dec_KJ += dataCommon.GetDwgcSum(dwgc, propName, null, null);
                    }
                }

                // BlankAck turns false only when the option is exactly "true" and no 甲类 row was
                // collected. It then suppresses the two-argument isError failure, but not the
                // configured 逻辑性-差异 rule.
                bool BlankAck = true;
                if (currentConfig.DicEleName.ContainsKey("列-和为0且无清标数据不成立"))
                {
                    if (currentConfig.DicEleName["列-和为0且无清标数据不成立"] == "true" && listJj.Count == 0)
                    { BlankAck = false; }

                }

                currentDwgc = dwgc;
                EjIAonf829 = listJj.FirstOrDefault();
                // When 表头提示逻辑 is present, every compared unit adds one entry, flagged 1 on a pass
                // and 0 on a failure. Without it, only failures are added.
                if (currentConfig.DicEleName.ContainsKey("表头提示逻辑"))
                {

                    string Tipsprop = null;

                    if (currentConfig.DicEleName.ContainsKey("逻辑性-差异"))
                    {

                        Tipsprop = currentConfig.DicEleName["逻辑性-差异"];

                        // The four-argument isError also receives the first 甲类 row and the
                        // configured rule string. Example: 甲类 100, 乙类 120 and 扣类 20 compare 100
                        // with 100.
                        if (commonFun.isError(dec_Jj, dec_Yj - dec_KJ, EjIAonf829, Tipsprop))
                        {
                            isContinue = false;
                            isSendMess = 0;
                        }
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, isSendMess));
                    }
                    else
                    {
                        // BlankAck is tested first, so isError is not called at all while the
                        // check is suppressed.
                        if (BlankAck && commonFun.isError(dec_Jj, dec_Yj - dec_KJ))
                        {
                            isContinue = false;
                            isSendMess = 0;
                        }
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, isSendMess));
                    }

                }
                else if (currentConfig.DicEleName.ContainsKey("逻辑性-差异"))
                {
                    string Tipsprop = null;
                    Tipsprop = currentConfig.DicEleName["逻辑性-差异"];

                    // Same rule-based comparison as above, but a passing unit adds no entry.
                    if (commonFun.isError(dec_Jj, dec_Yj - dec_KJ, EjIAonf829, Tipsprop))
                    {
                        isContinue = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, 0));
                    }
                }

                else if (BlankAck && commonFun.isError(dec_Jj, dec_Yj - dec_KJ))
                {
                    // Fallback: with no rule configured, isError decides on the two totals alone,
                    // gated by BlankAck.
                    isContinue = false;

                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, 0));
                }


            }


            return isContinue;
        }




        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_General_New(DataBaseInterFace.Model.XmData tbxm)
        {
            // Same hand-off as Check_Dwgc_General, but through commonFun.Check_Auto_New.
            return commonFun.Check_Auto_New(tbxm, this.Check_Dwgc_General_New);
        }


        /// <summary>
        /// 常规扣减差异检查，挖出来的扣减集从大于号右侧扣除。
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_General_New(DataBaseInterFace.Model.Dwgc dwgc)
        {


            // Same comparison and entry recording as Check_Dwgc_General. The only difference is
            // that the 扣类 list becomes an empty array instead of null.
            if (!this.commonFun.isCheckRuntime(dwgc, currentConfig, null)) { return true; } // 跳过检查

            string DwLbj = currentConfig.DicEleName["测算检查-单位工程级别条件"];
            string JjPropNames = currentConfig.DicEleName["检查项目_类别属性：甲类"];
            string YjPropNames = currentConfig.DicEleName["检查项目_类别属性：乙类"];
            string[] arrJ = JjPropNames.Split(';');
            string[] arrY = YjPropNames.Split(';');
            string KjPropNames = currentConfig.DicEleName.ContainsKey("检查项目_类别属性：扣类") ? currentConfig.DicEleName["检查项目_类别属性：扣类"] : null; // a-b-c??? 但的确少见
            // The empty array lets the deduction loop run unconditionally. With no 扣类 key it adds
            // nothing, and dec_KJ stays 0.
            string[] arrK = KjPropNames == null ? new string[] { } : KjPropNames.Split(';');

            List<DataBaseInterFace.Model.QingBiaoData> listJj = new List<DataBaseInterFace.Model.QingBiaoData>();

            bool isContinue = true;
            int isSendMess = 1;

            bool isKZJ = false;
            bool isKzjQB = commonFun.IsCanNullConfigured(currentConfig, ref isKZJ);

            if (isKzjQB)
            {
                if (isKZJ && CompareProject == null)
                {
                    commonFun.Log.WriteLog("跨专业清标没有关联该专业设置的第一个项目工程分类！");
                }
                else
                {
                    // As in Check_Dwgc_General, the counterpart unit replaces dwgc for the rest of
                    // the check.
                    dwgc = CompareProject.gGcList.FirstOrDefault(a => a.Lb.ToString() == dwgc.Lb.ToString() && a.Bh == dwgc.Bh);
                    if (dwgc == null)
                    {
                        commonFun.Log.WriteLog("请检查专业配置项，根据专业配置项没有该专业配置的单位工程为：");
                        return true;
                    }
                
                 }
            }


            if (dwgc.Lb.ToString() == DwLbj)

            {
                decimal dec_Jj = 0;
                decimal dec_Yj = 0;
                decimal dec_KJ = 0;
                foreach (string propName in arrJ)
                {
                    dec_Jj += dataCommon.GetDwgcSum(dwgc, propName, listJj, null);

                }

                foreach (string propName in arrY)
                {
                    dec_Yj += dataCommon.GetDwgcSum(dwgc, propName, null, null);
                }
                foreach (string propName in arrK)
                {
                    dec_KJ += dataCommon.GetDwgcSum(dwgc, propName, null, null);
                }

                bool BlankAck = true;
                if (currentConfig.DicEleName.ContainsKey("列-和为0且无清标数据不成立"))
                {
                    if (currentConfig.DicEleName["列-和为0且无清标数据不成立"] == "true" && listJj.Count == 0)
                    { BlankAck = false; }

                }


                currentDwgc = dwgc;
                EjIAonf829 = listJj.FirstOrDefault();
                // Uses the same three recording branches as Check_Dwgc_General: every unit is
                // recorded with a pass or fail flag, or only failures are recorded.
                if (currentConfig.DicEleName.ContainsKey("表头提示逻辑"))
                {

                    string Tipsprop = null;

                    if (currentConfig.DicEleName.ContainsKey("逻辑性-差异"))
                    {

                        Tipsprop = currentConfig.DicEleName["逻辑性-差异"];

                        if (commonFun.isError(dec_Jj, dec_Yj - dec_KJ, EjIAonf829, Tipsprop))
                        {
                            isContinue = false;
                            isSendMess = 0;
                        }
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, isSendMess));
                    }
                    else
                    {
                        if (BlankAck && commonFun.isError(dec_Jj, dec_Yj - dec_KJ))
                        {
                            isContinue = false;
                            isSendMess = 0;
                        }
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, isSendMess));
                    }
                }
                else if (currentConfig.DicEleName.ContainsKey("逻辑性-差异"))
                {
                    string Tipsprop = null;
                    Tipsprop = currentConfig.DicEleName["逻辑性-差异"];

                    if (commonFun.isError(dec_Jj, dec_Yj - dec_KJ, EjIAonf829, Tipsprop))
                    {
                        isContinue = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, 0));
                    }
                }

                else if (BlankAck && commonFun.isError(dec_Jj, dec_Yj - dec_KJ))
                {
                    isContinue = false;

                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_Jj, dec_Yj - dec_KJ, 0));
                }


            }


            return isContinue;
        }






        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_SingleData_Mul(DataBaseInterFace.Model.XmData tbxm)
        {
            // Project-level entry point that hands the row-by-row product check to
            // commonFun.Check_Auto.
            return commonFun.Check_Auto(tbxm, this.Check_SingleData_Mul);
        }



        //逻辑改变成比例四舍五入（大于不算，等于算）
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_SingleData_Mul(DataBaseInterFace.Model.Dwgc dwgc)
        {
            // For each data row, the expected value dec_3 is the product of the two properties
            // named in 测算检查-属性简称, optionally divided by 100 and rounded. The stated value dec_4 is
            // the property named by item 3. Which comparison applies depends on which rule key is
            // configured. Returns true if every row passes or the category does not match.
            bool isRtSend = false;
            string rtSend = "";
            if (currentConfig.DicEleName.TryGetValue("runtime-send", out rtSend))
            {
                // isRtSend is true when StartsWithEx matches the runtime-send value against 成功不提示.
                // It enables recording passing rows and the cross-specialty step.
                isRtSend = rtSend.StartsWithEx("成功不提示");
            }
            string GcLbj = currentConfig.DicEleName["测算检查-单位工程级别条件"];
            // This value is split on commas, unlike the semicolon lists in the other checks. Item
            // 0 names an EnumDataType member, items 1 and 2 select the data list, and item 3 names
            // the stated-amount property.
            string[] arr = currentConfig.DicEleName["检查项目_类别属性：甲类"].Split(',');
            DataBaseInterFace.Model.EnumDataType enumDType = (DataBaseInterFace.Model.EnumDataType)Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), arr[0]);
            bool IsPercent = false;
            if (currentConfig.DicEleName.ContainsKey("测算检查-是否比例"))
            {
                // Boolean.Parse accepts only true or false, ignoring case and surrounding
                // whitespace. Any other text throws FormatException.
                IsPercent = Boolean.Parse(currentConfig.DicEleName["测算检查-是否比例"]);
            }
            bool isIgnore = false;//是否予以保留e-5级别小数
            int digit = 2;
            if (currentConfig.DicEleName.ContainsKey("测算检查-合价四舍五入保留位数"))
            {
                // If the text does not parse, TryParse sets digit to 0, so amounts are rounded to
                // whole numbers. Rounding is switched on whenever the key exists.
                int.TryParse(currentConfig.DicEleName["测算检查-合价四舍五入保留位数"], out digit);
                isIgnore = true;
            }
            List<string> listDTypeName = arr[2].Split(':').ToList();//单价类别  材料单价
            // Only the first two names are used, as the two factors of the expected amount.
            string[] PropLabelNames = currentConfig.DicEleName["测算检查-属性简称"].Split(',');//措施项目与未计价材料-属性简称
            bool isNoBigError = true;

            if (dwgc.Lb.ToString() == GcLbj)
            {
                currentDwgc = dwgc;

                bool isKZJ = false;
                bool isKzjQB = commonFun.IsCanNullConfigured(currentConfig, ref isKZJ);

                // The cross-specialty step runs only when passing rows are also recorded. Unlike
                // the general checks, dwgc is not replaced here, and RuntimeKZJ_HW receives the
                // same selection arguments as GetDataList.
                if (isRtSend && isKzjQB)
                {
                    if (isKZJ && CompareProject == null)
                    {
                        commonFun.Log.WriteLog("跨专业清标没有关联该专业设置的第一个项目工程分类！");
                    }
                    else
                    {
                        RuntimeKZJ_HW(dwgc,enumDType,arr[1],listDTypeName);
                    }
                }

                foreach (DataBaseInterFace.Model.QingBiaoData data in dataCommon.GetDataList(dwgc, enumDType, arr[1], listDTypeName))
                {
                    decimal dec_3;
                    // Example: factors 3 and 12.5 give 37.5. With IsPercent this becomes 0.375,
                    // and rounding to 2 digits away from zero gives 0.38.
                    dec_3 = dataCommon.GetPropValue(data, PropLabelNames[0], currentConfig) * dataCommon.GetPropValue(data, PropLabelNames[1], currentConfig);
                    if (IsPercent) { dec_3 = dec_3 / 100; }
                    if (isIgnore) { dec_3 = Math.Round(dec_3, digit, MidpointRounding.AwayFromZero); }
                    decimal dec_4 = dataCommon.GetPropValue(data, arr[3], currentConfig);

                    // 无保留e-5 故采用 =
                    EjIAonf829 = data;
                    // Three modes are tried in order. 逻辑性-合价 flags a stated amount below the
                    // expected one, 逻辑性-等实锤不扣金额 flags any difference, and otherwise
                    // commonFun.isError decides. In the first two modes, a row whose DicData has
                    // no Fl key is expected to be 0.
                    if (currentConfig.DicEleName.ContainsKey("逻辑性-合价"))
                    {

                        if (!data.DicData.ContainsKey("Fl"))
                        {
                            dec_3 = 0;
                        }

                        // Example: with an expected 37.5, a stated 37.49 fails and a stated 40
                        // passes.
                        if (dec_4 < dec_3)
                        {
                            isNoBigError = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, 0));
                        }
                        else if (isRtSend)
                        {
                            // A passing row is recorded with flag 1 and leaves earlier failures in
                            // the returned result.
                            int wRt = 1;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, wRt));
                        }
                    }
                    else if (currentConfig.DicEleName.ContainsKey("逻辑性-等实锤不扣金额"))
                    {

                        if (!data.DicData.ContainsKey("Fl"))
                        {
                            dec_3 = 0;
                        }

                        // This is an exact decimal comparison, so a stated 0.38 against an
                        // unrounded 0.375 fails.
                        if (dec_4 != dec_3)
                        {
                            isNoBigError = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, 0));
                        }
                        else if (isRtSend)
                        {
                            int wRt = 1;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, wRt));
                        }
                    }
                    else if (commonFun.isError(dec_4, dec_3))
                    {

                        isNoBigError = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, 0));
                    }
                    else if (isRtSend)
                    {
                        // In the isError mode, a passing row with an Fl entry is flagged 1 only
                        // when the parsed DicData value equals data.Fl. An unparsable value counts
                        // as 0. Either way, the row still counts as passing for the returned
                        // result.
                        if (data.DicData.ContainsKey("Fl"))
                        {
                            decimal dec2 = 0;
                            decimal.TryParse(data.DicData["Fl"], out dec2);
                            int wRt = dec2 == data.Fl ? 1 : 0;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, wRt));
                        }
                        else
                        {
                            int wRt = 1;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["表头提示"], dec_4, dec_3, wRt));
                        }

                    }
                    
                }

            }


            // Returns false if any row failed.
            return isNoBigError;

        }








        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_SingleData_Mul_New(DataBaseInterFace.Model.XmData tbxm)
        {
            // Project-level entry point that passes this method group to commonFun.Check_Auto_New.
            return commonFun.Check_Auto_New(tbxm,this.Check_SingleData_Mul_New);
        }

    }
}
