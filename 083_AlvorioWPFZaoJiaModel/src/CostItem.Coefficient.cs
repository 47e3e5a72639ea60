// Own code written for the build: a coefficient row (系数) of a quota, as 044's ProjectDivisionViewModel reads it:
// the quota row it belongs to (DingE), its coefficient (Sl) and the quantity worked out from them (Qty).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>The quota row a coefficient row belongs to.</summary>
        public object DingE { get; set; }

        /// <summary>The coefficient; null when none is set.</summary>
        public decimal? Sl { get; set; }

        /// <summary>The quantity: the quota's quantity times the coefficient.</summary>
        public decimal Qty { get; set; }
    }
}
