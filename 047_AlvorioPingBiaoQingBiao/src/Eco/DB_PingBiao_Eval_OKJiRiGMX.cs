namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [计日工明细核对] a bidder's daywork items against the tender's.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKJiRiGMX : DB_PingBiao_Eval_OKItemCheck<PingBiao_ZB_JiRiGMX, PingBiao_TB_JiRiGMX>
    {

        public DB_PingBiao_Eval_OKJiRiGMX()
        {
        }
    }
}
