/*
 * Computes a reference price by blending a trimmed bid average A with a control price B: C =
 * A×K1%×Q1% + B×K2%×(100−Q1)%. Trimming drops rounded percentages of the highest and lowest bids
 * by position, and the method returns false with 0 when no bids remain. ParseFormulaParam matches
 * all six parameters by ParmName, so names such as "招标控制价B" and "系数K1" must appear in the
 * parameter text for their values to be set, not just the three named in Formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// avg4_js([num1],[num2],[K2])
    /// KQ系数法基准值公式
    /// </summary>
    public class Cal_avg4_js : BaseReference
    {
        /// <summary>
        ///所有投标单位投标价格的算术平均值A
        ///最高投标价之外的投标限价为B，则评标基准价C=A×K1×Q1+B×K2×Q2
        ///Q2=(1-Q1)
        ///
        ///最高[num1]投标价格的百分比(投标价格相同的价格保留)做为剔除数量
        ///最低[num2]投标价格的百分比(投标价格相同的价格保留)做为剔除数量
        /// q1 k1 k2是系数
        /// </summary>
        FormulaParameter parmB = new FormulaParameter() { ParmName = "招标控制价B", ParmDescription = "招标控制价B值:", ParmUnit = "(元)" };
        /// <summary>
        /// Percentage of the bid count removed from the high end.
        /// </summary>
        FormulaParameter parmNum1 = new FormulaParameter() { ParmName = "[num1]", ParmDescription = "最高[num1]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };
        /// <summary>
        /// Percentage of the bid count removed from the low end.
        /// </summary>
        FormulaParameter parmNum2 = new FormulaParameter() { ParmName = "[num2]", ParmDescription = "最低[num2]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };
        /// <summary>
        /// Weight on the average, in percent.
        /// </summary>
        FormulaParameter parmK1 = new FormulaParameter() { ParmName = "系数K1", ParmDescription = "系数K1取值:", ParmUnit = "%（取值范围为 95%～98%）", MaxValue = 98, MinValue = 95 };
        /// <summary>
        /// Weight on the control price, in percent.
        /// </summary>
        FormulaParameter parmK2 = new FormulaParameter() { ParmName = "[K2]", ParmDescription = "系数K2取值:", ParmUnit = "%（取值范围为 94%～100%）", MaxValue = 100, MinValue = 84 };
        /// <summary>
        /// Share in percent given to the average; the control price gets the remainder.
        /// </summary>
        FormulaParameter parmQ1 = new FormulaParameter() { ParmName = "系数Q1", ParmDescription = "系数Q1取值:", ParmUnit = "%（取值范围为 30%～70%）", MaxValue = 70, MinValue = 30 };

        public Cal_avg4_js()
        {
            this.MethodName = "KQ系数法基准值公式";
            this.MethodDescription = new List<string>() { "KQ系数法基准值公式",
                "有投标报价剔除高于招标控制价的投标报价、以及剩余投标报价最高的[num1]%家（四舍五入取整）和最低的[num2]%家（四舍五入取整）后的投标报价算术平均值A；",
                "最高投标限价为B，则:评标基准价C=A×K1×Q1+B×K2×Q2",
                "Q2=1-Q1, Q1、Q2 取值一般均应≥30%；",
                "Q1、K1值在开标前由投标人推选的代表随机抽取确定。K2值：[K2]%由招标人在招标文件中明确。"
            };
            this.Formula = "avg4_js([num1],[num2],[K2])";
            Parameters = new List<FormulaParameter>() { parmB, parmNum1, parmNum2, parmK1, parmK2, parmQ1 };
        }
        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // Every parameter must be non-zero, because zero is treated as not filled in.
            if (parmB.Value    == 0 || parmQ1.Value  == 0 ||
                parmK1.Value   == 0 || parmK2.Value  == 0 || parmNum1.Value == 0 || parmNum2.Value == 0)
            {
                checkMsg = "请填写[" + MethodName + "]对应参数值！";
                return false;
            }
            return true;

        }
        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            // Q2 as a percentage: Q1=40 gives 60, so the two shares sum to 100.
            var par3 =(100 - parmQ1.Value);
            var invalidCount = scoreList.Count;
            // Example: 8 bids with [num1]=25 give 2.0, so 2 are dropped. With 10 bids and 15, the
            // result is 1.5, rounded to 2.
            var num1Count = (int)Math.Round(invalidCount * (parmNum1.Value / 100), MidpointRounding.AwayFromZero);
            var num2Count = (int)Math.Round(invalidCount * (parmNum2.Value / 100), MidpointRounding.AwayFromZero);//剔除个数
            // Trimming is by position after sorting. Ties at a cut are not kept together. If
            // num1Count+num2Count reaches the bid count, no bids remain and no value is calculated.
            var remaining = scoreList.OrderByDescending(s => s.Price).Skip(num1Count).OrderBy(s => s.Price).Skip(num2Count).ToList();
            if (remaining.Count == 0)
            {
                referenceValue = 0;
                return false;
            }
            var avg = remaining.Average(s => s.Price.GetValueOrDefault());
            // Example: A=120, K1=96, Q1=40, B=150 and K2=95 give 120×0.96×0.40 + 150×0.95×0.60 =
            // 46.08 + 85.50 = 131.58.
            referenceValue = avg * (parmK1.Value / 100) * (parmQ1.Value / 100) + parmB.Value * (parmK2.Value / 100) * (par3 / 100);
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
