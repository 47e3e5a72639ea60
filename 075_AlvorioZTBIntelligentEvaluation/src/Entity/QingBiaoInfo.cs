using System;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// Plain holder for one area's evaluation settings: file suffixes, dll name and version, schema
    /// and core versions. Nothing is validated here, and flags such as IsAnBiao are kept as
    /// strings.
    /// </summary>
    public class QingBiaoInfo
    {
        /// <summary>
        /// 区域编码
        /// </summary>
        public string AreaCode { get; set; }
        /// <summary>
        /// 地市编码
        /// </summary>
        public string CityCode { get; set; }
        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// dll名字
        /// </summary>
        public string DllName { get; set; }
        /// <summary>
        /// dll版本
        /// </summary>
        public string DllVersion { get; set; }
        /// <summary>
        /// 招标文件后缀
        /// </summary>
        public string ZBFileSuffix { get; set; }
        /// <summary>
        /// 招标响应文件后缀
        /// </summary>
        public string ZBSuffix { get; set; }
        /// <summary>
        /// 投标响应文件后缀
        /// </summary>
        public string TBSuffix { get; set; }

        /// <summary>
        /// 控制价响应文件后缀
        /// </summary>
        public string KZJSuffix { get; set; }
        /// <summary>
        /// 未加密投标文件后缀
        /// </summary>
        public string UnencryptedTBFileSuffix { get; set; }
        /// <summary>
        /// 文件下载链接
        /// </summary>
        public string FileUrl { get; set; }
        /// <summary>
        /// 项目类型
        /// </summary>
        public Object ProjectType { get; set; }
        /// <summary>
        /// 网站xsd版本号
        /// </summary>
        public string XsdCode { get; set; }
        /// <summary>
        /// 是否按标
        /// </summary>
        public string IsAnBiao { get; set; }
        /// <summary>
        /// 是否一商一标
        /// </summary>
        public string IsBPHBJ { get; set; }

        //当前相应文件的核心runtime版本
        public string ZTBCoreVersion { get; set; }
        /// <summary>
        /// xsd文件的剑佩谈文件版本
        /// </summary>
        public string XsdCheckVersion { get; set; }
        /// <summary>
        /// 评标清标dll版本
        /// </summary>
        public string PingBiaoQingBiaoVersion { get; set; }
        /// <summary>
        /// Every property starts as null; ProjectType is object, so readers must check its runtime
        /// type before use.
        /// </summary>
        public QingBiaoInfo()
        {
        }
    }
}
