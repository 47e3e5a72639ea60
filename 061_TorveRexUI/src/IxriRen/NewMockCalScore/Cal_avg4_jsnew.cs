/*
 * Computes the KQ blend C = A×K1%×Q1% + B×K2%×(100−Q1)%, with A chosen by bid count. Seven or more
 * bids average a price band after percentage trimming, 4 to 6 bids drop every bid at the top
 * price, and fewer bids use the second-lowest price. The method always returns true, so the caller
 * gets a value even when A falls back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// avg4_jsnew([num1],[num2],[K2])
    /// KQ系数法(新)基准值公式
    /// </summary>
    public class Cal_avg4_jsnew : BaseReference
    {
        /// <summary>
        ///以有效投标文件的评标价算术平均值为A。
        ///当有效投标文件≥7家时，去掉最高[num1]%和最低[num2]%（四舍五入取整）后进行平均；
        ///当有效投标文件4-6家时，剔除最高报价（最高报价相同的均剔除）后进行算术平均；
        ///当有效投标文件＜4家时，则次低报价作为投标平均价A
        ///招标控制价为B，则:评标基准价 =A×K1×Q1+B×K2×Q2。
        ///K2值：[K2]由招标人在招标文件中明确。
        /// </summary>
        FormulaParameter parmB = new FormulaParameter() { ParmName = "招标控制价B", ParmDescription = "招标控制价B值:", ParmUnit = "(元)" };
        /// <summary>
        /// Percentage of the bid count that sets the high cut, used only with 7 or more bids.
        /// </summary>
        FormulaParameter parmNum1 = new FormulaParameter() { ParmName = "[num1]", ParmDescription = "最高[num1]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };
        FormulaParameter parmNum2 = new FormulaParameter() { ParmName = "[num2]", ParmDescription = "最低[num2]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };
        FormulaParameter parmK1 = new FormulaParameter() { ParmName = "系数K1", ParmDescription = "系数K1取值:", ParmUnit = "%（取值范围为 95%～98%）", MaxValue = 98, MinValue = 95 };
        FormulaParameter parmK2 = new FormulaParameter() { ParmName = "[K2]", ParmDescription = "系数K2取值:", ParmUnit = "%（取值范围为 94%～100%）", MaxValue = 100, MinValue = 84 };
        /// <summary>
        /// Share in percent given to A; B gets the remainder.
        /// </summary>
        FormulaParameter parmQ1 = new FormulaParameter() { ParmName = "系数Q1", ParmDescription = "系数Q1取值:", ParmUnit = "%（取值范围为 30%～70%）", MaxValue = 70, MinValue = 30 };

        public Cal_avg4_jsnew()
        {
            this.MethodName = "KQ系数法(新)基准值公式";
            this.MethodDescription = new List<string>(){
                "KQ系数法(新)基准值公式",
                "以有效投标文件的评标价算术平均值为A。",
                "当有效投标文件≥7家时，去掉最高[num1]%和最低[num2]%（四舍五入取整）后进行平均;",
                "当有效投标文件4-6家时，剔除最高报价（最高报价相同的均剔除）后进行算术平均;",
                "当有效投标文件＜4家时，则次低报价作为投标平均价A",
                "招标控制价为B，则:评标基准价 =A×K1×Q1+B×K2×Q2。K2值：[K2]由招标人在招标文件中明确。"
            };
            this.Formula = "avg4_jsnew([num1],[num2],[K2])";
            Parameters = new List<FormulaParameter>() { parmB, parmNum1, parmNum2, parmK1, parmK2, parmQ1 };
        }
        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // All six values must be non-zero, since zero counts as missing.
            if (parmB.Value    == 0 || parmQ1.Value  == 0 ||
                parmK1.Value   == 0 || parmK2.Value  == 0 ||
                parmNum1.Value == 0 || parmNum2.Value == 0
                )
            {
                checkMsg = "请填写[" + MethodName + "]对应参数值！";
                return false;
            }
            return true;

        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            //投标单位个数
            var count = scoreList.Count;

            referenceValue = 0;
            // Q2 in percent, the complement of Q1.
            var par3 = (100 - parmQ1.Value);
            decimal average = 0;
            if (count >= 7)
            {
                //剔除个数
                var num1Count = (int)Math.Round(count * (parmNum1.Value / 100), MidpointRounding.AwayFromZero);
                //剔除个数
                var num2Count = (int)Math.Round(count * (parmNum2.Value / 100), MidpointRounding.AwayFromZero);
                // The cut is the price at position num1Count in descending order; when that
                // position is past the end, the bound becomes 0.
                var maxPrice = scoreList.OrderByDescending(s => s.Price).Skip(num1Count).FirstOrDefault()?.Price ?? 0;
                var minPrice = scoreList.OrderBy(s => s.Price).Skip(num2Count).FirstOrDefault()?.Price ?? 0;
                // Every bid priced between the two cut prices, inclusive, is averaged, so ties at
                // a cut stay in. Example: 10 bids from 100 to 190 in steps of 10, with both
                // percentages at 20, give bounds 170 and 120 and A=145. Null prices fail both
                // comparisons and are left out. If no bid falls in the band, DefaultIfEmpty makes
                // A 0.
                average = scoreList.Where(s => s.Price <= maxPrice && s.Price >= minPrice).Select(s => s.Price ?? 0).DefaultIfEmpty().Average();
            }
            else if (count >= 4 && count < 7)
            {
                var maxPrice = scoreList.Max(s => s.Price);
                // Every bid equal to the highest price is removed; if all bids share one price,
                // nothing remains and Average throws.
                average = scoreList.Where(s => s.Price < maxPrice).Average(s => s.Price.GetValueOrDefault());
            }
            else
            {
                // With fewer than 4 bids, A is the second-lowest price by position; with one bid
                // it is 0.
                average = scoreList.OrderBy(s => s.Price).Skip(1).FirstOrDefault()?.Price ?? 0;
            }

            // Example: A=145, K1=96, Q1=50, B=160 and K2=95 give 145×0.96×0.5 + 160×0.95×0.5 =
            // 69.60 + 76.00 = 145.60.
            referenceValue = average * (parmK1.Value / 100) * (parmQ1.Value / 100) + parmB.Value * (parmK2.Value / 100) * (par3 / 100);
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
