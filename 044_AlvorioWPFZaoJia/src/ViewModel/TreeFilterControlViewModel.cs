/*
 * Backs a layer filter panel in which a list of checkable tree nodes mirrors the Layers of a
 * TreeFilterStatus, driven by three relay commands. Select-all and clear-all only flip node check
 * states. The layer-check command then reconciles the checked tags with the stored layers and, if
 * they differ, rewrites them and invokes the LayerChangedEvent callback. TreeViewInit resets the
 * status from another filter status. FilterDatas turns the current status, optionally with a
 * replacement group list, into an IFilter built from chained And clauses.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    using Alvorio.WPF.ZaoJia.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using System.Runtime.CompilerServices;

    public class TreeFilterControlViewModel : ModelBase
    {
        private ICommand selectAll;
        private ICommand clearAll;
        private ICommand layerCheckCommand;
        /// <summary>
        /// A single callback rather than a multicast event; it is invoked only after OnLayerCheck
        /// clears or rewrites the stored layers, and is skipped when null.
        /// </summary>
        private Action layerChangedEvent;
        private ObservableCollection<CheckableTreeNode> layerNodes;
        private TreeFilterStatus treeStatisticsFilter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeFilterControlViewModel()
        {
            // The commands are created before layerNodes exists, which works because their lambdas
            // read the field only when executed.
            this.InitializeCommands();
            this.layerNodes = new ObservableCollection<CheckableTreeNode>();
            this.treeStatisticsFilter = new TreeFilterStatus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerCheck()
        {
            // With no nodes the stored layers are cleared, and the callback fires whenever any
            // category of the filter was non-empty, even if Layers itself was already empty.
            if (this.layerNodes.Count == 0)
            {
                if (!this.IsFilterEmpty())
                {
                    this.treeStatisticsFilter.Layers.Clear();
                    if (this.layerChangedEvent != null)
                    {
                        this.layerChangedEvent();
                    }
                }
            }
            else
            {
                // Duplicates are dropped but the stored order is kept unsorted, so the
                // SequenceEqual check below also reacts to order.
                List<string> currentLayers = this.treeStatisticsFilter.Layers.Distinct<string>().ToList<string>();
                List<string> checkedLayers = new List<string>();
                for (int i = 0; i < this.layerNodes.Count; i++)
                {
                    CheckableTreeNode node = this.layerNodes[i];
                    // A node whose IsChecked is null neither adds nor removes its tag.
                    if (node.IsChecked.HasValue)
                    {
                        if (node.IsChecked.Value)
                        {
                            checkedLayers.Add(node.Tag);
                        }
                        else
                        {
                            // Remove only takes out an earlier copy of the same tag: nodes tagged
                            // A (checked) then A (unchecked) leave the list empty, while a lone
                            // unchecked tag removes nothing.
                            checkedLayers.Remove(node.Tag);
                        }
                    }
                }
                // Example: checked tags C and A with stored layers [A, C] sort to [A, C], which is
                // equal, so nothing happens; stored [C, A] differs and triggers a rewrite.
                checkedLayers = checkedLayers.OrderBy<string, string>(tag => tag, new OrdinalComparer()).ToList<string>();
                if (!checkedLayers.SequenceEqual<string>(currentLayers))
                {
                    // The rewrite adds tags in node order, not sorted order, applying the same add
                    // and remove rules used for the check list.
                    this.treeStatisticsFilter.Layers.Clear();
                    foreach (CheckableTreeNode layerNode in this.layerNodes)
                    {
                        if (layerNode.IsChecked.HasValue)
                        {
                            if (layerNode.IsChecked.Value)
                            {
                                this.treeStatisticsFilter.Layers.Add(layerNode.Tag);
                            }
                            else
                            {
                                this.treeStatisticsFilter.Layers.Remove(layerNode.Tag);
                            }
                        }
                    }
                    if (this.layerChangedEvent != null)
                    {
                        this.layerChangedEvent();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectAllNodes()
        {
            // Only sets node states and does not call OnLayerCheck, so the stored layers stay
            // unchanged until the layer-check command runs.
            foreach (CheckableTreeNode node in this.layerNodes)
            {
                node.IsChecked = true;
            }
        }

        private void ClearAllNodes()
        {
            foreach (CheckableTreeNode node in this.layerNodes)
            {
                node.IsChecked = false;
            }
        }

        private void InitializeCommands()
        {
            // Each command ignores its parameter.
            this.SelectAll = new RelayCommand(o => this.SelectAllNodes());
            this.ClearAll = new RelayCommand(o => this.ClearAllNodes());
            this.LayerCheckCommand = new RelayCommand(o => this.OnLayerCheck());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFilterEmpty()
        {
            // Returns true only when every category list is empty and Custom is either null or has
            // no conditions.
            if (this.treeStatisticsFilter.Components.Count != 0)
            {
                return false;
            }
            if (this.treeStatisticsFilter.InVects.Count != 0)
            {
                return false;
            }
            if (this.treeStatisticsFilter.OutVects.Count != 0)
            {
                return false;
            }
            if (this.treeStatisticsFilter.Materials.Count != 0)
            {
                return false;
            }
            if (this.treeStatisticsFilter.Layers.Count != 0)
            {
                return false;
            }
            return ((this.treeStatisticsFilter.Custom == null) || (this.treeStatisticsFilter.Custom.Condition.Count <= 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IFilter FilterDatas(List<string> groups)
        {
            IFilter filter = new ZaoJiaFilter();
            FilterBuilder<BaseDataFilterHelper> builder = new FilterBuilder<BaseDataFilterHelper>();
            // A null groups list uses the stored Components; otherwise groups take their place in
            // the first clause. The other four clauses always come from copies of the status
            // lists, and direction vectors are matched through VectorFilterHandle.
            if (groups == null)
            {
                // The finished chain is built onto the new filter's own Components value and
                // stored back there.
                filter.Components = builder.And<TreeStatisticsFilter>(item => item.Components, this.treeStatisticsFilter.Components.ToList<string>(), "この").And<TreeStatisticsFilter>(item => item.InVects, this.treeStatisticsFilter.InVects.ToList<DirectionVector>(), BaseDataFilterHelper.VectorFilterHandle).And<TreeStatisticsFilter>(item => item.OutVects, this.treeStatisticsFilter.OutVects.ToList<DirectionVector>(), BaseDataFilterHelper.VectorFilterHandle).And<TreeStatisticsFilter>(item => item.Materials, this.treeStatisticsFilter.Materials.ToList<string>(), "この").And<TreeStatisticsFilter>(item => item.Layers, this.treeStatisticsFilter.Layers.ToList<string>(), "この").Build(filter.Components);
            }
            else
            {
                filter.Components = builder.And<TreeStatisticsFilter>(item => item.Components, groups, "この").And<TreeStatisticsFilter>(item => item.InVects, this.treeStatisticsFilter.InVects.ToList<DirectionVector>(), BaseDataFilterHelper.VectorFilterHandle).And<TreeStatisticsFilter>(item => item.OutVects, this.treeStatisticsFilter.OutVects.ToList<DirectionVector>(), BaseDataFilterHelper.VectorFilterHandle).And<TreeStatisticsFilter>(item => item.Materials, this.treeStatisticsFilter.Materials.ToList<string>(), "この").And<TreeStatisticsFilter>(item => item.Layers, this.treeStatisticsFilter.Layers.ToList<string>(), "この").Build(filter.Components);
            }
            return filter;
        }

        public ICommand SelectAll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.selectAll; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.selectAll = value; }
        }

        public ICommand ClearAll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clearAll; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clearAll = value; }
        }

        public ICommand LayerCheckCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.layerCheckCommand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { this.layerCheckCommand = value; }
        }

        public Action LayerChangedEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.layerChangedEvent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.layerChangedEvent = value; }
        }

        public ObservableCollection<CheckableTreeNode> LayerNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.layerNodes; }
            // Replacing the collection changes which nodes the commands act on; the stored layers
            // are not resynced until OnLayerCheck runs.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.layerNodes = value; }
        }

        public TreeFilterStatus TreeStatisticsFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.treeStatisticsFilter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { this.treeStatisticsFilter = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TreeViewInit(IFilterStatus filterStatus)
        {
            // The whole status is cleared first, and only Layers is then taken from filterStatus;
            // a null Layers leaves the status fully empty.
            this.treeStatisticsFilter.Clear();
            if (filterStatus.Layers != null)
            {
                this.treeStatisticsFilter.Layers = filterStatus.Layers;
            }
        }
    }
}
