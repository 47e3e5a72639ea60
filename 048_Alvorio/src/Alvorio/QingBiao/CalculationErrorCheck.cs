/*
 * Runs configured consistency checks over a project and its unit projects, and records mismatches
 * as error text. StartJscwjc walks the config list and resolves each enabled entry's Lb string to
 * a check method by reflection, first among this class's non-public instance methods and then
 * through tp_extend, and invokes it. Before each call it stores the entry in currentConfig and
 * resets currentErrData, currentDwgc and errorCount, because the check methods read their keys and
 * operators from that shared state rather than from parameters. Project-level checks compare one
 * value against a sum of others, optionally through a rate or a range table parsed by
 * getRangeRate, and add entries to ListErrorInfo via SetErrInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Alvorio.ImportMem;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataBaseInterFace.Handle;

namespace Alvorio.QingBiao
{
    public partial class CalculationErrorCheck
    {
        #region 定义变量
        /// <summary>
        /// 错误信息集合
        /// </summary>
        public List<string> ListErrorInfo;
        /// <summary>
        /// 错误信息对应记录
        /// </summary>
        public List<ErrorRecord> ListErrorRecord;

        /// <summary>
        /// 公共方法
        /// </summary>
        CommonFun commonFun;
        /// <summary>
        /// 数据库交互对象
        /// </summary>
        DataCommon dataCommon;

        /// <summary>
        /// 单项工程报错个数
        /// </summary>
        int errorCount;

        /// <summary>
        /// 当前的单位工程节点
        /// </summary>
        UnitProject currentDwgc;
        /// <summary>
        /// 当前出错的数据表行
        /// </summary>
        QingBiaoData currentErrData;
        /// <summary>
        /// 当前进行的计算初问卷配置文件
        /// </summary>
        protected ConfigData_QingBiao currentConfig;
        /// <summary>
        /// 传入的zbxm项目
        /// </summary>
        XmData zbxm;
        /// <summary>
        /// 传入的tbxm项目
        /// </summary>
        XmData targetXm;
        /// <summary>
        /// 对照项目
        /// </summary>
        public XmData CompareProject;
        #endregion

        #region 界面出口
        /// <summary>
        /// 计算初问卷的出口
        /// </summary>
        /// <param name="tbxm">验证项目树形结构</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartJscwjc(XmData zbxm, XmData tbxm, List<ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            this.zbxm = zbxm;
            targetXm = tbxm;
            // Both helpers are pointed at the caller's ClassLog, so messages from CommonFun and
            // DataCommon go to the same log as this method's own lines.
            commonFun.Log = Log;
            dataCommon.Log = Log;

            // The stopwatch is started and stopped around each invocation and reset after it, so
            // ElapsedMilliseconds is per check and times holds the sum; only invocations in this
            // overload are timed, the per-unit overload is not.
            System.Diagnostics.Stopwatch time = new System.Diagnostics.Stopwatch();
            long times = 0;

            // Both result lists are cleared only here at project entry; the per-unit overload
            // appends without clearing, so entries from every unit of one run accumulate in the
            // same lists.
            ListErrorInfo.Clear();
            ListErrorRecord.Clear();
            //计算初问卷
            bool ret = true;
            // ret starts true and turns false only when a configured check method cannot be found;
            // the boolean each check returns is written to the log but does not change ret.
            foreach (ConfigData_QingBiao config in listconfig)
            {
                // Entries with isCheck false are skipped entirely, neither resolved nor logged.
                if (config.isCheck == false)
                    continue;

                // For a project checked by unit (isByDwgc true) only entries accepted by
                // isXmConfig run here, and the rest run per unit in the loop further down;
                // otherwise every enabled entry runs here.
                if (tbxm.isByDwgc == false || commonFun.isXmConfig(config))
                {
                    // Must be assigned before Invoke, since every check reads its keys, operator
                    // and Summary from currentConfig.
                    currentConfig = config;
                    object[] parameters = new object[] { tbxm };
                    // Looks for a non-public instance method named exactly config.Lb with a single
                    // XmData parameter, e.g. Lb "Check_Xm_General" resolves to the method below; a
                    // public method or a different parameter list does not match here.
                    MethodInfo method = this.GetType().GetMethod(config.Lb, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(XmData) }, null);
                    if (method == null)
                    {
                        // Fallback lookup through tp_extend with the three-part signature
                        // (project, config, error-record list); when it matches, the argument
                        // array is swapped so ListErrorRecord itself is passed to that method.
                        method = tp_extend.GetMethod(config.Lb, new Type[] { tbxm.GetType(), currentConfig.GetType(), ListErrorRecord.GetType() });
                        parameters = new object[] { tbxm, currentConfig, ListErrorRecord };
                        if (method == null)
                        {
                            // A missing method is logged by name, marks the run as failed and
                            // moves on to the next entry without stopping the loop.
                            Log.WriteLog("计算初问卷所需函数" + config.Lb + "还未编写");
                            ret = false;
                            continue;
                        }
                    }

                    // Per-check state is reset so values left by the previous check, such as the
                    // unit item last compared, are not carried into this check.
                    currentErrData = null;
                    currentDwgc = null;
                    errorCount = 0;
                    
                    time.Start();
                    // The cast requires the resolved method to return bool; an exception thrown
                    // inside the check reaches the caller wrapped by Invoke in a
                    // TargetInvocationException.
                    bool result = (bool)method.Invoke(this, parameters);
                    time.Stop();
                    times += time.ElapsedMilliseconds;

                    // The log line carries the equal or not-equal outcome, the errorCount left by
                    // the check and the entry's Summary.
                    Log.WriteLog("计算初问卷配置（" + (result ? "相等" : "不相等") + errorCount + config.Summary);
                    time.Reset();
                }
            }

            // After the project-level pass, each unit whose Lb equals 3 is prepared with
            // InitialDwgc, checked with the per-unit overload and then passed to DeleteData, so
            // those two calls bracket each unit's checks.
            if (tbxm.isByDwgc)
            {
                foreach (UnitProject dwgc in tbxm.gGcList)
                {
                    if (dwgc.Lb == 3)
                    {
                        DataOperate.InitialDwgc(dwgc);
                        // The &= keeps ret false once any unit reports a missing method.
                        ret &= StartJscwjc(zbxm, dwgc, listconfig, Log);
                        DataOperate.DeleteData(dwgc);
                    }
                }
            }

            // The total covers only the project-level invocations timed above.
            Log.WriteLog("计算初问卷共计耗时：" + times);
            
            return ret;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartJscwjc(XmData zbxm, UnitProject dwgc, List<ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            // Mirrors the project overload for one unit: same skipping of disabled entries, same
            // reflection fallback and logging, but without timing and without clearing the result
            // lists.
            bool ret = true;
            foreach (ConfigData_QingBiao config in listconfig)
            {
                if (config.isCheck == false)
                    continue;

                // Entries accepted by isXmConfig are skipped here because the project overload
                // already ran them.
                if (commonFun.isXmConfig(config))
                {
                    continue;
                }

                currentConfig = config;
                object[] parameters = new object[] { dwgc };
                // Here the single parameter must be UnitProject, so a method written for XmData is
                // not picked up for a unit; the fallback signature likewise uses the unit's
                // runtime type.
                MethodInfo method = this.GetType().GetMethod(config.Lb, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(UnitProject) }, null);
                if (method == null)
                {
                    method = tp_extend.GetMethod(config.Lb, new Type[] { dwgc.GetType(), currentConfig.GetType(), ListErrorRecord.GetType() });
                    parameters = new object[] { dwgc, currentConfig, ListErrorRecord };
                    if (method == null)
                    {
                        Log.WriteLog("计算初问卷所需函数" + config.Lb + "还未编写");
                        ret = false;
                        continue;
                    }
                }

                currentErrData = null;
                currentDwgc = null;
                errorCount = 0;
                
                // As in the project overload, the check's result only reaches the log; ret
                // reflects missing methods only.
                bool result = (bool)method.Invoke(this, parameters);
                Log.WriteLog("计算初问卷配置（" + (result ? "相等" : "不相等") + errorCount + config.Summary);
            }
            return ret;
        }
        #endregion

        #region 判断方法
        /// <summary>
        /// 设置计算初问卷允许的误差百分比
        /// </summary>
        /// <param name="dec"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMathErrAllowed(decimal dec)
        {
            // Only forwards the value to the shared commonFun; this class keeps no copy of it.
            commonFun.MathErrAllowed = dec;
        }
        /// <summary>
        /// 设置计算初问卷允许的保留小数位数
        /// </summary>
        /// <param name="round"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMathErrRound(int round)
        {
            // Like SetMathErrAllowed, the digit count is stored on commonFun only.
            commonFun.MathErrRound = round;
        }

        /// <summary>
        /// 项目级校验：指定值=各项之和
        /// </summary>
        /// <param name="tbxm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Xm_General(XmData tbxm)
        {
            // When isCheckRuntime rejects this project for the current entry, the check counts as
            // passed and nothing is recorded.
            if (!commonFun.isCheckRuntime(tbxm.xmdw, currentConfig, null))
                return true;

            // key1 names the single value to verify; key2 is a semicolon-separated list of names
            // whose values are summed, e.g. "x;y;z" gives three lookups.
            string key1 = currentConfig.DicEleName["a+b+c+d-e"];
            string[] key2 = currentConfig.DicEleName["b+c+d"].Split(';');

            bool ret = true;
            decimal value1 = 0;
            decimal value2 = 0;

            bool isedge = false;
            // When the entry is configured for it, values are read from CompareProject instead of
            // the passed project; a null CompareProject is only logged and execution continues to
            // the lookups.
            if (commonFun.IsCanNullConfigured(currentConfig, ref isedge))
            {
                if (isedge && null == CompareProject)
                {
                    this.commonFun.Log.WriteLog("配置文件计算初问卷类型错误：项目【kzjxm】标识配置不正确");
                }
                else
                {
                    tbxm = CompareProject;
                    // 始终确保tbxm的取值
                    if (null == tbxm)
                    {
                        this.commonFun.Log.WriteLog("配置文件计算初问卷类型错误：项目【kzjxm】标识配置不正确");
                    }
                }
            }

            bool isRoundUp = false;
            int round = -1;
            // Optional rounding: the zjfsj_isround text is itself passed to GetXmValue and the
            // number it yields is the digit count, with -1 meaning no rounding.
            if (currentConfig.DicEleName.ContainsKey("zjfsj_isround"))
            {
                string value = currentConfig.DicEleName["zjfsj_isround"];
                List<string> strList = value.Split(',')[2].Split(':').ToList();
                round = Convert.ToInt32(dataCommon.GetXmValue(tbxm, value));
                if (round != -1)
                {
                    isRoundUp = true;
                }
            }
            value1 = dataCommon.GetXmValue(tbxm, key1);
            foreach (string xmdw in key2)
            {
                value2 += dataCommon.GetXmValue(tbxm, xmdw);
            }

            // Only the sum is rounded, away from zero, before comparing: with round 2 a sum of
            // 12.345 becomes 12.35, while value1 stays as read.
            if (isRoundUp)
            {
                value2 = Math.Round(value2, round, MidpointRounding.AwayFromZero);
            }

            // The error label is the part of Summary before the first '=', e.g. "A=B+C" yields
            // "A"; a Summary without '=' yields the whole text.
            string err = currentConfig.Summary.Split('=')[0];
            // With isclearerr configured, the four-argument isError is used; it receives the
            // entry's text and currentErrData, which is still null at this point.
            if (currentConfig.DicEleName.ContainsKey("isclearerr"))
            {
                string value = currentConfig.DicEleName["isclearerr"];
                if (commonFun.isError(value1, value2, currentErrData, value))
                {
                    // currentErrData is set only around the SetErrInfo call, carrying the label as
                    // both shuoming and name, and is cleared right after; a failure is recorded
                    // with level 0.
                    currentErrData = new QingBiaoData();
                    currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
                    currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
                    ret = false;
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], value1, value2, 0));
                    currentErrData = null;
                }
            }
            else
            {
                // Without isclearerr the plain two-value isError decides the mismatch.
                if (commonFun.isError(value1, value2))
                {
                    currentErrData = new QingBiaoData();
                    currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
                    currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
                    ret = false;
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], value1, value2, 0));
                    currentErrData = null;
                }
            }

            return ret;
        }
        /// <summary>
        /// 项目级校验：各项之和不小于指定值乘以允许比例
        /// </summary>
        /// <param name="tbxm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Xm_Between(XmData tbxm)
        {
            // Unlike Check_Xm_General, there is no isCheckRuntime test and no switch to
            // CompareProject here.
            string key1 = currentConfig.DicEleName["a+b+c+d-e"];
            string[] key2 = currentConfig.DicEleName["b+c+d"].Split(';');

            bool ret = true;
            decimal value1 = 0;
            decimal value2 = 0;

            value1 = dataCommon.GetXmValue(tbxm, key1);
            foreach (string xmdw in key2)
            {
                value2 += dataCommon.GetXmValue(tbxm, xmdw);
            }

            string err = currentConfig.Summary.Split('=')[0];
            decimal otherMathErrAllowdecimal = 0;
            // The allowed ratio is parsed from otherMathErrAllowdecimal; text that fails to parse
            // leaves 0, which makes the threshold 0, so only a negative sum fails.
            decimal.TryParse(currentConfig.DicEleName["otherMathErrAllowdecimal"], out otherMathErrAllowdecimal);
            currentErrData = new QingBiaoData();
            currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
            currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
            // Level 0 marks a failure and 1 a pass. Example: value1 1000 with ratio 0.8 gives a
            // threshold of 800; a sum of 750 fails with level 0, and a sum of 850 passes with
            // level 1.
            int level = (value2 < value1 * otherMathErrAllowdecimal) ? 0 : 1;
            if (value2 < value1 * otherMathErrAllowdecimal)
            {
                ret = false;
            }
            // An entry is added to ListErrorInfo on a pass as well as on a failure, told apart by
            // level.
            ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], value1, value2, level));
            currentErrData = null;
            return ret;
        }
        /// <summary>
        /// 项目级校验：按区间费率比较（区间判定）
        /// </summary>
        /// <param name="tbxm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Xm_Between_RangeRate(XmData tbxm)
        {
            string key1 = currentConfig.DicEleName["a+b+c+d-e"];
            string key2 = currentConfig.DicEleName["b+c+d"];
            string range = currentConfig.DicEleName["otherrange"];

            bool ret = true;
            decimal value1 = 0;
            decimal value2 = 0;

            value1 = dataCommon.GetXmValue(tbxm, key1);
            // A key2 starting with "zero?" supplies a constant instead of names: the text from the
            // eighth character on is parsed, and unparsable text leaves value2 at 0. Otherwise
            // key2 is a semicolon list of names summed as in the other checks.
            if (key2.StartsWithEx("zero?"))
            {
                decimal.TryParse(key2.Substring(7), out value2);
            }
            else
            {
                foreach (string xmdw in key2.Split(';'))
                {
                    value2 += dataCommon.GetXmValue(tbxm, xmdw);
                }
            }

            string err = currentConfig.Summary.Split('=')[0];

            // The rate is picked from the range table using value1 itself, so the amount compared
            // with value2 is value1 × rate.
            decimal rate = getRangeRate(range, value1);

            currentErrData = new QingBiaoData();
            currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
            currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
            // level starts at 1, so an "other" operator matching none of the four branches passes.
            // Example: value1 1000 and rate 0.05 give 50; with ">=", value2 60 gives 50 < 60,
            // level 1, while value2 40 gives level 0.
            int level = 1;
            if (currentConfig.DicEleName["other"] == ">=")
            {
                level = (value1 * rate < value2) ? 1 : 0;
            }
            else if (currentConfig.DicEleName["other"] == ">")
            {
                level = (value1 * rate > value2) ? 1 : 0;
            }
            else if (currentConfig.DicEleName["other"] == "<=")
            {
                level = (value1 * rate <= value2) ? 1 : 0;
            }
            else if (currentConfig.DicEleName["other"] == "<")
            {
                level = (value1 * rate >= value2) ? 1 : 0;
            }
            // Only failures are added to ListErrorInfo here, unlike Check_Xm_Between.
            if (level == 0)
            {
                ret = false;
                ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], value1, value2, level));
            }
            currentErrData = null;
            return ret;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual decimal getRangeRate(string rangerate, decimal sumzzj)
        {
            // Stays 0 when no segment matches, which makes the caller's product 0.
            decimal rate = 0;
            // Each comma-separated segment has the form lower:rate:upper and needs three colon
            // parts, or indexing throws. The lower part is an opening mark ("<" or "﹤") optionally
            // followed by a number, and the upper part is an optional number followed by a closing
            // mark ("=" or "﹦"). The first matching segment wins.
            foreach (string zj in rangerate.Split(','))
            {
                string[] temp = zj.Split(':');
                // The lower part is the bare mark, so only the upper bound applies: a closing "﹦"
                // means sumzzj < upper, and "=" means sumzzj <= upper.
                if (temp[0].Substring(0).Equals("﹤") || temp[0].Substring(0).Equals("<"))
                {
                    if (temp[2].Substring(temp[2].Length - 1).Equals("﹦") && sumzzj < decimal.Parse(temp[2].Substring(0, temp[2].Length - 1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    if (temp[2].Substring(temp[2].Length - 1).Equals("=") && sumzzj <= decimal.Parse(temp[2].Substring(0, temp[2].Length - 1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    continue;
                }
                // The upper part is the bare mark, so only the lower bound applies: "﹤" means
                // sumzzj > lower, and "<" means sumzzj >= lower.
                if (temp[2].Substring(0).Equals("﹦") || temp[2].Substring(0).Equals("="))
                {
                    if (temp[0].Substring(0, 1).Equals("﹤") && sumzzj > decimal.Parse(temp[0].Substring(1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    if (temp[0].Substring(0, 1).Equals("<") && sumzzj >= decimal.Parse(temp[0].Substring(1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    continue;
                }
                // Both bounds present: "﹤…﹦" tests lower < sumzzj < upper.
                if (zj.StartsWithEx("﹤") && zj.EndsWith("﹦"))
                {
                    if (sumzzj > decimal.Parse(temp[0].Substring(1)) && sumzzj < decimal.Parse(temp[2].Substring(0, temp[2].Length - 1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    continue;
                }
                // "<…=" tests lower <= sumzzj < upper.
                if (zj.StartsWithEx("<") && zj.EndsWith("="))
                {
                    if (sumzzj >= decimal.Parse(temp[0].Substring(1)) && sumzzj < decimal.Parse(temp[2].Substring(0, temp[2].Length - 1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    continue;
                }
                // "﹤…=" tests lower < sumzzj <= upper.
                if (zj.StartsWithEx("﹤") && zj.EndsWith("="))
                {
                    if (sumzzj > decimal.Parse(temp[0].Substring(1)) && sumzzj <= decimal.Parse(temp[2].Substring(0, temp[2].Length - 1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    continue;
                }
                // "<…﹦" tests lower <= sumzzj <= upper.
                if (zj.StartsWithEx("<") && zj.EndsWith("﹦"))
                {
                    if (sumzzj >= decimal.Parse(temp[0].Substring(1)) && sumzzj <= decimal.Parse(temp[2].Substring(0, temp[2].Length - 1)))
                    {
                        rate = decimal.Parse(temp[1]);
                        break;
                    }
                    continue;
                }
            }
            // Trace: "<:0.05:100=,<100:0.03:=" with sumzzj 100 matches the first segment (100 <=
            // 100) and returns 0.05; with 150 the first fails, and the second (150 >= 100) returns
            // 0.03.
            return rate;
        }
        /// <summary>
        /// 项目级校验：指定值=各项之和×（1+费率%）
        /// </summary>
        /// <param name="tbxm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Xm_PSMD(XmData tbxm)
        {
            string key1 = currentConfig.DicEleName["a+b+c+d-e"];
            string[] key2 = currentConfig.DicEleName["b+c+d"].Split(';');
            string key3 = currentConfig.DicEleName["施工管理费"];

            bool ret = true;
            decimal value1 = 0;
            decimal value2 = 0;
            decimal value3 = 0;

            value1 = dataCommon.GetXmValue(tbxm, key1);
            foreach (string xmdw in key2)
            {
                value2 += dataCommon.GetXmValue(tbxm, xmdw);
            }
            value3 = dataCommon.GetXmValue(tbxm, key3);
            // value3 is treated as a percentage: a sum of 1000 with value3 5 becomes 1000 × 1.05 =
            // 1050 before the comparison.
            value2 *= (1M + value3 / 100M);

            string err = currentConfig.Summary.Split('=')[0];
            if (commonFun.isError(value1, value2))
            {
                currentErrData = new QingBiaoData();
                currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
                currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
                ret = false;
                ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], value1, value2, 0));
                currentErrData = null;
            }

            return ret;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Xm_PSMD_New(XmData tbxm)
        {
            string key1 = currentConfig.DicEleName["a+b+c+d-e"];
            string[] key2 = currentConfig.DicEleName["b+c+d"].Split(';');
            string key3 = currentConfig.DicEleName["施工管理费"];

            bool ret = true;
            decimal value1 = 0;
            decimal value2 = 0;
            decimal value3 = 0;

            value1 = dataCommon.GetXmValue(tbxm, key1);
            foreach (string xmdw in key2)
            {
                value2 += dataCommon.GetXmValue(tbxm, xmdw);
            }
            value3 = dataCommon.GetXmValue(tbxm, key3);
            // Here value3 is added as an amount, not a percentage: a sum of 1000 plus 50 gives
            // 1050.
            value2 += value3;

            string err = currentConfig.Summary.Split('=')[0];
            if (commonFun.isError(value1, value2))
            {
                currentErrData = new QingBiaoData();
                currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
                currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
                ret = false;
                ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], value1, value2, 0));
                currentErrData = null;
            }

            return ret;
        }

        /// <summary>
        /// 单项工程  分项工程之和=单项工程
        /// </summary>
        /// <param name="tbxm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dxgc_General(XmData tbxm)
        {
            string key1 = currentConfig.DicEleName["dxgc_property"];
            string key2 = currentConfig.DicEleName["value"];
            string[] key3 = currentConfig.DicEleName["fxgc"].Split(';');

            string err = currentConfig.Summary.Split('=')[0];
            bool ret = true;

            // Only items whose Lb is RQ.DxBheType.dxgc and whose dxgc_property value is present
            // and non-empty are checked; key2 names the stored total read from each item's own
            // DicData.
            foreach (UnitProject dxgc in tbxm.gGcList.Where(t => t.Lb == RQ.DxBheType.dxgc && t.DicData.ContainsKey(key1) && t.DicData[key1] != ""))
            {
                decimal value = 0;
                decimal valuedxgc = dataCommon.Str2Decimal(dxgc.DicData[key2]);
                //计算分项工程的费用总和
                foreach (UnitProject fxgc in dxgc.Children)
                {
                    foreach (string xmdw in key3)
                    {
                        // Only the item's direct Children are iterated here, each adding
                        // GetDwgcSum for every listed name.
                        value += dataCommon.GetDwgcSum(fxgc, xmdw, null, null);
                    }
                }
                // currentDwgc is set to the item being compared before the comparison and stays
                // set after the loop ends.
                currentDwgc = dxgc;
                if (commonFun.isError(valuedxgc, value))
                {
                    currentErrData = new QingBiaoData();
                    currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
                    currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
                    ret = false;
                    // The stored total goes first and the computed sum second, the same order as
                    // in the project-level checks.
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], valuedxgc, value, 0));
                    currentErrData = null;
                }
            }
            return ret;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dxgc_General_New(XmData tbxm)
        {
            string key1 = currentConfig.DicEleName["dxgc_property"];
            string key2 = currentConfig.DicEleName["value"];
            string[] key3 = currentConfig.DicEleName["fxgc"].Split(';');

            string err = currentConfig.Summary.Split('=')[0];
            bool ret = true;

            foreach (UnitProject dxgc in tbxm.gGcList.Where(t => t.Lb == RQ.DxBheType.dxgc))
            {
                // Same comparison as Check_Dxgc_General, but items are selected by isCheckRuntime
                // instead of by a non-empty dxgc_property.
                if (!commonFun.isCheckRuntime(dxgc, currentConfig, null))
                    continue;

                decimal value = 0;
                // DicData[key2] is indexed directly, so every selected item must carry that key.
                decimal valuedxgc = dataCommon.Str2Decimal(dxgc.DicData[key2]);
                //计算分项工程的费用总和
                foreach (UnitProject fxgc in dxgc.Children)
                {
                    foreach (string xmdw in key3)
                    {
                        value += dataCommon.GetDwgcSum(fxgc, xmdw, null, null);
                    }
                }
                currentDwgc = dxgc;
                if (commonFun.isError(valuedxgc, value))
                {
                    currentErrData = new QingBiaoData();
                    currentErrData.DicData.Add(RQ.QingBiaoCH.shuoming, err);
                    currentErrData.DicData.Add(RQ.QingBiaoCH.name, err);
                    ret = false;
                    ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["other"], valuedxgc, value, 0));
                    currentErrData = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// 交由公共方法自动校验
        /// </summary>
        /// <param name="tbxm">项目或单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_MultiJj(XmData tbxm)
        {
            // Passes this same method to Check_Auto as a CommonFun.Method_Check delegate and
            // returns whatever Check_Auto returns; the decision is made entirely there.
            return commonFun.Check_Auto(tbxm, new CommonFun.Method_Check(Check_Dwgc_MultiJj));
        }
        #endregion
    }
}
