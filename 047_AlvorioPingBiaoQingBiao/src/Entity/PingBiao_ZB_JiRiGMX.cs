using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_JiRiGMX] 招标-计日工明细 (tender daywork items); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_JiRiGMX : PingBiaoZBItem<PingBiao_ZB_JiRiGMX>
    {
        public decimal ZdSl;

        public PingBiao_ZB_JiRiGMX()
        {
        }

        public PingBiao_ZB_JiRiGMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_JiRiGMX"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            ZdSl = Number(dr, "ZdSl");
        }
    }
}
