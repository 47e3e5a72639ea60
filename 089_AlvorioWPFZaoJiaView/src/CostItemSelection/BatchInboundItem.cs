/*
 * Holds one StrcutRcjHz record with its code, name, specification, unit, two unit prices, quantity
 * and line amount; nothing here computes or checks a value, so LineAmount need not equal price
 * times quantity.
 */
using Alvorio.WPF.ZaoJia.ViewModel;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View.CostItemSelection
{
    public class BatchInboundItem : ModelBase
    {
        public StrcutRcjHz InboundRecord { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }

        public string Specification { get; set; }

        public string Unit { get; set; }

        public decimal UnitPrice { get; set; }

        public decimal UnitPriceWithTax { get; set; }

        public decimal LineAmount { get; set; }
        public decimal Quantity { get; set; }
    }
}
