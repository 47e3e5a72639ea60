using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_FbrgyclMx] 投标-发包人供应材料明细 (bidder's list of client-supplied materials); key: Clbh.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_FbrgyclMx : PingBiaoTBItem<PingBiao_TB_FbrgyclMx>
    {
        public string Clbh;
        public string RcjId;
        public string Ggxh;
        public decimal Sl;
        public decimal Dj;
        /// <summary>Unit price with tax (含税单价).</summary>
        public decimal HsDj;
        /// <summary>Unit price without tax (除税单价).</summary>
        public decimal CsDj;

        public PingBiao_TB_FbrgyclMx()
        {
        }

        public PingBiao_TB_FbrgyclMx(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_FbrgyclMx"; }
        }

        protected override string ItemKey
        {
            get { return Clbh; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Clbh = Text(dr, "Clbh");
            RcjId = Text(dr, "RcjId");
            Ggxh = Text(dr, "Ggxh");
            Sl = Number(dr, "Sl");
            Dj = Number(dr, "Dj");
            HsDj = Number(dr, "HsDj");
            CsDj = Number(dr, "CsDj");
        }
    }
}
