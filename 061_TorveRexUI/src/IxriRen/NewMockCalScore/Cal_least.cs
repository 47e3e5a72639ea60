/*
 * Uses the lowest bid price, rounded to cents, as the benchmark.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 最低价基准值公式
    /// </summary>
    public class Cal_least : BaseReference
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Cal_least()
        {
            MethodName = "最低价基准值公式";
            MethodDescription = new List<string>()
            {
                "最低价基准值公式",
                "以最低投标报价做为基准值"
            };
            Formula= "least";
           
        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            // A null price counts as 0 and so becomes the minimum. An empty list makes Min throw
            // InvalidOperationException, so at least one bid is required.
            referenceValue = scoreList.Min(s=>s.Price??0);
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }
    }
}
