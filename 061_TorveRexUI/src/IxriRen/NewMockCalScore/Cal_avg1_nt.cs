/*
 * Computes a reference price as a percentage of the average bid, first dropping a fixed number of
 * the highest and lowest bids once the bid count reaches [A1]. CheckParam requires all four values
 * to be set, [A1] to [A3] to be positive integers, and [A2]+[A3] to stay below [A1]. Together
 * these keep the trimmed set from ever being empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 公式：avg1_nt([A1],[A2],[A3],[A4])
    /// 4A(南通)基准值公式
    /// </summary>
    public class Cal_avg1_nt : BaseReference
    {

        /// <summary>
        ///如果有效投标单位超过[A1]家(包含[A1]),则去掉[A2]个最高价,[A3]个最低价;，将其投标报价取平均值后*[A4]%做为基准值；
        ///若小于[A1]家,则不去;将其投标报价取平均值后*[A4]%做为基准值
        /// </summary>
        FormulaParameter parmA1 = new FormulaParameter() { ParmName = "[A1]", ParmDescription = "[A1]系数取值:", ParmUnit = "个" };
        /// <summary>
        /// Number of highest bids dropped when trimming applies.
        /// </summary>
        FormulaParameter parmA2 = new FormulaParameter() { ParmName = "[A2]", ParmDescription = "[A2]系数取值:", ParmUnit = "个" };
        /// <summary>
        /// Number of lowest bids dropped when trimming applies.
        /// </summary>
        FormulaParameter parmA3 = new FormulaParameter() { ParmName = "[A3]", ParmDescription = "[A3]系数取值:", ParmUnit = "个" };
        /// <summary>
        /// Percentage applied to the average; 95 means 95%.
        /// </summary>
        FormulaParameter parmA4 = new FormulaParameter() { ParmName = "[A4]", ParmDescription = "[A4]系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };

        public Cal_avg1_nt()
        {
            MethodName = "4A(南通)基准值公式";
            MethodDescription = new List<string>() { "4A(南通)基准值公式",
                "如果有效投标单位超过[A1]家(包含[A1])，则去掉[A2]个最高价,[A3]个最低价;",
                "若小于[A1]家,则不去;将其投标报价取平均值后*[A4]%做为基准值" };
            this.Formula = "avg1_nt([A1],[A2],[A3],[A4])";
            Parameters = new List<FormulaParameter>() { parmA1, parmA2, parmA3, parmA4 };
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // A zero value is treated as not filled in, so none of the four may be 0.
            if (parmA1.Value == 0 || parmA2.Value == 0 || parmA3.Value == 0 || parmA4.Value == 0)
            {
                checkMsg = "请填写[" + MethodName + "]对应参数值！";
                return false;
            }
            // Parses the decimal's text form as an int, so a fractional value such as 3.5 is
            // rejected.
            if (!IsInteger(parmA1.Value.ToString()) || !IsInteger(parmA2.Value.ToString()) || !IsInteger(parmA3.Value.ToString()))
            {
                checkMsg = "[" + MethodName + "]的参数：[A1]、[A2]、[A3]都应为正整数，请修改！";
                return false;
            }
            // Rejects a sum equal to [A1] as well as a larger one, so at least one bid survives
            // trimming whenever the count is at least [A1].
            if (parmA2.Value + parmA3.Value >= parmA1.Value)
            {
                checkMsg = "[" + MethodName + "]的参数：[A2]+[A3]的和不能大于[A1]值，请修改！";
                return false;
            }
            return true;

        }

        private static bool IsInteger(string input)
        {
            if (!int.TryParse(input, out var value))
            {
                return false;
            }
            return value > 0;
        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            var invalidCount = scoreList.Count;
            decimal avg;
            //投标单位超过[A1]，剔除最大最小
            if (invalidCount >= parmA1.Value)
            {
                // Sorting descending and skipping removes the [A2] highest; re-sorting ascending
                // and skipping then removes the [A3] lowest. A null price sorts lowest and counts
                // as 0. Example: bids 100,110,120,130,140 with [A1]=5, [A2]=1, [A3]=1 leave
                // 110,120,130, whose average is 120.
                avg = scoreList.OrderByDescending(s => s.Price).Skip((int)parmA2.Value).OrderBy(s => s.Price).Skip((int)parmA3.Value).Average(s => s.Price.GetValueOrDefault());
            }
            else
            {
                // Below [A1] bids, every price is averaged; an empty list makes Average throw.
                avg = scoreList.Average(s => s.Price.GetValueOrDefault());
            }
            // Example: an average of 120 with [A4]=95 gives 114.00 after rounding to 2 places away
            // from zero.
            referenceValue = avg * parmA4.Value / 100;
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }

    }
}
