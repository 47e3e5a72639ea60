// Own code written for the build: the batch-archive window's list and the two helpers its file calls and lacks
// (the project size text, clearing a row's children), and the id source q336.xq116 it names; no part holds them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    public partial class PiLiangCunDang
    {
        /// <summary>The rows of the grid.</summary>
        public BindingList<PLCunDang> plcdList;

        /// <summary>The number of unit projects of the project record listed, as text.</summary>
        public string GetTypeSizeNum(ulong projectId)
        {
            return plcdList.Where(x => x.GCFile != null && x.GCFile.zaojiaProject != null && x.GCFile.zaojiaProject.ID == projectId)
                           .Sum(x => x.GCFile.gGcList.Count).ToString();
        }

        /// <summary>Takes the rows under item (and theirs) out of the list.</summary>
        public void RemoveChildItem(PLCunDang item)
        {
            foreach (PLCunDang child in plcdList.Where(x => x.PID == item.ID && x != item).ToList())
            {
                RemoveChildItem(child);
                plcdList.Remove(child);
            }
        }
    }

    /// <summary>The id source of the rows (its names are the first commit's).</summary>
    internal static class q336
    {
        internal static readonly RowIdSource xq116 = new RowIdSource();
    }

    /// <summary>New row ids, counted per kind from 100000 (chosen: above the list's own ids 1, 2, …).</summary>
    internal class RowIdSource
    {
        private readonly Dictionary<string, int> last = new Dictionary<string, int>();

        public int GetNewID(string kind)
        {
            int id;
            last.TryGetValue(kind, out id);
            last[kind] = id = (id == 0 ? 100000 : id + 1);
            return id;
        }
    }
}
