using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_JiaGongCL] 招标-甲供材料 (materials the client supplies); key: Clbh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_JiaGongCL : PingBiaoZBItem<PingBiao_ZB_JiaGongCL>
    {
        public string Clbh;
        public string Ggxh;
        public decimal Sl;
        public decimal Dj;
        /// <summary>Unit price with tax (含税单价).</summary>
        public decimal HsDj;
        /// <summary>Unit price without tax (除税单价).</summary>
        public decimal CsDj;

        public PingBiao_ZB_JiaGongCL()
        {
        }

        public PingBiao_ZB_JiaGongCL(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_JiaGongCL"; }
        }

        protected override string ItemKey
        {
            get { return Clbh; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Clbh = Text(dr, "Clbh");
            // The tender table names the material code Clbm.
            if (Clbh.Length == 0) Clbh = Text(dr, "Clbm");
            Ggxh = Text(dr, "Ggxh");
            Sl = Number(dr, "Sl");
            Dj = Number(dr, "Dj");
            HsDj = Number(dr, "HsDj");
            CsDj = Number(dr, "CsDj");
        }
    }
}
