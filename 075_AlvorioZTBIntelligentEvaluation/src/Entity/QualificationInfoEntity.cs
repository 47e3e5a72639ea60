namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
   /// <summary>
   /// One row of a bidder's qualification list, with Xu as the display order.
   /// </summary>
   public class QualificationInfoEntity
    {
       /// <summary>
       /// 序号
       /// </summary>
       public int Xu { get; set; }
       /// <summary>
       /// 资质名称
       /// </summary>
       public string ZiZhiName { get; set; }
       /// <summary>
       /// 资质有效期
       /// </summary>
       public string ZiZhiExpDate { get; set; }
       /// <summary>
       /// 是否过期
       /// </summary>
       public bool IfOutDate { get; set; }
    }
}
