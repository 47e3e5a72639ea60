/*
 * Adds region-specific quote formulas by overriding the protected CallExtFunction hook of
 * BiaoJiaCalc. The upper-cased function name is matched against a fixed chain of names, so a null
 * fname throws before any match. Most matched branches check their exact argument count. Each then
 * computes a decimal from the TouBiaoPrice column of the inherited m_dvDanWeiList view, or from
 * the inherited m_dTouBiaoPrice, m_dJiZhunZhi, m_dTotalMark and m_ChaElv fields, writes it to
 * dValue and returns true. An unmatched name returns false with dValue untouched. Most branches
 * round to two places with midpoints away from zero.
 */
using System;
using System.Collections;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation
{
    public class  BiaoJiaCalc_AnHui:BiaoJiaCalc
    {
        /// <summary>
        /// Forwards DQInfo to the base constructor; the class declares no fields, so all state used
        /// below comes from BiaoJiaCalc.
        /// </summary>
        public BiaoJiaCalc_AnHui(String DQInfo):base(DQInfo){}
        #region 引用公式特殊函数---该方法在父类调用，
        /// <summary>
        /// 引用常用公式--方法(调用公式方法时的参数必须与大小写吻合)
        /// 当用公式中有可引用的公式 例如： =CQAvg(R)+0.01;
        /// 其中CqAvg不是保留公式,此方法返回空,执行相应的业务逻辑
        /// 此方法可以转入bll实现,此处只是实现安徽报价公式
        /// </summary> 
        /// <param name="fname">函数名称</param>
        /// <param name="parlist">参数列表(字符型)</param>
        /// <param name="dValue">返回报价</param>
        /// <returns>是否有此方法</returns>
        protected override bool  CallExtFunction(String fname, ArrayList parlist, ref Decimal dValue)
        {
            //安徽报价--市政工程投标报价
            if (fname.ToUpper().Equals("AVGQZYSJ"))
            {
                // Exactly three arguments are required and any other count throws; a non-numeric
                // string argument makes Convert.ToDecimal throw FormatException.
                if (parlist.Count != 3) { throw new Exception("AvgQzYsj公式方法参数不足3位，分析失败！"); }
                Decimal p_a = Convert.ToDecimal(parlist[0]);// 复合系数A
                Decimal p_b = Convert.ToDecimal(parlist[1]);// B 
                Decimal p_c = Convert.ToDecimal(parlist[2]);// 闭口包干价C                
                decimal tmpAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                // Blends the column average with a fixed term as avg*A + B*C*(1-A). With avg 100,
                // A 0.6, B 0.9 and C 120 this is 60 + 43.2 = 103.20.
                dValue = Math.Round(tmpAvg * p_a + p_b * p_c * (decimal.One - p_a), 2, MidpointRounding.AwayFromZero);
                return true;

            }
            else if (fname.ToUpper().Equals("LEAST"))
            {
                // Ignores parlist and returns the ranked value exactly as GetAssignedRowValue
                // gives it, without the two-place rounding the other branches apply.
                dValue = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                return true;
            }
            //平均值,该方法为所有投标人投标价的平均值
            else if (fname.ToUpper().Equals("AVG"))
            {
                // Ignores parlist and rounds the GetAverageValue result for the 0, 0 arguments,
                // the same call several other branches fall back to.
                dValue = Math.Round(GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0), 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //最低价的百分之*
            else if (fname.ToUpper().Equals("LEASTAVGPERCENT"))
            {
                if (parlist.Count != 1) { throw new Exception("LeastAvgPercent公式方法参数不足1位，分析失败！"); }
                //a为平均值的百分比
                decimal p_a = Convert.ToDecimal(parlist[0]);
                // Starts at MaxValue so any bid above the cutoff replaces it. If no bid passes,
                // the result is 0.
                dValue = decimal.MaxValue;
                //最低价:先求有效标中最小值
                decimal ctmp = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0) * p_a / 100;
                // Finds the smallest price strictly above the cutoff average*a/100. With prices
                // 80, 90, 100 and 130, an average of 100 and a = 85, the cutoff is 85, so 80 is
                // skipped and the result is 90.
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    // A DBNull cell makes Convert.ToDecimal throw InvalidCastException, here and
                    // in every loop below that reads the column.
                    decimal dTmp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    // The test is strict, so a price exactly equal to the cutoff is not a
                    // candidate.
                    if (dTmp > ctmp)
                    {
                        dValue = (dValue > dTmp) ? dTmp : dValue;
                    }
                }
                dValue = dValue == decimal.MaxValue ? 0 : Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;

            }
            //开评标填写
            else if (fname.ToUpper().Equals("INPUT"))
            {
                if (parlist.Count != 1) { throw new Exception("input公式方法参数不足1位，分析失败！"); }
                // Takes the value straight from the single argument and ignores the rows, so the
                // caller supplies the figure.
                dValue = Math.Round(Convert.ToDecimal(parlist[0]), 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //所有响应范围内的投标人(投标人不少于五个)
            else if (fname.ToUpper().Equals("CQAVG"))
            {
                if (parlist.Count != 1) { throw new Exception("CqAvg公式方法参数不足1位，分析失败！"); }
                //系数
                decimal p_a = Convert.ToDecimal(parlist[0]);
                //投标人数量不小于：5
                if (m_dvDanWeiList.Count >= 5)
                {
                    // At five or more rows the GetAverageValue arguments switch from 0, 0 to 1, 1.
                    // The count comes from the view itself, not from parlist.
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 1, 1);
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }
                // The chosen average is scaled by the coefficient before rounding: an average of
                // 200 with a = 0.95 gives 190.00.
                dValue = Math.Round(dValue * p_a, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //所有响应范围内的投标人(投标人不少于五个)的最低(高)报价
            else if (fname.ToUpper().Equals("LEASTAVG"))
            {
                // Ignores parlist and returns the midpoint of an average and a ranked value. From
                // five rows up it uses the 1, 1 average and rank 2; below five it uses the 0, 0
                // average and rank 1.
                dValue = 0;
                decimal dLeastMinus = 0;
                if (m_dvDanWeiList.Count >= 5)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 1, 1);
                    dLeastMinus = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 2, "ASC");
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    dLeastMinus = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                // For example, an average of 100 and a ranked value of 90 give (100 + 90) / 2 =
                // 95.00.
                dValue = (dValue + dLeastMinus) / 2;
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //所有不高于平均报价的报价的平均值
            else if (fname.ToUpper().Equals("AVG2C"))
            {
                // Averages only the prices at or below the 0, 0 average: prices 80, 100 and 120
                // with an average of 100 keep 80 and 100 and give 90.00.
                decimal p_dAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                decimal p_dSum = 0;
                int iCount = 0;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    if (dTmpValue <= p_dAvg)
                    {
                        p_dSum = p_dSum + dTmpValue;
                        iCount = iCount + 1;
                    }
                }
                // iCount is 0 when no row passes the test, and dividing a decimal by zero throws
                // DivideByZeroException.
                dValue = Math.Round(p_dSum / iCount, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //基准价下浮%A 基准价*%A+(去除最高投标报价最低投标报价的条件下)的所有有效投标企业报价平均值*(1-%A)，再乘以系数F
            else if (fname.ToUpper().Equals("JQXZAVG"))
            {
                // Needs three arguments: a base price, a percentage A that is divided by 100, and
                // a multiplier F applied at the end.
                if (parlist.Count != 3) { throw new Exception("JqXzAvg公式方法参数不足3位，分析失败！"); }
                //基准价
                decimal p_BasePrice = Convert.ToDecimal(parlist[0]);
                //投标企业报价下浮%
                decimal p_A = Convert.ToDecimal(parlist[1]) / 100;
                //F系数%
                decimal p_F = Convert.ToDecimal(parlist[2]);
                // Only prices at or above 90% of the base price count as valid; the 0.9 is fixed
                // and not taken from parlist.
                decimal p_dNew = p_BasePrice * (decimal)0.9;
                //所有有效投标企业报价总和
                decimal p_B=0;
                int p_iCount = 0;
                // The sentinels start at the decimal extremes so the first qualifying price
                // replaces both; they only enter the result when at least five prices qualify.
                decimal p_dTmp_Max = decimal.MinValue;
                decimal p_dTmp_Min = decimal.MaxValue;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    //判断报价是否有效：所有报价大于基准价*90%
                    decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    if (dTmpValue >= p_dNew)
                    {
                        p_B = p_B + dTmpValue;
                        p_iCount = p_iCount + 1;
                        //记录最高价
                        p_dTmp_Max=(dTmpValue>p_dTmp_Max)?dTmpValue:p_dTmp_Max ;
                        //记录最低价
                        p_dTmp_Min = (dTmpValue < p_dTmp_Min) ? dTmpValue : p_dTmp_Min;                        
                    }
                }
                // With five or more qualifying prices, one highest and one lowest are dropped from
                // the sum, even when several prices share that value. With base 1000, A 10, F 1
                // and prices 950, 960, 980, 1000 and 1050, the average is (4940 - 1050 - 950) / 3
                // = 980, and 100 + 980 * 0.9 = 982.00.
                if(p_iCount>=5)
                {
                    //投标企业家数-2值:去除最高投标报价最低投标报价的条件下)的所有有效投标企业报价总和
                    dValue = p_BasePrice * p_A + ((p_B - p_dTmp_Max - p_dTmp_Min) / (p_iCount - 2)) * (decimal.One - p_A);
                }
                else
                {
                    // With fewer than five qualifying prices the plain mean is used; if none
                    // qualify, p_iCount is 0 and the division throws DivideByZeroException.
                    dValue = p_BasePrice * p_A + (p_B / p_iCount) * (decimal.One - p_A);
                }                
                // F scales the blended value before rounding, so F = 1 leaves it unchanged.
                dValue = Math.Round(dValue * p_F, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //基准价±Y%范围内投标报价的平均值，再取下限至该平均值之间报价的平均值
            else if (fname.ToUpper().Equals("AVG2ZB"))
            {
                // Three arguments: a base price and two percentages. p_up, computed from the first
                // percentage, is the lower bound and p_down, from the second, is the upper bound
                // in both filters below.
                if (parlist.Count != 3) { throw new Exception("Avg2ZB公式方法参数不足3位，分析失败！"); }
                //基准价
                decimal p_BasePrice = Convert.ToDecimal(parlist[0]);
                //Y下%
                decimal p_a = Convert.ToDecimal(parlist[1]);
                //Y上%
                decimal p_b = Convert.ToDecimal(parlist[2]);
                //下限
                decimal p_up = p_BasePrice * p_a / 100;
                //上限
                decimal p_down = p_BasePrice * p_b / 100;
                //求上下限之间的平均值
                decimal p_Sum = 0;
                int p_iCount = 0;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    if (dTmpValue >= p_up && dTmpValue <= p_down)
                    {
                        p_Sum = p_Sum + dTmpValue;
                        p_iCount = p_iCount + 1;
                    }
                }
                // The first-pass mean covers prices inside the window and is 0 when none fall
                // inside.
                decimal p_dValueTmp = p_iCount == 0 ? 0 : (p_Sum / p_iCount);//求平均
                //求下限与平均值之间的平均值
                p_Sum = 0;
                p_iCount = 0;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    // The second pass keeps prices from the lower bound up to the first mean. With
                    // base 1000, 90 and 110 the window is 900 to 1100. Prices 850, 920, 980, 1040
                    // and 1200 give a first mean of 980, and then 920 and 980 give 950.00.
                    if (dTmpValue >= p_up && dTmpValue <= p_dValueTmp)
                    {
                        p_Sum = p_Sum + dTmpValue;
                        p_iCount = p_iCount + 1;
                    }
                }
                // An empty second window yields 0 instead of dividing.
                dValue = p_iCount == 0 ? 0 : (p_Sum / p_iCount);//求平均
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //基准价±Y%范围内投标报价的平均值
            else if (fname.ToUpper().Equals("AVG1ZB"))
            {
                // Uses the same window as AVG2ZB but stops after the first pass; the example
                // prices given there produce 980.00.
                if (parlist.Count != 3) { throw new Exception("Avg2ZB公式方法参数不足3位，分析失败！"); }
                //基准价
                decimal p_BasePrice = Convert.ToDecimal(parlist[0]);
                //Y下%
                decimal p_a = Convert.ToDecimal(parlist[1]);
                //Y上%
                decimal p_b = Convert.ToDecimal(parlist[2]);
                //下限
                decimal p_up = p_BasePrice * p_a / 100;
                //上限
                decimal p_down = p_BasePrice * p_b / 100;
                
                //求上下限之间的平均值
                decimal p_Sum = 0;
                int p_iCount = 0;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    if (dTmpValue >= p_up && dTmpValue <= p_down)
                    {
                        p_Sum = p_Sum + dTmpValue;
                        p_iCount = p_iCount + 1;
                    }
                }
                // No price inside the window gives 0.
                dValue = p_iCount == 0 ? 0 : (p_Sum / p_iCount);//求平均
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            else if (fname.ToUpper().Equals("QJAVGXJ2C"))
            {
                // Four arguments: a count iN, a count iXiaoYu, a base price and a reduction
                // percentage. The prices are copied into a list and sorted ascending.
                if (parlist.Count != 4) { throw new Exception("QJAvgXj2c公式方法参数不足4位，分析失败！"); }
                int iN = Convert.ToInt32(parlist[0]);
                int iXiaoYu = Convert.ToInt32(parlist[1]);
                decimal base_Price = Convert.ToDecimal(parlist[2]);
                decimal base_XiaFu = Convert.ToDecimal(parlist[3]);
                System.Collections.Generic.List<decimal> avgList = new System.Collections.Generic.List<decimal>();
                //将报价装入list
                foreach (System.Data.DataRowView dr in m_dvDanWeiList)
                {
                    avgList.Add(Convert.ToDecimal(dr["TouBiaoPrice"]));
                }
                avgList.Sort();

                if (m_dvDanWeiList.Count >= iXiaoYu)
                {
                    // Math.Round on a double without a mode rounds midpoints to even, unlike the
                    // decimal roundings elsewhere; 20 rows give 2, and fewer than 5 rows give 0.
                    int zhanbi = (int)Math.Round(((double)m_dvDanWeiList.Count * 0.1), 0);
                    // Drops the lowest prices until zhanbi distinct price levels are gone. zhanbi
                    // only falls when the removed value differs from the next one, so copies of
                    // one price go together. With 20 rows sorted 80, 80, 85, 90, … and zhanbi 2,
                    // both 80s and the 85 are removed and the result is 90.
                    while (zhanbi != 0)
                    {
                        // Stops when one price remains, so this loop never empties the list.
                        if (avgList.Count == 1)
                        {
                            break;
                        }
                        decimal currentPrice = avgList[0];
                        avgList.RemoveAt(0);

                        if (currentPrice != avgList[0])
                        {
                            zhanbi--;
                        }
                    }
                    dValue = avgList[0];
                }
                else
                {
                    // Below iXiaoYu rows, having at least iN rows removes the single highest and
                    // the single lowest price before banding.
                    if (m_dvDanWeiList.Count >= iN)
                    {
                        avgList.RemoveAt(avgList.Count - 1);//最高值
                        avgList.RemoveAt(0);//最低
                    }
                    //100~95   95~90 。。。。25~5
                    int step = 100;
                    System.Collections.Generic.List<System.Collections.Generic.List<decimal>> list = new System.Collections.Generic.List<System.Collections.Generic.List<decimal>>();
                    // Builds 20 bands, each 5% of base_Price wide, from 100% down to 0%. The first
                    // band includes both ends and the others exclude their upper end, so prices
                    // above base_Price or below zero land in no band.
                    while (step != 0)
                    {
                        //范围的上
                        decimal maxValue = base_Price * step / 100;
                        step = step - 5;
                        //范围的下
                        decimal minValue = base_Price * step / 100;

                        System.Collections.Generic.List<decimal> ctmAvg = new System.Collections.Generic.List<decimal>();
                        foreach (decimal dtmp in avgList)
                        {
                            if (step + 5 == 100)
                            {
                                if (dtmp >= minValue && dtmp <= maxValue)
                                {
                                    ctmAvg.Add(dtmp);
                                }
                            }
                            else
                            {
                                if (dtmp >= minValue && dtmp < maxValue)
                                {
                                    ctmAvg.Add(dtmp);
                                }
                            }
                        }
                        list.Add(ctmAvg);
                    }
                    // Averages each non-empty band, then averages those band means with equal
                    // weight, however many prices each band holds.
                    decimal newAla = 0;
                    int iii = 0;
                    foreach (System.Collections.Generic.List<decimal> tmplist in list)
                    {
                        if (tmplist.Count != 0)
                        {
                            decimal tmdask = 0;
                            foreach (decimal dtmp in tmplist)
                            {
                                tmdask = tmdask + dtmp;
                            }
                            tmdask = tmdask / tmplist.Count;
                            newAla = newAla + tmdask;
                            iii++;
                        }
                    }
                    // Applies the reduction percentage; a result with no populated band is 0. With
                    // iN and iXiaoYu above 3, base 1000, prices 960, 980 and 920 and a reduction
                    // of 2, the band means 970 and 920 average to 945, and 945 * 0.98 = 926.10.
                    dValue = iii == 0 ? 0 : ((newAla / iii) * (decimal.One - base_XiaFu / 100));
                }
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //对称边缘法---在投标报价有效的情况下，按比例去掉一定数量的最高价和最低价，对余下报价取平均
            else if (fname.ToUpper().Equals("LEASTAVG2"))
            {
                if (parlist.Count != 3) { throw new Exception("LeastAvg2公式方法参数不足3位，分析失败！"); }

                decimal p_n = Convert.ToDecimal(parlist[0]);
                decimal p_a = Convert.ToDecimal(parlist[1]);
                decimal p_b = Convert.ToDecimal(parlist[2]);
                if (((decimal)(m_dvDanWeiList.Count)) >= p_n)
                {
                    // From p_n rows up, the two counts are count*a/100 and count*b/100 rounded
                    // away from zero, and the b-derived one is passed first. With 12 rows, a 10
                    // and b 20 they are 1 and 2, so the call is GetAverageValue(..., 2, 1).
                    int p_Begin = Convert.ToInt32(Math.Round(((decimal)(m_dvDanWeiList.Count)) * p_a / 100, 0, MidpointRounding.AwayFromZero));
                    int p_End = Convert.ToInt32(Math.Round(((decimal)(m_dvDanWeiList.Count)) * p_b / 100, 0, MidpointRounding.AwayFromZero));
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", p_End, p_Begin);
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            else if (fname.ToUpper().Equals("LEASTRANGE"))
            {
                // Seven arguments: n, a, b, x1, x2, g and h. x1 and x2 go through Convert.ToInt32,
                // so they must be whole numbers.
                if (parlist.Count != 7) { throw new Exception("LeastRange公式方法参数不足7位，分析失败！"); }
                decimal p_n = Convert.ToDecimal(parlist[0]);
                decimal p_a = Convert.ToDecimal(parlist[1]);
                decimal p_b = Convert.ToDecimal(parlist[2]);
                int p_x1 = Convert.ToInt32(parlist[3]);
                int p_x2 = Convert.ToInt32(parlist[4]);
                decimal p_g = Convert.ToDecimal(parlist[5]);
                decimal p_h = Convert.ToDecimal(parlist[6]);
                //余下报价x平均数
                //通过报价与平均报价的浮动比例区间，筛选出于浮动区间内的报价list
                System.Collections.Generic.List<decimal> prices = new System.Collections.Generic.List<decimal>();
                //投标家数大于n
                if (((decimal)(m_dvDanWeiList.Count)) >= p_n)
                {
                    //平均报价记为mean，如果一个报价记为R，必须满足：(|R-mean|/mean)*100≤a，方可进入筛选出于浮动区间内的报价list
                    decimal p_avg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    foreach (DataRowView dvr in this.m_dvDanWeiList)
                    {
                        //投标报价
                        decimal p_CurrentValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                        // Keeps prices whose distance from the 0, 0 average is at most a percent
                        // of it; an average of 0 makes this division throw.
                        if ((Math.Abs(p_CurrentValue - p_avg) / p_avg * 100) <= p_a)//fabs
                        {
                            prices.Add(p_CurrentValue);
                        }
                    }
                }
                else
                {
                    foreach (DataRowView dvr in this.m_dvDanWeiList)
                    {
                        //投标报价
                        prices.Add(Convert.ToDecimal(dvr["TouBiaoPrice"]));
                    }
                }
                prices.Sort();
                //当筛选后的家数不大于b时，x1、x2跳过不取值
                if (prices.Count <= p_b)
                {
                    // When b or fewer prices are left, no highest or lowest values are skipped.
                    p_x1 = 0;
                    p_x2 = 0;
                }
                decimal p_SumX = 0;
                // Sums from index x2 up to Count - x1 - 1, skipping the x2 lowest and x1 highest
                // sorted prices. Take an average of 100 with n 5, a 10, b 3, x1 = x2 = 1, g 1 and
                // h 0.98: prices 85, 92, 95, 100, 105 and 123 keep 92 to 105, then 95 and 100
                // average 97.5, and the result is 95.55.
                for (int i = p_x2; i < prices.Count - p_x1; i++)
                {
                    p_SumX=p_SumX+prices[i];
                }
                // If x1 + x2 equals the number of kept prices, the divisor is 0 and the division
                // throws DivideByZeroException.
                p_SumX=p_SumX/(prices.Count-p_x2-p_x1);
                dValue = Math.Round(p_SumX * p_g * p_h, 2, MidpointRounding.AwayFromZero); ;
                return true;
            }

            //伊宁评标管理
            else if (fname.ToUpper().Equals("YXKZJAVG"))
            {
                // The two arguments multiplied and divided by 100 form the cutoff. Only prices
                // strictly below it are averaged, and none gives 0. With 1000 and 95 the cutoff is
                // 950, and prices 900, 940 and 960 give 920.00.
                if (parlist.Count != 2) { throw new Exception("YxKzjAvg公式方法参数不足2位，分析失败！"); }
                decimal p_a = Convert.ToDecimal(parlist[0]);//数据修正系数上浮
                decimal p_b = Convert.ToDecimal(parlist[1]);//数据修正系数下浮
                decimal p_up = p_a * p_b / 100; 
                decimal dSum= 0;
                int iCount=0;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    if (dTmpValue < p_up)
                    {
                        dSum = dSum + dTmpValue;
                        iCount = iCount + 1;
                    }
                }
                dValue = Math.Round((iCount == 0 ? 0 : (dSum / iCount)), 2, MidpointRounding.AwayFromZero);//求所有的平均值
                return true;
            }
            //安徽亳州的另一种计算方式(由于基准值计算公式变化，亳州的基准值取值范围也跟着变化)
            else if (fname.ToUpper().Equals("AVGMULITY"))
            {
                if (parlist.Count != 1) { throw new Exception("AvgMulity公式方法参数不足1位，分析失败！"); }

                //安徽上报基准价下浮范围X%
                decimal p_x = Convert.ToDecimal(parlist[0]);

                if (m_dvDanWeiList.Count < 5)
                {
                    // The row count picks the GetAverageValue arguments: under 5 rows 0, 0; 5 to
                    // 20 rows 1, 1; 21 to 40 rows 5, 5; above 40 rows 10, 10.
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }
                else if (m_dvDanWeiList.Count >= 5 && m_dvDanWeiList.Count <= 20)//5~20
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 1, 1);
                }
                else if (m_dvDanWeiList.Count > 20 && m_dvDanWeiList.Count <= 40)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 5, 5);
                }
                else//大于40
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 10, 10);
                }
                // The x percent reduction follows: an average of 1000 with x = 3 gives 970.00.
                dValue = dValue * (decimal.One - p_x / 100);
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //安徽亳州
            else if (fname.ToUpper().Equals("AVG1C"))
            {
                if (parlist.Count != 4) { throw new Exception("Avg1c公式方法参数不足4位，分析失败！"); }
                decimal p_avg = 0;
                //判断投标报价
                if (m_dvDanWeiList.Count > Convert.ToDouble(parlist[0]))
                {
                    // The row count must be strictly greater than the first argument, read as a
                    // double. When it is, parlist[2] and then parlist[1] are passed as the two
                    // integers; otherwise 0, 0 is used.
                    p_avg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", Convert.ToInt32(parlist[2]), Convert.ToInt32(parlist[1]));
                }
                else
                {
                    p_avg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }
                // The fourth argument is a percentage of the average: 95 turns an average of 1000
                // into 950.00.
                dValue = p_avg * Convert.ToDecimal(parlist[3]) / 100;
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //基准值上下限内随机抽取报价，取下浮后
            else if (fname.ToUpper().Equals("QJSSAVG"))
            {
                // Four arguments: a base price, a reduction used as a fraction (0.1, not 10), and
                // lower and upper factors that multiply the base price to form the window.
                if (parlist.Count != 4) { throw new Exception("QjSsAvg公式方法参数不足4位，分析失败！"); }
                decimal p_BasePrice = Convert.ToDecimal(parlist[0]);//基准值
                decimal p_BaseFu = Convert.ToDecimal(parlist[1]);//下浮
                decimal p_up = Convert.ToDecimal(parlist[2]);//下限
                decimal p_up_s = Convert.ToDecimal(parlist[3]);//上限
                decimal p_a = p_BasePrice * p_up_s;
                decimal p_ai = p_BasePrice * p_up;
                //投标价筛选
                System.Collections.Generic.List<decimal> offerPrices = new System.Collections.Generic.List<decimal>();   //投标报价记录;
                foreach (DataRowView dvr in this.m_dvDanWeiList)
                {
                    decimal p_CurrentValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                    // Both window bounds are inclusive.
                    if (p_CurrentValue >= p_ai && p_CurrentValue <= p_a)
                    {
                        offerPrices.Add(p_CurrentValue);
                    }
                }
                decimal p_Sum = 0;
                // iCount starts at 1, so when no price is in the window the average term below is
                // 0 / 1 and dValue reduces to base * reduction.
                int iCount = 1;
                if (offerPrices.Count > 0)
                {
                    offerPrices.Sort();
    
                    int iStart = 0;
             
                    int iend = 2;
                    // The number of window prices sets how many are trimmed from each end (iStart)
                    // and how many are drawn (iend): up to 5 prices give 0 and 2, 6 to 10 give 1
                    // and 3, and 11 to 20 give 2 and 4.
                    if (offerPrices.Count <= 5)
                    {
                        iStart = 0;
                        iend = 2;
                    }
                    else if (offerPrices.Count > 5 && offerPrices.Count <= 10)
                    {
                        iStart = 1;
                        iend = 3;
                    }
                    else if (offerPrices.Count > 10 && offerPrices.Count <= 20)
                    {
                        iStart = 2;
                        iend = 4;
                    }
                    else
                    {
                        // Above 20 prices, iStart starts at 3 and rises by one for each further
                        // block of 10, while iend stays 6; 35 prices give iStart 4.
                        int tmpInt = 20;
                        iStart = 3;
                        iend = 6;
                        while (true)
                        {
                            if (offerPrices.Count > tmpInt && offerPrices.Count <= (tmpInt + 10)) { break; } else { iStart++;tmpInt = tmpInt + 10; }
                        }                       
                    }

                    System.Collections.Generic.List<decimal> tmpOfferPrices = new System.Collections.Generic.List<decimal>();                    
                    // Keeps the middle prices after removing iStart from each end; for 8 prices
                    // and iStart 1 that is indexes 1 to 6.
                    for (int i = iStart; i < offerPrices.Count - iStart; i++)
                    {
                    tmpOfferPrices.Add(offerPrices[i]);
                    }
                    // Draws without replacement until iend values are taken or the list runs out.
                    // Each draw uses a new Random seeded from the first four bytes of a fresh
                    // Guid, so repeated calls on the same data can return different results.
                    for (; iCount <= iend; iCount++)
                    {
                        if (tmpOfferPrices.Count == 0) { break; }
                        System.Guid guidSeed = Guid.NewGuid();
                        Random r = new Random(BitConverter.ToInt32(guidSeed.ToByteArray(), 0));
                        // Random.Next excludes its upper bound, so each draw picks an index from 0
                        // to Count - 2, and index 0 when one value remains.
                        int iRand = r.Next(0, tmpOfferPrices.Count - 1);
                        p_Sum = p_Sum + tmpOfferPrices[iRand];
                        tmpOfferPrices.RemoveAt(iRand);
                    }
                    // After the loop iCount is one more than the number of values drawn, so
                    // subtracting 1 leaves the count of values summed.
                    iCount = iCount - 1;
                }
                // Blends base * reduction with the mean of the drawn prices, weighted by (1 -
                // reduction). Base 1000, reduction 0.1 and draws 950 and 1010 give 100 + 980 * 0.9
                // = 982.00.
                dValue = p_BasePrice * p_BaseFu + (p_Sum / (decimal)iCount) * (decimal.One - p_BaseFu);                
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //江西常见示范文本（2010版）评标办法
            else if (fname.ToUpper().Equals("CASEQ"))
            {
                if (parlist.Count != 1) { throw new Exception("caseQ公式方法参数不足1位，分析失败！"); }
                decimal p_q = Convert.ToDecimal(parlist[0]);//q=XXX
                // Uses the inherited price and reference fields, not the rows: the percentage gap
                // times q. So 1020 against 1000 with q 0.5 gives 2 * 0.5 = 1.00, and a zero
                // m_dJiZhunZhi throws DivideByZeroException.
                dValue = Math.Round((Math.Abs(m_dTouBiaoPrice - m_dJiZhunZhi) / m_dJiZhunZhi) * 100 * p_q, 2, MidpointRounding.AwayFromZero);
                return true;

            }
            //江西投标价浮动1%扣1分
            else if (fname.ToUpper().Equals("QZJS"))
            {
                // Ignores parlist; the expression reduces to m_dTotalMark times the relative gap,
                // so a total of 30 with 1020 against 1000 gives 30 - 0.98 * 30 = 0.60.
                dValue = Math.Round(m_dTotalMark - (decimal.One - Math.Abs(m_dTouBiaoPrice - m_dJiZhunZhi) / m_dJiZhunZhi) * m_dTotalMark, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            else if (fname.ToUpper().Equals("IFNEW"))
            {
                // Five arguments: Q, X, D, Ra and Rc. A price strictly outside Q*X to Q*D doubles
                // m_ChaElv.
                if (parlist.Count != 5) { throw new Exception("ifNew公式方法参数不足5位，分析失败！"); }
                decimal p_Q = Convert.ToDecimal(parlist[0]);
                decimal p_X = Convert.ToDecimal(parlist[1]);
                decimal p_D = Convert.ToDecimal(parlist[2]);

                decimal p_Ra = Convert.ToDecimal(parlist[3]);
                decimal p_Rc = Convert.ToDecimal(parlist[4]);
                if (m_dTouBiaoPrice < (p_Q * p_X) || m_dTouBiaoPrice > (p_Q * p_D))
                {
                    // The doubling writes to the inherited field, so it persists after the call,
                    // and a second call on the same state doubles it again.
                    m_ChaElv = m_ChaElv * 2;
                }

                //比较大小
                decimal p_Rate = 0;
                decimal dTotalMark = m_dTotalMark;
                // A positive m_ChaElv is scaled by Ra, a negative one is scaled by Rc on its
                // absolute value, and zero yields 0. With Q 1000, X 0.9, D 1.1 and price 880,
                // m_ChaElv -3 becomes -6, and Rc 0.5 gives 3.
                if (m_ChaElv > 0)
                {
                    p_Rate = m_ChaElv * Convert.ToDecimal(p_Ra);
                }
                else if (m_ChaElv < 0)
                {
                    p_Rate = Math.Abs(m_ChaElv) * Convert.ToDecimal(p_Rc);
                }
                // Unlike most branches, this result is not rounded.
                dValue = p_Rate;

                return true;
            }
            //安徽新公式---投标价结合投标人数
            else if (fname.ToUpper().Equals("QJLEASTAVG2C"))
            {
                if (parlist.Count != 3) { throw new Exception("QjLeastAvg2c公式方法参数不足3位，分析失败！"); }
                //投标家数小于等于
                int i_Start = Convert.ToInt32(parlist[0]);
                //投标家数大于
                int i_End = Convert.ToInt32(parlist[1]);
                //取值概率%
                decimal d_FValue = Convert.ToDecimal(parlist[2]);
                // The row count picks the method: up to i_Start rows, the rank-1 ascending value;
                // up to i_End rows, the 0, 0 average less d_FValue percent; above i_End, the mean
                // of prices strictly below that average, or 0 when there are none.
                decimal d_Avg = 0;
                //家数不大于第一个参数时，取最低价
                if (m_dvDanWeiList.Count <= i_Start)
                {
                    d_Avg=GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                else if (m_dvDanWeiList.Count <= i_End)
                {
                    // With i_End 8, d_FValue 5 and 6 rows averaging 1000, this gives 950.
                    d_Avg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0)*(decimal.One-d_FValue/100);
                }
                else
                {
                    //求平均值
                    decimal d_AvgTmp = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0); 
                    decimal p_Sun = 0;
                    int iCount = 0;
                    
                    foreach (DataRowView dvr in this.m_dvDanWeiList)
                    {
                        decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                        if (dTmpValue < d_AvgTmp)
                        {
                            p_Sun = p_Sun + dTmpValue;
                            iCount = iCount + 1;
                        }
                    }
                    d_Avg = iCount == 0 ? 0 : (p_Sun / iCount);
                }
                dValue = Math.Round(d_Avg, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //安徽新公式---投标价结合投标人数
            else if (fname.ToUpper().Equals("QJ3LEASTAVG2C"))
            {
                if (parlist.Count != 4) { throw new Exception("Qj3LeastAvg2c公式方法参数不足4位，分析失败！"); }
                //投标家数小于等于
                int i_Start = Convert.ToInt32(parlist[0]);
                int i_So = Convert.ToInt32(parlist[1]);
                int i_End = Convert.ToInt32(parlist[2]);

                //下浮%
                decimal d_FValue = Convert.ToDecimal(parlist[3]);
                // Three row thresholds with mixed bounds: up to and including i_Start rows, the
                // rank-1 value; below i_So, the reduced average; below i_End, the mean of prices
                // under the average; from i_End up, a ranked distinct price.
                decimal d_Avg = 0;
                //当投标家数小于等于A的时候
                if (m_dvDanWeiList.Count <= i_Start)
                {
                    d_Avg=GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                else if (m_dvDanWeiList.Count < i_So)
                {
                    d_Avg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0) * (decimal.One - d_FValue / 100);
                }
                else if (m_dvDanWeiList.Count < i_End)
                {
                    //求平均值
                    decimal d_AvgTmp = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0); 
                    decimal p_Sun = 0;
                    int iCount = 0;
                    
                    foreach (DataRowView dvr in this.m_dvDanWeiList)
                    {
                        decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                        if (dTmpValue < d_AvgTmp)
                        {
                            p_Sun = p_Sun + dTmpValue;
                            iCount = iCount + 1;
                        }
                    }
                    d_Avg = iCount == 0 ? 0 : (p_Sun / iCount);
                }
                else
                {
                    // The index is round(count * 0.1) on a double with midpoint-to-even rounding;
                    // 32 rows give 3.
                    int iTmpCount = (int)Math.Round((m_dvDanWeiList.Count * 0.1), 0); 
                    System.Collections.Generic.List<decimal> tmpTouBiaoPrice = new System.Collections.Generic.List<decimal>();                    
                    foreach (DataRowView dvr in this.m_dvDanWeiList)
                    {
                        decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                        // Duplicates are dropped, so the index counts distinct prices. Index 3
                        // picks the fourth-lowest distinct price, or the highest one when there
                        // are too few distinct prices.
                        if (!tmpTouBiaoPrice.Contains(dTmpValue))
                        {
                            tmpTouBiaoPrice.Add(dTmpValue);
                        }
                    }
                    tmpTouBiaoPrice.Sort();
                    if (iTmpCount < tmpTouBiaoPrice.Count)
                    {
                        d_Avg = tmpTouBiaoPrice[iTmpCount];
                    }
                    else
                    {
                        d_Avg = tmpTouBiaoPrice[tmpTouBiaoPrice.Count-1];
                    }
                }
                dValue = Math.Round(d_Avg, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            //安徽低端化投标价取值
            else if (fname.ToUpper().Equals("QJAVG2C"))
            {
                decimal d_Avg = 0;
                if (parlist.Count != 1) { throw new Exception("QjAvg2c公式方法参数不足1位，分析失败！"); }
                int i_Start= Convert.ToInt32(parlist[0]);
                // Fewer than i_Start rows use the rank-1 ascending value. From i_Start up, the
                // result is the mean of prices strictly below the 0, 0 average, or 0 if there are
                // none. The bound is strict here, while QJLEASTAVG2C uses <=.
                if (m_dvDanWeiList.Count <i_Start )
                {
                    d_Avg = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                else
                {
                    decimal orignalAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    
                    decimal sumPrice = 0;
                    int iCount = 0;
                    foreach (DataRowView dvr in this.m_dvDanWeiList)
                    {
                        decimal dTmpValue = Convert.ToDecimal(dvr["TouBiaoPrice"]);
                        if (dTmpValue < orignalAvg)
                        {
                            sumPrice = sumPrice +dTmpValue;
                            iCount = iCount + 1;
                        }
                    }
                    d_Avg = iCount == 0 ? 0 : (sumPrice / iCount);
                }
                dValue = Math.Round(d_Avg, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            else
            {
                // Unknown names return false and leave dValue as the caller passed it.
                return false;//，没有此方法
            }
        }
        #endregion 特殊报价分析函数
               
    }

   

  
}
