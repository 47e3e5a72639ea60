using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_Csxm1Mx] 投标-总价措施项目明细 (bidder lump-sum measures); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_Csxm1Mx : PingBiaoTBItem<PingBiao_TB_Csxm1Mx>
    {
        public decimal Je;

        /// <summary>The unit project number (as the measure tables spell it).</summary>
        public string DANWEIGCNO
        {
            get { return DanWeiGCNO; }
        }

        public PingBiao_TB_Csxm1Mx()
        {
        }

        public PingBiao_TB_Csxm1Mx(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_Csxm1Mx"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Je = Number(dr, "Je");
            // The bidder table keeps the item name in Mc_OK.
            if (Mc.Length == 0) Mc = Text(dr, "Mc_OK");
        }
    }
}
