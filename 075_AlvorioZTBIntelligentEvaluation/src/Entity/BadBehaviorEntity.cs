/*
 * Plain data holder with an int sequence number and three strings; the date is kept as text, and
 * nothing here validates or parses it.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class BadBehaviorEntity
    {
        /// 
        /// 序号
        /// 
        public int Xu { get; set; }

        /// 
        /// 标题
        /// 
        public string BadBehaviorTitle { get; set; }
        
        /// 
        /// 主体
        /// 
        public string Person { get; set; }
        
        /// 
        /// 发生时间
        /// 
        public string PubDate { get; set; }
    }
}
