/*
 * Describes one entry under a ZaoJia_Xt_ZsConfigXhl row: a numbered, named item with its
 * specification, unit, decimal coefficient and remark.
 */
using Alvorio.WPF.ZaoJia.Common;
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Model.Model.DeModel
{
    [Serializable]
    public class ZaoJia_Xt_ZsConfigXhlZC : ModelBase
    {
        public int UKey { get; set; }
        /// <summary>
        /// 专业id
        /// </summary>
        public string ZyId { get; set; }

        public string Bh { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc { get; set; }

        public string Gg { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw { get; set; }
        /// <summary>
        /// 综合系数
        /// </summary>
        public decimal Zhxs { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }
        /// <summary>
        /// Back-reference to the owning row, so serializing an entry also carries that row along.
        /// </summary>
        public ZaoJia_Xt_ZsConfigXhl XhlParent { get; set; }
    }
}
