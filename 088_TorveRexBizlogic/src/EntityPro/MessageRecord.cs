using System;

namespace TorveRex.Bizlogic.EntityPro
{
   /// <summary>
   /// Tracks reminders already sent for one bid section so the same deadline is not nagged about
   /// without limit.
   /// </summary>
   public class MessageRecord
    {
       public MessageRecord()
       {
           
       }

       public string RowGuid { get; set; }
       /// <summary>
       /// 提醒次数（通过此字段判断一个项目到底提醒了多少次了）
       /// </summary>
       public int NoticeDays { get; set; }
       /// <summary>
       /// 提醒的标段
       /// </summary>
       public string PrjGuid { get; set; }
       /// <summary>
       /// DateTime defaults to MinValue when never set.
       /// </summary>
       public DateTime RecordTime { get; set; }
       /// <summary>
       /// 开标时间快照
       /// </summary>
       public string KBDate { get; set; }
       /// <summary>
       /// 投标保证金截止时间快照
       /// </summary>
       public string TbBzjEndDate { get; set; }
       /// <summary>
       /// 在询问提醒的时候，点了同意的 公告的 GUID
       /// </summary>
       public string DYGG { get; set; }
       /// <summary>
       /// 在询问提醒的时候，点了同意的 文件的 GUID
       /// </summary>
       public string DYWJ { get; set; }
    }
}
