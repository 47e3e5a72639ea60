// Own code written for the build: Azfy09XsView walks its grid's bound rows (foreach (GzyczModel s in
// fg_grid.ItemsSource)); the grid takes an IEnumerable there, the grid stand-in holds it as object. This lets
// foreach walk such a source (nothing when it is not enumerable).
using System.Collections;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    internal static class GridSourceEnumeration
    {
        public static IEnumerator GetEnumerator(this object source)
        {
            IEnumerable items = source as IEnumerable;
            return (items ?? Enumerable.Empty<object>()).GetEnumerator();
        }
    }
}
