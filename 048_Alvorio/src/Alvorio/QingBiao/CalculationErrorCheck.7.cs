/*
 * Checks a unit project's amounts and records mismatches as error entries, and prepares its rows
 * before the checks run. Check_Dwgc_Anji and CheckRowAmounts compute an expected value and call
 * SetErrInfo when the value differs. SetErrInfo, SetRightInfo and SetErrInfo_Hz each increment
 * errorCount and append an ErrorRecord to ListErrorRecord, building it from the shared fields
 * currentDwgc and EjIAonf829, so a caller must set those fields first. The Initial_ overloads
 * taking XmData forward to commonFun.Check_Auto. The overloads taking Dwgc link rows to their
 * summary rows through ClRef, copy keys from parent rows to child rows, evaluate formulas, or set
 * flag values in DicData, all driven by entries in currentConfig.DicEleName.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.QingBiao
{
	/// <summary>
	/// 计算错误检查类
	/// </summary>
	public partial class CalculationErrorCheck
	{
        /// <summary>
        /// 将措施项目中本身是以百分比形式而非金额计取的项目进行转化，转化为金额计取的形式
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_Anji(Dwgc dwgc)
        {
            // commonFun.isCheckRuntime decides whether this rule applies to the unit project under
            // the current config; when it does not, the rule counts as passed and nothing is
            // recorded.
            if (!commonFun.isCheckRuntime(dwgc, currentConfig))
            {
                return true;
            }
            // jjf_Jg holds the rate, and an empty entry is read as 0. Convert.ToDecimal parses the
            // text using the current culture.
            decimal charge = Convert.ToDecimal(currentConfig.DicEleName["jjf_Jg"] == "" ? "0" : currentConfig.DicEleName["jjf_Jg"]);
            string DataCode = currentConfig.DicEleName["bh_Flbh"];
            // Temp_ListDataCode and Temp_ExceptListDataCode are ';'-separated code lists. The sums
            // for the first list form the base, and the sums for the second form the stated amount
            // that the computed fee is compared against.
            string xmCodes = currentConfig.DicEleName["Temp_ListDataCode"];
            string DataCodeSum = currentConfig.DicEleName["Temp_ExceptListDataCode"];
            string[] codeList = xmCodes.Split(';');
            string[] codeList2 = DataCodeSum.Split(';');
            // listFBFX is passed to GetDwgcSum only while summing the first list; its first
            // element later becomes EjIAonf829.
            List<QingBiaoData> listFBFX= new List<QingBiaoData>();
            bool test = true;
            // The rule runs only when the project's Lb, as text, equals the bh_Flbh entry; for any
            // other project the method returns true.
            if (dwgc.Lb.ToString() == DataCode)
            {

                decimal dsum = 0m;
                decimal dsum1 = 0m;
                decimal dsum2 = 0m;
                foreach (string code in codeList)
                {
                    dsum += dataCommon.GetDwgcSum(dwgc, code, listFBFX, null);

                }
                foreach (string code in codeList2)
                {
                    dsum1 += dataCommon.GetDwgcSum(dwgc, code);

                }

            
                // Both fields must be set before SetErrInfo runs, because the record is built from
                // them. EjIAonf829 is null when listFBFX is still empty.
                currentDwgc = dwgc;
                EjIAonf829 = listFBFX.FirstOrDefault();
                // Without an SFGG entry, the fee is base times rate; for example, 800,000 × 0.015
                // = 12,000.
                if (!currentConfig.DicEleName.ContainsKey("SFGG"))
                {
                    dsum *= charge;
                }
                else
                {
                    // With SFGG, the base only selects a bracket. Under 1,000,000 gives 500,000;
                    // 1,000,000 to 5,000,000 inclusive gives 1,000,000; above 5,000,000 gives
                    // 2,000,000; each is then multiplied by the rate. For example, a base of
                    // 3,200,000 at rate 0.02 gives 1,000,000 × 0.02 = 20,000.
                    if (dsum < 1000000)
                    {
                        dsum = 500000m * charge;
                    }
                    else if ((dsum >= 1000000) && (dsum <= 5000000))
                    {
                        dsum = 1000000m * charge;
                    }
                    else if (dsum > 5000000)
                    {
                        dsum = 2000000m * charge;
                    }
                }

                // Both amounts are rounded to 2 decimals with midpoints away from zero before
                // comparing. So 12,000.004 matches 12,000.00, but 12,000.005 becomes 12,000.01 and
                // fails.
                if (Math.Round(dsum, 2, MidpointRounding.AwayFromZero) != Math.Round(dsum1, 2, MidpointRounding.AwayFromZero))
                {
                    test = false;
                    // The record uses fbx_Dm as its category, with the computed fee as the first
                    // number and the stated sum as the second; dsum2 is still 0 at this point.
                    ListErrorInfo.Add(this.SetErrInfo(this.currentConfig.DicEleName["fbx_Dm"], dsum, dsum1-dsum2, 0));
                }

            }
            return test;
        }


        /// <summary>
        /// 校验单个清表数据
        /// </summary>
        /// <param name="o">数据库的数据</param>
        /// <returns>返回检验是否正确</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckRowAmounts(QingBiaoData o)
		{
			//验证单价合计的校验规则.
			bool test = true;
			// Hj must lie within 0.01 of Dj × Sl, and the test uses >=, so a gap of exactly 0.01
			// fails. For example, Dj 12.35 and Sl 4 give 49.40, so an Hj of 49.41 is flagged.
			decimal sumTemp = o.Dj * o.Sl;
			if (Math.Abs(o.Hj - sumTemp) >= 0.01m)
			{
				test = false;
				ListErrorInfo.Add(SetErrInfo("计算错误", o.Hj, sumTemp, 0));
			}
			// Dj must equal Rgf + Clf + Jxf + Glf + Lr exactly, with no tolerance. Both checks
			// always run, so one row can add two errors; this second error lists the component sum
			// first and Dj second.
			sumTemp = o.Rgf + o.Clf + o.Jxf + o.Glf + o.Lr;
			if (o.Dj != sumTemp)
			{
				test = false;
				ListErrorInfo.Add(SetErrInfo("计算错误", sumTemp, o.Dj, 0));
            }
            return test;

		}

        /// <summary>
		/// 当发现此次错误为认可的错误时需调用此记录在数据库中.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="num1"></param>
		/// <param name="num2"></param>
		/// <param name="isok"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string SetRightInfo(string str, decimal num1, decimal num2, int isok = 0)
        {
			// Unlike SetErrInfo, this builds the record with no SFGB substitution.
			errorCount++;
			// The record's difference is num1 − num2, and its context comes from currentDwgc and
			// EjIAonf829 as they stand at the time of the call.
			ErrorRecord er = new ErrorRecord(currentDwgc, EjIAonf829, currentConfig, str, num1.ToString(), num2.ToString(), num1 - num2);
			er.isOK = isok;
			// For error codes starting with CB20140, the remark Bz joins CheckType and DataMc.
			if (er.ErrorCode.StartsWithEx("CB20140"))
			{
				er.Bz = er.CheckType + "——" + er.DataMc;
			}
			// DataXh is looked up only when there is a current row and the record names a property
			// to read from it.
			if (EjIAonf829 != null && !string.IsNullOrEmpty(er.propStr))
			{
				er.DataXh = dataCommon.GetKeyString(EjIAonf829, er.propStr);
			}
			this.ListErrorRecord.Add(er);
            // The returned text has three lines: the category, num1 and num2, with the decimals
            // formatted in the current culture.
            return str + Environment.NewLine + num1 + Environment.NewLine + num2;
        }

		/// <summary>
		/// 设置错误记录
		/// </summary>
		/// <param name="str">规则的大类</param>
		/// <param name="num1"></param>
		/// <param name="num2"></param>
		/// <param name="isok"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string SetErrInfo(string str, decimal num1, decimal num2, int isok = 0)
        {
			// When an SFGB entry exists, either number that equals exactly -21474836.48 is
			// replaced by SFGB's parsed value before the record is built.
			if (currentConfig.DicEleName.ContainsKey("SFGB"))
			{
				decimal data = -1;
				// If SFGB does not parse, TryParse sets data to 0, so the replacement value is 0
				// rather than -1.
				decimal.TryParse(currentConfig.DicEleName["SFGB"], out data);
				if (num1 == -21474836.48m)
				{
					num1 = data;
				}
				if (num2 == -21474836.48m)
				{
					num2 = data;
				}
			}
			// From here on the steps match SetRightInfo.
			errorCount++;
            ErrorRecord er = new ErrorRecord(currentDwgc, EjIAonf829, currentConfig , str, num1.ToString(), num2.ToString(), num1 - num2);
            er.isOK = isok;
            if (er.ErrorCode.StartsWithEx("CB20140"))
            {
                er.Bz = er.CheckType + "——" + er.DataMc;
            }
            if (EjIAonf829 != null && !string.IsNullOrEmpty(er.propStr))
            {
                er.DataXh = dataCommon.GetKeyString(EjIAonf829, er.propStr);
            }
            this.ListErrorRecord.Add(er);
            return str + Environment.NewLine + num1 + Environment.NewLine + num2;
        }

        /// <summary>
		/// 设置错误记录--分部分项小计
		/// </summary>
		/// <param name="str">规则的大类</param>
		/// <param name="num1"></param>
		/// <param name="num2"></param>
		/// <param name="isok"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string SetErrInfo_Hz(string str, decimal num1, decimal num2, int isok = 0)
        {
            // Same steps as SetRightInfo: no SFGB substitution, difference num1 − num2.
            errorCount++;
            ErrorRecord er = new ErrorRecord(currentDwgc, EjIAonf829, currentConfig, str, num1.ToString(), num2.ToString(), num1 - num2);
            er.isOK = isok;
            if (er.ErrorCode.StartsWithEx("CB20140"))
            {
                er.Bz = er.CheckType + "——" + er.DataMc;
            }
            if (EjIAonf829 != null && !string.IsNullOrEmpty(er.propStr))
            {
                er.DataXh = dataCommon.GetKeyString(EjIAonf829, er.propStr);
            }
            this.ListErrorRecord.Add(er);
            return str + Environment.NewLine + num1 + Environment.NewLine + num2;
        }

        /// <summary>
		/// 设置错误记录
		/// </summary>
		/// <param name="str">规则的大类</param>
		/// <param name="num1">标题</param>
		/// <param name="num2">本表单价</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string AddErrorRecord(string str, string num1, string num2)
        {
            // Both values are taken as text and the difference is recorded as zero. This builder
            // skips the CB20140 remark and the DataXh lookup that the other builders apply.
            errorCount++;
            this.ListErrorRecord.Add(new ErrorRecord(currentDwgc, EjIAonf829, currentConfig, str, num1, num2, decimal.Zero));
            return str + Environment.NewLine + num1 + Environment.NewLine + num2;
        }




        #region ini初始化

        #region 检查单项工程
        /// <summary>
        /// 预计人材机核对
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_PbRcj(XmData tbxm)
        {
            // Each project-level overload passes the project and the method group of the same name
            // to commonFun.Check_Auto and returns its result. Which overload that group binds to
            // depends on the delegate type Check_Auto accepts.
            return commonFun.Check_Auto(tbxm, Initial_PbRcj);
        }

        /// <summary>
        /// 定额人材机核对
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_DeRcj(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_DeRcj);
        }
        /// <summary>
        /// 清单人材机核对
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_QdRcj(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_QdRcj);
        }
        /// <summary>
        /// 记计汇总查询
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_Jjcx(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_Jjcx);
        }
        /// <summary>
        /// 定额记计查询
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_DeJjcx(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_DeJjcx);
        }
        /// <summary>
        /// 计算公式记计查询
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_Solsatia(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_Solsatia);
        }
        /// <summary>
        /// 初始化单项工程措施性计取
        /// </summary>
        /// <param name="tbxm">项目实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_CS1(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_CS1);
        }

        /// <summary>
        /// 求总数方法
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_SumNum(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_SumNum);
        }
        /// <summary>
        /// 添加Bool方法
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_AddBool(XmData tbxm)
        {
            return commonFun.Check_Auto(tbxm, Initial_AddBool);
        }
        #endregion
        #region 检查级次

        /// <summary>
        /// 预计人材机核对
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_PbRcj(Dwgc dwgc)
        {
            // Groups the children of every summary row by RcjId, so several rows with the same id
            // share one list.
            Dictionary<string, List<QingBiaoData>> dicPbRcj = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData dwc in dwgc.ListRcjhzMx)
            {
                foreach (var dwrcj in dwc.Children)
                {
                    if (!dicPbRcj.ContainsKey(dwrcj.RcjId))
                    {
                        dicPbRcj.Add(dwrcj.RcjId, new List<QingBiaoData>());
                    }
                    dicPbRcj[dwrcj.RcjId].Add(dwrcj);
                }
            }
            // Each summary row whose RcjId has a group becomes the ClRef of every row in that
            // group, and the group is then removed. As a result, a later summary row with the same
            // id links nothing, and only unmatched ids remain.
            foreach (QingBiaoData dwc in dwgc.ListRcjhzMx)
            {
                if (dicPbRcj.ContainsKey(dwc.RcjId))
                {
                    foreach (var dw in dicPbRcj[dwc.RcjId])
                    {
                        dw.ClRef = dwc;
                    }
                    dicPbRcj.Remove(dwc.RcjId);
                }
            }
            bool flag = true;
            // Every id left over is logged, and any one of them makes the result false. For
            // example, if the children carry ids A and B but only A has a summary row, B is logged
            // and the method returns false.
            foreach (KeyValuePair<string, List<QingBiaoData>> kv in dicPbRcj)
            {
                string tipinfo = "预估人材机汇总：Bh=“" + kv.Key;
                commonFun.Log.WriteLog(tipinfo);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 清单人材机核对
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_QdRcj(Dwgc dwgc)
        {
            var ret = dataCommon.GetDataList(dwgc, EnumDataType.Rcj, null, null);
            Dictionary<string, List<QingBiaoData>> dicQDRcj = new Dictionary<string, List<QingBiaoData>>();
            // Union removes duplicates between the two lists under the rows' default equality.
            // Only rows whose Bz equals BLL.Bz_Clf contribute their ListRcj.
            foreach (QingBiaoData rcj in dwgc.ListFbfx.Union(dwgc.ListCsxm).Where(o => o.Bz == BLL.Bz_Clf))
            {
                foreach (var qingdan in rcj.ListRcj)
                {
                    if (!dicQDRcj.ContainsKey(qingdan.RcjId))
                    {
                        dicQDRcj.Add(qingdan.RcjId, new List<QingBiaoData>());
                    }
                    dicQDRcj[qingdan.RcjId].Add(qingdan);
                }
            }

            // Same link-and-remove pass as in Initial_PbRcj; leftover ids are logged and make the
            // result false.
            foreach (QingBiaoData dwc in dwgc.ListRcjhzMx)
            {
                if (dicQDRcj.ContainsKey(dwc.RcjId))
                {
                    foreach (var dw in dicQDRcj[dwc.RcjId])
                    {
                        dw.ClRef = dwc;
                    }
                    dicQDRcj.Remove(dwc.RcjId);
                }
            }

            bool flag = true;
            foreach (KeyValuePair<string, List<QingBiaoData>> kv in dicQDRcj)
            {
                string tipinfo = "疑似清单人材机与人材机汇总有不一致的地方，Bh=“" + kv.Key + "";
                commonFun.Log.WriteLog(tipinfo);
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 定额人材机核对
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_DeRcj(Dwgc dwgc)
        {
            Dictionary<string, List<QingBiaoData>> dicDERcj = new Dictionary<string, List<QingBiaoData>>();
            // Takes the BLL.Bz_Dwc rows and collects both their own ListRcj and each direct
            // child's ListRcj, one level deep.
            foreach (QingBiaoData rcj in dwgc.ListFbfx.Union(dwgc.ListCsxm).Where(o => o.Bz == BLL.Bz_Dwc))
            {
                foreach (var dwrcj in rcj.ListRcj)
                {
                    
                    if (!dicDERcj.ContainsKey(dwrcj.RcjId))
                    {
                        dicDERcj.Add(dwrcj.RcjId, new List<QingBiaoData>());
                    }
                    dicDERcj[dwrcj.RcjId].Add(dwrcj);
                }
                foreach (QingBiaoData bfbz in rcj.Children)
                {
                    foreach (var bfrcj in bfbz.ListRcj)
                    {
                        if (!dicDERcj.ContainsKey(bfrcj.RcjId))
                        {
                            dicDERcj.Add(bfrcj.RcjId, new List<QingBiaoData>());
                        }
                        dicDERcj[bfrcj.RcjId].Add(bfrcj);
                    }
                }

            }
            foreach (QingBiaoData dwc in dwgc.ListRcjhzMx)
            {
                if (dicDERcj.ContainsKey(dwc.RcjId))
                {
                    foreach (var dw in dicDERcj[dwc.RcjId])
                    {
                        dw.ClRef = dwc;
                    }
                    dicDERcj.Remove(dwc.RcjId);
                }
            }
            bool flag = true;
            foreach (KeyValuePair<string, List<QingBiaoData>> kv in dicDERcj)
            {
                string tipinfo = "疑似定额人材机与人材机汇总有不一致的地方，Bh=“" + kv.Key + "";
                commonFun.Log.WriteLog(tipinfo);
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 记计汇总查询
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_Jjcx(Dwgc dwgc)
        {
            string key = "Bh";
            // Each child that lacks Bh inherits its parent's value, and existing values are kept.
            // Parents with children need a Bh entry. The method always returns true.
            foreach (QingBiaoData q in dwgc.ListJjcx)
            {
                foreach (var kv in q.Children)
                {
                    if (!kv.DicData.ContainsKey(key))
                    {
                        kv.DicData.Add(key, q.DicData[key]);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 定额记计查询
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_DeJjcx(Dwgc dwgc)
        {
            string key = "Bh";
            // WdRcj_FlowKey is split on commas into the names of fields to copy onto BFBZ rows.
            // The BFBZ rows are fetched once, with empty filters, before the loop.
            string[] keyVal = currentConfig.DicEleName["WdRcj_FlowKey"].Split(',');
            List<QingBiaoData> listRcj = dataCommon.GetDataList_Lambda(dwgc, EnumDataType.BFBZ, "", "");
            foreach (QingBiaoData q in dwgc.ListJjcx)
            {
                foreach (var kv in q.Children)
                {
                    // Each child must have a Gcl_Solsatia key, or the indexer throws.
                    if (!string.IsNullOrEmpty(kv.DicData["Gcl_Solsatia"]))
                    {   
                        string gcl = kv.DicData["Gcl_Solsatia"];
                        decimal val;
                        bool res = false;
                        // A plain decimal.TryParse rejects exponent notation, so a value
                        // containing "E-" or "e-" is parsed with NumberStyles.Float. For example,
                        // "1.39920013e-02" parses only through this branch.
                        if (gcl.Contains("E-") || gcl.Contains("e-"))
                        {
                            res = decimal.TryParse(gcl, System.Globalization.NumberStyles.Float, null, out val);
                        }
                        else
                        {
                             res = decimal.TryParse(gcl, out val);
                        }
                        // A value that parses as a number gets "+0" appended. So does one that
                        // fails but contains none of '=', 'v', 'u', 'S', 'U'; one that fails and
                        // contains any of them is left untouched. For example, "2.5" becomes
                        // "2.5+0" and "A*2" becomes "A*2+0".
                        if (!res)
                        {
                            if (kv.DicData["Gcl_Solsatia"].Any(o => o == '=' || o == 'v' || o == 'u' || o == 'S' || o == 'U'))
                            {
                                continue;  
                            }
                             
                        }
                        kv.DicData["Gcl_Solsatia"] = kv.DicData["Gcl_Solsatia"]+"+0"; //当设置定额工程量时，把存储在数据库得值转换成字符串的时候类似1.39920013e-02 而导入错误
                    }

                }
                // Each BFBZ row whose Bh equals this row's Bh receives every listed field it
                // lacks, copied from this row; existing values are kept.
                foreach (QingBiaoData r in listRcj)
                {
                    if (q.DicData[key] == r.DicData[key])
                    {
                        foreach (string str in keyVal)
                        {
                            if (!r.DicData.ContainsKey(str))
                            {
                                r.DicData.Add(str, q.DicData[str]);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 计算公式记计查询
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_Solsatia(Dwgc dwgc)
        {

            // The first two entries are each read as "type,filter,key:key", where the type is an
            // EnumDataType name. Enum.Parse rejects unknown names, and an entry with fewer than
            // three comma fields fails at the indexing.
            string exp1 = currentConfig.DicEleName["Temp_ListDataCode"];
            string exp2 = currentConfig.DicEleName["Temp_ExceptListDataCode"];
            // Here the whole WdRcj_FlowKey value is used as a single field name, whereas
            // Initial_DeJjcx splits the same entry on commas.
            string exp3 = currentConfig.DicEleName["WdRcj_FlowKey"];

            string[] arrStr1 = exp1.Split(',');
            EnumDataType eType = (EnumDataType)Enum.Parse(typeof(EnumDataType), arrStr1[0]);
            List<string> listKey1 = arrStr1[2].Split(':').ToList();

            string[] arrStr2 = exp2.Split(',');
            EnumDataType eType1 = (EnumDataType)Enum.Parse(typeof(EnumDataType), arrStr2[0]);
            List<string> listKey2 = arrStr2[2].Split(':').ToList();

            List<QingBiaoData> listData1 = dataCommon.GetDataList(dwgc, eType, arrStr1[1], listKey1);
            List<QingBiaoData> listData2 = dataCommon.GetDataList(dwgc, eType1, arrStr2[1], listKey2);

            CalcEngine qie = new CalcEngine();
            // Builds the variable table for the evaluator, mapping Bh to Hj from listData1, then
            // from listData2, then the dwgc.Qfblb entries. The first value added for a key wins,
            // so a Qfblb key already used as a Bh is ignored.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (var data in listData1)
            {
                if (!dic.ContainsKey(data.Bh))
                {
                    dic.Add(data.Bh, data.Hj);
                }
            }
            foreach (var data in listData2)
            {
                if (!dic.ContainsKey(data.Bh))
                {
                    dic.Add(data.Bh, data.Hj);
                }
            }
            foreach (string key in dwgc.Qfblb.Keys)
            {
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, dwgc.Qfblb[key]);
                }
            }
            qie.ReSetDicValue(dic);
            foreach (QingBiaoData data in listData1)
            {
                // Evaluates each listData1 row's formula, taken from the field named by exp3,
                // against that table. The result is stored as text in current-culture format.
                decimal ret = qie.Evaluate(data.DicData[exp3]);
                // Add throws if a row already has Gcl_Solsatia, so this step assumes it runs once per
                // row.
                data.DicData.Add("Gcl_Solsatia", ret.ToString());

            }
            return true;
        }
        /// <summary>
        /// 初始化单项工程措施性计取
        /// </summary>
        /// <param name="dwgc">单项工程实体</param>
        /// <returns>定义为虚方法 可以重写，返回检查结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_CS1(Dwgc dwgc)
        {
            // If any BLL.Bz_Dwc measure row has Gclj equal to BLL.Dj_1, only those rows get Prefix
            // BLL.Ret_1. Otherwise the BLL.Dj_2 rows get BLL.Ret_2, so one call never sets both.
            if (dwgc.ListCsxm.Where(o => o.Bz == BLL.Bz_Dwc).Any(o => o.DicData["Gclj"] == BLL.Dj_1))
            {
                foreach (QingBiaoData q in dwgc.ListCsxm.Where(o => o.Bz == BLL.Bz_Dwc && o.DicData["Gclj"] == BLL.Dj_1))
                {
                    q.DicData.Add("Prefix", BLL.Ret_1);
                }
            }
            else
            {
                foreach (QingBiaoData q in dwgc.ListCsxm.Where(o => o.Bz == BLL.Bz_Dwc && o.DicData["Gclj"] == BLL.Dj_2))
                {
                    q.DicData.Add("Prefix", BLL.Ret_2);
                }
            }
            return true;
        }
        /// <summary>
        /// 添加Bool方法
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool Initial_AddBool(Dwgc dwgc)
        {
            // Temp_Add_Bool needs at least three comma fields and Temp_Add_data at least four. The
            // first three fields of each are passed to GetDataList, and the fourth field of
            // Temp_Add_data names the field to set.
            string[] key1 = currentConfig.DicEleName["Temp_Add_Bool"].Split(',');
            string[] key2 = currentConfig.DicEleName["Temp_Add_data"].Split(',');
            // The result is BLL.Ret_1 when the first query returns any row, and BLL.Ret_2 when it
            // returns none.
            string result = dataCommon.GetDataList(dwgc, key1[0], key1[1], key1[2]).Count > 0 ? BLL.Ret_1 : BLL.Ret_2;

            List<QingBiaoData> list = dataCommon.GetDataList(dwgc, key2[0], key2[1], key2[2]);
            foreach (QingBiaoData lis in list)
            {
                // Assigned through the indexer, so any earlier value is overwritten. Every row
                // from the second query gets the same result.
                lis.DicData[key2[3]] = result;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
