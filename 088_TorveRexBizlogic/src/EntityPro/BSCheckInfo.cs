using AlvorioWinLib.Common.Entity;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放备案包相关信息
    /// </summary>
    public struct BSCheckInfo
    {
        /// <summary>
        /// 招标文件
        /// </summary>
        public string ZBQDPath;
        /// <summary>
        /// 智能审查中招标文件路径
        /// </summary>
        public string ZBIntelligentPath;

        /// <summary>
        /// 投标文件
        /// </summary>
        public string UnJmTbFilePath;
        /// <summary>
        /// 投标清单
        /// </summary>
        public string TBQDPath;
        /// <summary>
        /// 备案清单
        /// </summary>
        public string BDQDPath;
        /// <summary>
        /// 窗体类型
        /// </summary>
        public string XMType;
        /// <summary>
        /// 标段类型
        /// </summary>
        public string BiaoDuanType;
        /// <summary>
        /// 标段编码
        /// </summary>
        public string BiaoDuanBM;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string selFileDWName;
        /// <summary>
        /// 证书编码
        /// </summary>
        public string selFileCertNo;
        /// <summary>
        /// 地区信息
        /// </summary>
        public string DQInfo;
        /// <summary>
        /// 招标文件guid
        /// </summary>
        public string ZBGuid;
        /// <summary>
        /// 招标文件模板
        /// </summary>
        public string ZBTemplatePath;
        /// <summary>
        /// 是否通过青蛙平台跳转过来的标识
        /// </summary>
        public bool IsHomePageQB { get; set; }
        /// <summary>
        /// 使用的招标文件代码
        /// </summary>
        public string UseZBTempCode { get; set; }
        /// <summary>
        /// 使用的招标文件名称
        /// </summary>
        public string UseZBTempName { get; set; }
        /// <summary>
        /// 登录参数
        /// </summary>
        public LoginParams loginParams;
        /// <summary>
        /// 暗标格式文件路径
        /// </summary>
        public string AnbiaoFormatPath;
        /// <summary>
        /// 招标清单
        /// </summary>
        public string OrgTBQDPath;
    }
}
