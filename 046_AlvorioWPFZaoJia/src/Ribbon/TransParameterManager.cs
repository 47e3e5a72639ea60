// Own code written for the build: the named parameters handed to a window (AddGcPl reads its
// "Gc_Class" and "GcPl" parameters through GetParameter).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public static class TransParameterManager
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, object>> store =
            new ConditionalWeakTable<object, Dictionary<string, object>>();

        /// <summary>The owner's named parameter, or null when none was handed to it.</summary>
        public static object GetParameter(object owner, string name)
        {
            Dictionary<string, object> parameters;
            object value;
            return store.TryGetValue(owner, out parameters) && parameters.TryGetValue(name, out value) ? value : null;
        }
    }
}
