// Own code written for the build: the view model of 089's ReadOnlyGridView (a fee-detail grouping panel),
// one instance per view tag guid like ZaoJia_Degz_FzNr_FzVm, with the grid it fills, the rows it binds and
// the state of the estimate that decides whether the panel may be edited.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class ZaoJia_FeiMdMx_FzVm : ModelBase
    {
        private static readonly Dictionary<string, ZaoJia_FeiMdMx_FzVm> instances = new Dictionary<string, ZaoJia_FeiMdMx_FzVm>();

        /// <summary>The number of the data source the panel queries (the view's Qdlb).</summary>
        public int QueryDataSoucerBh { get; private set; }

        /// <summary>Whether the panel was made for selecting rows (the third argument of CreateInstance).</summary>
        public bool IsSelection { get; private set; }

        /// <summary>The grid the panel fills.</summary>
        public C1FlexGrid fgCgffz { get; set; }

        /// <summary>The rows the grid shows.</summary>
        public ObservableCollection<object> _DataBind_Bzhf { get; } = new ObservableCollection<object>();

        /// <summary>The estimate being worked on.</summary>
        public EstimateState _ZaoJiaCurren { get; } = new EstimateState();

        /// <summary>Makes the tag's view model anew, replacing one made before.</summary>
        public static void CreateInstance(string tagGuid, int queryDataSoucerBh, bool isSelection)
        {
            lock (instances)
                instances[tagGuid] = new ZaoJia_FeiMdMx_FzVm { QueryDataSoucerBh = queryDataSoucerBh, IsSelection = isSelection };
        }

        /// <summary>The tag's view model, or null when none was made.</summary>
        public static ZaoJia_FeiMdMx_FzVm Instance(string tagGuid)
        {
            lock (instances)
            {
                ZaoJia_FeiMdMx_FzVm vm;
                return instances.TryGetValue(tagGuid, out vm) ? vm : null;
            }
        }

        /// <summary>Whether the estimate is a first estimate ("Y"/"N") and whether it is a temporary one (1).</summary>
        public class EstimateState
        {
            public string Zjshouci { get; set; } = "Y";
            public int Zjlinshidan { get; set; }
        }
    }
}
