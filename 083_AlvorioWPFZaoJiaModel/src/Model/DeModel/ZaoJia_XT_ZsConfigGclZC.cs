using Alvorio.WPF.ZaoJia.Common;
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Model.Model.DeModel
{
    /// <summary>
    /// Serializable lets the record be copied by binary serialization; GclParent is a field too, so
    /// the parent item and whatever it references are serialized along with this entry.
    /// </summary>
    [Serializable]
    public class ZaoJia_Xt_ZsConfigGclZC : ModelBase
    {
        public int UKey { get; set; }
        /// <summary>
        /// 专业/工程类型id
        /// </summary>
        public string ZyId { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string Bh { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw { get; set; }
        /// <summary>
        /// 质量消耗系数
        /// </summary>
        public decimal Zhxs { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }
        /// <summary>
        /// Back-reference to the owning item; it is not set here, so it stays null until the code
        /// that builds the tree assigns it.
        /// </summary>
        public ZaoJia_Xt_ZsConfigGcl GclParent { get; set; }
    }
}
