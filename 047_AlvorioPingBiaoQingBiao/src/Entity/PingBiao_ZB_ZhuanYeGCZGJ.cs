using System;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// [PingBiao_ZB_ZhuanYeGCZGJ] 招标-专业工程暂估价 (tender specialist-work estimates); key: Xh.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_ZhuanYeGCZGJ : PingBiaoZBItem<PingBiao_ZB_ZhuanYeGCZGJ>
    {
        public string Gcnr;
        public decimal Je;

        public PingBiao_ZB_ZhuanYeGCZGJ()
        {
        }

        public PingBiao_ZB_ZhuanYeGCZGJ(QingBiaoBase owner) : base(owner)
        {
        }

        protected override string TableName
        {
            get { return "PingBiao_ZB_ZhuanYeGCZGJ"; }
        }

        protected override void Fill(DataRow dr)
        {
            base.Fill(dr);
            Gcnr = Text(dr, "Gcnr");
            Je = Number(dr, "Je");
        }
    }
}
