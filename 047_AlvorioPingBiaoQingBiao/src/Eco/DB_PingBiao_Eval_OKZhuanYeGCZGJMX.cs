namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [专业工程暂估价明细核对] a bidder's specialist-work estimates against the tender's.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKZhuanYeGCZGJMX : DB_PingBiao_Eval_OKItemCheck<PingBiao_ZB_ZhuanYeGCZGJ, PingBiao_TB_ZhuanYeGCZGJMX>
    {
        /// <summary>Per unit project number: item numbers whose check is to be left out (true).</summary>
        protected Dictionary<string, Dictionary<string, bool>> dicZBZhuanYeGCZGJMXDv;

        public DB_PingBiao_Eval_OKZhuanYeGCZGJMX()
        {
        }

        protected override decimal ZBAmount(PingBiao_ZB_ZhuanYeGCZGJ item)
        {
            return item.Je;
        }

        protected override decimal TBAmount(PingBiao_TB_ZhuanYeGCZGJMX item)
        {
            return item.Je;
        }
    }
}
