/*
 * Holds ten string properties with no logic, so every value, including the date and the MAC
 * address field, is carried as unparsed text. Each value stays null until a caller assigns it.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class BidFeatureEntity
    {
        	public string DanweiGuid { get; set; }
            public string DanWeiName { get; set; }
            public string EndBiaoShuDate { get; set; }
            public string TBMakeMacAddress { get; set; }
            public string CreateGuid { get; set; }
            public string JianSheDanWei { get; set; }
            public string BiaoDuanName { get; set; }
            public string BiaoDuanNo { get; set; }
            public string DaiLiName { get; set; }
            public string PrjName { get; set; }
    }
}
