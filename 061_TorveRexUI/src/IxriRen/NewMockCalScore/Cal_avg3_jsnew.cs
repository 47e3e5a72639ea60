/*
 * Computes a benchmark price as an average of the bids multiplied by K, choosing the averaging
 * rule by how many bids there are. The constructor registers three parameter objects. CheckParam
 * rejects any parameter left at zero, and CalReferenceValue reads their Value fields as
 * percentages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// AK系数(新)基准值公式
    /// </summary>
    public class Cal_avg3_jsnew : BaseReference
    {
        private FormulaParameter parmNum1 = new FormulaParameter() { ParmName = "[num1]", ParmDescription = "最高[num1]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };
        private FormulaParameter parmNum2 = new FormulaParameter() { ParmName = "[num2]", ParmDescription = "最低[num2]%系数取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };
        private FormulaParameter parmK = new FormulaParameter() { ParmName = "系数K", ParmDescription = "系数K取值:", ParmUnit = "%", MaxValue = 98, MinValue = 95 };

        /// <summary>
        /// 构造
        /// </summary>
        public Cal_avg3_jsnew()
        {
            MethodName = "AK系数(新)基准值公式";
            MethodDescription = new List<string>()
            {
                "AK系数(新)基准值公式",
                "以有效投标文件的评标价算术平均值为A。",
                "当有效投标文件≥7家时，去掉最高[num1]%和最低[num2]%（四舍五入取整，末位投标报价相同的均保留）后进行平均；",
                "当有效投标文件4-6家时，剔除最高报价（最高报价相同的均剔除）后进行算术平均；",
                "当有效投标文件＜4家时，则次低报价作为投标平均价A",
                "评标基准价 =A×K，K值在开标时由投标人推选的代表随机抽取确定，K值的取值范围为 95%-98%。"
            };
            Formula = "avg3_jsnew([num1],[num2])";
            Parameters = new List<FormulaParameter> { parmNum1, parmNum2, parmK };
        }

        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // A zero in any of the three parameters counts as unfilled, so each one must hold a
            // nonzero value before calculation.
            if (parmK.Value == 0 || parmNum1.Value == 0 || parmNum2.Value == 0)
            {
                checkMsg = $"请填写[{this.MethodName}]对应参数值！";
                return false;
            }
            return true;
        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            var allCounts = scoreList.Count;
            var pingjA = 0m;
            if (allCounts >= 7)
            {
                // The trim count is rounded half away from zero. With 10 bids and num1 = 15, 1.5
                // rounds to 2, so the third-highest price becomes the upper bound, and every bid
                // equal to it stays in.
                var maxIndex = (int)Math.Round(allCounts * (parmNum1.Value / 100), MidpointRounding.AwayFromZero);
                var maxPrice = scoreList.OrderByDescending(s => s.Price).Skip(maxIndex).FirstOrDefault()?.Price ?? 0;
                var minIndex = (int)Math.Round(allCounts * (parmNum2.Value / 100), MidpointRounding.AwayFromZero);
                var minPrice = scoreList.OrderBy(s => s.Price).Skip(minIndex).FirstOrDefault()?.Price ?? 0;
                // Bids between the two bound prices, inclusive, are averaged. Null prices fail
                // both comparisons and drop out, and an empty selection averages to 0 through
                // DefaultIfEmpty.
                pingjA = scoreList.Where(s => s.Price <= maxPrice && s.Price >= minPrice).Select(s => s.Price ?? 0).DefaultIfEmpty().Average();
            }
            else if (allCounts >= 4)
            {
                var maxPrice = scoreList.Max(s => s.Price);
                // The strictly-less comparison keeps every bid tied with the top price out of the
                // average.
                pingjA = scoreList.Where(s => s.Price < maxPrice).Average(s => s.Price ?? 0);
            }
            else
            {
                // This takes the second-lowest price after sorting upward. With a single bid, Skip
                // leaves nothing and A becomes 0.
                pingjA = scoreList.OrderBy(s => s.Price).Skip(1).FirstOrDefault()?.Price ?? 0;
            }

            // K is a percent: A = 1,000,000 and K = 96 give 960,000, which is then rounded to
            // cents half away from zero.
            referenceValue = pingjA * parmK.Value / 100;
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
