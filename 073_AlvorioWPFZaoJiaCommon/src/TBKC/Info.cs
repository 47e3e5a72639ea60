using Alvorio.WPF.ZaoJia.Common.SM4;
using System.Web.Script.Serialization;


namespace Alvorio.WPF.ZaoJia.Common.TBKC
{
    /// <summary>
    /// 上传数据
    /// </summary>
    public class Info
    {
        /// <summary>
        /// 投标文件UUid
        /// </summary>
        public string CreateGuid;
        /// <summary>
        /// 工程名称
        /// </summary>
        public string PrjName;
        /// <summary>
        /// 工程编号
        /// </summary>
        public string PrjNo;
        /// <summary>
        /// 标段名称
        /// </summary>
        public string BiaoDuanName;
        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanNo;
        /// <summary>
        /// 开标日期
        /// </summary>
        public string KaiBiaoDate;
        /// <summary>
        /// 工程目录
        /// </summary>
        public string PrjPath;
        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string AreaCode;
        /// <summary>
        /// 招标文件路径
        /// </summary>
        public string ZBFilePath;
    }
}
