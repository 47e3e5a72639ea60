/*
 * Takes the second-lowest bid price, rounded to cents, as the benchmark, and has no parameters to
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 次低价基准值公式
    /// </summary>
    public class Cal_avg4_SQ : BaseReference
    {
        
        /// <summary>
        /// 构造
        /// </summary>
        public Cal_avg4_SQ()
        {
            MethodName = "次低价基准值公式";
            MethodDescription = new List<string>()
            {
                "次低价基准值公式",
                "以有效投标文件的次低评标价为评标基准价。",
            };
            Formula = "avg4_SQ";
        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            // Sorting upward and skipping one yields the second entry, so two bids tied at the
            // lowest price return that same price. With fewer than two bids the result is 0.
            referenceValue = scoreList.OrderBy(s => s.Price).Skip(1).FirstOrDefault()?.Price ?? 0;
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
