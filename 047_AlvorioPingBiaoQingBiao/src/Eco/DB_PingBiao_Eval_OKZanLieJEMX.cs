namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [暂列金额明细核对] a bidder's provisional sums against the tender's; differences go to [PingBiao_Eval_OtherAccordCheck].
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKZanLieJEMX : DB_PingBiao_Eval_OKItemCheck<PingBiao_ZB_ZanLieJEMX, PingBiao_TB_ZanLieJEMX>
    {
        /// <summary>Per unit project number: item numbers whose check is to be left out (true).</summary>
        protected Dictionary<string, Dictionary<string, bool>> dicZBZanLieJEMXDv;

        public DB_PingBiao_Eval_OKZanLieJEMX()
        {
        }

        protected override decimal ZBAmount(PingBiao_ZB_ZanLieJEMX item)
        {
            return item.ZdJe;
        }

        protected override decimal TBAmount(PingBiao_TB_ZanLieJEMX item)
        {
            return item.ZdJe;
        }
    }
}
