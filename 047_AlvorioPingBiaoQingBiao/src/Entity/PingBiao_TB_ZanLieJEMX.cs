using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_ZanLieJEMX] 投标-暂列金额明细 (bidder provisional sums); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_ZanLieJEMX : PingBiaoTBItem<PingBiao_TB_ZanLieJEMX>
    {
        public decimal ZdJe;

        public PingBiao_TB_ZanLieJEMX()
        {
        }

        public PingBiao_TB_ZanLieJEMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_ZanLieJEMX"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            ZdJe = Number(dr, "ZdJe");
        }
    }
}
