/*
 * Carries DanWeiGuid and DanWeiName as strings plus six decimal figures; the decimals default to
 * zero, and nothing here computes or checks them.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class CalcDanWeiEntity
    {
        public string DanWeiGuid { get; set; }
        public string DanWeiName { get; set; }
        public decimal XiaFuLv { get; set; }
        public decimal BasePrice { get; set; }
        public decimal TouBiaoPrice { get; set; }
        public decimal JiZhunZhi { get; set; }
        public decimal ChaELv { get; set; }
        public decimal EcoMark { get; set; }
    }
}
