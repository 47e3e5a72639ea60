namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [发包人供应材料明细核对] a bidder's list of client-supplied materials against the tender's, by material code.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKFbrgyclMx : DB_PingBiao_Eval_OKItemCheck<PingBiao_ZB_JiaGongCL, PingBiao_TB_FbrgyclMx>
    {

        public DB_PingBiao_Eval_OKFbrgyclMx()
        {
        }
    }
}
