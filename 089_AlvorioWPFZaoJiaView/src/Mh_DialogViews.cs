// Own code written for the build: the register of the fee-grouping grid views (SimpleGridView,
// ReadOnlyGridView, GridSelectionView), each filed under its own tag guid when it is made.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.View
{
    public static class Mh_DialogViews
    {
        /// <summary>The views, by tag guid.</summary>
        public static readonly Dictionary<string, object> LinzongDict_View = new Dictionary<string, object>();
    }
}
