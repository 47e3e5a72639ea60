// Own code written for the build: the view model of 089's SimpleGridView (a fee-grouping panel),
// one instance per view tag guid, made by CreateInstance and fetched by Instance.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class ZaoJia_Degz_FzNr_FzVm : ModelBase
    {
        private static readonly Dictionary<string, ZaoJia_Degz_FzNr_FzVm> instances = new Dictionary<string, ZaoJia_Degz_FzNr_FzVm>();

        /// <summary>The number of the data source the panel queries (the view's Qdlb).</summary>
        public int QueryDataSoucerBh { get; private set; }

        /// <summary>Makes the tag's view model anew, replacing one made before.</summary>
        public static void CreateInstance(string tagGuid, int queryDataSoucerBh)
        {
            lock (instances)
                instances[tagGuid] = new ZaoJia_Degz_FzNr_FzVm { QueryDataSoucerBh = queryDataSoucerBh };
        }

        /// <summary>The tag's view model, or null when none was made.</summary>
        public static ZaoJia_Degz_FzNr_FzVm Instance(string tagGuid)
        {
            lock (instances)
            {
                ZaoJia_Degz_FzNr_FzVm vm;
                return instances.TryGetValue(tagGuid, out vm) ? vm : null;
            }
        }
    }
}
