/*
 * Checks a unit project's bill data against values rebuilt from configured fields, and records
 * each finding in ListErrorInfo through SetErrInfo. Table names, field names and switches all come
 * from currentConfig.DicEleName, whose comma-separated entries list lookup arguments first and the
 * field to read or write last. Each XmData overload passes its own method group and the node to
 * commonFun.Check_Auto or Check_Auto_New. The UnitProject overloads only act when dwgc.Lb matches
 * "GcLarger". Before each SetErrInfo call they store the project in currentDwgc and the row being
 * judged in EjIAonf829, so those shared fields describe the reported row. Initial_SumNum writes a
 * summed total back into each row.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using Alvorio.ImportMem;

namespace Alvorio.QingBiao
{
    public partial class CalculationErrorCheck
    {
        protected virtual bool Initial_SumNum(UnitProject dwgc)
        {
            // Entries 0 to 2 of this setting are the three lookup arguments for the row list, and
            // entry 3 is the key the total is written under.
            string[] tzxxb = currentConfig.DicEleName["02_01_a01"].Split(',');//安全文明施工费清册-table
            string[] propname = currentConfig.DicEleName["cf_TzZ"].Split(',');//分部分项-各cost属性
            List<QingBiaoData> list = dataCommon.GetDataList(dwgc, tzxxb[0], tzxxb[1], tzxxb[2]);//获得安全文明的清册集合
            foreach (QingBiaoData qb in list)
            {
                // Adds up every property named in cf_TzZ for this row, for example properties
                // "x,y" holding 10 and 5.5 give 15.5, stored as the string "15.5".
                decimal totalcost = 0;
                foreach (string pname in propname)
                {
                    totalcost += dataCommon.GetPropValue(qb , pname);
                }
                // The rows are changed in place, so anything that later reads this key from the
                // same row objects sees the total; the key is added if missing and overwritten if
                // present.
                qb.DicData[tzxxb[3]] = totalcost.ToString();
            }
            // Always reports success; a failing lookup surfaces only as an exception.
            return true;
        }


        /// <summary>
        /// C# resolves the method group against Check_Auto's delegate parameter type, so that type
        /// decides which overload of this name gets bound.
        /// </summary>
        protected virtual bool Check_Children_Lambda(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Children_Lambda);
        }

        protected virtual bool Check_SingleData_Lambda(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_SingleData_Lambda);
        }

        protected virtual bool CheckQuFei_SingleData_Lambda(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, CheckQuFei_SingleData_Lambda);
        }

        protected virtual bool CheckQuFei_SingleData_Lambda_New(XmData tbxm)
        {
            // Same shape as the wrappers around it, but routed through Check_Auto_New instead of
            // Check_Auto.
            return commonFun.Check_Auto_New(tbxm, CheckQuFei_SingleData_Lambda_New);
        }

        protected virtual bool CheckQuJianQuFei_SingleData_Lambda(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, CheckQuJianQuFei_SingleData_Lambda);
        }

        protected virtual bool Check_Formual_De(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Formual_De);
        }

        protected virtual bool Check_Dwgc_FySjSolsatia(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Dwgc_FySjSolsatia);
        }

        /// <summary>
        /// For each bill row, sums a field over its child rows, passes the sum through ExtenOperate
        /// and optional rounding, then compares it with the row's own value; a mismatch adds an
        /// error entry and makes the method return false.
        /// </summary>
        protected virtual bool Check_Children_Lambda(UnitProject dwgc)
        {
            //dwgc.Lb;工程类别
            string gclarger = currentConfig.DicEleName["GcLarger"];
            //config列表的提取
            string[] qdbFieldName = currentConfig.DicEleName["qdbFieldName"].Split(',');
            // Entries 0 to 2 select the child rows of a bill row, and entry 3 names the child
            // field that is summed.
            string[] fbfx_Field = currentConfig.DicEleName["02FbfxFieldName"].Split(',');
            bool hasgl = false;
            string[] gl = null;
            // The second child set is optional; without "glFieldName" only the first sum is
            // compared.
            if (currentConfig.DicEleName.ContainsKey("glFieldName"))
            {
                gl = currentConfig.DicEleName["glFieldName"].Split(',');
                hasgl = true;
            }
            bool roundDisplay = false;
            int tmpDecimalDigits = 2;
            // If the setting is present but not an integer, TryParse leaves tmpDecimalDigits at 0
            // and rounding still applies, so sums are rounded to whole numbers.
            if (currentConfig.DicEleName.ContainsKey("DisplayDecimalDigits"))
            {
                int.TryParse(currentConfig.DicEleName["DisplayDecimalDigits"], out tmpDecimalDigits);
                roundDisplay = true;
            }
            // Enum.Parse throws if the first entry is not a name defined in EnumDataType.
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), qdbFieldName[0]);

            bool iSeqRight = true;
            // Projects of any other category skip all checks and return true without touching
            // currentDwgc or ListErrorInfo.
            if (dwgc.Lb.ToString() == gclarger)
            {
                currentDwgc = dwgc;
                List<QingBiaoData> list_SolsatiaQd_Info = dataCommon.GetDataList_Lambda(
                    dwgc, dataType, qdbFieldName[1], qdbFieldName[2]);
                foreach (QingBiaoData jsgsqd_info in list_SolsatiaQd_Info)
                {
                    EjIAonf829 = jsgsqd_info;
                    decimal qdsum = 0;
                    decimal glsum = 0;
                    decimal value = dataCommon.GetPropValue(jsgsqd_info, qdbFieldName[3]);
                    List<QingBiaoData> list_Fbfx_Info =
                        dataCommon.GetChildList_Lambda(
                        jsgsqd_info, fbfx_Field[0], fbfx_Field[1], fbfx_Field[2]);
                    foreach (var fbfx_info in list_Fbfx_Info)
                    {
                        decimal getvalue = dataCommon.GetPropValue(
                            fbfx_info, fbfx_Field[3]);
                        qdsum += getvalue;
                    }
                    // ExtenOperate receives the project and the row, and its result replaces the
                    // raw child sum before any rounding.
                    qdsum = ExtenOperate(dwgc, jsgsqd_info, qdsum);
                    if (roundDisplay)
                    {
                        // AwayFromZero rounds 12.345 to 12.35 at two digits, where the default
                        // banker's rounding would give 12.34.
                        qdsum = Math.Round(qdsum, tmpDecimalDigits, MidpointRounding.AwayFromZero);
                    }

                    if (hasgl)
                    {
                        List<QingBiaoData> list_gl_info =
                            dataCommon.GetChildList_Lambda(
                            jsgsqd_info, gl[0], gl[1], gl[2]);
                        foreach (var gl_info in list_gl_info)
                        {
                            decimal getvalue = dataCommon.GetPropValue(gl_info, gl[3]);
                            glsum += getvalue;
                        }
                        glsum = ExtenOperate(dwgc, jsgsqd_info, glsum);
                        if (roundDisplay)
                        {
                            glsum = Math.Round(glsum, tmpDecimalDigits, MidpointRounding.AwayFromZero);
                        }

                        // With both child sets configured, a row fails only when its value differs
                        // from both sums; matching either one passes.
                        if (commonFun.isError(value, qdsum) && commonFun.isError(value, glsum))
                        {
                            EjIAonf829 = jsgsqd_info;
                            iSeqRight = false;

                            // The recorded comparison value is glsum, not qdsum, and the last
                            // argument is 0.
                            ListErrorInfo.Add(
                                SetErrInfo(
                                    currentConfig.DicEleName["02_19"],
                                    value,
                                    glsum,
                                    0)
                            );
                        }
                    }
                    else if (commonFun.isError(value, qdsum))
                    {
                        EjIAonf829 = jsgsqd_info;
                        iSeqRight = false;

                        ListErrorInfo.Add(
                            SetErrInfo(
                                currentConfig.DicEleName["02_19"],
                                value,
                                qdsum,
                                0)
                        );
                    }
                }
            }
            return iSeqRight;
        }

        protected virtual bool Check_SingleData_Lambda(UnitProject dwgc)
        {
            // If commonFun.isCheckRuntime rejects this project, the check counts as passed and
            // nothing is recorded.
            if (!commonFun.isCheckRuntime(dwgc, currentConfig, null))
            { return true; }

            bool iStartsWithSymbol = false;
            string tmpStr = "";
            if (currentConfig.DicEleName.TryGetValue("02_01", out tmpStr))
            {
                // Rows are only checked against "base_tzSum" when the "02_01" text begins with
                // "一、".
                iStartsWithSymbol = tmpStr.StartsWithEx("一、");
            }
            //dwgc.Lb;工程类别
            string gclarger = currentConfig.DicEleName["GcLarger"];
            //config列表的提取
            string[] qdbFieldName = currentConfig.DicEleName["qdbFieldName"].Split(',');
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), qdbFieldName[0]);
            bool isRound = false;
            if (currentConfig.DicEleName.ContainsKey("_GlobalRoundRat"))
            {
                // bool.Parse accepts only "true" or "false" (any case) and throws on anything
                // else.
                isRound = bool.Parse(currentConfig.DicEleName["_GlobalRoundRat"]);
            }
            string tzzField = currentConfig.DicEleName["cf_TzZ"];
            bool iSeqRight = true;

            if (dwgc.Lb.ToString() == gclarger)
            {
                currentDwgc = dwgc;
                List<QingBiaoData> list = dataCommon.GetDataList_Lambda(
                    dwgc, dataType, qdbFieldName[1], qdbFieldName[2]);
                foreach (QingBiaoData tzb_xx in list)
                {
                    decimal rate = dataCommon.GetPropValue(tzb_xx, tzzField);
                    // With "_GlobalRoundRat" true the stored rate is treated as a percentage, so
                    // 3.5 becomes 0.035 before the comparison.
                    if (isRound) { rate = rate / 100; }

                    decimal value = dataCommon.GetPropValue(tzb_xx, qdbFieldName[3]);
                    EjIAonf829 = tzb_xx;
                    string tmpStr1 = null;
                    // This optional name is read again for each row and passed to isError as null
                    // when it is not configured.
                    if (currentConfig.DicEleName.ContainsKey("cf_sysConfigName"))
                    {
                        tmpStr1 = currentConfig.DicEleName["cf_sysConfigName"];
                    }

                    // Only this four-argument comparison can set the result to false.
                    if (commonFun.isError(value, rate, tzb_xx, tmpStr1))
                    {
                        iSeqRight = false;
                        ListErrorInfo.Add(
                            SetErrInfo(
                                currentConfig.DicEleName["02_19"],
                                value,
                                rate,
                                0)
                        );
                    }
                    else if (iStartsWithSymbol && tzb_xx.DicData.ContainsKey("base_tzSum"))
                    {
                        // When the rate matches, a row carrying "base_tzSum" still gets an entry.
                        // Its flag is 1 when that sum equals Fl and 0 otherwise, but the return
                        // value is left unchanged. Unparsable text counts as 0.
                        decimal base_tzSum = 0;
                        decimal.TryParse(tzb_xx.DicData["base_tzSum"], out base_tzSum);
                        bool iright = base_tzSum == tzb_xx.Fl;
                        ListErrorInfo.Add(
                            SetErrInfo(
                                currentConfig.DicEleName["02_19"],
                                value,
                                rate,
                                iright ? 1 : 0
                                )
                        );

                    }
                }
            }
            return iSeqRight;
        }

        /// <summary>
        /// Evaluates fee rows: each qualifying row adds one entry whose final argument is 1 or 0.
        /// Because iSeqRight is never cleared, the method returns true whether or not rows pass.
        /// </summary>
        protected virtual bool CheckQuFei_SingleData_Lambda(UnitProject dwgc)
        {
            if (!commonFun.isCheckRuntime(dwgc, currentConfig, null))
            { return true; }

            bool iStartsWithSymbol = false;
            string tmpStr = "";
            if (currentConfig.DicEleName.TryGetValue("02_01", out tmpStr))
            {
                iStartsWithSymbol = tmpStr.StartsWithEx("一、");
            }
            //dwgc.Lb;工程类别
            string gclarger = currentConfig.DicEleName["GcLarger"];
            //config列表的提取
            string[] qdbFieldName = currentConfig.DicEleName["qdbFieldName"].Split(',');
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), qdbFieldName[0]);
            bool isRound = false;
            if (currentConfig.DicEleName.ContainsKey("_GlobalRoundRat"))
            {
                isRound = bool.Parse(currentConfig.DicEleName["_GlobalRoundRat"]);
            }
            int calType = 0;
            if (currentConfig.DicEleName.ContainsKey("cf_CalType"))
            {
                // Convert.ToInt32 throws if "cf_CalType" is not an integer; when the key is
                // absent, mode 0 (exact match) applies.
                calType = Convert.ToInt32(currentConfig.DicEleName["cf_CalType"]);
            }
            bool iQuShu = false;
            if (currentConfig.DicEleName.ContainsKey("IsQuShu"))
            {
                // Only the presence of "IsQuShu" matters; its value is never read.
                iQuShu = true;
            }
            string tzzField = currentConfig.DicEleName["cf_TzZ"];

            bool iSeqRight = true;
            if (dwgc.Lb.ToString() == gclarger)
            {
                currentDwgc = dwgc;
                List<QingBiaoData> list = dataCommon.GetDataList_Lambda(
                    dwgc, dataType, qdbFieldName[1], qdbFieldName[2]);
                foreach (QingBiaoData tzb_xx in list)
                {
                    decimal z = 0;
                    decimal g_z = 0;
                    // Rows without "base_tzSum" keep z and g_z at 0 and are skipped by the later
                    // test, so they add no entry.
                    if (tzb_xx.DicData.ContainsKey("base_tzSum"))
                    {
                        decimal.TryParse(tzb_xx.DicData["base_tzSum"], out z);
                        g_z = dataCommon.GetPropValue(tzb_xx, tzzField);
                        if (currentConfig.DicEleName.ContainsKey("calValue"))
                        {
                            // Unlike the TryParse above, Convert.ToDecimal throws on text that is
                            // not a number. The scaled sum is also written back into the row, so
                            // 200 with "calValue" 0.5 becomes 100 in both z and DicData.
                            z = Convert.ToDecimal(tzb_xx.DicData["base_tzSum"]) * Convert.ToDecimal(currentConfig.DicEleName["calValue"]);
                            tzb_xx.DicData["base_tzSum"] = z.ToString();
                        }
                    }

                    if (isRound)
                    {
                        g_z = g_z / 100;
                    }

                    decimal value = dataCommon.GetPropValue(tzb_xx, qdbFieldName[3]);
                    EjIAonf829 = tzb_xx;
                    if (iStartsWithSymbol && tzb_xx.DicData.ContainsKey("base_tzSum"))
                    {
                        // Mode 1 passes when z does not exceed Fl (z 100 and Fl 120 give 1, z 130
                        // gives 0). Mode 0 requires z to equal Fl exactly, and any other mode
                        // leaves the flag at 1.
                        int iright = 1;
                        if (calType == 1)
                        {
                            iright = z > tzb_xx.Fl ? 0 : 1;
                        }
                        else if (calType == 0)
                        {
                            iright = z == tzb_xx.Fl ? 1 : 0;

                            if (currentConfig.DicEleName.ContainsKey("DfcConfigName"))
                            {
                                string[] dfcname = currentConfig.DicEleName["DfcConfigName"].Split(',');
                                foreach (string nstr in dfcname)
                                {
                                    // Each configured name must be at least two characters long.
                                    // The pair compared is that name and the name without its
                                    // first two characters, for example "s_abc" and "abc", both of
                                    // which must exist in DicData or the lookup throws.
                                    string subStr = nstr.Substring(2, nstr.Length - 2);
                                    // Values are compared as strings, and once the flag reaches 0
                                    // it stays 0 for the remaining names.
                                    iright = tzb_xx.DicData[subStr] == tzb_xx.DicData[nstr] && iright == 1 ? 1 : 0;
                                }
                            }
                        }
                        // With "IsQuShu" set, a zero base sum fails even when it equals Fl.
                        if (iQuShu && z == 0)
                        {
                            iright = 0; ;
                        }
                        // The presence of "_TempIsOk" forces a pass and overrides every earlier
                        // outcome.
                        if (currentConfig.DicEleName.ContainsKey("_TempIsOk"))
                        {
                            iright = 1;
                        }
                        // The entry records the rate from cf_TzZ, scaled when "_GlobalRoundRat" is
                        // true, as its comparison value.
                        ListErrorInfo.Add(
                        SetErrInfo(
                            currentConfig.DicEleName["02_19"],
                            value,
                            g_z,
                            iright
                            )
                    );
                    }
                }
            }
            return iSeqRight;
        }

        /// <summary>
        /// Same steps and results as CheckQuFei_SingleData_Lambda; it differs only in being reached
        /// from the XmData wrapper that uses Check_Auto_New.
        /// </summary>
        protected virtual bool CheckQuFei_SingleData_Lambda_New(UnitProject dwgc)
        {
            if (!commonFun.isCheckRuntime(dwgc, currentConfig, null))
            { return true; }
            #region 变量赋值
            bool iStartsWithSymbol = false;
            string tmpStr = "";
            if (currentConfig.DicEleName.TryGetValue("02_01", out tmpStr))
            {
                iStartsWithSymbol = tmpStr.StartsWithEx("一、");
            }
            //dwgc.Lb;工程类别
            string gclarger = currentConfig.DicEleName["GcLarger"];
            //config列表的提取
            string[] qdbFieldName = currentConfig.DicEleName["qdbFieldName"].Split(',');
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), qdbFieldName[0]);
            bool isRound = false;
            if (currentConfig.DicEleName.ContainsKey("_GlobalRoundRat"))
            {
                isRound = bool.Parse(currentConfig.DicEleName["_GlobalRoundRat"]);
            }
            int calType = 0;
            if (currentConfig.DicEleName.ContainsKey("cf_CalType"))
            {
                calType = Convert.ToInt32(currentConfig.DicEleName["cf_CalType"]);
            }
            bool iQuShu = false;
            if (currentConfig.DicEleName.ContainsKey("IsQuShu"))
            {
                iQuShu = true;
            }
            string tzzField = currentConfig.DicEleName["cf_TzZ"];

            bool iSeqRight = true;
            #endregion
            if (dwgc.Lb.ToString() == gclarger)
            {
                currentDwgc = dwgc;
                List<QingBiaoData> list = dataCommon.GetDataList_Lambda(dwgc, dataType, qdbFieldName[1], qdbFieldName[2]);
                foreach (QingBiaoData tzb_xx in list)
                {
                    decimal z = 0;
                    decimal g_z = 0;
                    if (tzb_xx.DicData.ContainsKey("base_tzSum"))
                    {
                        decimal.TryParse(tzb_xx.DicData["base_tzSum"], out z);
                        g_z = dataCommon.GetPropValue(tzb_xx, tzzField);
                        if (currentConfig.DicEleName.ContainsKey("calValue"))
                        {
                            // As in the older variant, the scaled sum replaces the row's stored
                            // "base_tzSum" text.
                            z = Convert.ToDecimal(tzb_xx.DicData["base_tzSum"]) * Convert.ToDecimal(currentConfig.DicEleName["calValue"]);
                            tzb_xx.DicData["base_tzSum"] = z.ToString();
                        }
                    }

                    if (isRound)
                    {
                        g_z = g_z / 100;
                    }

                    decimal value = dataCommon.GetPropValue(tzb_xx, qdbFieldName[3]);
                    EjIAonf829 = tzb_xx;
                    if (iStartsWithSymbol && tzb_xx.DicData.ContainsKey("base_tzSum"))
                    {
                        int iright = 1;
                        if (calType == 1)
                        {
                            // A base sum that is lower than or equal to Fl passes in mode 1.
                            iright = z > tzb_xx.Fl ? 0 : 1;
                        }
                        else if (calType == 0)
                        {
                            iright = z == tzb_xx.Fl ? 1 : 0;

                            if (currentConfig.DicEleName.ContainsKey("DfcConfigName"))
                            {
                                string[] dfcname = currentConfig.DicEleName["DfcConfigName"].Split(',');
                                foreach (string nstr in dfcname)
                                {
                                    // Names shorter than two characters make Substring throw.
                                    string subStr = nstr.Substring(2, nstr.Length - 2);
                                    iright = tzb_xx.DicData[subStr] == tzb_xx.DicData[nstr] && iright == 1 ? 1 : 0;
                                }
                            }
                        }
                        if (iQuShu && z == 0)
                        {
                            iright = 0; ;
                        }
                        if (currentConfig.DicEleName.ContainsKey("_TempIsOk"))
                        {
                            // Forced pass regardless of the mode tests or the zero-base rule.
                            iright = 1;
                        }
                        ListErrorInfo.Add(
                        SetErrInfo(
                            currentConfig.DicEleName["02_19"],
                            value,
                            g_z,
                            iright
                            )
                    );
                    }
                }
            }
            // Only the isCheckRuntime gate or the category test decide the outcome; the result is
            // otherwise true.
            return iSeqRight;
        }

    }





}
