namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Alvorio.PingBiao.QingBiao;

    /// <summary>
    /// [其他项目核对] a bidder's other items (amounts and unit prices) against the tender's; a
    /// region's check class loads the four item sets by unit project number before the walk.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKOtherItem : DB_PingBiao_Eval_OtherItemCheck
    {
        /// <summary>The bidder's amount rows, by unit project number.</summary>
        protected Dictionary<string, DataTable> lstPBOtherItemZLDv;
        /// <summary>The bidder's unit-price rows, by unit project number.</summary>
        protected Dictionary<string, DataTable> lstPBOtherItemZYGCZGJDv;
        /// <summary>The tender's amount rows, by unit project number.</summary>
        protected Dictionary<string, DataTable> lstZBOtherItemZLDv;
        /// <summary>The tender's unit-price rows, by unit project number.</summary>
        protected Dictionary<string, DataTable> lstZBOtherItemZYGCZGJDv;

        public DB_PingBiao_Eval_OKOtherItem()
        {
        }
    }
}
