/*
 * Runs a configurable list of arithmetic cross-checks over bid project data and collects every
 * mismatch as an error record. StartJscwjc goes through the config entries and turns each entry's
 * Lb string into a method by reflection. It first looks for a non-public instance method on this
 * class and then falls back to a method on tp_extend. Each check method reads
 * currentConfig.DicEleName for its field names and filters, then compares a stored value with a
 * recomputed one through commonFun.isError. It reports mismatches through SetErrInfo, which builds
 * the record from the shared curGc, curData, currentConfig and errorCount fields. The Initial_
 * entries only link or add fields on the loaded data, so the order of the config list decides
 * whether they run before the checks listed after them. In by-unit mode, each unit with Lb 3 is
 * loaded, checked with the Dwgc overload and then released.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Alvorio.QingBiao
{

    

    /// <summary>
    /// The fields below hold per-check state that every invoked method overwrites, so calls on one
    /// instance must not overlap. Lookup uses the runtime type, so a subclass can override any
    /// protected virtual check under the same name.
    /// </summary>
    public class QB_Jscwjc  
    {
        /// <summary>
        /// Text lines returned by SetErrInfo. Only the project-level StartJscwjc clears this list,
        /// so unit-level runs append to what the project pass produced.
        /// </summary>
        public List<String> ListErrorInfo = new List<string>();
        /// <summary>
        /// Structured error records. The same list object is also passed to tp_extend methods, so
        /// external checks append to it directly.
        /// </summary>
        public List<ErrorRecord> ListErrorRecord = new List<ErrorRecord>();
        private CommonFun commonFun = new CommonFun();

        /// <summary>
        /// Reset to 0 before each invoked check and incremented by every SetErrInfo call. The
        /// logged count therefore covers one check only, and it also includes rate-match records
        /// whose isOK is 1.
        /// </summary>
        private int errorCount;

        /// <summary>
        /// Unit and data row that SetErrInfo attaches to the next record. Both are nulled before
        /// each check, and a check must set them before reporting or the record carries whatever
        /// they last held.
        /// </summary>
        private Dwgc curGc;
        private QingBiaoData curData;
        /// <summary>
        /// The config entry being run. Check methods read their keys from its DicEleName, and
        /// SetErrInfo copies it into each record.
        /// </summary>
        protected ConfigData_QingBiao currentConfig;
        /// <summary>
        /// Set from the project-level StartJscwjc arguments on every call.
        /// </summary>
        private XmData m_zbxm;
        private XmData m_tbxm;
        /// <summary>
        /// Control-price project assigned by the caller. SetZbfl looks up matching units in it, and
        /// Check_SingleData_Mul only guards against null when isKzjQB reports that it is needed.
        /// </summary>
        public XmData kzjxm;
       
        private DataCommon dataFun = new DataCommon();

        /// <summary>
        /// Returns false only when some config's method cannot be found, at this level or in a
        /// nested unit run. A check that reports mismatches still leaves isOk true and shows up in
        /// the log and the error lists instead.
        /// </summary>
        public bool StartJscwjc(XmData zbxm, XmData tbxm, List<DataBaseInterFace.Model.ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            m_zbxm = zbxm;
            m_tbxm = tbxm;
            commonFun.Log = Log;
            dataFun.Log = Log;

            Stopwatch sw = new Stopwatch();
            long allms = 0;
            ListErrorInfo.Clear();
            ListErrorRecord.Clear();
            bool isOk = true;
            // Entries run in list order, and entries with isCheck false are skipped.
            foreach (ConfigData_QingBiao config in listconfig)
            {
                if (config.isCheck == false)
                {
                    continue;
                }
                // In by-unit mode, only project-level entries run here. The other entries run
                // later per unit in the Dwgc overload, after that unit's data has been loaded.
                if (tbxm.isByDwgc && !commonFun.isXmConfig(config))
                {
                    continue; //如果对单位工程进行计算错误检查时，则此处只执行对项目进行检查的函数
                }
                // Set before the lookup because the fallback signature uses its runtime type, and
                // because the invoked method reads it.
                currentConfig = config;
                object[] methodParas = new object[] { tbxm };

                // Matches a non-public instance method with exactly one XmData parameter.
                // Protected virtual checks are found this way, but a public method with the same
                // name is not.
                System.Reflection.MethodInfo method = this.GetType().GetMethod(config.Lb, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(XmData) }, null);
                if (method == null)
                {
                    // Fallback signature is (project, config, error list), and methodParas is
                    // switched to that three-argument form to match.
                    method = DataBaseInterFace.Handle.tp_extend.GetMethod(config.Lb, new Type[] { tbxm.GetType(), currentConfig.GetType(), this.ListErrorRecord.GetType() });
                    methodParas = new object[] { tbxm, currentConfig, this.ListErrorRecord };
                    if (method == null)
                    {
                        // A missing method is logged with the config's Lb and does not stop the
                        // remaining entries.
                        Log.WriteLog(SetErrInfo("未找到函数：", config.Lb, ""));
                        isOk = false;
                        continue;
                    }
                }

                // Clears the context from the previous check so a new record never picks up an
                // earlier check's unit, row or count.
                curGc = null;
                curData = null;
                errorCount = 0;
                // Only the Invoke is timed. The Reset after logging is needed because Start on a
                // stopped Stopwatch resumes from the elapsed time it already has.
                sw.Start();
                // The result is cast to bool, so every configured method must return bool. Any
                // exception thrown inside a check reaches the caller wrapped in a
                // TargetInvocationException.
                bool rs1 = (bool)method.Invoke(this, methodParas);
                sw.Stop();
                allms += sw.ElapsedMilliseconds;
                Log.WriteLog("计算错误检查函数：" + (rs1 ? " 通过 " : " 不通过 ") + errorCount + config.Summary);
                sw.Reset();
            }


            // Runs after all project-level entries, so any fields those entries added are already
            // present when the units are checked.
            if (tbxm.isByDwgc)
            {
                foreach (Dwgc fdwgc in tbxm.gGcList)
                {
                    // Only units with Lb 3 get the unit-level pass. Other units in gGcList are not
                    // loaded here.
                    if (fdwgc.Lb == 3)
                    {
                        DataOperate.InitialDwgc(fdwgc);
                        // The recursive call is placed before && isOk so that every unit is still
                        // checked after an earlier failure. Each unit's data is loaded just before
                        // its checks and deleted right after them.
                        isOk = StartJscwjc(zbxm, fdwgc, listconfig, Log) && isOk;
                        DataOperate.DeleteData(fdwgc);
                    }
                }
            }
            // The logged total covers project-level checks only, because the Dwgc overload does no
            // timing.
            Log.WriteLog("计算错误检查耗时: " + allms);
            return isOk;
        }

        /// <summary>
        /// Runs the non-project entries against one unit that the caller has already loaded. It
        /// neither clears the error lists nor times anything.
        /// </summary>
        public bool StartJscwjc(XmData zbxm, Dwgc dwgc, List<DataBaseInterFace.Model.ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            bool isOk = true;
            foreach (ConfigData_QingBiao config in listconfig)
            {
                // This is the complement of the filter in the project-level loop, so each enabled
                // entry runs at exactly one of the two levels in by-unit mode.
                if ((config.isCheck == false) || commonFun.isXmConfig(config))
                {
                    continue;
                }

                currentConfig = config;

                object[] methodParas = new object[] { dwgc };
                // The same two-step lookup as the project level, but here the in-class method must
                // take a single Dwgc parameter, which matches the per-unit overloads directly.
                System.Reflection.MethodInfo method = this.GetType().GetMethod(config.Lb, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(Dwgc) }, null);
                if (method == null)
                {
                    method = DataBaseInterFace.Handle.tp_extend.GetMethod(config.Lb, new Type[] { dwgc.GetType(), currentConfig.GetType(), this.ListErrorRecord.GetType() });
                    methodParas = new object[] { dwgc, currentConfig, this.ListErrorRecord };
                    if (method == null)
                    {
                        Log.WriteLog(SetErrInfo("未找到函数：", config.Lb, ""));
                        isOk = false;
                        continue;
                    }
                }


                curGc = null;
                curData = null;
                errorCount = 0;
                bool rs1 = (bool)method.Invoke(this, methodParas);
                Log.WriteLog("单位工程计算错误检查函数：" + (rs1 ? " 通过 " : " 不通过 ") + errorCount + config.Summary);

            }
            return isOk;

        }

        /// <summary>
        /// Forwards the tolerance to commonFun, which the isError comparisons below depend on.
        /// </summary>
        public void SetMathErrAllowed(decimal dec)
        {
            commonFun.MathErrAllowed = dec;
        }

        // Set by QingBiao from its config (取值小数位数); the checks here round to 2 places as written.
        private int mathErrRound = 2;
        public void SetMathErrRound(int round)
        {
            mathErrRound = round;
        }


        #region 数据检查函数
        /// <summary>
        /// Compares one project-level value (FilterSum) with the sum of the semicolon-separated
        /// FilterAdd values. For example, with FilterSum "A" and FilterAdd "B;C", A=100, B=60 and
        /// C=40 gives 100 against 100 and no record.
        /// </summary>
        protected virtual bool Check_Xm_General(XmData tbxm)
        {
            string obj1 = currentConfig.DicEleName["FilterSum"];
            string[] objArr = currentConfig.DicEleName["FilterAdd"].Split(';');
            bool isOk = true;

            decimal value1 = dataFun.GetXmValue(tbxm, obj1);
            decimal value2 = 0;
            foreach (string str in objArr)
            {
                decimal value = dataFun.GetXmValue(tbxm, str);
                value2 += value;
            }
            // This is the text before the first '=' in Summary, or the whole Summary when it has
            // no '='. It becomes both Xh and Mc of the placeholder row.
            string config = currentConfig.Summary.Split('=')[0];
            if (commonFun.isError(value1, value2))
            {
                // A placeholder row is created only to carry Xh/Mc into the record, because
                // project-level checks have no real data row.
                curData = new QingBiaoData(EnumDataType.FenBu);
                curData.DicData.Add("Xh", config);
                curData.DicData.Add("Mc", config);
                isOk = false;
                //清标检查项目编号 都为0，方便统一和清单检查
                ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value1, value2, 0));
                // Cleared right away so a later record in this check does not reuse the
                // placeholder.
                curData = null;
            }

            return isOk;
        }
        /// <summary>
        /// For each unit whose Lb matches Gclb, compares its own DxgcKey field with the sum of
        /// every DwgcKey over all of its child units. For example, two children and keys "K1;K2"
        /// give a total of four GetDwgcSum values.
        /// </summary>
        protected virtual bool Check_Dxgc_General(XmData tbxm)
        {
            string gclb = currentConfig.DicEleName["Gclb"];
            string checkfield = currentConfig.DicEleName["DxgcKey"];
            string[] calVal = currentConfig.DicEleName["DwgcKey"].Split(';');
            string config = currentConfig.Summary.Split('=')[0];
            bool isOk = true;
            foreach (Dwgc dxgc in tbxm.gGcList.Where(s => s.Lb.ToString() == gclb))
            {
                decimal hj1 = 0;
                decimal value1 = dataFun.Str2Decimal(dxgc.DicData[checkfield]);
                foreach (Dwgc dwgc in dxgc.Children)
                {
                    foreach (string key in calVal)
                    {
                        hj1 += dataFun.GetDwgcSum(dwgc, key);
                    }
                }
                // The parent unit is recorded as the context, not the child units whose values
                // were summed.
                curGc = dxgc;
                if (commonFun.isError(value1, hj1))
                {
                    curData = new QingBiaoData(EnumDataType.FenBu);
                    curData.DicData.Add("Xh", config);
                    curData.DicData.Add("Mc", config);
                    isOk = false;
                    //清标检查项目编号 都为0，方便统一和清单检查
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value1, hj1, 0));
                    curData = null;
                }

            }
            return isOk;
        }

 
        /// <summary>
        /// The project-level entry hands the per-unit overload to commonFun.Check_Auto. Each
        /// wrapper of this form below does the same for its own check.
        /// </summary>
        protected virtual bool Check_Dwgc_MultiJj(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Dwgc_MultiJj);
        }
        /// <summary>
        /// MultiJj is read as "type,prop,v1:v2:…,groupProp". Rows selected by type, prop and values
        /// are grouped by the distinct values of groupProp, and FilterSum and FilterAdd are
        /// compared separately inside each group.
        /// </summary>
        protected virtual bool Check_Dwgc_MultiJj(Dwgc dwgc)
        {
            string filters = currentConfig.DicEleName["MultiJj"];
            string[] valueinfo = filters.Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), valueinfo[0]);
            List<string> bizValues = valueinfo[2].Split(':').ToList();

            string gclb = currentConfig.DicEleName["Gclb"];
            string sumstr = currentConfig.DicEleName["FilterSum"];
            string addstr = currentConfig.DicEleName["FilterAdd"];
            string[] sum = sumstr.Split(';');
            string[] add = addstr.Split(';');
            List<QingBiaoData> listTemp = new List<QingBiaoData>();
            bool isOk = true;
            if (dwgc.Lb.ToString() == gclb)
            {
                List<QingBiaoData> jjdatalist = dataFun.GetDataList(dwgc, dt, valueinfo[1], bizValues);
                // Distinct keeps first-seen order, so groups are checked and reported in the order
                // their values first appear.
                List<string> jjlist = jjdatalist.Select(p => p.DicData[valueinfo[3]]).Distinct().ToList();
                foreach (string jj in jjlist)
                {
                    // Builds a filter expression such as groupProp=="X", which is passed to
                    // GetDwgcSum so that both sides sum only the rows of group X.
                    string configitemor2 = valueinfo[3] + "==\"" + jj + "\"";
                    decimal value1 = 0;
                    decimal value2 = 0;
                    listTemp.Clear();
                    foreach (string obj in sum)
                    {
                        // Only the FilterSum side fills listTemp; the FilterAdd side passes null
                        // and collects no rows.
                        value1 += dataFun.GetDwgcSum(dwgc, obj, listTemp, configitemor2);
                    }
                    foreach (string key in add)
                    {
                        value2 += dataFun.GetDwgcSum(dwgc, key, null, configitemor2);
                    }
                    curGc = dwgc;
                    // listTemp is cleared for each group, so the row attached to a record comes
                    // from the current group.
                    curData = listTemp.FirstOrDefault();
                    if (commonFun.isError(value1, value2))
                    {
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value1, value2, 0));
                    }

                }
            }

            return isOk;
        }

        protected virtual bool Check_Dwgc_General(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Dwgc_General);
        }
        /// <summary>
        /// Checks FilterSum = FilterAdd − FilterSub on a matching unit. For example, sums of 1000
        /// against additions 800+300 and subtraction 100 compare 1000 with 1000, which passes.
        /// FilterSub is optional and an empty array adds nothing.
        /// </summary>
        protected virtual bool Check_Dwgc_General(Dwgc dwgc)
        {
            // Units that isCheckRuntime rejects count as passed.
            if (!commonFun.isCheckRuntime(dwgc, currentConfig)) { return true; }
            string gclb = currentConfig.DicEleName["Gclb"];
            string sumstr = currentConfig.DicEleName["FilterSum"];
            string addstr = currentConfig.DicEleName["FilterAdd"];
            string[] sum = sumstr.Split(';');
            string[] add = addstr.Split(';');
            string[] sub = new string[0];
            if (currentConfig.DicEleName.ContainsKey("FilterSub"))
            {
                sub = currentConfig.DicEleName["FilterSub"].Split(';');
            }
            List<QingBiaoData> listTemp = new List<QingBiaoData>();
            bool isOk = true;
            if (dwgc.Lb.ToString() == gclb)
            {
                decimal value1 = 0;
                decimal value2 = 0;
                decimal value3 = 0;
                foreach (string obj in sum)
                {
                    // Only the FilterSum side collects rows into listTemp. That list decides
                    // DefaultCheck and supplies the record's row.
                    value1 += dataFun.GetDwgcSum(dwgc, obj, listTemp);
                }

                foreach (string key in add)
                {
                    value2 += dataFun.GetDwgcSum(dwgc, key);
                }

                foreach (string key in sub)
                {
                    value3 += dataFun.GetDwgcSum(dwgc, key);
                }
                bool isCheck = true;
                // With DefaultCheck "false", a unit where the FilterSum side found no rows is not
                // compared at all.
                if (currentConfig.DicEleName.ContainsKey("DefaultCheck") && currentConfig.DicEleName["DefaultCheck"] == "false" && listTemp.Count == 0)
                {
                    isCheck = false;
                }

                curGc = dwgc;
                // The record points at the first row collected on the FilterSum side, or at null
                // when there is none.
                curData = listTemp.FirstOrDefault();
                var IsMathError_property = default(String);
                
                // When DynamicMathErr is configured, that comparison is used instead and is not
                // gated by DefaultCheck. The first row is passed so the tolerance can depend on
                // it.
                if (currentConfig.DicEleName.ContainsKey("DynamicMathErr")){
                    IsMathError_property = currentConfig.DicEleName["DynamicMathErr"];
                    if (commonFun.isError_DynamicMathErr(value1, value2 - value3, curData, IsMathError_property))
                    {
                    isOk = false;
                    //清标检查项目编号 都为0，方便统一和清单检查
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value1, value2 - value3, 0));}
                } else if (isCheck && commonFun.isError(value1, value2 - value3))
                {
                    isOk = false;
                    //清标检查项目编号 都为0，方便统一和清单检查
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value1, value2 - value3, 0));
                }
            }

            return isOk;
        }

        protected virtual bool Check_SingleData_Mul(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_SingleData_Mul);
        }
        /// <summary>
        /// Per row, the product of the two PropCal properties is compared with the FilterSum[3]
        /// property. For example, 50 × 3 = 150. With IsDivide100, base 5000 and rate 3 give 5000 ×
        /// 3 / 100 = 150.
        /// </summary>
        protected virtual bool Check_SingleData_Mul(Dwgc dwgc)
        {
            bool isZhibiaoCheck = false; //是否为招标标控检查
            string tmpStrErrorType = "";
            // An ErrorType starting with "2" turns on the control-price mode, which also reports
            // the rate match for rows that pass.
            if (currentConfig.DicEleName.TryGetValue("ErrorType", out tmpStrErrorType)) 
            {
                isZhibiaoCheck = tmpStrErrorType.StartsWith("2");
            }
            
            var gclb = currentConfig.DicEleName["Gclb"];
            string[] filterProps = currentConfig.DicEleName["FilterSum"].Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterProps[0]);

            bool isDivide100 = false; // 是否除100
            if (currentConfig.DicEleName.ContainsKey("IsDivide100"))
            {
                isDivide100 = bool.Parse(currentConfig.DicEleName["IsDivide100"]);
            }

            List<string> bizValues = filterProps[2].Split(':').ToList();

            //计算值，
            string[] calBzInfo = currentConfig.DicEleName["PropCal"].Split(',');

            bool isOk = true;

            if (dwgc.Lb.ToString() == gclb)
            {
                curGc = dwgc;


                bool isKzjNeedQB = false;
                // isKzjQB also sets isKzjNeedQB through ref. That second flag decides whether a
                // null kzjxm is logged instead of used.
                bool isKzjQB = commonFun.isKzjQB(currentConfig, ref isKzjNeedQB); 
                if (isZhibiaoCheck && isKzjQB)
                {
                    if (isKzjNeedQB &&kzjxm == null){commonFun.Log.WriteLog("(jscwjc)控制价清标项目为空");
                    } else { 
                        // Copies control-price rates into the rows as ZbFl before the rows are
                        // checked below.
                        SetZbfl(dwgc, dt, filterProps[1], bizValues);}
                }
                List<QingBiaoData> hjdatalist = dataFun.GetDataList(dwgc, dt, filterProps[1], bizValues);
                
                
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    decimal value1 = dataFun.GetPropValue(hjdata, calBzInfo[0]) * dataFun.GetPropValue(hjdata, calBzInfo[1]);

                    if (isDivide100)
                    {
                        value1 = value1/100;
                    }
                    decimal value2 = dataFun.GetPropValue(hjdata, filterProps[3]);
                    curData = hjdata;
                    // The stored value comes first and the recomputed value second, so the
                    // record's difference is stored minus computed.
                    if (commonFun.isError(value2, value1))
                    {
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, 0));
                    }else if (isZhibiaoCheck && hjdata.DicData.ContainsKey("ZbFl")){
                        decimal zbfl =0;
                        // An unparsable ZbFl leaves zbfl at 0, so the row is marked 0 unless its
                        // Fl is also 0.
                        Decimal.TryParse(hjdata.DicData["ZbFl"], out zbfl);
                        int iscorrect = (zbfl == hjdata.Fl ? 1 : 0);
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, iscorrect));
                    }
                }
            }

            return isOk;
        }


        /// <summary>
        /// 设置招标费率
        /// </summary>
        /// <param name="dt">清标数据类型</param>
        /// <param name="filterProp">清标数据名称</param>
        /// <param name="filterValues">清标数据内容 数组</param>
        private void SetZbfl(Dwgc tbgc, EnumDataType dt, string filterProp, List<string> filterValues)
        {
            // Tender-side rows that use the same filter as the check that calls this method.
            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, filterProp, filterValues);
            // The control-price unit is matched on the same Lb and Bh, and the first match is
            // taken. A miss is logged and no rate is set for that unit.
            Dwgc kzjgc = kzjxm.gGcList.FirstOrDefault((s)=>s.Lb==tbgc.Lb && s.Bh == tbgc.Bh );
            if(kzjgc == null){ commonFun.Log.WriteLog("未找到对应的控制价单位工程" + tbgc.Bh); return;}
            List<QingBiaoData> zblist = dataFun.GetDataList(kzjgc, dt, filterProp, filterValues);
            // BzProp names the properties whose joined key string must be equal on both sides for
            // rows to match.
            string strlb = currentConfig.DicEleName["BzProp"];
            foreach (QingBiaoData tbdata in tblist)
            {
                //匹配方式 相同代码的清单提取费率
                List<QingBiaoData> listtemp = zblist.Where(s => dataFun.GetKeyString(s, strlb) == dataFun.GetKeyString(tbdata, strlb)).ToList();
                // When more than one control-price row shares the key, the match is narrowed by
                // equal Mc.
                if (listtemp.Count > 1)
                {
                    listtemp = listtemp.Where((s)=> s.Mc ==  tbdata.Mc ).ToList();
                }

                // A rate is copied only on an unambiguous match and never over an existing ZbFl,
                // so repeated runs keep the first value that was set.
                if (listtemp.Count == 1 && !tbdata.DicData.ContainsKey("ZbFl"))
                {
                    tbdata.DicData.Add("ZbFl", listtemp[0].DicData["Fl"]);
                    commonFun.Log.WriteLog(dataFun.GetKeyString(tbdata,strlb) +tbdata.Mc+ $"招标费率设置成功,费率{listtemp[0].DicData["Fl"]}");
                }
            }
        }

        protected virtual bool Check_SingleData_Add(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_SingleData_Add);

        }
        /// <summary>
        /// Per row of the given type, with no further filter, compares the FilterSum[3] property
        /// with the sum of every PropCal property.
        /// </summary>
        protected virtual bool Check_SingleData_Add(Dwgc dwgc)
        {
            if (!commonFun.isCheckRuntime(dwgc, currentConfig)) { return true; }
            var gclb = currentConfig.DicEleName["Gclb"];
            string[] filterProps = currentConfig.DicEleName["FilterSum"].Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterProps[0]);
            //计算值，
            string[] calBzInfo = currentConfig.DicEleName["PropCal"].Split(',');

            bool isOk = true;

            if (dwgc.Lb.ToString() == gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList(dwgc, dt);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    decimal value1 = 0;
                    foreach (string key in calBzInfo)
                    {
                        value1 += dataFun.GetPropValue(hjdata, key);
                    }
                    decimal value2 = dataFun.GetPropValue(hjdata, filterProps[3]);
                    if (commonFun.isError(value2, value1))
                    {
                        // curData is set only when reporting, which is enough here because this
                        // check makes no other records.
                        curData = hjdata;
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, 0));
                    }
                }
            }
            return isOk;

        }
        protected virtual bool Check_Children_General(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Children_General);
        }
        /// <summary>
        /// Per filtered row, compares its FilterSum[3] property with GetChildrenSum over
        /// FilterChildren.
        /// </summary>
        protected virtual bool Check_Children_General(Dwgc dwgc)
        {
            var gclb = currentConfig.DicEleName["Gclb"];
            string[] filterProps = currentConfig.DicEleName["FilterSum"].Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterProps[0]);

            List<string> bizValues = filterProps[2].Split(':').ToList();

            string she = currentConfig.DicEleName["FilterChildren"];

            bool isOk = true;

            if (dwgc.Lb.ToString() == gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList(dwgc, dt, filterProps[1], bizValues);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    decimal value1 = dataFun.GetChildrenSum(hjdata, she);
                    decimal value2 = dataFun.GetPropValue(hjdata, filterProps[3]);
                    if (commonFun.isError(value2, value1))
                    {
                        curData = hjdata;
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, 0));
                    }
                }
            }
            return isOk;

        }

        protected virtual bool Check_Dwgc_Int(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Dwgc_Int);
        }
        /// <summary>
        /// Flags rows whose FilterSum[3] value is not a whole number that fits in an int.
        /// </summary>
        protected virtual bool Check_Dwgc_Int(Dwgc dwgc)
        {
            if (!commonFun.isCheckRuntime(dwgc, currentConfig)) { return true; }
            var gclb = currentConfig.DicEleName["Gclb"];
            string[] filterProps = currentConfig.DicEleName["FilterSum"].Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterProps[0]);

            bool isOk = true;

            if (dwgc.Lb.ToString() == gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList(dwgc, dt);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    int n = 0;
                    decimal value1 = dataFun.GetPropValue(hjdata, filterProps[3]);
                    // The value goes through double text. For example, 3.00 becomes "3" and
                    // parses, while 2.5 or anything outside int range fails.
                    if (!int.TryParse(Convert.ToDouble(value1).ToString(), out n))
                    {
                        curData = hjdata;
                        isOk = false;
                        // The record stores the value against 0, so its difference equals the
                        // value itself.
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value1, 0, 0));
                    }
                }
            }
            return isOk;
        }
        /// <summary>
        /// The total check allows an absolute gap below 0.01, while the component sum must equal Dj
        /// exactly. For example, Dj 12.5 × Sl 4 = 50 with Hj 50.004 passes the first test.
        /// </summary>
        private bool CheckQd(QingBiaoData qd)
        {
            bool isRight = true;
            decimal hj = qd.Dj * qd.Sl;
            if (Math.Abs(qd.Hj - hj) >= 0.01M)
            {
                isRight = false;
                ListErrorInfo.Add(SetErrInfo("计算错误：清单项目单价×数量!=合价", qd.Hj, hj));
            }
            decimal djhj = qd.Rgf + qd.Clf + qd.Jxf + qd.Glf + qd.Lr;
            if (qd.Dj != djhj)
            {
                isRight = false;
                ListErrorInfo.Add(SetErrInfo("计算错误：Rgf、Clf、Jxf、GlfLr之和 != 合价", djhj, qd.Dj));
            }
            return isRight;
        }

        /// <summary>
        /// Each call counts as one error and adds a record with difference num1 − num2 and the
        /// given isok flag. For example, num1 150 and num2 149.5 give a difference of 0.5 and the
        /// text "Summary⏎150⏎149.5".
        /// </summary>
        protected string SetErrInfo(string str, decimal num1, decimal num2, int isok = 0)
        {

            errorCount++;
            ErrorRecord errorRecord = new ErrorRecord(curGc, curData, this.currentConfig, str, num1.ToString(), num2.ToString(), num1 - num2);
            errorRecord.isOK = isok;
            // For error codes starting with "3", Bz is replaced by the check type followed by the
            // data name.
            if (errorRecord.ErrorCode.StartsWith("3"))
            {
                errorRecord.Bz = errorRecord.CheckType + "错误，名称为：" + errorRecord.DataMc;//取招标控制价校对的错误类型名称
            }
            // DataXh is filled only when a row is attached and the record names a property string
            // to key it by.
            if (curData != null && !String.IsNullOrEmpty(errorRecord.propStr))
            {
                errorRecord.DataXh = dataFun.GetKeyString(curData, errorRecord.propStr);
            }
            this.ListErrorRecord.Add(errorRecord);
            return str + Environment.NewLine + num1 + Environment.NewLine + num2;
        }
        /// <summary>
        /// The text variant records a difference of 0 and sets neither isOK, Bz nor DataXh.
        /// </summary>
        private string SetErrInfo(string str, string right, string error)
        {

            errorCount++;
            this.ListErrorRecord.Add(new ErrorRecord(curGc, curData, this.currentConfig, str, right, error, 0));
            return str + Environment.NewLine + right + Environment.NewLine + error;
        }

        /// <summary>
        /// These project-level entries run the link-building Initial_ methods on each unit through
        /// commonFun.Check_Auto. Their Dwgc overloads can also be named directly in by-unit mode.
        /// </summary>
        protected virtual bool Initial_PbRcj(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_PbRcj);
        }

        protected virtual bool Initial_DeRcj(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_DeRcj);
        }

        protected virtual bool Initial_QdRcj(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_QdRcj);
        }

        protected virtual bool Initial_Jjcx(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_Jjcx);
        }

        protected virtual bool Initial_CS1(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_CS1);
        }

        protected virtual bool Initial_SumNum(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_SumNum);
        }

        protected virtual bool Initial_AddBool(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_AddBool);

        }
        /// <summary>
        /// Points each child material of a summary row at the summary row with the same RcjId. For
        /// example, children with ids A, A and B against a summary that holds only A link both A
        /// children, and B is logged and makes the result false.
        /// </summary>
        protected virtual bool Initial_PbRcj(Dwgc dwgc)
        {
            Dictionary<string, List<QingBiaoData>> dicdata = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData rcjhzsc in dwgc.ListRcjhzMx)
            {
                foreach (QingBiaoData rcj in rcjhzsc.Children)
                {
                    if (!dicdata.ContainsKey(rcj.RcjId))
                    {
                        dicdata.Add(rcj.RcjId, new List<QingBiaoData>());
                    }
                    dicdata[rcj.RcjId].Add(rcj);
                }
            }
            foreach (QingBiaoData rcjhzsc in dwgc.ListRcjhzMx)
            {
                if (dicdata.ContainsKey(rcjhzsc.RcjId))
                {
                    foreach (QingBiaoData rcj in dicdata[rcjhzsc.RcjId])
                    {
                        rcj.ClRef = rcjhzsc;
                    }
                    // Removing an id after linking means the first summary row with that id wins,
                    // and whatever remains afterwards is the unmatched set.
                    dicdata.Remove(rcjhzsc.RcjId);
                }
            }

            bool ok = true;
            foreach (var item in dicdata)
            {
                string s = "配比材料编码未找到:" + item.Key;
                this.commonFun.Log.WriteLog(s);
                ok = false;
            }
            return ok;
        }

        protected virtual bool Initial_QdRcj(Dwgc dwgc)
        {
            List<QingBiaoData> list = dataFun.GetDataList(dwgc, EnumDataType.QingDan);
            Dictionary<string, List<QingBiaoData>> dicdata = new Dictionary<string, List<QingBiaoData>>();

            /* 故意写成清单项目 而不是清单项目&&工程数量&&单位工程造价汇总&&技术措施项目 这种情况 从性能考虑也会遍历2次*/
            List<QingBiaoData> qdlist = dwgc.ListFbfx.Union(dwgc.ListCsxm).Where(s => s.DataType == EnumDataType.QingDan).ToList();

            foreach (QingBiaoData qd in qdlist)
            {
                foreach (QingBiaoData rcj in qd.ListRcj)
                {
                    if (!dicdata.ContainsKey(rcj.RcjId))
                    {
                        dicdata.Add(rcj.RcjId, new List<QingBiaoData>());
                    }
                    dicdata[rcj.RcjId].Add(rcj);
                }
            }

            foreach (QingBiaoData rcjhzsc in dwgc.ListRcjhzMx)
            {
                if (dicdata.ContainsKey(rcjhzsc.RcjId))
                {
                    foreach (QingBiaoData rcj in dicdata[rcjhzsc.RcjId])
                    {
                        rcj.ClRef = rcjhzsc;
                    }
                    dicdata.Remove(rcjhzsc.RcjId);
                }
            }
            bool ok = true;
            foreach (var item in dicdata)
            {
                string s = "清单材料编码未找到:" + item.Key;
                this.commonFun.Log.WriteLog(s);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Same linking as Initial_QdRcj, but it also gathers the materials of each item's child
        /// quota rows.
        /// </summary>
        protected virtual bool Initial_DeRcj(Dwgc dwgc)
        {
            Dictionary<string, List<QingBiaoData>> dicdata = new Dictionary<string, List<QingBiaoData>>();

            foreach (QingBiaoData qd in dwgc.ListFbfx.Union(dwgc.ListCsxm).Where(s => s.DataType == EnumDataType.QingDan))
            {
                foreach (QingBiaoData rcj in qd.ListRcj)
                {
                    if (!dicdata.ContainsKey(rcj.RcjId))
                    {
                        dicdata.Add(rcj.RcjId, new List<QingBiaoData>());
                    }
                    dicdata[rcj.RcjId].Add(rcj);
                }

                foreach (QingBiaoData de in qd.Children)
                {
                    foreach (QingBiaoData rcj in de.ListRcj)
                    {
                        if (!dicdata.ContainsKey(rcj.RcjId))
                        {
                            dicdata.Add(rcj.RcjId, new List<QingBiaoData>());
                        }
                        dicdata[rcj.RcjId].Add(rcj);
                    }
                }
            }

            foreach (QingBiaoData rcjhzsc in dwgc.ListRcjhzMx)
            {
                if (dicdata.ContainsKey(rcjhzsc.RcjId))
                {
                    foreach (QingBiaoData rcj in dicdata[rcjhzsc.RcjId])
                    {
                        rcj.ClRef = rcjhzsc;
                    }
                    dicdata.Remove(rcjhzsc.RcjId);
                }
            }
            bool ok = true;
            foreach (var item in dicdata)
            {
                string s = "定额材料编码未找到:" + item.Key;
                commonFun.Log.WriteLog(s);
                ok = false;
            }
            return ok;

        }

        /// <summary>
        /// Copies each group's JjcxId onto children that lack one, so a child that already has a
        /// value keeps it. Always returns true.
        /// </summary>
        protected virtual bool Initial_Jjcx(Dwgc dwgc)
        {
            string rule = "JjcxId";
            foreach (QingBiaoData jjcx in dwgc.ListJjcx)
            {
                foreach (QingBiaoData data in jjcx.Children)
                {
                    if (!data.DicData.ContainsKey("JjcxId"))
                    {
                        data.DicData.Add(rule, jjcx.DicData[rule]);
                    }
                }
            }
            return true;
        }

        protected virtual bool Initial_CS1(Dwgc dwgc)
        {
            // If any Cslb 1 measure row has Xmlb "5", every Cslb 1 row gets HasAqwm5 "true";
            // otherwise every Cslb 1 row gets "false".
            if (dwgc.ListCsxm.Where(s => s.Cslb == 1).Any(s => s.Xmlb == "5"))
            {
                foreach (QingBiaoData qd in dwgc.ListCsxm.Where(s => s.Cslb == 1))
                {
                    qd.DicData.Add("HasAqwm5", "true");
                }
            }
            else
            {
                foreach (QingBiaoData qd in dwgc.ListCsxm.Where(s => s.Cslb == 1))
                {
                    qd.DicData.Add("HasAqwm5", "false");
                }
            }
            return true;
        }

        /// <summary>
        /// Filter and AddProp are "type,prop,value[,target]". AddProp's target field is set to
        /// "true" or "false" on its rows depending on whether Filter selects any row. The indexer
        /// overwrites earlier values.
        /// </summary>
        protected virtual bool Initial_AddBool(Dwgc dwgc)
        {
            string[] obj = currentConfig.DicEleName["Filter"].Split(',');
            string[] str = currentConfig.DicEleName["AddProp"].Split(',');
            string key = dataFun.GetDataList(dwgc, obj[0], obj[1], obj[2]).Count > 0 ? "true" : "false";
            foreach (QingBiaoData data in dataFun.GetDataList(dwgc, str[0], str[1], str[2]))
            {
                data.DicData[str[3]] = key;
            }
            return true;
        }

        /// <summary>
        /// For each row selected by Filter, writes the sum of its PropCal properties as text into
        /// the field named by Filter[3]. For example, PropCal "A,B" with values 10 and 2.5 writes
        /// "12.5".
        /// </summary>
        protected virtual bool Initial_SumNum(Dwgc dwgc)
        {
            string[] obj = currentConfig.DicEleName["Filter"].Split(',');
            string[] str = currentConfig.DicEleName["PropCal"].Split(',');
            foreach (QingBiaoData data in dataFun.GetDataList(dwgc, obj[0], obj[1], obj[2]))
            {
                decimal str2 = default(decimal);
                foreach (string i in str)
                {
                    str2 += dataFun.GetPropValue(data, i);
                }
                data.DicData[obj[3]] = str2.ToString();
            }
            return true;
        }
        #endregion

        #region 模仿λ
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

        protected virtual bool Check_Formual_De(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Formual_De);
        }

        protected virtual bool Check_Dwgc_FySjSolsatia(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Check_Dwgc_FySjSolsatia);
        }

        /// <summary>
        /// Per filtered row, the FilterAdd properties of its filtered children are summed and
        /// adjusted by the Exten rules, then compared with the row's FilterSum[3] value.
        /// </summary>
        protected virtual bool Check_Children_Lambda(Dwgc dwgc)
        {
            string Gclb = currentConfig.DicEleName["Gclb"];
            string[] filterForValue = currentConfig.DicEleName["FilterSum"].Split(',');
            string[] filterForIns = currentConfig.DicEleName["FilterAdd"].Split(',');

            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterForValue[0]);

            bool isOk = true;
            if (dwgc.Lb.ToString() == Gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList_Lambda(dwgc, dt, filterForValue[1], filterForValue[2]);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    curData = hjdata;
                    decimal value1 = 0;
                    decimal value2 = dataFun.GetPropValue(hjdata, filterForValue[3]);
                    foreach (QingBiaoData chdata in dataFun.GetChildList_Lambda(hjdata, filterForIns[0], filterForIns[1], filterForIns[2]))
                    {
                        decimal valTemp = dataFun.GetPropValue(chdata, filterForIns[3]);
                        value1 += valTemp;
                    }

                    value1 = ExtenOperate(dwgc, hjdata, value1); //单位工程合计 需要额外计算

                    if (commonFun.isError(value2, value1))
                    {
                        curData = hjdata;
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, 0));
                    }
                }
            }
            return isOk;

        }





        /// <summary>
        /// Per filtered row, compares the FilterSum[3] value with the single property named in
        /// PropCal, which is not split here, optionally divided by 100.
        /// </summary>
        protected virtual bool Check_SingleData_Lambda(Dwgc dwgc)
        {
            bool isZhibiaoCheck = false; //是否为招标标控检查
            string tmpStrErrorType = "";
            if (currentConfig.DicEleName.TryGetValue("ErrorType", out tmpStrErrorType)) 
            {
                isZhibiaoCheck = tmpStrErrorType.StartsWith("2");
            }
            
            var gclb = currentConfig.DicEleName["Gclb"];
            string[] filterProps = currentConfig.DicEleName["FilterSum"].Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterProps[0]);

            bool isDivide100 = false; // 是否除100
            if (currentConfig.DicEleName.ContainsKey("IsDivide100"))
            {
                isDivide100 = bool.Parse(currentConfig.DicEleName["IsDivide100"]);
            }

            string excludeProps = currentConfig.DicEleName["PropCal"];

            bool isOk = true;

            if (dwgc.Lb.ToString() == gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList_Lambda(dwgc, dt, filterProps[1], filterProps[2]);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    decimal value1 = dataFun.GetPropValue(hjdata, excludeProps);
                    if (isDivide100)
                    {
                        value1 = value1/100;
                    }
                    decimal value2 = dataFun.GetPropValue(hjdata, filterProps[3]);
                    curData = hjdata;

                    // The key name stays null when DynamicMathErr is absent, and it is passed to
                    // the row-aware isError overload either way.
                    var IsMathError_property = default(String);
                
                    if (currentConfig.DicEleName.ContainsKey("DynamicMathErr")){
                        IsMathError_property = currentConfig.DicEleName["DynamicMathErr"];}
 
                    if (commonFun.isError(value2, value1, hjdata, IsMathError_property))
                    {
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, 0));
                    }else if (isZhibiaoCheck && hjdata.DicData.ContainsKey("ZbFl")){
                        decimal zbfl =0;
                        Decimal.TryParse(hjdata.DicData["ZbFl"], out zbfl);
                        int iscorrect = (zbfl == hjdata.Fl ? 1 : 0);
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, iscorrect));
                    }
                }
            }

            return isOk;
        }
        /// <summary>
        /// 区分是否为招标控制价检查模式 
        /// 此函数只针对 区分招标控制价检查的用法使用 
        /// </summary>
        protected virtual bool CheckQuFei_SingleData_Lambda(Dwgc dwgc)
        {
            // Only reports rate matches and never sets isOk false, so it always returns true.
            // Units that isCheckRuntime rejects are skipped.
            if (!commonFun.isCheckRuntime(dwgc, currentConfig)) { return true; }
            bool isZhibiaoCheck = false; //是否为招标标控检查
            string tmpStrErrorType = "";
            if (currentConfig.DicEleName.TryGetValue("ErrorType", out tmpStrErrorType)) 
            {
                isZhibiaoCheck = tmpStrErrorType.StartsWith("2");
            }
            
            var gclb = currentConfig.DicEleName["Gclb"];
            string[] filterProps = currentConfig.DicEleName["FilterSum"].Split(',');
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterProps[0]);

            bool isDivide100 = false; // 是否除100
            if (currentConfig.DicEleName.ContainsKey("IsDivide100"))
            {
                isDivide100 = bool.Parse(currentConfig.DicEleName["IsDivide100"]);
            }

            string excludeProps = currentConfig.DicEleName["PropCal"];

            bool isOk = true;

            if (dwgc.Lb.ToString() == gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList_Lambda(dwgc, dt, filterProps[1], filterProps[2]);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    decimal zbfl = 0;
                    decimal value1 = 0;
                    // Without ZbFl, value1 stays 0 and the row produces no record.
                    if (hjdata.DicData.ContainsKey("ZbFl")){
                        decimal.TryParse(hjdata.DicData["ZbFl"] ,out zbfl);
                        value1 = dataFun.GetPropValue(hjdata, excludeProps);
                    }
                    if (isDivide100)
                    {
                        value1 = value1/100;
                    }
                    decimal value2 = dataFun.GetPropValue(hjdata, filterProps[3]);
                    curData = hjdata;
                    // 增加检查招标费率与实际费率判断
                    if (isZhibiaoCheck && hjdata.DicData.ContainsKey("ZbFl")){
                        int iscorrect = (zbfl == hjdata.Fl ? 1 : 0);
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, iscorrect));
                    }
                }   
            }

            return isOk;
        }



        /// <summary>
        /// Per filtered row, looks up quota rows by FilterAdd's code. A field of those quota rows
        /// names which property of the list row to recompute, which is then Exten-adjusted,
        /// optionally divided by 100, and compared with FilterSum[3].
        /// </summary>
        protected virtual bool Check_Formual_De(Dwgc dwgc)
        {
            var Gclb = currentConfig.DicEleName["Gclb"];
            string[] filterForValue = currentConfig.DicEleName["FilterSum"].Split(',');
            string[] filterForIns = currentConfig.DicEleName["FilterAdd"].Split(',');
            bool isDivide100 = false; // 是否除100
            if (currentConfig.DicEleName.ContainsKey("IsDivide100"))
            {
                isDivide100 = bool.Parse(currentConfig.DicEleName["IsDivide100"]);
            }
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterForValue[0]);
            EnumDataType dtDe = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterForIns[0]);

            bool isOk = true;
            if (dwgc.Lb.ToString() == Gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList_Lambda(dwgc, dt, filterForValue[1], filterForValue[2]);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    curData = hjdata;
                    decimal value1 = 0;
                    decimal value2 = dataFun.GetPropValue(hjdata, filterForValue[3]);
                    string deCode = filterForIns[2];
                    // A code starting with "@" is read from the row. For example, "@Code" uses the
                    // value of this row's Code field.
                    if (filterForIns[2].StartsWith("@"))
                    {
                        deCode = filterForIns[2].Substring(1);//分部分项清单code
                        deCode = hjdata.DicData[deCode];//分部分项清单code对应的定额code

                    }
                    List<QingBiaoData> deDataList = dataFun.GetDataList_Lambda(dwgc, dtDe, filterForIns[1], deCode);
                    String deValueProp = "";
                    // When several quota rows match, the last one decides the property name. When
                    // none match, the name stays empty.
                    foreach (QingBiaoData defb in deDataList)
                    {
                        deValueProp = defb.DicData[filterForIns[3]];
                    }
                    value1 = dataFun.GetPropValue(hjdata, deValueProp);
                    value1 = ExtenOperate(dwgc, hjdata, value1); //费用汇总需要计算
                    // The division comes after ExtenOperate, so every Exten factor applies to the
                    // undivided value.
                    if (isDivide100)
                    {
                        value1 /= 100;
                    }
                    if (commonFun.isError(value2, value1))
                    {
                        curData = hjdata;
                        isOk = false;
                        //清标检查项目编号 都为0，方便统一和清单检查
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], value2, value1, 0));
                    }
                }
            }
            return isOk;

        }

        protected virtual bool InsertDataChild(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, InsertDataChild);
        }

        /// <summary>
        /// Stores the sum of each filtered row's child values in the row's FilterSum[3] field
        /// instead of comparing anything. It creates the field when it is missing and always
        /// returns true.
        /// </summary>
        protected virtual bool InsertDataChild(Dwgc dwgc)
        {
            var Gclb = currentConfig.DicEleName["Gclb"];
            string[] filterForValue = currentConfig.DicEleName["FilterSum"].Split(',');
            string[] filterForIns = currentConfig.DicEleName["FilterAdd"].Split(',');

            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterForValue[0]);

            if (dwgc.Lb.ToString() == Gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> hjdatalist = dataFun.GetDataList_Lambda(dwgc, dt, filterForValue[1], filterForValue[2]);
                foreach (QingBiaoData hjdata in hjdatalist)
                {
                    curData = hjdata;
                    decimal value1 = 0;
                    foreach (QingBiaoData chdata in dataFun.GetChildList_Lambda(hjdata, filterForIns[0], filterForIns[1], filterForIns[2]))
                    {
                        decimal valTemp = dataFun.GetPropValue(chdata, filterForIns[3]);
                        value1 += valTemp;
                    }
                    if(!hjdata.DicData.ContainsKey(filterForValue[3]))
                    {
                        hjdata.DicData.Add(filterForValue[3],"");
                    }
                    hjdata.DicData[filterForValue[3]] = value1.ToString();
                }
            }
            return true;
        }

        /// <summary>
        /// Applies every config key that starts with "Exten", in the dictionary's enumeration
        /// order. The operation is the part before the first '_', so "ExtenMul_1" and "ExtenMul_2"
        /// are both applied. Other operation names change nothing.
        /// </summary>
        protected virtual decimal ExtenOperate(Dwgc dwgc, QingBiaoData basedata, decimal calhj)
        {
            foreach (string key in currentConfig.DicEleName.Keys.Where(s => s.StartsWith("Exten")).ToList())
            {
                string value = currentConfig.DicEleName[key];
                string[] opValueArr = key.Split('_');
                string op = opValueArr[0];
                switch (op)
                {
                    case "ExtenMul":
                        string[] ops1 = value.Split(',');
                        // Only the fourth field of the value is used, and it names a property of
                        // basedata. For example, 200 × 1.5 gives 300.
                        calhj = dataFun.Str2Decimal(basedata.DicData[ops1[3]]) * calhj;
                        break;
                    case "ExtenAddChild":
                        string[] ops2 = value.Split(',');
                        // Adds the summed property of the children selected by the filter. With no
                        // matching children it adds 0.
                        var dataMuls = dataFun.GetChildList_Lambda(basedata, ops2[0], ops2[1], ops2[2]);
                        decimal addData = 0;
                        foreach (QingBiaoData dm in dataMuls)
                        {
                            addData += dataFun.GetPropValue(dm, ops2[3]);
                        }
                        calhj += addData;
                        break;
                    case "ExtenMulGc":
                        // 单位工程
                        // 联动单位工程
                        string[] ops3 = value.Split(',');
                        EnumDataType repdt = (EnumDataType)Enum.Parse(typeof(EnumDataType), ops3[0]);
                        if (ops3[2].StartsWith("@"))
                        {
                            // ops3 comes from a fresh Split, so replacing an "@" reference here
                            // leaves the config text unchanged.
                            ops3[2] = ops3[2].Substring(1);
                            ops3[2] = basedata.DicData[ops3[2]];// 单位工程code
                        }
                        List<QingBiaoData> lstMulData = dataFun.GetDataList_Lambda(dwgc, repdt, ops3[1], ops3[2]);
                        // Starts at 1, so when no unit rows match, calhj is returned unchanged.
                        decimal muldata = 1;
                        foreach (QingBiaoData dm in lstMulData)
                        {
                            muldata *= dataFun.GetPropValue(dm, ops3[3]);
                        }
                        calhj = calhj * muldata;
                        break;

                }
            }
            return calhj;
        }

        /// <summary>
        /// Recomputes each fee-summary row by evaluating its own formula text, found in the field
        /// named by PropCal, over a name-to-value table, and compares the result with its
        /// FilterSum[3] value.
        /// </summary>
        protected virtual bool Check_Dwgc_FySjSolsatia(Dwgc dwgc)
        {
            var Gclb = currentConfig.DicEleName["Gclb"];
            string filterForValue = currentConfig.DicEleName["FilterSum"];
            string filterForIns = currentConfig.DicEleName["FilterAdd"];
            string calhjformual = currentConfig.DicEleName["PropCal"];

            string[] FilterFyhz = filterForValue.Split(',');
            EnumDataType dtfy = (EnumDataType)Enum.Parse(typeof(EnumDataType), FilterFyhz[0]);
            List<string> typelist = FilterFyhz[2].Split(':').ToList();

            string[] FilterFbfx = filterForIns.Split(',');
            EnumDataType dtfb = (EnumDataType)Enum.Parse(typeof(EnumDataType), FilterFbfx[0]);
            List<string> typelist2 = FilterFbfx[2].Split(':').ToList();

            bool isOk = true;
            if (dwgc.Lb.ToString() == Gclb)
            {
                curGc = dwgc;
                List<QingBiaoData> listfyhz = dataFun.GetDataList(dwgc, dtfy, FilterFyhz[1], typelist);
                List<QingBiaoData> listfbfx = dataFun.GetDataList(dwgc, dtfb, FilterFbfx[1], typelist2);

                CalcEngine calcEngine = new CalcEngine();
                Dictionary<string, Object> dicValue = new Dictionary<string, object>();

                // The table takes Bh→Hj from fee rows, then from item rows, then the unit's Qfblb
                // entries. On a duplicate name the first source wins. For example,
                // {"A":100,"B":50} lets a formula "A+B" refer to 150.
                foreach (QingBiaoData data in listfyhz)
                {
                    if (!dicValue.ContainsKey(data.Bh))
                    {
                        dicValue.Add(data.Bh, data.Hj);
                    }
                }

                foreach (QingBiaoData data in listfbfx)
                {
                    if (!dicValue.ContainsKey(data.Bh))
                    {
                        dicValue.Add(data.Bh, data.Hj);
                    }
                }

                foreach (string tag in dwgc.Qfblb.Keys)
                {
                    if (!dicValue.ContainsKey(tag))
                    {
                        dicValue.Add(tag, dwgc.Qfblb[tag]);
                    }
                }
                // The table is loaded once per unit before any formula is evaluated, so every fee
                // row sees the same values.
                calcEngine.ReSetDicValue(dicValue);

                foreach (QingBiaoData fydata in listfyhz)
                {
                    decimal fyvalue = dataFun.GetPropValue(fydata, FilterFyhz[3]);
                    decimal calvalue = calcEngine.Evaluate(fydata.DicData[calhjformual]);
                    if (commonFun.isError(fyvalue, calvalue))
                    {
                        curData = fydata;
                        isOk = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], fyvalue, calvalue, 0));
                    }
                }
            }
            return isOk;
        }

        #endregion

    }
}
