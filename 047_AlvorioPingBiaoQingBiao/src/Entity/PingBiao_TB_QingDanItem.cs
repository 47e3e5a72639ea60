using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_QingDanItem] 投标-分部分项清单 (bidder bill items); key: QingDanNO.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_QingDanItem : PingBiaoTBItem<PingBiao_TB_QingDanItem>
    {
        public string QingDanNO;
        public string QingDanName;
        public string XiangMuTZ;
        public string Unit;
        public decimal Quantity;
        public decimal ZongHeUnitPrice;
        public decimal ZongHeTotalPrice;

        public PingBiao_TB_QingDanItem()
        {
        }

        public PingBiao_TB_QingDanItem(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_QingDanItem"; }
        }

        protected override string ItemKey
        {
            get { return QingDanNO; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            QingDanNO = Text(dr, "QingDanNO");
            QingDanName = Text(dr, "QingDanName");
            XiangMuTZ = Text(dr, "XiangMuTZ");
            Unit = Text(dr, "Unit");
            Quantity = Number(dr, "Quantity");
            ZongHeUnitPrice = Number(dr, "ZongHeUnitPrice");
            ZongHeTotalPrice = Number(dr, "ZongHeTotalPrice");
        }
    }
}
