/*
 * Holds an int sequence number Xu and two text fields; PageNo is kept as a string, not a number.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class OriginalWarnEntity
    {
        /// 
        /// 序号
        /// 
        public int Xu { get; set; }

        /// 
        /// 页码
        /// 
        public string PageNo { get; set; }

        /// 
        /// 详情
        /// 
        public string Details { get; set; }
    }
}
