/*
 * Derives a reference price by dropping a percentage of the highest and lowest bids, averaging the
 * rest and scaling by coefficient K given in percent. Cut counts are rounded from the bid count.
 * The method returns false with a reference of 0 when trimming leaves nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// avg3_js([num1],[num2])
    /// AK系数基准值公式
    /// </summary>
    public class Cal_avg3_js : BaseReference
    {
        /// <summary>
        ///最高[num1]投标价格的百分比(投标价格相同的价格保留)做为剔除数量
        ///最低[num2]投标价格的百分比(投标价格相同的价格保留)做为剔除数量
        /// 用剩下的算平均*系数k
        /// </summary>
        FormulaParameter parmNum1 = new FormulaParameter() { ParmName = "[num1]", ParmDescription = "最高[num1]%系数取值:", ParmUnit = "%", MaxValue = 40, MinValue = 0 };
        /// <summary>
        /// Percentage of the bid count dropped from the low end.
        /// </summary>
        FormulaParameter parmNum2 = new FormulaParameter() { ParmName = "[num2]", ParmDescription = "最低[num2]%系数取值:", ParmUnit = "%", MaxValue = 40, MinValue = 0 };
        /// <summary>
        /// Multiplier in percent applied to the trimmed average.
        /// </summary>
        FormulaParameter parmK = new FormulaParameter() { ParmName = "系数K", ParmDescription = "系数K取值:", ParmUnit = "%", MaxValue = 98, MinValue = 95 };

        public Cal_avg3_js()
        {
            this.MethodName = "AK系数基准值公式";
            this.MethodDescription = new List<string>() { "AK系数基准值公式",
                "所有投标报价剔除高于招标控制价的投标报价、以及剩余投标报价最高的[num1]%家（四舍五入取整）和最低的[num2]%家（四舍五入取整）后的投标报价算术平均值A;",
                "评标基准价=A×K，K 值在开标前由投标人推选的代表随机抽取确定，K 值的取值范围为 95%-98%。"
            };
            this.Formula = "avg3_js([num1],[num2])";
            Parameters = new List<FormulaParameter>() { parmNum1, parmNum2, parmK };
        }
        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // A zero value counts as missing; no other condition is tested.
            if (parmK.Value == 0 || parmNum1.Value == 0 || parmNum2.Value == 0)
            {
                checkMsg = "请填写[" + MethodName + "]对应参数值！";
                return false;
            }
            return true;

        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            var invalidCount = scoreList.Count;
            // Counts round halves away from zero: 10 bids with [num1]=15 give 1.5, so 2 bids are
            // dropped. With 5 bids and 20%, the result is exactly 1.
            var num1Count = (int)Math.Round(invalidCount * (parmNum1.Value / 100), MidpointRounding.AwayFromZero);
            var num2Count = (int)Math.Round(invalidCount * (parmNum2.Value / 100), MidpointRounding.AwayFromZero);//剔除个数
            // Trimming is by position, so ties at a cut boundary are split rather than kept. If
            // num1Count+num2Count reaches the bid count, no bids remain and no value is calculated.
            var remaining = scoreList.OrderByDescending(s => s.Price).Skip(num1Count).OrderBy(s => s.Price).Skip(num2Count).ToList();
            if (remaining.Count == 0)
            {
                referenceValue = 0;
                return false;
            }
            // Null prices count as 0 in the average.
            var avg = remaining.Average(s => s.Price.GetValueOrDefault());
            // Example: bids 100 to 140 in steps of 10, with both percentages at 20, drop 140 and
            // 100. The average is 120, and K=96 gives 115.20.
            referenceValue = avg * parmK.Value / 100;
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
