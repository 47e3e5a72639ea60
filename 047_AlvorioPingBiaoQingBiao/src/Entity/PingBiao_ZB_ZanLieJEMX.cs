using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_ZanLieJEMX] 招标-暂列金额明细 (tender provisional sums); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_ZanLieJEMX : PingBiaoZBItem<PingBiao_ZB_ZanLieJEMX>
    {
        public decimal ZdJe;

        public PingBiao_ZB_ZanLieJEMX()
        {
        }

        public PingBiao_ZB_ZanLieJEMX(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_ZanLieJEMX"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            ZdJe = Number(dr, "ZdJe");
        }
    }
}
