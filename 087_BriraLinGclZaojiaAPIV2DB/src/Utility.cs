// Own code written for the build: the V2 API's Utility helpers QuantityManager calls; namespace Quantity is named
// only in using lines.
using System.Collections.Generic;

namespace BriraLin.GclZaojiaAPIV2.Utility
{
    public static class DictionaryExtensions
    {
        /// <summary>The value for the key, or null when the key is absent.</summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : class
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : null;
        }
    }
}

namespace BriraLin.GclZaojiaAPIV2.DB.Quantity { }
