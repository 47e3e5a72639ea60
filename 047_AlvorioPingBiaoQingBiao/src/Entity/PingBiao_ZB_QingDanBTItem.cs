using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_QingDanBTItem] 招标-暂列金额清单 (tender provisional-sum items); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_QingDanBTItem : PingBiaoZBItem<PingBiao_ZB_QingDanBTItem>
    {
        public string QingDanNo;
        public string Unit;
        public decimal Quantity;

        public PingBiao_ZB_QingDanBTItem()
        {
        }

        public PingBiao_ZB_QingDanBTItem(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_QingDanBTItem"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            QingDanNo = Text(dr, "QingDanNo");
            Unit = Text(dr, "Unit");
            Quantity = Number(dr, "Quantity");
        }
    }
}
