/*
 * Runs configuration-driven amount checks and fills over one unit of work (`Dwgc`), part of the
 * `CalculationErrorCheck` partial class. Each method reads its rule from
 * `currentConfig.DicEleName` as comma-separated strings of the form type,name,filter,field. The
 * first part is parsed as an `EnumDataType`, the middle two select rows through `dataCommon`, and
 * the last names the value read with `GetPropValue`. A method acts only when the unit's `Lb`
 * matches the configured `obj_field`. On a mismatch it returns true. Mismatches are recorded in
 * `ListErrorInfo` through `SetErrInfo`, after `EjIAonf829` is set to the row being checked.
 */
using Alvorio.ImportMem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.QingBiao
{
   public partial class CalculationErrorCheck
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CalculationErrorCheck() {
            // Only the result lists and the helper objects are created here. `currentConfig` is
            // not set, so it must be assigned before any check method runs, or the first
            // `DicEleName` lookup fails.
            ListErrorInfo = new List<string>();
            ListErrorRecord = new List<DataBaseInterFace.Model.ErrorRecord>();
            this.commonFun = new CommonFun();
            this.dataCommon = new DataBaseInterFace.DataCommon();
        }

        /// <summary>
        /// 附表5、6、7的金额计算
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool Check_Dwgc_FySjSolsatia(DataBaseInterFace.Model.Dwgc dwgc)
        {
            string keyname = this.currentConfig.DicEleName[Config.Jscwjc.obj_field];
            string qCond = this.currentConfig.DicEleName[Config.Jscwjc.QcData];
            string hjCond = this.currentConfig.DicEleName[Config.Jscwjc.HjData];
            string sshjName = this.currentConfig.DicEleName[Config.Jscwjc.SummaryToName];
            if ( this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.isConstruction)) {
                bool isConstruction = bool.Parse(this.currentConfig.DicEleName[Config.Jscwjc.isConstruction]);
            }
            // `Split` keeps every part; a rule string with fewer than three commas makes the index
            // 2 or 3 accesses below throw `IndexOutOfRangeException`, and an unknown type name
            // makes `Enum.Parse` throw.
            string[] qcMsgs = qCond.Split(new char[] { ',' });
            DataBaseInterFace.Model.EnumDataType qcType = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), qcMsgs[0]);
            // The third part of each rule is a colon-separated parameter list, unlike the other
            // methods, which pass it as one string.
            List<string> qcparms = qcMsgs[2].Split(new char[] { ':' }).ToList<string>();

            string[] hjMsgs = hjCond.Split(new char[] { ',' });
            DataBaseInterFace.Model.EnumDataType hjType = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), hjMsgs[0]);
            List<string> hjparms = hjMsgs[2].Split(new char[] { ':' }).ToList<string>();

            bool isCheckSucess = true;
            if (dwgc.Lb.ToString() == keyname)
            {
                this.currentDwgc = dwgc;
                List<DataBaseInterFace.Model.QingBiaoData> qcList = dataCommon.GetDataList(dwgc, qcType, qcMsgs[1], qcparms);
                List<DataBaseInterFace.Model.QingBiaoData> hjList = dataCommon.GetDataList(dwgc, hjType, hjMsgs[1], hjparms);
                CalcEngine calcEngine = new CalcEngine();
                // Builds the variable table the formulas are evaluated against. The order is rows
                // of the first set, then the second set, then the unit's `Qfblb` entries. When a
                // code (`Bh`) repeats, the first value added is kept and later ones are ignored.
                Dictionary<string, object> dicMsg = new Dictionary<string, object>();
                foreach (DataBaseInterFace.Model.QingBiaoData item in qcList)
                {
                    if (!dicMsg.ContainsKey(item.Bh))
                    {
                        dicMsg.Add(item.Bh, item.Hj);
                    }
                }
                foreach (DataBaseInterFace.Model.QingBiaoData item in hjList)
                {
                    if (!dicMsg.ContainsKey(item.Bh))
                    {
                        dicMsg.Add(item.Bh, item.Hj);
                    }
                }

                foreach (string key in dwgc.Qfblb.Keys)
                {
                    if (!dicMsg.ContainsKey(key))
                    {
                        dicMsg.Add(key, dwgc.Qfblb[key]);
                    }
                }

                // The engine gets the whole table before any formula is evaluated, so a formula
                // may refer to any code from either row set or from `Qfblb`.
                calcEngine.ReSetDicValue(dicMsg);
                foreach (DataBaseInterFace.Model.QingBiaoData item in qcList)
                {
                    decimal hj = dataCommon.GetPropValue(item, qcMsgs[3]);
                    // Each row carries its own formula text under the `SummaryToName` key. For
                    // example, with A=100 and B=50 in the table, a formula "A+B" gives 150, which
                    // is compared with the row's stored value read from the field named by the
                    // fourth rule part.
                    decimal calhj = calcEngine.Evaluate(item.DicData[sshjName]);
                    // `isError` decides whether the stored value and the recomputed value
                    // disagree. The row is remembered and the check fails, but the loop continues,
                    // so every bad row adds its own message.
                    if (this.commonFun.isError(hj, calhj))
                    {
                        this.EjIAonf829 = item;
                        isCheckSucess = false;
                        ListErrorInfo.Add(SetErrInfo(this.currentConfig.DicEleName[Config.Jscwjc.idname], hj, calhj, 0));
                    }
                }
            }
            return isCheckSucess;
        }

        /// <summary>
        /// 单位工程的总金额计算
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool Check_Formual_De(DataBaseInterFace.Model.Dwgc dwgc)
        {
            string keyname = this.currentConfig.DicEleName[Config.Jscwjc.obj_field];
            string tbdwCond = this.currentConfig.DicEleName[Config.Jscwjc.QcData];
            string bgdwCond = this.currentConfig.DicEleName[Config.Jscwjc.HjData];
            string[] qcMsgs = tbdwCond.Split(new char[] { ',' });
            string[] hjMsgs = bgdwCond.Split(new char[] { ',' });
            // A missing `isConstruction` key leaves the flag false. A present key that is not
            // "true" or "false" makes `bool.Parse` throw.
            bool isConstruction = false;
            if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.isConstruction))
            {
                isConstruction = bool.Parse(this.currentConfig.DicEleName[Config.Jscwjc.isConstruction]);
            }
            bool isRound = false;
            int decimals = 2;
            // Rounding is switched on by the mere presence of `NumDecimals`. A non-numeric value
            // makes `TryParse` set `decimals` to 0, so amounts are then rounded to whole numbers.
            if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.NumDecimals))
            {
                int.TryParse(this.currentConfig.DicEleName[Config.Jscwjc.NumDecimals], out decimals);
                isRound = true;
            }

            DataBaseInterFace.Model.EnumDataType qcType = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), qcMsgs[0]);
            DataBaseInterFace.Model.EnumDataType hjType = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), hjMsgs[0]);

            bool isCheckSucess = true;
            if (dwgc.Lb.ToString() == keyname)
            {
                this.currentDwgc = dwgc;
                List<DataBaseInterFace.Model.QingBiaoData> qingbList = dataCommon.GetDataList_Lambda(dwgc, qcType, qcMsgs[1], qcMsgs[2]);
                foreach (DataBaseInterFace.Model.QingBiaoData item in qingbList)
                {
                    this.EjIAonf829 = item;
                    decimal hj = 0;
                    decimal qczje = dataCommon.GetPropValue(item, qcMsgs[3]);
                    // A filter starting with "@" is indirect. For "@X", the filter becomes the
                    // value this row holds under key "X", so each row selects its own matching
                    // unit rows.
                    string dwgcbh = hjMsgs[2];
                    if (dwgcbh.StartsWithEx("@"))
                    {
                        dwgcbh = hjMsgs[2].Substring(1);
                        dwgcbh = item.DicData[dwgcbh];
                    }
                    List<DataBaseInterFace.Model.QingBiaoData> dwgclist = dataCommon.GetDataList_Lambda(dwgc, hjType, hjMsgs[1], dwgcbh);
                    string hjbh = "";
                    // Only the last matching row's field survives the loop. If no row matches,
                    // `hjbh` stays empty and that empty name is what is read from the row.
                    foreach (DataBaseInterFace.Model.QingBiaoData ditem in dwgclist)
                    {
                        hjbh = ditem.DicData[hjMsgs[3]];
                    }
                    // The name found above is read from the row being checked, not from the
                    // matched row. Then the configured `Operate_` steps adjust the amount before
                    // comparison.
                    hj = dataCommon.GetPropValue(item, hjbh);
                    hj = this.ExtenOperate(dwgc, item, hj);
                    if (isConstruction)
                    {
                        // With `isConstruction` the amount is divided by 100 before rounding. For
                        // example, 1234.5 becomes 12.345.
                        hj = hj / 100;
                    }
                    if (isRound)
                    {
                        // Continuing the example with 2 decimals, `AwayFromZero` turns 12.345 into
                        // 12.35 rather than banker's 12.34.
                        hj = Math.Round(hj, decimals, MidpointRounding.AwayFromZero);
                    }

                    if (this.commonFun.isError(qczje, hj))
                    {
                        this.EjIAonf829 = item;
                        isCheckSucess = false;
                        ListErrorInfo.Add(SetErrInfo(this.currentConfig.DicEleName[Config.Jscwjc.idname], qczje, hj, 0));
                    }
                }
            }
            return isCheckSucess;
        }

        /// <summary>
        /// 三级表根据子表计算
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool InsertDataChild(DataBaseInterFace.Model.XmData tbxm)
        {
            // Delegates all work to `commonFun.Check_Auto`, passing the `InsertDataChild` method
            // group as the callback applied to the project's content.
            return this.commonFun.Check_Auto(tbxm, InsertDataChild);
        }
        /// <summary>
        /// 子表赋值总表
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool InsertDataChild(DataBaseInterFace.Model.Dwgc dwgc)
        {
            string keyname = this.currentConfig.DicEleName[Config.Jscwjc.obj_field];
            string tableCond = this.currentConfig.DicEleName[Config.Jscwjc.QcData];
            string bgdwCond = this.currentConfig.DicEleName[Config.Jscwjc.HjData];
            string[] ZbMsgs = tableCond.Split(new char[] { ',' });
            string[] ZbchildMsgs = bgdwCond.Split(new char[] { ',' });
            DataBaseInterFace.Model.EnumDataType parenttype = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), ZbMsgs[0]);
            if (dwgc.Lb.ToString() == keyname)
            {
                this.currentDwgc = dwgc;
                // Fills a field on parent rows instead of checking it, so this method returns true
                // whatever the data holds.
                List<DataBaseInterFace.Model.QingBiaoData> qingbList = dataCommon.GetDataList_Lambda(dwgc, parenttype, ZbMsgs[1], ZbMsgs[2]);
                foreach (DataBaseInterFace.Model.QingBiaoData item in qingbList)
                {
                    this.EjIAonf829 = item;
                    decimal childrenProp = 0;
                    // The child rule's first part is passed as a string here, without the
                    // `EnumDataType` parsing used for the parent rule.
                    List<DataBaseInterFace.Model.QingBiaoData> childList = dataCommon.GetChildList_Lambda(item, ZbchildMsgs[0], ZbchildMsgs[1], ZbchildMsgs[2]);
                    foreach (DataBaseInterFace.Model.QingBiaoData childitem in childList)
                    {
                        decimal childProp = dataCommon.GetPropValue(childitem, ZbchildMsgs[3]);
                        childrenProp += childProp;
                    }
                    // The key is created if missing so the assignment below also works for rows
                    // that never had the field.
                    if (!item.DicData.ContainsKey(ZbMsgs[3]))
                    {
                        item.DicData.Add(ZbMsgs[3], "");
                    }
                    // Overwrites any existing value with the children's total in decimal text
                    // form. For example, children 10.5 and 4.5 give "15.0", because decimal
                    // addition keeps the scale. Later reads of this field on the same row see the
                    // sum. A row without children gets "0".
                    item.DicData[ZbMsgs[3]] = childrenProp.ToString();
                }
            }
            return true;
        }
        /// <summary>
        /// 扩展运算 (价格换算)
        /// </summary>
        /// <param name="basedata"></param>
        /// <param name="calhj"></param>
        /// <returns></returns>
        protected virtual decimal ExtenOperate(DataBaseInterFace.Model.Dwgc dwgc, DataBaseInterFace.Model.QingBiaoData basedata, decimal calhj)
        {
            // Every config key starting with `Operate` is one step. The text before the first
            // underscore chooses the operation, and its value is a four-part rule. Steps run in
            // the order the keys are enumerated, which matters because they mix multiplying and
            // adding.
            List<string> keys = this.currentConfig.DicEleName.Keys.Where(s => s.StartsWithEx(Config.Jscwjc.Operate)).ToList();
            foreach (string realkey in keys)
            {
                string oParm = this.currentConfig.DicEleName[realkey];
                string[] realKeyMsgs = realkey.Split(new char[] { '_' });
                string realKeyName = realKeyMsgs[0];
                string[] parms = oParm.Split(new char[] { ',' });
                if (realKeyName == Config.Jscwjc.xBasedata)
                {
                    // Multiplies by a number stored on the base row under the fourth rule part.
                    // For example, 100 with a stored "1.5" gives 150.
                    calhj = this.dataCommon.Str2Decimal(basedata.DicData[parms[3]]) * calhj;
                }
                else if (realKeyName == Config.Jscwjc.aChildSum)
                {
                    // Adds the total of one field over the base row's children. For example,
                    // children 10 and 20 add 30.
                    List<DataBaseInterFace.Model.QingBiaoData> childlist = this.dataCommon.GetChildList_Lambda(basedata, parms[0], parms[1], parms[2]);
                    decimal qrmc = 0;
                    foreach (DataBaseInterFace.Model.QingBiaoData p in childlist)
                    {
                        qrmc += this.dataCommon.GetPropValue(p, parms[3]);
                    }
                    calhj += qrmc;
                }
                else if (realKeyName == Config.Jscwjc.DwgcSum)
                {
                    // Multiplies by the product of a field over the selected unit rows. For
                    // example, values 2 and 3 multiply the amount by 6. With no rows, `z` stays 1
                    // and the amount is unchanged.
                    DataBaseInterFace.Model.EnumDataType type = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), parms[0]);
                    if (parms[2].StartsWithEx("@"))
                    {
                        // The "@" indirection replaces the element inside `parms`, the array just
                        // split from the config value, so the stored config string itself stays as
                        // it was.
                        parms[2] = parms[2].Substring(1);
                        parms[2] = basedata.DicData[parms[2]];
                    }
                    List<DataBaseInterFace.Model.QingBiaoData> datalist = this.dataCommon.GetDataList_Lambda(dwgc, type, parms[1], parms[2]);
                    decimal z = 1;
                    foreach (DataBaseInterFace.Model.QingBiaoData p in datalist)
                    {
                        z *= this.dataCommon.GetPropValue(p, parms[3]);
                    }
                    calhj *= z;
                }
            }
            return calhj;
        }

        /// <summary>
        /// 清圍范围比对
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        protected virtual bool CheckQuJianQuFei_SingleData_Lambda(DataBaseInterFace.Model.Dwgc dwgc)
        {
            // A unit that `isCheckRuntime` rejects for this config passes without any row being
            // read.
            if (!this.commonFun.isCheckRuntime(dwgc, this.currentConfig))
            {
                return true;
            }
            bool isJiacainr = false;
            string biao5bh_name = "";
            if (this.currentConfig.DicEleName.TryGetValue(Config.Runtime.biao5bh_name, out biao5bh_name))
            {
                // Rows are compared only when the configured `biao5bh_name` value starts with
                // `quJianPart`. Otherwise the rows are still selected, but nothing is recorded.
                isJiacainr = biao5bh_name.StartsWithEx(Config.Runtime.quJianPart);
            }


            string keyname = this.currentConfig.DicEleName[Config.Jscwjc.obj_field];
            string tbdwCond = this.currentConfig.DicEleName[Config.Jscwjc.QcData];


            string[] hjMsgs = tbdwCond.Split(new char[] { ',' });
            DataBaseInterFace.Model.EnumDataType hjType = (DataBaseInterFace.Model.EnumDataType)System.Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), hjMsgs[0]);

            if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.isConstruction))
            {
                bool.Parse(this.currentConfig.DicEleName[Config.Jscwjc.isConstruction]);
            }
            string sshjName = this.currentConfig.DicEleName[Config.Jscwjc.SummaryToName];

            bool isCheckSucess = true;
            if (dwgc.Lb.ToString() == keyname)
            {
                this.currentDwgc = dwgc;
                List<DataBaseInterFace.Model.QingBiaoData> datalist = dataCommon.GetDataList_Lambda(dwgc, hjType, hjMsgs[1], hjMsgs[2]);
                // `isCheckSucess` is never cleared in this method, so the outcome of each row
                // travels only through the `isPOk` flag passed to `SetErrInfo`.
                foreach (DataBaseInterFace.Model.QingBiaoData item in datalist)
                {
                    string cond = "";
                    this.EjIAonf829 = item;
                    if (isJiacainr)
                    {
                        // Rows without the `fld_jiacai` key or with an empty value are skipped.
                        // Each row with a value adds exactly one entry, whether it passes or not.
                        if (item.DicData.ContainsKey(Config.Runtime.fld_jiacai) && !String.IsNullOrEmpty(item.DicData[Config.Runtime.fld_jiacai]))
                        {
                            cond = item.DicData[Config.Runtime.fld_jiacai];
                            int isPOk = 1;
                            // Range rules take the form "low~high", and the row's rate `Fl` must
                            // fall within them, bounds included. For example, "5~10" accepts 5
                            // through 10.
                            if (cond.Contains("~"))
                            {
                                string[] bounds = cond.Split(new char[] { '~' });
                                if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.cuowuIDS))
                                {

                                    // In this mode an empty or zero bound means no limit on that
                                    // side. For example, "~10" accepts anything up to 10, and "5~"
                                    // accepts anything from 5 up.
                                    decimal lb = Convert.ToDecimal(bounds[0] == "" ? "0" : bounds[0]);
                                    decimal ub = Convert.ToDecimal(bounds[1] == "" ? "0" : bounds[1]);
                                    if (lb != 0 && item.Fl < lb)
                                    {
                                        isPOk = 0;
                                    }
                                    if (ub != 0 && item.Fl > ub)
                                    {
                                        isPOk = 0;
                                    }

                                }
                                else if ((item.Fl > Convert.ToDecimal(bounds[1] == "" ? "0" : bounds[1])) || item.Fl < Convert.ToDecimal(bounds[0] == "" ? "0" : bounds[0]))
                                {
                                    isPOk = 0;
                                }
                            }
                            else if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.lemma))
                            {
                                // The configured value is a floor and 100 a fixed ceiling. For
                                // example, with "30", 25 fails, 30 passes and 101 fails.
                                if (item.Fl < Convert.ToDecimal(cond == "" ? "0" : cond) || item.Fl > 100)
                                {
                                    isPOk = 0;
                                }
                            }
                            else if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.flowu))
                            {
                                // Only a floor is enforced; there is no upper limit.
                                if (item.Fl < Convert.ToDecimal(cond == "" ? "0" : cond))
                                {
                                    isPOk = 0;
                                }
                            }
                            else if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.lngFee))
                            {
                                // A rate under the configured floor fails without consulting the
                                // table below.
                                if (item.Fl < Convert.ToDecimal(cond == "" ? "0" : cond))
                                {
                                    isPOk = 0;
                                }
                                else
                                {
                                    Dictionary<string, double> yhsh = new Dictionary<string, double>() { { "450100", 8.18 }, { "440100", 3.69 }, { "440200", 6.2 }, { "440300", 6.71 }, { "440600", 7.16 }, { "440700", 6.54 }, { "440800", 1.81 }, { "440900", 5.16 }, { "441200", 3.76 }, { "441300", 4.17 }, { "441400", 6.51 }, { "441500", 4.03 }, { "441600", 3.87 }, { "441700", 7.32 }, { "441800", 10.92 }, { "441900", 5.77 }, { "442000", 5.29 } };
                                    // The unit's `Zjdbh` value selects a second minimum from a
                                    // fixed table. A value not in the table leaves only the floor
                                    // check above.
                                    if (yhsh.ContainsKey(dwgc.DicData[Config.Jscwjc.Zjdbh]))
                                    {
                                        if (item.Fl < Convert.ToDecimal(yhsh[dwgc.DicData[Config.Jscwjc.Zjdbh]]))
                                        {
                                            isPOk = 0;
                                        }
                                    }
                                }
                            }
                            else if (this.currentConfig.DicEleName.ContainsKey(Config.Jscwjc.jiancunStats))
                            {
                                Dictionary<string, double> statsList = new Dictionary<string, double> { { "房屋建筑与装饰工程", 60 }, { "通用安装工程", 60 }, { "市政工程", 60 }, { "园林绿化工程", 60 }, { "机械设备安装工程", 60 }, { "加工、修理修配工程", 6.78 }, { "金属结构制作", 5.09 } };
                                // Here the rate must equal the fixed value for the unit's `Zy`. A
                                // `Zy` not in the table passes whatever the rate.
                                if (statsList.ContainsKey(dwgc.Zy))
                                {
                                    if (item.Fl != Convert.ToDecimal(statsList[dwgc.Zy]))
                                    {
                                        isPOk = 0;
                                    }
                                }
                            }
                            else
                            {
                                // Any other config requires an exact match with the configured
                                // value. Decimal equality ignores trailing zeros, so "9" matches
                                // 9.00. A non-numeric value makes `Convert.ToDecimal` throw.
                                isPOk = (Convert.ToDecimal(cond) != item.Fl) ? 0 : 1;
                            }
                            // The error texts are built with zero amounts, and `isPOk` (1 pass, 0
                            // fail) carries the result.
                            ListErrorInfo.Add(SetErrInfo(this.currentConfig.DicEleName[Config.Jscwjc.idname], 0, 0, isPOk));
                        }

                    }
                }
            }
            return isCheckSucess;
        }

    }
}
