// Own code written for the build: what 065's SetRates (fee-rate setting window) reads of a project-tree
// node: the sub-project id and the sub-projects under it, whose units take the edited rates.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    public partial class XmTree
    {
        /// <summary>Id of the sub-project the node stands for; null for a node that is no sub-project.</summary>
        public string GCID { get; set; }

        /// <summary>The sub-projects under the node.</summary>
        public ObservableCollection<XmGc_Data> XmGc_Data { get; set; } = new ObservableCollection<XmGc_Data>();
    }
}
