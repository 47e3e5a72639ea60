using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_MeasureItem_Main] 招标-总价措施项目 (tender lump-sum measures); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_MeasureItem_Main : PingBiaoZBItem<PingBiao_ZB_MeasureItem_Main>
    {
        public decimal Je;

        /// <summary>The unit project number (as the measure tables spell it).</summary>
        public string DanWeiGcNO
        {
            get { return DanWeiGCNO; }
        }

        public PingBiao_ZB_MeasureItem_Main()
        {
        }

        public PingBiao_ZB_MeasureItem_Main(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_MeasureItem_Main"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            // The tender table keeps the amount in Quantity (金额).
            Je = Number(dr, "Quantity");
        }
    }
}
