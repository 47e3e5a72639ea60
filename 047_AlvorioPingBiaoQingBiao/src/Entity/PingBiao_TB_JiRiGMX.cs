using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_JiRiGMX] 投标-计日工明细 (bidder daywork items); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_JiRiGMX : PingBiaoTBItem<PingBiao_TB_JiRiGMX>
    {
        public decimal ZdSl;
        public decimal Zhdj;

        public PingBiao_TB_JiRiGMX()
        {
        }

        public PingBiao_TB_JiRiGMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_JiRiGMX"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            ZdSl = Number(dr, "ZdSl");
            Zhdj = Number(dr, "Zhdj");
        }
    }
}
