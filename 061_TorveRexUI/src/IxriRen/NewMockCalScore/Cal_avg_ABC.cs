/*
 * Builds an ABC-weighted benchmark from the price cap, a discount rate and a random pick among
 * bids above a threshold derived from the bid average and the cap. CheckParam requires all three
 * parameters to be nonzero. CalReferenceValue shows an error box and returns false when too few
 * bids clear the threshold.
 */
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// ABCK基准价办法
    /// </summary>
    public class Cal_avg_ABC : BaseReference
    {
        private FormulaParameter parmDelta = new FormulaParameter() { ParmName = "下浮率△", ParmDescription = "下浮率△取值:", ParmUnit = "%", MaxValue = 30, MinValue = 0 };
        private FormulaParameter parmMaxPrice = new FormulaParameter() { ParmName = "最高投标限价", ParmDescription = "最高投标限价:", ParmUnit = "(元)" };
        private FormulaParameter parmK = new FormulaParameter() { ParmName = "下浮系数K", ParmDescription = "下浮系数K取值:", ParmUnit = "%", MaxValue = 99, MinValue = 80 };


        /// <summary>
        /// 构造
        /// </summary>
        public Cal_avg_ABC()
        {
            MethodName = "ABCK基准价办法";
            MethodDescription = new List<string>()
            {
                "ABCK基准价办法",
                "ABC评标基准价=（A×50%+B×30%+C×20%）×K；",
                "A＝最高投标限价×(100%-下浮率△)；",
                "B=在规定范围内的评标价除C值外的任意一个评标价，在开标时随机抽取确定；抽取方式：若评标价在A值的95%及以上范围内，则该类评标价不纳入B值抽取范围；若在A值的95%以下，则按下表随机确定各范围内评标价抽取个数后，抽取规定数量的评标价组成B值的抽取范围。",
                "C=在规定范围内的最低评标价；规定范围内：评标价算术平均值×70%与最高投标限价×30%之和下浮20%以内的所有评标价；"
            };
            Formula = "avg_ABC";
            Parameters = new List<FormulaParameter> { parmDelta, parmMaxPrice, parmK };
        }

        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            if (parmK.Value == 0 || parmDelta.Value == 0||parmMaxPrice.Value==0)
            {
                checkMsg = $"请填写[{this.MethodName}]对应参数值！";
                return false;
            }
            return true;
        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            referenceValue = 0;
            // 0.56 and 0.24 are 0.7 and 0.3, each scaled by 0.8. An average of 900,000 with a cap
            // of 1,000,000 gives 504,000 + 240,000 = 744,000, and null prices count as 0 in the
            // average.
            var ratedValue = scoreList.Average(s => s.Price ?? 0) * 0.56m + parmMaxPrice.Value * 0.24m;
            if (scoreList.Count(s => s.Price > ratedValue) < 3)
            {
                MsgBox.ShowError($"高于［(本次所有报价的平均值×0.7 + 本次招标项目最高投标限价 ×0.3)×0.8］={ratedValue} 的有效投标报价不足3组，请添加报价！");

                return false;
            }
            var otherScoreList = scoreList.Where(s => s.Price > ratedValue);//除去不纳入范围的投标报价
            // With a cap of 1,000,000 and a discount of 10, A is 900,000 and the B ceiling on the
            // next line is 855,000.
            var A = parmMaxPrice.Value * (100 - parmDelta.Value) / 100;
            var maxB = A * 0.95m;
            var Cvalue = otherScoreList.Min(s => s.Price ?? 0);
            decimal Bvalue = 0;
            // When the 95% ceiling lies above C, B is drawn only from bids strictly between C and
            // that ceiling; otherwise any bid above C qualifies.
            if (maxB > Cvalue)
            {
                // A random pick is made through a fresh Guid sort key, so repeated runs can give
                // different B values.
                Bvalue = scoreList.Where(s => s.Price > Cvalue && s.Price < maxB).OrderBy(x => Guid.NewGuid()).FirstOrDefault().Price ?? 0;
            }
            else
                Bvalue = scoreList.Where(s => s.Price > Cvalue).OrderBy(x => Guid.NewGuid()).FirstOrDefault().Price ?? 0;
            
            // For example, A = 900,000, B = 850,000, C = 800,000 and K = 95 give (450,000 +
            // 255,000 + 160,000) × 0.95 = 821,750.
            referenceValue = (A * 0.5m + Bvalue * 0.3m + Cvalue * 0.2m) * (parmK.Value/100);
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);

            return true;
        }
    }
}
