// Own code written for the build: 089's issue window (GcxfView) reads a unit-summary item as a tree node, its child
// items and its pricing mode (计价模式 code, e.g. "05"); no part holds them.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class DwhzItem
    {
        private List<DwhzItem> children;

        public List<DwhzItem> Children
        {
            get { return children ?? (children = new List<DwhzItem>()); }
            set { children = value; }
        }

        /// <summary>The pricing-mode code of the item.</summary>
        public string JjModel { get; set; }
    }
}
