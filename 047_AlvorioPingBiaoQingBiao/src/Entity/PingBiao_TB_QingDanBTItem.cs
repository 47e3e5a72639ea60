using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_QingDanBTItem] 投标-暂列金额清单 (bidder provisional-sum items); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_QingDanBTItem : PingBiaoTBItem<PingBiao_TB_QingDanBTItem>
    {
        public string Unit;
        public decimal Quantity;

        public PingBiao_TB_QingDanBTItem()
        {
        }

        public PingBiao_TB_QingDanBTItem(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_QingDanBTItem"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Unit = Text(dr, "Unit");
            Quantity = Number(dr, "Quantity");
        }
    }
}
