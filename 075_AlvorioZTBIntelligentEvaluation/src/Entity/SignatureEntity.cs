using System;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
   /// <summary>
   /// One signature found on a document. XLocation, YLocation and PageNo are plain ints with no
   /// range check.
   /// </summary>
   public class SignatureEntity
    {
       /// <summary>
       /// 序号
       /// </summary>
       public int Xu { get; set; }
       /// <summary>
       /// 签章名称
       /// </summary>
       public string SignatureName { get; set; }
       /// <summary>
       /// 证书平台
       /// </summary>
       public string PlatformName { get; set; }
       /// <summary>
       /// 验证时间
       /// </summary>
       public DateTime ValidateTime { get; set; }
       /// <summary>
       /// X定位
       /// </summary>
       public int XLocation { get; set; }
       /// <summary>
       /// Y定位
       /// </summary>
       public int YLocation { get; set; }
       /// <summary>
       /// 页码
       /// </summary>
       public int PageNo { get; set; }
    }
}
