using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_ZhuanYeGCZGJMX] 投标-专业工程暂估价明细 (bidder specialist-work estimates); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_ZhuanYeGCZGJMX : PingBiaoTBItem<PingBiao_TB_ZhuanYeGCZGJMX>
    {
        public string Gcnr;
        public decimal Je;

        public PingBiao_TB_ZhuanYeGCZGJMX()
        {
        }

        public PingBiao_TB_ZhuanYeGCZGJMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_ZhuanYeGCZGJMX"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Gcnr = Text(dr, "Gcnr");
            Je = Number(dr, "Je");
        }
    }
}
