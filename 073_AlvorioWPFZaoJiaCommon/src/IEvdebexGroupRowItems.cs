// Own code written for the build: the child rows that callers read as `row.Items` on an IEvdebexGroupRow.
// Each row class holds its children in its own Items (List<T> or ObservableCollection<T> of its own type),
// so the interface gets them as a C# 14 extension property that reads that list.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class EvdebexGroupRowItems
    {
        extension(IEvdebexGroupRow row)
        {
            /// <summary>The row's children (its class's Items); none when it has no list.</summary>
            public List<IEvdebexGroupRow> Items =>
                ((row.GetType().GetProperty("Items")?.GetValue(row) as IEnumerable)?.OfType<IEvdebexGroupRow>()
                ?? Enumerable.Empty<IEvdebexGroupRow>()).ToList();
        }
    }
}
