/*
 * Checks money-table rows against values recomputed from other fields and records each mismatch.
 * Most checks follow the same pattern. They read their parameters from currentConfig.DicEleName,
 * act only on a Dwgc whose Lb string equals "Dwgc_Lb", set currentDwgc, fetch rows with
 * dataCommon.GetDataList and add SetErrInfo results to ListErrorInfo, usually after storing the
 * row in EjIAonf829. The XmData overloads hand the work to commonFun.Check_Auto with the matching
 * Dwgc overload. Check_SingleData_Mul_New can first call SingleProjectComparison, which adds a
 * "DataPropChange" entry that the later loop reads. Check_Dwgc_QufeiFl instead walks the XmData
 * itself and compares field sums with the matching Dwgc in GmDAychA6U.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alvorio.QingBiao
{
    public partial class CalculationErrorCheck
    {
        /// <summary>
        /// 检查单价与工程量的乘积是否与金额一致
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool Check_SingleData_Mul_New(Dwgc dwgc)
        {
            // isSummaryCompare is true only when an optional "PName" entry starts with the fixed
            // prefix below. It gates both the comparison against the other project and the extra
            // status entries for rows that pass.
            bool isSummaryCompare = false;
            string pName = "";
            if (currentConfig.DicEleName.TryGetValue("PName", out pName))
            {
                isSummaryCompare = pName.StartsWithEx("《工程量清单计价规范》GB50500-2013");
            }

            string checkDwgcLb = currentConfig.DicEleName["Dwgc_Lb"];
            // The fourth element (index 3) names the property that holds the stored amount, which
            // is read back for every row. All four elements must be present or indexing throws.
            // Enum.Parse throws on a type name that is not in EnumDataType.
            string[] singleData = currentConfig.DicEleName["Check_SingleData"].Split(',');//第一个参数设置数据类型，第二个参数设置表达式，第三个参数设置筛选条件
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), singleData[0]);
            bool isDivicdeOneHundred = false;
            // bool.Parse throws unless the value is "True" or "False" in any letter case, so a
            // malformed entry stops the whole check.
            if (currentConfig.DicEleName.ContainsKey("IsDivicdeOneHundred"))
            {
                isDivicdeOneHundred = bool.Parse(currentConfig.DicEleName["IsDivicdeOneHundred"]);
            }

            bool checkRound = false;
            int roundNum = 2;
            // A present "Round" key turns rounding on even when its value is not an integer. In
            // that case int.TryParse sets roundNum to 0, so amounts are rounded to whole numbers
            // rather than to the default of 2.
            if (currentConfig.DicEleName.ContainsKey("Round"))
            {
                int.TryParse(currentConfig.DicEleName["Round"], out roundNum);
                checkRound = true;
            }
            //特殊情况处理（类型、个数和顺序与默认设置不一致的）
            if (currentConfig.DicEleName.ContainsKey("Check_SingleData_Mul_New_Special"))
            {
                // The special entry has the layout type,expression,colon-list. It is applied only
                // when "Dwlb" is also configured and equals this dwgc's Lb.
                string[] _splitTemp = currentConfig.DicEleName["Check_SingleData_Mul_New_Special"].Split(',');
                EnumDataType _dataTypeTemp = (EnumDataType)Enum.Parse(typeof(EnumDataType), _splitTemp[0]);
                List<string> _fList = _splitTemp[2].Split(':').ToList();
                if (currentConfig.DicEleName.ContainsKey("Dwlb"))
                {
                    string _strLb = currentConfig.DicEleName["Dwlb"];
                    if (dwgc.Lb.ToString() == _strLb)
                    {
                        currentDwgc = dwgc;
                        foreach (QingBiaoData data in dataCommon.GetDataList(dwgc, _dataTypeTemp, _splitTemp[1], _fList))
                        {
                            // Each returned row overwrites roundNum, so the last row's
                            // Round_Special value wins. If no rows come back, the earlier rounding
                            // setting stays unchanged.
                            roundNum = Convert.ToInt32(data.DicData["Round_Special"]);
                            checkRound = true;
                        }
                    }
                }
            }
            List<string> fList = singleData[2].Split(':').ToList();//处理非文本参数集合
            // Only the first two names are used, as the two factors of the product.
            string[] singleDataMul = currentConfig.DicEleName["Check_SingleData_MulName"].Split(',');//校验的单价和工程量

            bool isCorrect = true;

            if (dwgc.Lb.ToString() == checkDwgcLb)//是否是符合类别条件
            {
                currentDwgc = dwgc;

                //单价合计比较
                bool isKzj = false;
                // The cross-project comparison runs only when this call returns true and
                // isSummaryCompare is on. The call also sets isKzj through ref.
                bool iscontinue = commonFun.IsCanNullConfigured(currentConfig, ref isKzj);
                if (isSummaryCompare && iscontinue)
                {
                    // When isKzj is set but no CompareProject is loaded, only the comparison is
                    // skipped and logged. The per-row product check below still runs.
                    if (isKzj && CompareProject == null)
                    {
                        commonFun.Log.WriteLog("[开始执行单工程金额比对]，找不到控制价项目信息。");
                    }
                    else
                    {
                        // This is called before the loop that reads the DataPropChange key, so
                        // that key is set first.
                        SingleProjectComparison(currentDwgc, dataType, singleData[1], fList);
                    }
                }

                foreach (QingBiaoData data in dataCommon.GetDataList(currentDwgc, dataType, singleData[1], fList))
                {
                    // Worked example: a unit price of 12.345 times a quantity of 3 gives 37.035.
                    decimal iSumValue = dataCommon.GetPropValue(data, singleDataMul[0], currentConfig) * dataCommon.GetPropValue(data, singleDataMul[1], currentConfig);
                    if (isDivicdeOneHundred)
                    {
                        // Continuing the example, 37.035 becomes 0.37035 when this option is on.
                        iSumValue = iSumValue / 100;
                    }

                    if (checkRound)
                    {
                        // AwayFromZero sends midpoints up in magnitude. With 2 digits, 37.035
                        // becomes 37.04, and 0.37035 becomes 0.37.
                        iSumValue = Math.Round(iSumValue, roundNum, MidpointRounding.AwayFromZero);
                    }

                    decimal dwValue = dataCommon.GetPropValue(data, singleData[3], currentConfig);//获得金额值
                    // The row is stored before comparing, so it is set for passing rows too.
                    EjIAonf829 = data;//保存当前正在对比的数据
                    if (commonFun.isError(dwValue, iSumValue))
                    {
                        isCorrect = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, iSumValue));
                    }
                    else if (isSummaryCompare)
                    {
                        // Rows that pass under summary compare still get an entry. The status is 1
                        // when DataPropChange parses to a value equal to data.Fl, and 0 otherwise.
                        // A value that does not parse leaves sValue at 0, so it counts as a match
                        // only when Fl is 0.
                        if (data.DicData.ContainsKey("DataPropChange"))
                        {
                            decimal sValue = 0;
                            decimal.TryParse(data.DicData["DataPropChange"], out sValue);
                            int status = sValue == data.Fl ? 1 : 0;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, iSumValue, status));
                        }
                        else
                        {
                            // Rows that were never tagged by SingleProjectComparison are recorded
                            // with status 1.
                            int status = 1;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, iSumValue, status));
                        }
                    }
                }
            }
            return isCorrect;
        }
        
        /// <summary>
        /// Pairs each row of dwgc with a row of the CompareProject unit that has the same Bh, and
        /// tags the row only when exactly one partner is found. When no such unit exists, the
        /// method logs and returns without tagging anything.
        /// </summary>
        private void SingleProjectComparison(Dwgc dwgc, EnumDataType dataType, string fparam, List<string> flist)
        {

            List<QingBiaoData> dwgcQBAllData = dataCommon.GetDataList(dwgc, dataType, fparam, flist);
            // FirstOrDefault takes the first unit with an equal Bh, so any later unit with the
            // same Bh is ignored.
            Dwgc kzjDwgc = CompareProject.gGcList.FirstOrDefault(x => x.Bh == dwgc.Bh);//获取对应控制价单工程
            
            if (kzjDwgc == null)
            {
                commonFun.Log.WriteLog("工程在控制价项目文件中未找到对应单位工程，无法执行金额对比操作。" + dwgc.Bh);
                return;
            }

            List<QingBiaoData> kzjAllData = dataCommon.GetDataList(kzjDwgc, dataType, fparam, flist);

           //文件中单工程数据的Mark字段与控制价对应钱表数据的Mark做关联
            string mark = currentConfig.DicEleName["Mark"];
            // Candidates must agree on all five fields in the Where clause below: Mc,
            // BuildingName, Unit, IsTemporaryEstimate and specialtyType.
            foreach (QingBiaoData dwgcQBData in dwgcQBAllData)
            {
                //找出和文件中钱表数据对应的控制价钱表数据
                List<QingBiaoData> kzjQBData = kzjAllData.Where(x => x.Mc == dwgcQBData.Mc
                                                                      && x.BuildingName == dwgcQBData.BuildingName
                                                                      && x.Unit == dwgcQBData.Unit
                                                                      && x.IsTemporaryEstimate == dwgcQBData.IsTemporaryEstimate
                                                                      && x.specialtyType == dwgcQBData.specialtyType
                                                                      ).ToList();
                // The narrowing applies only to multiple matches. For example, if two candidates
                // remain and just one shares IsDataComplete and Fl, that one is used. If both
                // share them, the count stays 2 and the row is left untagged.
                if (kzjQBData.Count > 1)
                {
                    //这个条件用于处理第一级别不是水电暖，全是建筑和装饰的金额对比问题
                    kzjQBData = kzjQBData.Where(x => x.IsDataComplete == dwgcQBData.IsDataComplete
                                                && x.Fl == dwgcQBData.Fl).ToList();
                }
                //这边要求数量必须是一条，如果控制价对应的钱表数据为0条或者多条数据都不执行金额对比
                if (kzjQBData.Count == 1)
                {
                    // An existing tag is kept, so only the first value ever written survives and
                    // Add is not called twice for the same key.
                    if (!dwgcQBData.DicData.ContainsKey("DataPropChange"))
                    {
                        dwgcQBData.DicData.Add("DataPropChange", kzjQBData[0].DicData["titlelevel"]);
                        commonFun.Log.WriteLog(dataCommon.GetKeyString(dwgcQBData, mark) + dwgcQBData.Mc + @"进行+[钱表名称修改标记]操作 " + kzjQBData[0].DicData["titlelevel"]);
                    }
                }
            }
        }


        /// <summary>
        /// 通用，
        /// </summary>
        /// <param name="tbxm">工程对象</param>
        /// <returns></returns>
        protected virtual bool Check_SingleData_Add(XmData tbxm)
        {
            // The Dwgc overload below is passed as the per-unit callback.
            return  commonFun.Check_Auto(tbxm, Check_SingleData_Add);
        }

        /// <summary>
        /// 通用。检查某个单工程中的钱表是否符合某个值,核对的钱表是一级项的直接下级钱表。
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool Check_SingleData_Add(Dwgc dwgc)
        {
            // A unit that isCheckRuntime rejects counts as passing.
            if (!commonFun.isCheckRuntime(dwgc,currentConfig)) return true;
            //经核对，一、建筑和装饰，二、建筑和装饰。取一级项的数值时都是正确的，但是一级项名称应为“二、建筑和装饰”；三、建筑和装饰，取直接下级项数值相加后为“其中安全文明施工费”的费用。
            //以后如果有直接取下级项的也可以采取此方法。
            string checkDwgcLb = currentConfig.DicEleName["Dwgc_Lb"];
            // In this method, indexes 1 and 2 are read only for the lambda query and are passed as
            // null when absent. Index 3 is always required.
            string[] singleData = currentConfig.DicEleName["Check_SingleData"].Split(',');//第一个参数设置数据类型，第二个参数设置表达式，第三个参数设置筛选条件
            EnumDataType singleDataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), singleData[0]);
            // Unlike Check_SingleData_Mul_New, every listed field is summed here rather than
            // multiplied. For example, fields with values 10, 5 and 2.5 give 17.5.
            string[] singleDataMul = currentConfig.DicEleName["Check_SingleData_MulName"].Split(',');//校验的单价和工程量
            bool isCorrect = true;

            if (dwgc.Lb.ToString() == checkDwgcLb)
            {
                currentDwgc = dwgc;
                List<QingBiaoData> datas = dataCommon.GetDataList(dwgc, singleDataType);//非指定条件查出此类别的所有钱表，例如取一级项的钱表
                // When this key is present, the lambda query replaces the default result, so the
                // list fetched just above is discarded.
                if (currentConfig.DicEleName.ContainsKey("Check_SingleData_Lambda"))
                {
                    datas = dataCommon.GetDataList_Lambda(dwgc, singleDataType, singleData.Count() > 1 ? singleData[1] : null, singleData.Count() > 2 ? singleData[2] : null);//第二、三个参数传入查询条件;特殊处理
                }

                foreach (QingBiaoData data in datas)
                {
                    decimal sValue = 0;
                    foreach (string fParam in singleDataMul)
                    {
                        sValue += dataCommon.GetPropValue(data, fParam);//获得计价表达式的值
                    }
                    decimal dwValue = dataCommon.GetPropValue(data, singleData[3]);//获得金额值
                    // With a tolerance configured, "EleRound" selects isErrorYc, which also
                    // receives the config; otherwise isError with the tolerance is used. The
                    // "Zero" rule is not applied on either of these paths.
                    if (currentConfig.DicEleName.ContainsKey("Check_SingleData_Tolerance"))//如果表达式值与实际值误差小于某个值，则认为是正确的，需设置该值。
                    {
                        string tolerance = currentConfig.DicEleName["Check_SingleData_Tolerance"];
                        if (currentConfig.DicEleName.ContainsKey("EleRound"))
                        {
                            if (commonFun.isErrorYc(dwValue, sValue, data, tolerance, currentConfig))
                            {
                                EjIAonf829 = data;
                                isCorrect = false;
                                ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, sValue));
                            }
                        }
                        else if (commonFun.isError(dwValue, sValue, data, tolerance))
                        {
                            EjIAonf829 = data;
                            isCorrect = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, sValue));
                        }
                    }
                    else if(commonFun.isError(dwValue, sValue) || currentConfig.DicEleName.ContainsKey("Zero") && dwValue <= 0)//表达式值与实际值不相等（差额为0）即认为不正确。
                    {
                        EjIAonf829 = data;
                        isCorrect = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, sValue));
                    }
                }
            }
            return isCorrect;
        }

        /// <summary>
        /// 检查某个单工程中的钱表是否符合某个值,核对的钱表是一级项的直接下级钱表。
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_Children_General(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Children_General);
        }

        /// <summary>
        /// 检查某个单工程中的钱表是否符合某个值,核对的钱表是下级钱表。
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool Check_Children_General(Dwgc dwgc)
        {
            if (!commonFun.isCheckRuntime(dwgc, currentConfig)) return true;
            
            string checkDwgcLb = currentConfig.DicEleName["Dwgc_Lb"];
            string[] singleData = currentConfig.DicEleName["Check_SingleData"].Split(',');//第一个参数设置数据类型，第二个参数设置表达式，第三个参数设置筛选条件
            EnumDataType singleDataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), singleData[0]);
            
            // fList narrows the rows, and "Check_ChildrenData_Field" names the field summed over
            // each row's children.
            List<string> fList = singleData[2].Split(':').ToList();//处理非文本筛选参数集合
            string fieldName = currentConfig.DicEleName["Check_ChildrenData_Field"];//筛选参数
            bool isCorrect = true;

            if (dwgc.Lb.ToString() == checkDwgcLb)
            {
                currentDwgc = dwgc;
                foreach (QingBiaoData data in dataCommon.GetDataList(dwgc, singleDataType, singleData[1], fList))//第二个参数传入查询条件；
                {
                    decimal sValue = dataCommon.GetChildrenSum(data, fieldName);//获得下级数据求和值

                    decimal dwValue = dataCommon.GetPropValue(data, singleData[3]);//获得指定值
                    // The row fails when the value in singleData[3] differs from the sum of its
                    // children, with that sum reported as the expected value.
                    if (commonFun.isError(dwValue, sValue))
                    {
                        EjIAonf829 = data;
                        isCorrect = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, sValue));
                    }
                }
            }
            return isCorrect;
        }

        /// <summary>
        /// 通用。检查某个单工程中的钱表是否符合某个值,核对的钱表是一级项的直接下级钱表。
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_Int(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Dwgc_Int);
        }

        /// <summary>
        /// 通用。检查某个单工程中的钱表是否符合某个值,核对的钱表是一级项的直接下级钱表。
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_Int(Dwgc dwgc)
        {
            // A unit that isCheckRuntime rejects counts as passing.
            if (!commonFun.isCheckRuntime(dwgc, currentConfig))
            {
                return true;
            }

            string checkDwgcLb = currentConfig.DicEleName["Dwgc_Lb"];
            string[] singleData = currentConfig.DicEleName["Check_SingleData"].Split(',');//第一个参数设置数据类型，第二个参数设置表达式，第三个参数设置筛选条件
            EnumDataType singleDataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), singleData[0]);
            List<string> fList = singleData[2].Split(':').ToList();//处理非文本筛选参数集合

            bool isCorrect = true;

            if (dwgc.Lb.ToString() == checkDwgcLb)
            {
                currentDwgc = dwgc;

                foreach (QingBiaoData data in dataCommon.GetDataList(dwgc, singleDataType, singleData[1], fList))
                {
                    // check only receives the parsed value and is not read again.
                    int check = 0;
                    decimal dwValue = dataCommon.GetPropValue(data, singleData[3]);//获得金额值


                    // The amount counts as whole only when the double's string form parses as an
                    // int. So 12 or 12.00 passes, 12.5 fails, and a whole value of 3000000000 also
                    // fails because it is beyond the int range.
                    if (!int.TryParse(Convert.ToDouble(dwValue).ToString(), out check))
                    {
                        EjIAonf829 = data;
                        isCorrect = false;
                        // 0 is passed as the expected value because this check has no computed
                        // counterpart.
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], dwValue, 0));
                    }
                }
            }
            return isCorrect;
        }

        /// <summary>
        /// 特殊.检查某个单工程中的钱表是否符合某个值,核对的钱表是一级项的直接下级钱表
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_QufeiFl(XmData tbxm)
        {
            // This check runs on the XmData directly, without Check_Auto or isCheckRuntime, and
            // never sets EjIAonf829.
            string checkDwgcLb = currentConfig.DicEleName["Dwgc_Lb"];
            string tbField = currentConfig.DicEleName["Check_DwgcQufeiFl_Field"];//待比较的参数名称
            string dwName = "";
            if (currentConfig.DicEleName.ContainsKey("Check_DwgcQufeiFl_DwName"))//需要比较的单工程名称
            {
                dwName = currentConfig.DicEleName["Check_DwgcQufeiFl_DwName"];
            }
            // rate stays 0 when the key is missing or does not parse. In the fixed-name branch,
            // sValue times 0 is 0, so only a negative tbVale would fail.
            decimal rate = 0;
            if (currentConfig.DicEleName.ContainsKey("Check_DwgcQufeiFl_Rate"))//文明施工费比例
            {
                decimal.TryParse(currentConfig.DicEleName["Check_DwgcQufeiFl_Rate"], out rate);
            }
            // The field entry is split on ';', and each part's GetDwgcSum is added to the same
            // total.
            string[] sumFields = tbField.Split(';');
            bool result = true;
            foreach (Dwgc dwgc in tbxm.gGcList.Where(d => d.Lb.ToString() == checkDwgcLb))
            {
                decimal sValue = 0;
                decimal tbVale = 0;
                currentDwgc = dwgc;
                foreach (string fparam in sumFields)//统计各个参数的总和
                {
                    tbVale += dataCommon.GetDwgcSum(dwgc, fparam);
                }
                // The partner must match on both Lb and Bh. A unit with no partner adds no entry
                // and leaves result unchanged.
                Dwgc kzjDwgc = GmDAychA6U.gGcList.FirstOrDefault(d => d.Lb.ToString() == checkDwgcLb && d.Bh == dwgc.Bh);//非清标文件中的单工程
                if (kzjDwgc != null)
                {
                    foreach (string fparam in sumFields)
                    {
                        sValue += dataCommon.GetDwgcSum(kzjDwgc, fparam);
                    }
                    // When dwName equals the fixed value, tbVale must be at least sValue times
                    // rate. For example, with sValue 1000 and rate 0.3, a tbVale of 299 fails and
                    // 300 passes. Both outcomes add an entry whose text carries both sums, and a
                    // pass is marked with status 1.
                    if (dwName == "建筑装饰")
                    {
                        if (tbVale < sValue * rate)
                        {
                            result = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"] + "非清标文件文明施工费：" + sValue + " 清标文件分部文明施工费：" + tbVale, sValue, tbVale));
                        }
                        else
                        {
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"] + "非清标文件文明施工费：" + sValue + " 清标文件分部文明施工费：" + tbVale, sValue, tbVale, 1));
                        }
                    }
                    else
                    {
                        // Otherwise the sums must be exactly equal. A pass is recorded only when
                        // "Check_DwgcQufeiFl_ErrContent" is configured.
                        if (tbVale != sValue)
                        {
                            result = false;
                            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], sValue, tbVale));
                        }
                        else
                        {
                           if(currentConfig.DicEleName.ContainsKey("Check_DwgcQufeiFl_ErrContent")) 
                               ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["ErrName"], sValue, tbVale, 1));
                        }
                    }
                }
            }
            // result is false if any matched unit failed.
            return result;
        }

    }
}
