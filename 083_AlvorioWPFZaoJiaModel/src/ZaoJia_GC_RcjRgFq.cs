using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 人材机分区人工分区指数表
    /// </summary>
    [Serializable]
    public class CostItem2
    {
        /// <summary>
        /// 编号
        /// </summary>
        public String Code;

        /// <summary>
        /// 名称
        /// </summary>
        public String Name;

        /// <summary>
        /// Stored on its own; nothing here recomputes it from the labor entries' unit prices and
        /// quantities.
        /// </summary>
        public decimal Amount;

        /// <summary>
        /// 人工分区
        /// </summary>
        public List<LaborEntry> LaborEntries;
    }

    /// <summary>
    /// 人工分区指数表
    /// </summary>
    [Serializable]
    public class LaborEntry
    {
        /// <summary>
        /// 分区序号
        /// </summary>
        public int index;

        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice;

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity;

        /// <summary>
        /// Each item pairs an EnumJssh value with an int; the list is null until assigned, since no
        /// field here has an initializer.
        /// </summary>
        public List<System.Tuple<EnumJssh, int>> listysid;
    }
}
