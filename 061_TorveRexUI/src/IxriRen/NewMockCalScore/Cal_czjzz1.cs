/*
 * Builds an ABC-weighted benchmark like Cal_avg_ABC, but with a lower threshold factor and with B
 * drawn from every qualifying bid except the lowest-sorted one. CheckParam requires all three
 * parameters to be nonzero before CalReferenceValue can use them.
 */
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// ABC评标(常州)基准价公式
    /// </summary>
    public class Cal_czjzz1 : BaseReference
    {
        private FormulaParameter parmK = new FormulaParameter() { ParmName = "下浮系数K", ParmDescription = "下浮系数K取值:", ParmUnit = "%", MaxValue = 99, MinValue = 96 };
        private FormulaParameter parmDelta = new FormulaParameter() { ParmName = "下浮率△", ParmDescription = "下浮率△取值:", ParmUnit = "%", MaxValue = 27, MinValue = 18 };
        private FormulaParameter parmMaxPrice = new FormulaParameter() { ParmName = "最高投标限价", ParmDescription = "最高投标限价:", ParmUnit = "(元)" };
        /// <summary>
        /// 构造
        /// </summary>
        public Cal_czjzz1()
        {
            MethodName = "ABC评标(常州)基准价公式";
            MethodDescription = new List<string>()
            {
                "ABC评标(常州)基准价公式",
                "开标时有效标少于等于3家的，采用最低评标价作为评标基准价。",
                "开标时有效标多于3家的，采用ABC评标基准价办法，ABC评标基准价J=(A×50%＋B×30%＋C×20%)×K;",
                "A=最高投标限价*(100%－下浮率Δ )。",
                "B=在规定范围内的评标价除 C 值外的任意一个评标价，在开标时随机抽取确定；",
                "C=在规定范围内的最低评标价。下浮率Δ、下浮系数K,开标时随机抽取确定"
            };
            Formula = "czjzz1";
            Parameters = new List<FormulaParameter> { parmK, parmDelta, parmMaxPrice };
        }

        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            if (parmK.Value == 0 || parmDelta.Value == 0 || parmMaxPrice.Value == 0)
            {
                checkMsg = $"请填写[{this.MethodName}]对应参数值！";
                return false;
            }
            return true;
        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            referenceValue = 0;
            // 0.525 and 0.225 are 0.7 and 0.3, each scaled by 0.75. An average of 800,000 and a
            // cap of 1,000,000 give 420,000 + 225,000 = 645,000.
            var ratedValue = scoreList.Average(s => s.Price ?? 0) * 0.525m+parmMaxPrice.Value*0.225m;
            // Fewer than three bids above the threshold ends the run with an error box, a false
            // result and a benchmark of 0.
            if (scoreList.Count(s=>s.Price>ratedValue) < 3)
            {
                MsgBox.ShowError("高于［(本次所有报价的平均值×0.7 + 本次招标项目最高投标限价 ×0.3)×0.75］的有效投标报价不足3组，请添加报价！");

                return false;
            }
            var otherScoreList = scoreList.Where(s => s.Price > ratedValue);//除去不纳入范围的投标报价
            var A = parmMaxPrice.Value* (100 - parmDelta.Value) / 100;
            // Sorting downward and taking all but one drops the last, lowest entry before the
            // random pick. With at least three qualifying bids, at least two remain to choose
            // from, and a bid tied with the lowest can still be picked.
            var B = otherScoreList.OrderByDescending(s => s.Price ?? 0).Take(otherScoreList.Count()-1).OrderBy(x => Guid.NewGuid()).FirstOrDefault().Price ?? 0;
            var C = otherScoreList.Min(s => s.Price ?? 0);
            referenceValue = (A * 0.5m + B * 0.3m + C * 0.2m)* (parmK.Value/100);
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);

            return true;
        }
    }
}
