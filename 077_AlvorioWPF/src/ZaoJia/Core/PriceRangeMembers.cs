// Own code written for the build: what 089's PriceRangeView reads from the core: the number of decimal
// places of a coefficient (value chosen: 2), and the grid row with a check box that its select-all and
// clear-all walk over. No part holds them.
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class NumberSetting
    {
        /// <summary>Decimal places a coefficient is rounded to (chosen: 2).</summary>
        public static int NXSReserveDigit { get; set; } = 2;
    }

    /// <summary>A bound grid row the user can tick.</summary>
    public class FlexGridCheckBoxCell : BoundRow
    {
        public bool IsChecked { get; set; }
    }
}
