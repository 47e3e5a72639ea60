namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 保前备考信息
    /// </summary>
    public class BqbkInfomation
    {
        /// <summary>
        /// Guid信息
        /// </summary>
        public string rowguid;
        /// <summary>
        /// 信息标题
        /// </summary>
        public string infotitle;
        /// <summary>
        /// 信息类型
        /// </summary>
        public string infotype;
        /// <summary>
        /// 备考日期
        /// </summary>
        public string operatedate;
        /// <summary>
        /// 备考信息内容
        /// </summary>
        public string infocontent;
        /// <summary>
        /// 备考信息简述
        /// </summary>
        public string briefcontent;
        /// <summary>
        /// 备考信息图片
        /// </summary>
        public string infopicurl;
        /// <summary>
        /// 备考信息发布时间
        /// </summary>
        public string publishtime;
        /// <summary>
        /// 备考信息题目链接
        /// </summary>
        public string linkurl;
        /// <summary>
        /// 备考信息发布时间格式化
        /// </summary>
        public string publishtimeformat;
    }
}
