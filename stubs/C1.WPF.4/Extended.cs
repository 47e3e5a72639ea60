// Stand-in for ComponentOne C1.WPF.Extended (its property grid): the attribute that hides a member from the grid.
using System;

namespace C1.WPF.Extended
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class BrowsableAttribute : Attribute
    {
        public BrowsableAttribute(bool browsable) { }
    }
}
