namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [材料暂估价明细核对] a bidder's material estimates against the tender's, by material code.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKCaiLiaoZGMX : DB_PingBiao_Eval_OKItemCheck<PingBiao_ZB_CaiLiaoZGMX, PingBiao_TB_CaiLiaoZGMX>
    {

        public DB_PingBiao_Eval_OKCaiLiaoZGMX()
        {
        }
    }
}
