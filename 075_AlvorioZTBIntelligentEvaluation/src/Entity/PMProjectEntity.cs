/*
 * Holds one project row: an int sequence number Xu and ten strings. Dates, the price description,
 * FloatRate and GongQi are all stored as preformatted text, so any sorting or arithmetic on them
 * needs the caller to parse first. The class has no behaviour, and every string defaults to null.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class PMProjectEntity
    {
        /// 
        /// 序号
        /// 
        public int Xu { get; set; }

        /// 
        /// 项目名称
        /// 
        public string ProjectName { get; set; }

        /// 
        ///负责人
        /// 
        public string PMName { get; set; }

        /// 
        /// 中标日期
        /// 
        public string ZhongBiaoDate { get; set; }

        /// 
        /// 发布日期
        /// 
        public string PubDate { get; set; }

        /// 
        /// 中标价格
        /// 
        public string ZhongBiaoMoneyDes { get; set; }

        /// 
        /// 浮动比例
        /// 
        public string FloatRate { get; set; }

        /// 
        /// 工期
        /// 
        public string GongQi { get; set; }

        /// 
        /// 区域
        /// 
        public string AreaName { get; set; }

        /// 
        /// 建设单位
        /// 
        public string JianSheDanWeiName { get; set; }

        /// 
        /// 招标单位
        /// 
        public string ZBDanWeiName { get; set; }
    }
}
