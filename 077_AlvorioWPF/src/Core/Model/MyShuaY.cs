/*
 * Holds one selectable quota row: a wrapped shuay object, quota and item fields, consumption and
 * factor values, plus QdSelModel choices with one chosen Resource.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;

namespace Alvorio.WPF.Core.Model
{
    public class MyShuaY : ModelBase
    {
        public ZaoJia_De_ShuaY shuay { get; set; }

        /// <summary>
        /// Starts true, so every new instance counts as selected until cleared.
        /// </summary>
        public bool IsSelected { get; set; } = true;
        public string QuotaCode { get; set; }
        public string QuotaName { get; set; }
        public string Unit { get; set; }
        public string ItemCode { get; set; }
        public double Consumption { get; set; }
        public decimal RelationFactor { get; set; }

        public List<QdSelModel> ListZhys { get; set; }
        public QdSelModel Resource { get; set; }
    }
}
