/*
 * Scores each bid by deducting points in proportion to its deviation rate from the benchmark, with
 * one rate per percent above and another per percent below. CalScore writes the benchmark, the
 * rate text and the score into each entry, and the deviation itself comes from the inherited
 * ExecChaElv.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// if扣分公式
    /// </summary>
    public class DeductCal_if: BaseDeduct
    {
        private FormulaParameter parmA2 = new FormulaParameter() { ParmName = "[A2]", ParmDescription = "每高1%扣", ParmUnit = "分" };
        private FormulaParameter parmA1 = new FormulaParameter() { ParmName = "[A1]", ParmDescription = "每低1%扣", ParmUnit = "分" };
        /// <summary>
        /// 构造
        /// </summary>
        public DeductCal_if()
        {
            MethodName = "if扣分公式";
            MethodDescription = new List<string>()
            {
                "if扣分公式",
                "投标报价与基准价相比的差额率，每高1%扣[A2]分，每低1%扣[A1]分。"
            };
            Formula = "if([A1],[A2])";
            Parameters = new List<FormulaParameter> { parmA2, parmA1 };
        }

        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            if (parmA2.Value == 0 || parmA1.Value == 0)
            {
                checkMsg = "请填写[if扣分公式]对应参数值！";
                return false;
            }
            return true;
        }

        public override void CalScore(List<ScoreInfo> scoreList, decimal referenceValue, decimal totalScore = 100)
        {
            foreach (var item in scoreList)
            {
                var elv = ExecChaElv(referenceValue, item.Price ?? 0);
                item.ReferencePrice = referenceValue;
                item.DeviationRate = elv + " %";

                if (elv >= 0)
                {
                    item.Score = totalScore - Math.Round(elv * parmA2.Value, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // A negative rate times A1 is negative, so multiplying by -1 turns it into a
                    // deduction. For example, elv = -2.5 and A1 = 0.8 give -2.00, then 2, leaving
                    // 98 of 100.
                    item.Score = totalScore - Math.Round(elv * parmA1.Value, 2, MidpointRounding.AwayFromZero) * (-1);
                }
                // Scores are clamped at 0, however large the deviation.
                item.Score = item.Score > 0 ? item.Score : 0;
            }
        }
    }
}
