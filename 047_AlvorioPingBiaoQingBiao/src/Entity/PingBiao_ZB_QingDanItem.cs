using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_QingDanItem] 招标-分部分项清单 (tender bill items); key: QingDanNO.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_QingDanItem : PingBiaoZBItem<PingBiao_ZB_QingDanItem>
    {
        public string QingDanNO;
        public string QingDanName;
        public string XiangMuTZ;
        public string Unit;
        public decimal Quantity;

        /// <summary>The unit project number (as the bill tables spell it).</summary>
        public string DANWEIGCNO
        {
            get { return DanWeiGCNO; }
        }

        public PingBiao_ZB_QingDanItem()
        {
        }

        public PingBiao_ZB_QingDanItem(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_QingDanItem"; }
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
        }
    }
}
