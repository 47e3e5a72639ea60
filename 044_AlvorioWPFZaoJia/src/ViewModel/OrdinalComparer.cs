/*
 * Orders strings with culture-invariant comparison rules; used to sort checked layer tags before
 * they are compared with the stored layers.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class OrdinalComparer : IComparer<string>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.InvariantCulture);
        }
    }
}
