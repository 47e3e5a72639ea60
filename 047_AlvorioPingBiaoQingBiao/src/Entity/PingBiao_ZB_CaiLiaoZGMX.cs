using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_CaiLiaoZGMX] 招标-材料暂估价明细 (tender material estimates); key: Clbh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_CaiLiaoZGMX : PingBiaoZBItem<PingBiao_ZB_CaiLiaoZGMX>
    {
        public string Clbh;
        public string Ggxh;
        public decimal Dj;

        public PingBiao_ZB_CaiLiaoZGMX()
        {
        }

        public PingBiao_ZB_CaiLiaoZGMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_CaiLiaoZGMX"; }
        }

        protected override string ItemKey
        {
            get { return Clbh; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Clbh = Text(dr, "Clbh");
            Ggxh = Text(dr, "Ggxh");
            Dj = Number(dr, "Dj");
        }
    }
}
