using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_TB_FeiYongWJ] 投标-费用文件 (bidder fee items); key: FeiYongXType.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_FeiYongWJ : PingBiaoTBItem<PingBiao_TB_FeiYongWJ>
    {
        public string FeiYongName;
        public string FeiYongXType;
        public decimal QuFeiJS;
        public decimal FeiLv;
        public decimal TotalPrice;

        public PingBiao_TB_FeiYongWJ()
        {
        }

        public PingBiao_TB_FeiYongWJ(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_TB_FeiYongWJ"; }
        }

        protected override string ItemKey
        {
            get { return FeiYongXType; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            FeiYongName = Text(dr, "FeiYongName");
            FeiYongXType = Text(dr, "FeiYongXType");
            QuFeiJS = Number(dr, "QuFeiJS");
            FeiLv = Number(dr, "FeiLv");
            TotalPrice = Number(dr, "TotalPrice");
        }
    }
}
