using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_CaiLiaoZGMX] 投标-材料暂估价明细 (bidder material estimates); key: Clbh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_CaiLiaoZGMX : PingBiaoTBItem<PingBiao_TB_CaiLiaoZGMX>
    {
        public string Clbh;
        public string RcjId;
        public string Ggxh;
        public decimal Dj;

        public PingBiao_TB_CaiLiaoZGMX()
        {
        }

        public PingBiao_TB_CaiLiaoZGMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_CaiLiaoZGMX"; }
        }

        protected override string ItemKey
        {
            get { return Clbh; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Clbh = Text(dr, "Clbh");
            RcjId = Text(dr, "RcjId");
            Ggxh = Text(dr, "Ggxh");
            Dj = Number(dr, "Dj");
        }
    }
}
