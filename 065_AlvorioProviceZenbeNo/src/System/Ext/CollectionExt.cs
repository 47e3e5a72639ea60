// Own code written for the build: the collection helper QdCSInfo calls (namespace System.Ext, which no part holds).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Ext
{
    public static class CollectionExt
    {
        /// <summary>Adds the items at the end of the collection, in order.</summary>
        public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
