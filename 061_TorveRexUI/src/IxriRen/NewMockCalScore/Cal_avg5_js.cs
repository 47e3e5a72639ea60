/*
 * Computes a reference price as A×[num1]%, with A depending on the bid count. Seven or more bids
 * average a band after cutting about 20% from each end, 4 to 6 bids drop all bids at the top
 * price, and fewer bids take the second-lowest price. The 20% is fixed in the code; [num1] only
 * scales the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 江苏2.5   基准值B1
    /// 当有效投标文件≥7家时，先剔除各报价中最高的20%项（四舍五入取整，投标报价相同的均保留）和最低的20%项（四舍五入取整，投标报价相同的均保留）后进行算术平均；
    /// 当有效投标文件4-6家时，剔除各报价中最高值（最高值相同的均剔除）后进行算术平均；
    /// 当有效投标文件＜4家时，取各报价中的次低值。
    /// 评标基准价（合理最低价）=A×B1%
    /// </summary>
    public class Cal_avg5_js : BaseReference
    {
        /// <summary>
        /// Percentage applied to A; 95 gives 95% of A.
        /// </summary>
        FormulaParameter parmNum1 = new FormulaParameter() { ParmName = "[num1]", ParmDescription = "[num1]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };

        public Cal_avg5_js()
        {
            this.MethodName = "avg5_js基准值公式";
            this.MethodDescription = new List<string>() { "avg5_js基准值公式",
                "当有效投标文件≥7家时，先剔除各报价中最高的20%项（四舍五入取整，投标报价相同的均保留）和" +
                "最低的20%项（四舍五入取整，投标报价相同的均保留）后进行算术平均；",
                "当有效投标文件4-6家时，剔除各报价中最高值（最高值相同的均剔除）后进行算术平均；",
                "当有效投标文件＜4家时，取各报价中的次低值。",
                "评标基准价（合理最低价）=A×[num1]%"
            };
            this.Formula = "avg5_js([num1])";
            Parameters = new List<FormulaParameter>() { parmNum1 };
        }
        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // Zero counts as not filled in.
            if (parmNum1.Value == 0)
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
            decimal average = 0;
            if (count >= 7)
            {
                //剔除个数 最大
                var num = (int)Math.Round(count * 0.2, MidpointRounding.AwayFromZero);
                var maxPrice = scoreList.OrderByDescending(s => s.Price).Skip(num).FirstOrDefault().Price.GetValueOrDefault();

                //剔除个数 最小
                var num2 = (int)Math.Round(count * 0.2, MidpointRounding.AwayFromZero);
                var minPrice = scoreList.OrderBy(s => s.Price).Skip(num2).FirstOrDefault().Price.GetValueOrDefault();

                // Averages all bids priced between the cut prices inclusive, so ties at either cut
                // stay in. Example: 10 bids from 100 to 190 lose 2 at each end, giving bounds 170
                // and 120 and A=145.
                average = scoreList.Where(s => s.Price <= maxPrice && s.Price >= minPrice).Average(s => s.Price.GetValueOrDefault());
            }
            else if (count >= 4 && count < 7)
            {
                var maxPrice = scoreList.Max(s => s.Price);
                // All bids equal to the maximum are removed; when every price is the same, nothing
                // remains and Average throws.
                average = scoreList.Where(s => s.Price < maxPrice).Average(s => s.Price.GetValueOrDefault());
            }
            else
            {
                // Fewer than 4 bids use the second-lowest price; a single bid gives 0.
                average = scoreList.OrderBy(s => s.Price).Skip(1).FirstOrDefault()?.Price ?? 0;
            }

            // Example: A=145 with [num1]=95 gives 137.75.
            referenceValue = average * (parmNum1.Value / 100);
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
