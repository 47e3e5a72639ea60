using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Binary serialization copies every field, including the backing dictionary; ModelBase must
    /// also be serializable or serialization fails.
    /// </summary>
    [Serializable]
    public class ProjectQuantity :ModelBase
    {
        #region 工程量分类
        /// <summary>
        /// 设计序号
        /// </summary>
        public int SerialNo { get; set; }
        /// <summary>
        /// 专业Id
        /// </summary>
        public int MajorId { get; set; }
        /// <summary>
        /// 专业名称
        /// </summary>
        public string MajorName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 对应清单编号
        /// </summary>
        public string QuotaCode { get; set; }
        /// <summary>
        /// 对应定额名称
        /// </summary>
        public string QuotaName { get; set; }
        /// <summary>
        /// 对应清单编码集合
        /// </summary>
        public List<string> QuotaCodes { get; set; }
        /// <summary>
        /// 定额名称
        /// </summary>
        public string RegDymc { get; set; }
        /// <summary>
        /// 对应项目定额定位符(集合)
        /// </summary>
        public List<string> ListDydw { get; set; }
        /// <summary>
        /// 扩展字段
        /// </summary>
        private Dictionary<string, string> _ValueExpand;
        /// <summary>
        /// 结果扩展值
        /// </summary>
        public Dictionary<string, string> ValueExpand
        {
            get
            {
                // Returns the stored dictionary itself, so edits by callers change this object; it
                // is null until a value is assigned.
                return _ValueExpand;
            }
            set
            {
                // Keeps the caller's reference as given, null included.
                _ValueExpand = value;
            }
        }
        #endregion
    }
}
