using System.Collections.Generic;

namespace Alvorio.ZtbMis.WebDB_Entity
{
    /// <summary>
    /// Article sent to the content website. Property names are lower camel case, so a default
    /// Json.NET serialization writes each as its own key with no attribute needed.
    /// </summary>
    public class Information
    {
        /// <summary>
        /// 文章所在站点Guid
        /// </summary>
        public string siteGuid { get; set; }
        /// <summary>
        /// 用户登录名
        /// </summary>
        public string loginId { get; set; }
        /// <summary>
        /// 文章Guid
        /// </summary>
        public string infoId { get; set; }
        /// <summary>
        /// 文章标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 文章副标题
        /// </summary>
        public string titleEx { get; set; }
        /// <summary>
        /// 文章发布时间
        /// </summary>
        public string infoDate { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string startDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        /// 副主题(列表时显示看项目类型XMLB使用)
        /// </summary>
        public string subTitle { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string strComment { get; set; }
        /// <summary>
        /// 文章作者
        /// </summary>
        public string author { get; set; }
        /// <summary>
        /// 转载地址
        /// </summary>
        public string zhuanZai { get; set; }
        /// <summary>
        /// 标题类型(HTML,FONT等等)
        /// </summary>
        public string titleType { get; set; }
        /// <summary>
        /// 外部链接
        /// </summary>
        public string linkUrl { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        public string keyWord { get; set; }
        /// <summary>
        /// 正文
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 节点
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public List<AttachInfo> attachFiles { get; set; }
        /// <summary>
        /// These three carry no description. They are sent as they stand, and isShowTitle always
        /// serializes, as false when unset.
        /// </summary>
        public string infoProperty { get; set; }
        public string categoryNum { get; set; }
        public bool isShowTitle { get; set; }
        /// <summary>
        /// 非默认项值
        /// </summary>
        public Dictionary<string, string> otherAttr { get; set; }
    }
}
