using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Saved opening details of a project; binary serialization stores every field except those
    /// marked NonSerialized.
    /// </summary>
    [Serializable]
    public class SlProInfo
    {
        /// <summary>
        /// Identifies the document this saved state belongs to.
        /// </summary>
        public Guid DocId { get; set; }
        /// <summary>
        /// 记忆计价类型
        /// </summary>
        public int JiJiaType { get; set; }
        /// <summary>
        /// 计价类型Id
        /// </summary>
        public int LibraryId { get; set; }
        /// <summary>
        /// 清单类型Id
        /// </summary>
        public int QdLibraryId { get; set; }
        /// <summary>
        /// 打开方式  1最近打开 2我创建的
        /// </summary>
        public int OpenType { get; set; }
        /// <summary>
        /// 项目中云路径
        /// </summary>
        public string ProjPath { get; set; }
        /// <summary>
        /// 造价云路径
        /// </summary>
        public string ZaojiaProjPath { get; set; }
        /// <summary>
        /// 专业类型
        /// </summary>
        public int SpecialtyType { get; set; }
        /// <summary>
        /// 建筑面积
        /// </summary>
        public decimal StructureArea { get; set; }
        /// <summary>
        /// 构件树展开
        /// </summary>
        [NonSerialized]
        public bool IsCollapsedSwl;

        /// <summary>
        /// 是否暂时合并构件
        /// </summary>
        [NonSerialized]
        public bool IsLockSwl;

        /// <summary>
        /// 造价文件密码
        /// </summary>
        public string ZaojiaProjPassword { get; set; }
        /// <summary>
        /// 版本 20191101为乙供材
        /// </summary>
        public int Verion { get; set; }
    }
}
