/*
 * Checks a tendered project's unit projects against a reference project and configured limits, and
 * logs a message in ListErrorInfo for each breach. The unit-price checks pair each unit with the
 * reference unit in GmDAychA6U.gGcList whose name equals the unit name with the gcLB text removed.
 * They then pair rows by Bh and test each row's Dj against bounds read from
 * currentConfig.DicEleName. The fee checks add up configured fields across units and compare a
 * bid-side total, plus an optional tolerance, against a required total. Each check sets
 * currentDwgc (and some set EjIAonf829) before calling SetErrInfo, and returns false if any
 * comparison fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataBaseInterFace;
using System.Data;
using DataBaseInterFace.Model;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// 判断招标概算是否超概算
    /// 超概算的类型：单位工程（分项工程）的上下限检查 
    /// 与安全文明措施参照表做总额比较
    /// </summary>
    public partial class CalculationErrorCheck
    {
        /// <summary>
        /// 单位工程上下限
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_ShangXiaXian(Dwgc dwgc)
        {
            #region 检验实现
            bool isSuccess = true;
            // All keys are read with the dictionary indexer, so a missing gcLB, gcCheckSxx or
            // shangxiaxian entry throws before any unit is checked.
            string LB = currentConfig.DicEleName["gcLB"];
            string checkInfo = currentConfig.DicEleName["gcCheckSxx"];
            // Only S[0] (lower bound) and S[1] (upper bound) are used here; the shangxiaxian entry
            // must hold at least two comma-separated names.
            string[] S = currentConfig.DicEleName["shangxiaxian"].Split(',');

            //判断单位工程 如果存在
            string[] strarry = checkInfo.Split(';');
            // Every occurrence of the gcLB text is removed from the name before matching, and the
            // first reference unit with that name is used. When nothing matches, the check is
            // skipped and true is returned.
            Dwgc o = GmDAychA6U.gGcList.FirstOrDefault(m => m.Mc == dwgc.Mc.Replace(LB, ""));
            if (o != null)
            {
                // currentDwgc points at the reference unit, not the tendered one, while error
                // messages are built.
                currentDwgc = o;

                for (int i = 0; i < strarry.Count(); i++)
                {

                    // Each gcCheckSxx entry is "type,key,field1:field2". An entry with fewer than
                    // three comma parts throws IndexOutOfRangeException, and a type name that is
                    // not an EnumDataType member makes Enum.Parse throw.
                    string[] condition = strarry[i].Split(',');
                    EnumDataType ty = (EnumDataType)Enum.Parse(typeof(EnumDataType), condition[0]);


                    List<string> fields = condition[2].Split(':').ToList();
                    // The same query runs on the reference unit (data1, which carries the bounds)
                    // and on the tendered unit (data2, which carries the prices being checked).
                    List<QingBiaoData> data1 = this.dataCommon.GetDataList(o, ty, condition[1], fields);
                    List<QingBiaoData> data2 = this.dataCommon.GetDataList(dwgc, ty, condition[1], fields);

                    foreach (QingBiaoData item1 in data1)
                    {
                        decimal sx = 0;
                        decimal xx = 0;
                        // Text that fails to parse leaves the bound at 0, so a blank bound counts
                        // the same as no bound.
                        decimal.TryParse(item1.DicData[S[0]], out sx);
                        decimal.TryParse(item1.DicData[S[1]], out xx);


                        // Rows are paired by Bh. A reference row with no tendered counterpart is
                        // ignored, and for a duplicated Bh only the first tendered row is checked.
                        QingBiaoData item2 = data2.FirstOrDefault(m => m.Bh == item1.Bh);
                        if (item2 != null)
                        {
                            // Both bounds zero means the row has no limit and is never reported.
                            if (xx == 0 && sx == 0)
                            {
                                //不考虑

                            }
                            else
                            {
                                // With no upper bound only the lower bound applies; for example
                                // sx=10 and Dj=8 is reported, while Dj=500 passes.
                                if (xx == 0)
                                {//只检查下限。
                                    if (item2.Dj < sx)
                                    {
                                        EjIAonf829 = item1;
                                        isSuccess = false;
                                        this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"] + "[" + item2.Bh + "]工料机单价" + item2.Dj + "小于配置中下限金额" + sx + "xx=" + xx, 0, 0, 0));
                                    }
                                }
                                else
                                {
                                    // Both bounds set: sx=10, xx=20 reports Dj=25 and Dj=5 and
                                    // accepts Dj=10 or 20, because the ends are inclusive.
                                    if (item2.Dj < sx || item2.Dj > xx)
                                    {
                                        EjIAonf829 = item1;
                                        isSuccess = false;
                                        this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"] + "[" + item2.Bh + "]工料机单价" + item2.Dj + "小于配置中下限金额" + sx + "xx=" + xx, 0, 0, 0));
                                    }
                                }
                            }

                        }


                    }

                }
            }



            // isSuccess stays true unless at least one row broke its range; every failing row adds
            // its own message.
            return isSuccess;
            #endregion
        }



        /// <summary>
        /// 单位工程上下限 （提取地带，威海问题）
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_ShangXiaXianNew(XmData tbxm)
        {
            // The XmData entry point hands commonFun.Check_Auto the project together with the
            // Check_Dwgc_ShangXiaXianNew method group, and returns its result.
            return commonFun.Check_Auto(tbxm, Check_Dwgc_ShangXiaXianNew);
        }

        /// <summary>
        /// 单位工程上下限 （提取地带，威海问题）
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_ShangXiaXianNew(Dwgc dwgc)
        {
            #region 检验实现
            bool isSuccess = true;
            string LB = currentConfig.DicEleName["gcLB"];
            string checkInfo = currentConfig.DicEleName["gcCheckSxx"];
            // This variant uses three names: S[0] and S[1] name project-level percentage fields,
            // and S[2] names the per-row base price.
            string[] S = currentConfig.DicEleName["shangxiaxian"].Split(',');

            //判断单位工程 如果存在
            string[] strarry = checkInfo.Split(';');


            //工程造价
            if (!string.IsNullOrEmpty(GmDAychA6U.Xmxx.DicData[S[0]]) && !string.IsNullOrEmpty(GmDAychA6U.Xmxx.DicData[S[1]]))
            {
                // Both percentages must be non-empty in GmDAychA6U.Xmxx or the whole check returns
                // true; text that is present but not numeric parses as 0.
                decimal xxhb = 0;
                decimal xxhb2 = 0;
                decimal.TryParse(GmDAychA6U.Xmxx.DicData[S[0]], out xxhb);//上下线 向上浮动比
                decimal.TryParse(GmDAychA6U.Xmxx.DicData[S[1]], out xxhb2);//上下限 下浮比


                Dwgc o = GmDAychA6U.gGcList.FirstOrDefault(m => m.Mc == dwgc.Mc.Replace(LB, ""));
                if (o != null)
                {
                    // Unlike the older check, currentDwgc here is the tendered unit, and
                    // EjIAonf829 below receives the tendered row.
                    currentDwgc = dwgc;

                    for (int i = 0; i < strarry.Count(); i++)
                    {

                        string[] condition = strarry[i].Split(',');
                        EnumDataType ty = (EnumDataType)Enum.Parse(typeof(EnumDataType), condition[0]);


                        List<string> fields = condition[2].Split(':').ToList();
                        List<QingBiaoData> data1 = this.dataCommon.GetDataList(o, ty, condition[1], fields);
                        List<QingBiaoData> data2 = this.dataCommon.GetDataList(dwgc, ty, condition[1], fields);

                        foreach (QingBiaoData item1 in data1)
                        {

                            var item2 = data2.FirstOrDefault(m => m.Bh == item1.Bh);
                            // Rows without a base price in S[2] are skipped, as are unmatched Bh
                            // values.
                            if (item2 != null && !string.IsNullOrEmpty(item1.DicData[S[2]]))
                            {
                                decimal aj = 0;
                                decimal.TryParse(item1.DicData[S[2]], out aj);

                                // Bounds are percentages of the base price: aj=200, xxhb=90,
                                // xxhb2=110 gives 180 to 220, so Dj=230 is reported. If xxhb
                                // exceeds xxhb2 the lower bound is above the upper one and no
                                // price can pass.
                                decimal aksx = aj * xxhb / 100;

                                decimal akxx = aj * xxhb2 / 100;

                                // A negative base price skips the row. A zero base price gives a
                                // 0–0 range, so any nonzero Dj is reported.
                                if (aj >= 0)
                                {
                                    if (item2.Dj < aksx || item2.Dj > akxx)
                                    {
                                        EjIAonf829 = item2;
                                        isSuccess = false;
                                        this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"] + "[" + item2.Bh + "]工料机单价" + item2.Dj + "不在配置中范围内" + aksx + "-" + akxx, 0, 0, 0));
                                    }

                                }
                            }


                        }

                    }
                }
            }



            return isSuccess;
            #endregion
        }




        /// <summary>
        /// 单位工程和单项工程对比
        /// </summary>
        /// <returns>返回检查结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_Sushef(XmData tbxm)
        {
            #region 检验实现

            DataCommon subfun = new DataCommon();

            bool isSuccess = true;
            // gcYTCBF lists the keys summed on the bid side. PanduanXiangmu either holds a fixed
            // comparison figure or lists "key[,subkey]" entries summed on the reference side.
            string CBF = currentConfig.DicEleName["gcCBF"];
            string YTCBF = currentConfig.DicEleName["gcYTCBF"];
            string YTXms = currentConfig.DicEleName["PanduanXiangmu"];

            string[] YTcondition = YTXms.Split(';');
            string[] ytstrarry = YTCBF.Split(';');

            decimal CBFval = 0;
            decimal YTCBFval = 0;


            //单位工程+项目
            List<Dwgc> gcs = tbxm.gGcList.Where(m => m.isSFGC == false).ToList();
            // Only units with isSFGC false are summed. currentDwgc is left pointing at the last of
            // them, which is the unit in place when a message is built.
            foreach (Dwgc item1 in gcs)
            {
                currentDwgc = item1;
                foreach (string que in ytstrarry)
                {
                    // CBFval adds GetDwgcSum over every gcYTCBF key for every such unit; duplicate
                    // keys are counted twice.
                    CBFval += dataCommon.GetDwgcSum(item1, que);
                }
            }


            // When PanduanXiangmu contains the marker text, the reference total is the number left
            // after the other marker is removed; if that does not parse, the total stays 0.
            if (YTXms.Contains(StringTable.StringLookup.GetString(6674)))
            {
                decimal.TryParse(YTXms.Replace(StringTable.StringLookup.GetString(5356), ""), out YTCBFval);
            }
            else
            {
                string code = currentConfig.DicEleName["gcLB"];
                string otherCode = currentConfig.DicEleName[StringTable.StringLookup.GetString(6690)];
                // Units whose JLei equals gcLB use the PanduanXiangmu entries, and units whose
                // JLei equals the second configured code use the second list; both add into the
                // same reference total.
                string[] otherstrarry = currentConfig.DicEleName[StringTable.StringLookup.GetString(6730)].Split(';');

                foreach (Dwgc gc in tbxm.gGcList.Where(m => m.JLei == code))
                {
                    foreach (string que in YTcondition)
                    {
                        string[] que1 = que.Split(',');
                        // An entry "A,B" calls GetKeyString with key A and subkey B. A single "A",
                        // or an entry with three or more parts, passes an empty subkey, and any
                        // parts after the second are dropped.
                        string data = subfun.GetKeyString(gc, que1[0], que1.Length == 2 ? que1[1] : "");
                        decimal t = 0;
                        decimal.TryParse(data, out t);
                        YTCBFval += t;
                    }
                }

                foreach (Dwgc gc in tbxm.gGcList.Where(m => m.JLei == otherCode))
                {
                    foreach (string que in otherstrarry)
                    {
                        string[] que1 = que.Split(',');
                        string data = subfun.GetKeyString(gc, que1[0], que1.Length == 2 ? que1[1] : "");
                        decimal t = 0;
                        decimal.TryParse(data, out t);
                        YTCBFval += t;
                    }
                }
            }


            // Rounding to two decimals, away from zero, happens before the comparison, so 10.005
            // becomes 10.01 on both sides.
            if (currentConfig.DicEleName["gcgf-jsff"] == "hh1")//金额四舍五入
            {
                CBFval = Math.Round(CBFval, 2, MidpointRounding.AwayFromZero);
                YTCBFval = Math.Round(YTCBFval, 2, MidpointRounding.AwayFromZero);
            }


            #region 套餐外的

            // baifenbi fails when the bid total reaches or exceeds the reference, and xiaoyu fails
            // when it is at or below it. Any other CompareType value compares nothing and the
            // check passes.
            string ct = currentConfig.DicEleName["CompareType"];
            if (ct == "baifenbi")//百分比
            {
                if (CBFval >= YTCBFval)//工程量清单计价表中的综合费比例折算后，取费费率明显高于所编制的招标控制价中的费率
                {
                    isSuccess = false;
                    this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"] + ",工程间接费[" + CBFval + "]超出取费表所规定费率的" + YTCBFval, YTCBFval, CBFval, 0));
                }
            }
            else if (ct == "xiaoyu")
            {
                if (CBFval <= YTCBFval)
                {
                    isSuccess = false;
                    this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"], YTCBFval, CBFval, 0));
                }
            }

            #endregion


            return isSuccess;
            #endregion
        }



        /// <summary>
        /// 检查安全文明措施
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_AqwmfLower(XmData tbxm)
        {
            #region 检验实现

            DataCommon subfun = new DataCommon();

            bool isSuccess = true;
            // gcgfAqwmfKey names the rate field read from each matched reference unit, and gcLB is
            // again stripped from names to find that unit.
            string key = currentConfig.DicEleName["gcgfAqwmfKey"];
            string Sglsf = currentConfig.DicEleName["gcgf-sgyysf"];
            string Lbxx = currentConfig.DicEleName["gcLB"];

            string AQWM = currentConfig.DicEleName["gcgfAqwm"];
            string AQWMX = currentConfig.DicEleName["gcgfAqwmX"];

            string[] strarry = AQWM.Split(';');
            string[] strarry2 = AQWMX.Split(';');

            decimal AqwmfSum = 0;
            decimal XmAqwmfSum = 0;

            //单位工程+项目
            List<Dwgc> gcsin = tbxm.gGcList.Where(m => m.isSFGC == false).ToList();
            // The bid-side safety fee adds GetDwgcSum for each gcgfAqwm key over all units whose
            // isSFGC is false.
            foreach (Dwgc item1 in gcsin)
            {
                currentDwgc = item1;
                foreach (string que in strarry)
                {
                    AqwmfSum += dataCommon.GetDwgcSum(item1, que);
                }
            }

            decimal zySum = 0;
            decimal zyRate = 0;
            // Only units whose JLei is "FXM" in any letter case add to the required fee.
            foreach (Dwgc gcitem in tbxm.gGcList.Where(m => m.JLei.ToUpper() == "FXM").ToList())
            {
                decimal itemSum = 0;
                foreach (string que in strarry2)
                {
                    // Each gcgfAqwmX entry follows the same "key[,subkey]" form. Values are summed
                    // into the unit's base, and unparseable values count as 0.
                    string[] que1 = que.Split(',');
                    string value = subfun.GetKeyString(gcitem, que1[0], que1.Length == 2 ? que1[1] : "");
                    decimal AQWMval = 0;
                    decimal.TryParse(value, out AQWMval);
                    itemSum += AQWMval;
                }

                decimal rate = 0;
                // A unit with no matching reference unit keeps rate 0 and adds nothing to the
                // required fee.
                Dwgc compareGc = GmDAychA6U.gGcList.FirstOrDefault(m => m.Mc == gcitem.Mc.Replace(Lbxx, ""));
                if (compareGc != null)
                {
                    rate = dataCommon.GetDwgcSum(compareGc, key);
                    // When the configured flag equals the compared text, the rate is treated as a
                    // percentage: 2 becomes 0.02.
                    if (currentConfig.DicEleName[StringTable.StringLookup.GetString(6852)] == StringTable.StringLookup.GetString(514))
                    {
                        rate /= 100;
                    }
                }

                // Units whose Zy does not equal the compared text add base × rate directly. The
                // others are pooled for the tiered sum, and zyRate is overwritten by each pooled
                // unit, so the last pooled unit's rate applies to the whole pool.
                if (gcitem.Zy != StringTable.StringLookup.GetString(1278))
                {
                    XmAqwmfSum += itemSum * rate;
                }
                else
                {
                    zySum += itemSum;
                    zyRate = rate;
                }
            }

            //分段累进计算
            if (zySum <= 5000000)
            {
                // The tiered sum uses full rate on the first 5,000,000, 0.9 on the next
                // 15,000,000, 0.8 on the next 30,000,000 and 0.7 above that. For example
                // zySum=25,000,000 and zyRate=0.02 gives 100,000 + 270,000 + 80,000 = 450,000; a
                // zero pool adds nothing.
                XmAqwmfSum += zySum * zyRate;
            }
            else if (zySum > 5000000 && zySum <= 20000000)
            {
                XmAqwmfSum += 5000000 * zyRate;
                XmAqwmfSum += (zySum - 5000000) * zyRate * 0.9m;
            }
            else if (zySum > 20000000 && zySum <= 50000000)
            {
                XmAqwmfSum += 5000000 * zyRate;
                XmAqwmfSum += 15000000 * zyRate * 0.9m;
                XmAqwmfSum += (zySum - 20000000) * zyRate * 0.8m;
            }
            else if (zySum > 50000000)
            {
                XmAqwmfSum += 5000000 * zyRate;
                XmAqwmfSum += 15000000 * zyRate * 0.9m;
                XmAqwmfSum += 30000000 * zyRate * 0.8m;
                XmAqwmfSum += (zySum - 50000000) * zyRate * 0.7m;
            }

            if (currentConfig.DicEleName["gcgf-jsff"] == "hh1")//金额四舍五入
            {
                AqwmfSum = Math.Round(AqwmfSum, 2, MidpointRounding.AwayFromZero);
                XmAqwmfSum = Math.Round(XmAqwmfSum, 2, MidpointRounding.AwayFromZero);
            }

            decimal PDcost = 0;
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(5282)))
            {
                // The optional tolerance is added to the bid side, so a bid short by less than
                // this amount still passes. A value that is absent or unparseable gives 0.
                decimal.TryParse(currentConfig.DicEleName[StringTable.StringLookup.GetString(5282)], out PDcost);
            }

            // The bid fails only when, even with the tolerance added, it is strictly below the
            // required fee; equal values pass.
            if (AqwmfSum + PDcost < XmAqwmfSum)
            {
                isSuccess = false;
                this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"] + ",承包工程工程量清单计价表中的安全文明施工费[" + AqwmfSum + "]小于" + XmAqwmfSum, XmAqwmfSum, AqwmfSum, 0));
            }
            else
            {
                // Unlike the other checks, this one also records a passing entry through
                // SetRightInfo, so every call adds exactly one entry to ListErrorInfo.
                this.ListErrorInfo.Add(SetRightInfo(currentConfig.DicEleName["gcName"] + ",承包工程工程量清单计价表中的安全文明施工费[" + AqwmfSum + "]小于" + XmAqwmfSum, XmAqwmfSum, AqwmfSum, 1));
            }

            return isSuccess;
            #endregion
        }

        



        /// <summary>
        /// 检查安全文明措施-（新方法）
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_GlfLower(XmData tbxm)
        {
            // The XmData overload delegates to commonFun.Check_Auto with the Check_Dwgc_GlfLower
            // method group and returns its result.
            return commonFun.Check_Auto(tbxm, Check_Dwgc_GlfLower);
        }

        /// <summary>
        /// 检查安全文明措施-（新方法）
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_GlfLower(Dwgc dwgc)
        {
            Dwgc tdwgc = dwgc;
            DataCommon subfun = new DataCommon();


            bool isSuccess = true;

            // Units that commonFun.isCheckRuntime rejects for the current config pass without any
            // checking.
            if (!commonFun.isCheckRuntime(tdwgc, currentConfig))
            {
                return true;
            }


            #region 检验实现
            // Without CompareProject nothing is compared and the unit passes.
            if (CompareProject != null)//存在控制节
            {
                string gj_gwf1key = currentConfig.DicEleName["gj_gwf1key"];
                string AQWM = currentConfig.DicEleName["gcgfAqwm"];
                string AQWMX = currentConfig.DicEleName["gcgfAqwmX"];

                decimal glfRate = 0;
                // The matching control unit is found by exact name, with no gcLB stripping. When
                // none is found glfRate stays 0.
                Dwgc kzjgc = CompareProject.gGcList.FirstOrDefault(m => m.Mc == tdwgc.Mc);
                if (kzjgc != null)
                {
                    decimal.TryParse(kzjgc.DicData[StringTable.StringLookup.GetString(6924)], out glfRate);
                    if (currentConfig.DicEleName[StringTable.StringLookup.GetString(6944)] == StringTable.StringLookup.GetString(514))
                    {
                        glfRate /= 100;
                    }
                }
                // gcgfAqwmX works as a template: every occurrence of the rate field's name is
                // replaced by the numeric rate text before the string is split. With glfRate=0.05,
                // for example, that token becomes "0.05".
                AQWMX = AQWMX.Replace(StringTable.StringLookup.GetString(6924), glfRate.ToString());


                //施工使用的
                if (tdwgc.Lb.ToString() == gj_gwf1key)
                {
                    // Only units whose Lb text equals gj_gwf1key are compared, and other units
                    // pass. Both sides are summed from the same unit, first over gcgfAqwm and then
                    // over the substituted gcgfAqwmX.
                    decimal AQWMSum = 0;
                    decimal XMAQWMSum = 0;

                    string FSAQWM = AQWM;
                    string[] fsstratArry = FSAQWM.Split(';');
                    string FSAQWMX = AQWMX;
                    string[] fsstratArryx = FSAQWMX.Split(';');


                    foreach (string que in fsstratArry)
                    {
                        string[] que1 = que.Split(',');
                        string value = subfun.GetKeyString(tdwgc, que1[0], que1.Length == 2 ? que1[1] : "");
                        decimal AQWMval = 0;
                        decimal.TryParse(value, out AQWMval);
                        AQWMSum += AQWMval;
                    }


                    foreach (string que in fsstratArryx)
                    {
                        string[] que1 = que.Split(',');
                        string value = subfun.GetKeyString(tdwgc, que1[0], que1.Length == 2 ? que1[1] : "");
                        decimal AQWMval = 0;
                        decimal.TryParse(value, out AQWMval);
                        XMAQWMSum += AQWMval;
                    }

                    // Only the required side is rounded here, under its own config key; the
                    // bid-side sum keeps full precision.
                    if (currentConfig.DicEleName[StringTable.StringLookup.GetString(6982)] == "hh1")
                    {
                        XMAQWMSum = Math.Round(XMAQWMSum, 2, MidpointRounding.AwayFromZero);
                    }

                    currentDwgc = tdwgc;

                    decimal PDcost = 0;
                    if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(5282)))
                    {
                        decimal.TryParse(currentConfig.DicEleName[StringTable.StringLookup.GetString(5282)], out PDcost);
                    }

                    // As in the older check, the configured tolerance is added to the bid sum, and
                    // only a strict shortfall is reported; no passing entry is recorded.
                    if (AQWMSum + PDcost < XMAQWMSum)
                    {

                        isSuccess = false;
                        this.ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["gcName"] + ",施工使用文明施工费[" + AQWMSum + "]小于项目费用中安全文明施工费" + XMAQWMSum, XMAQWMSum, AQWMSum, 0));
                    }

                }


            }
            return isSuccess;

            #endregion
        }



        /// <summary>
        /// 暗箱核算检查 检查安全文明措施
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_Anji(XmData tbxm)
        {
            // Delegates to commonFun.Check_Auto with the project and the Check_Dwgc_Anji method
            // group, and returns whatever that yields.
            return commonFun.Check_Auto(tbxm, Check_Dwgc_Anji);
        }
    }
}
