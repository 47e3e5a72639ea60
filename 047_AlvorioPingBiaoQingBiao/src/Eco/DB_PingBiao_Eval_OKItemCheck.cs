namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using Alvorio.PingBiao.QingBiao;

    /// <summary>
    /// Base of the checks of one item list: the tender's items (lstZBs) and the bidder's
    /// (lstTBs), each by unit project number and then by item key; a region's check class loads
    /// them and compares them unit by unit.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKItemCheck<TZ, TT> : DB_PingBiao_Eval_OtherItemCheck
    {
        protected Dictionary<string, Dictionary<string, TZ>> lstZBs;
        protected Dictionary<string, Dictionary<string, TT>> lstTBs;

        /// <summary>The amount a tender item stands for (0 where the list has none).</summary>
        protected virtual decimal ZBAmount(TZ item)
        {
            return 0m;
        }

        /// <summary>The amount a bidder item stands for (0 where the list has none).</summary>
        protected virtual decimal TBAmount(TT item)
        {
            return 0m;
        }

        /// <summary>
        /// The amount by which the bidder's price must change for the item: the tender's amount
        /// less the bidder's, an item missing on one side counting 0.
        /// </summary>
        protected decimal GetTiaoZhengJE(string ItemNo, string DanWeiGCNo, string DanWeiGuid, string ErrorInfo)
        {
            decimal zb = 0m, tb = 0m;
            TZ zbItem;
            TT tbItem;
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo) && lstZBs[DanWeiGCNo].TryGetValue(ItemNo ?? "", out zbItem)) zb = ZBAmount(zbItem);
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo) && lstTBs[DanWeiGCNo].TryGetValue(ItemNo ?? "", out tbItem)) tb = TBAmount(tbItem);
            return zb - tb;
        }
    }
}
