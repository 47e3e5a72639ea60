/*
 * Holds the settings of one statistics filter, plus a four-level tick tree of groups, layers,
 * component names and component numbers, and converts between that tree and a FilterOptions
 * record. Initialize copies the flags from a FilterOptions into the properties. It then grows the
 * tree with any layer, name and number nodes that the saved lists mention, and sets ticks from
 * those lists. SureCommandExecute walks the same tree the other way and replaces FilterOptions
 * with lists built from the nodes. GroupNodes is the shared state: the constructor creates it
 * empty, and the caller must fill it with groups before Initialize runs. The select-all and
 * clear-all helpers push one tick state through every level of that tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Interface;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    // The filter tree's nodes (groups, layers, component names and numbers), not the model's CheckableTreeNode.
    using CheckableTreeNode = Alvorio.WPF.ZaoJia.ViewModel.CheckableNodeForFilter;

    /// <summary>
    /// 存储 数据过滤器设置 的Model
    /// </summary>
    public class StatisticsFilterViewModel : ModelBase, IMvvmData, IDisposable
    {
        /// <summary>
        /// Guid of the group that dimension entries are attached to in Initialize when their
        /// ParentGuid equals it. SureCommandExecute copies it back into the new FilterOptions.
        /// </summary>
        private string _tagGuid;
        private ListFilterControlViewModel _listFilterControlViewModel;
        private TreeFilterControlViewModel _treeFilterControlViewModel;
        /// <summary>
        /// Both activation flags are only stored here, filled by Initialize and copied out by
        /// SureCommandExecute; no code in this class reads them to change the tree.
        /// </summary>
        private bool _listFilterIsChecked;
        private bool _treeFilterIsChecked;
        private string _workSetName;
        /// <summary>
        /// Command objects exposed for binding; this class only stores them, and Dispose sets both
        /// to null.
        /// </summary>
        private ICommand _groupSelectAll;
        private ICommand _groupClearAll;
        /// <summary>
        /// Public delegate assigned from outside; Dispose sets it to null, so holders must not
        /// invoke it after disposal without checking.
        /// </summary>
        public Action WorksetNameSelectAll;
        /// <summary>
        /// Backing collection for GroupNodes, the root level of the tick tree that every pass in
        /// this class walks.
        /// </summary>
        private ObservableCollection<GroupCheckableNode> _allGroups;

        /// <summary>
        /// 标识当条件节点
        /// </summary>
        public string tagGuid
        {
            get { return this._tagGuid; }
            set
            {
                // The setter raises change notification on every assignment, even when the value
                // is the same. Each property below follows this pattern with its own name string,
                // which must match the property name for bindings to refresh.
                this._tagGuid = value;
                this.OnPropertyChanged("tagGuid");
            }
        }

        /// <summary>
        /// 列表过滤相关
        /// </summary>
        public ListFilterControlViewModel ListFilterControlViewModel
        {
            get { return this._listFilterControlViewModel; }
            set
            {
                this._listFilterControlViewModel = value;
                OnPropertyChanged("ListFilterControlViewModel");
            }
        }

        /// <summary>
        /// 树过滤相关
        /// </summary>
        public TreeFilterControlViewModel TreeFilterControlViewModel
        {
            get { return this._treeFilterControlViewModel; }
            set
            {
                this._treeFilterControlViewModel = value;
                OnPropertyChanged("TreeFilterControlViewModel");
            }
        }

        /// <summary>
        /// 列表过滤器激活
        /// </summary>
        public bool ListFilterIsChecked
        {
            get { return this._listFilterIsChecked; }
            set
            {
                this._listFilterIsChecked = value;
                OnPropertyChanged("ListFilterIsChecked");
            }
        }

        /// <summary>
        /// 树过滤器激活
        /// </summary>
        public bool TreeFilterIsChecked
        {
            get { return this._treeFilterIsChecked; }
            set
            {
                this._treeFilterIsChecked = value;
                OnPropertyChanged("TreeFilterIsChecked");
            }
        }

        /// <summary>
        /// 是否与批量查询的记录集关联
        /// </summary>
        public bool SaveToWorkSet
        {
            // Backed by _saveToWorkset, which is declared further down next to the constructor.
            get { return this._saveToWorkset; }
            set
            {
                this._saveToWorkset = value;
                OnPropertyChanged("SaveToWorkSet");
            }
        }

        /// <summary>
        /// 记录集名称
        /// </summary>
        public string WorkSetName
        {
            get { return this._workSetName; }
            set
            {
                this._workSetName = value;
                OnPropertyChanged("WorkSetName");
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        public ICommand GroupSelectAll
        {
            get { return this._groupSelectAll; }
            set
            {
                this._groupSelectAll = value;
                OnPropertyChanged("GroupSelectAll");
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        public ICommand GroupClearAll
        {
            get { return this._groupClearAll; }
            set
            {
                this._groupClearAll = value;
                OnPropertyChanged("GroupClearAll");
            }
        }

        /// <summary>
        /// 构件树
        /// </summary>
        public ObservableCollection<GroupCheckableNode> GroupNodes
        {
            get { return this._allGroups; }
            set
            {
                // Replacing the whole collection raises GroupNodes. Adds and removes inside it are
                // reported through the ObservableCollection itself.
                this._allGroups = value;
                OnPropertyChanged("GroupNodes");
            }
        }

        /// <summary>
        /// 过滤规则条件
        /// </summary>
        public FilterOptions FilterOptions { get; private set; }

        /// <summary>
        /// Loads a saved filter back into the tree. GroupNodes must already hold the groups,
        /// because each saved entry finds its group by ParentGuid (a component through the layer
        /// it names, which the group must hold). Missing layer, name and number
        /// nodes are added first, and the ticks are restored afterwards, because the restore passes
        /// only walk nodes that exist.
        /// </summary>
        public void Initialize(FilterOptions option)
        {
            // Kept so callers can read back what was loaded, until SureCommandExecute replaces it
            // with a freshly built object.
            FilterOptions = option;
            // Names and flags are copied before any tree work, so tagGuid already holds the saved
            // value when the dimension pass compares ParentGuid values against it.
            this.tagGuid = option.tagGuid;
            this.WorkSetName = option.WorkSetName;
            this.SaveToWorkSet = option.SaveToWorkSet;
            this.TreeFilterIsChecked = option.TreeFilterIsChecked;
            this.ListFilterIsChecked = option.ListFilterIsChecked;

            //重建树视图上的节点选中状态
            this.GroupNodes.ToList().ForEach(item =>
                {
                    // Only the group level's IsChecked is cleared here. CheckState and all deeper
                    // levels keep their values until the restore passes below touch them.
                    item.IsChecked = false;
                });

            //重置构件树
            GroupCheckableNode layer=null;
            // layer, type and compType are reused by all three saved lists. Each item looks up
            // fresh values before using them, so nothing carries over from one item to the next.
            LayerCheckableNode type=null;
            ComponentNameCheckableNode compType = null;

            // Dimension entries describe layers. Only entries with CheckState True add nodes, and
            // the whole dimension block, including its restore pass, is skipped when the list is
            // null or empty.
            if (option.ListDimensions != null && option.ListDimensions.Count > 0)
            {
                option.ListDimensions.ForEach(item =>
                {
                    if (item.CheckState == enumCheckState.True)
                    {
                        // Entries whose ParentGuid equals tagGuid go to the group with that Guid.
                        // FirstOrDefault returns null when no group matches, and the Nodes access
                        // that follows then throws NullReferenceException.
                        if (item.ParentGuid == this.tagGuid)
                        {
                            layer = this.GroupNodes.Where(a => a.Guid == this.tagGuid).FirstOrDefault();
                            if (layer.Nodes == null)
                            {
                                layer.Nodes = new ObservableCollection<CheckableTreeNode>();
                            }
                            // A layer is added only when no existing layer's
                            // Name.ControlDisplayText(false) equals the entry's DisplayName, so
                            // repeated entries with one name add a single node. New layers start
                            // ticked, with CheckState True.
                            if (!layer.Nodes.OfType<LayerCheckableNode>().Any(d => d.Name.ControlDisplayText(false) == item.DisplayName))
                            {
                                type = new LayerCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = this.tagGuid, DisplayName = item.DisplayName, IsChecked = true, CheckState = enumCheckState.True };
                                layer.Nodes.Add(type);
                            }
                        }
                        else
                        {
                            // Other entries need exactly one group whose Guid is their ParentGuid;
                            // Single throws InvalidOperationException on none or on duplicates.
                            // The layer created here still takes tagGuid as its ParentGuid, as in
                            // the branch above.
                            layer = this.GroupNodes.Where(a => a.Guid == item.ParentGuid).Single();
                            if (layer.Nodes == null || !layer.Nodes.OfType<LayerCheckableNode>().Any(d => d.Name.ControlDisplayText(false) == item.DisplayName))
                            {
                                type = new LayerCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = this.tagGuid, DisplayName = item.DisplayName, IsChecked = true, CheckState = enumCheckState.True };
                                if (layer.Nodes == null)
                                {
                                    layer.Nodes = new ObservableCollection<CheckableTreeNode>();
                                }
                                layer.Nodes.Add(type);
                            }
                        }
                    }

                });
                //重建树视图上的节点选中状态
                GroupNodes.ToList().ForEach(parent =>
                {
                    // Groups without children are skipped. Layer and component-name Nodes are read
                    // without a null check, so those collections must exist on every node reached
                    // here.
                    if (parent.Nodes == null)
                    {
                        return;
                    }
                    parent.Nodes.OfType<LayerCheckableNode>().ToList().ForEach(node =>
                    {
                        node.Nodes.OfType<ComponentNameCheckableNode>().ToList().ForEach(comp =>
                        {
                            comp.Nodes.OfType<ComponentBhCheckableNode>().ToList().ForEach(compbh =>
                            {
                                // Rebuilt for each number node from the entries under tagGuid,
                                // grouped by DisplayName and then by CheckState, each mapping to a
                                // list of DisplayName values. Each inner list repeats its outer
                                // key, so a Contains test on it matches only that layer's own
                                // text. Example: entries 'L1' True and 'L1' False give {'L1':
                                // {True: ['L1'], False: ['L1']}}.
                                var layerNamePair = option.ListDimensions.Where(a => a.ParentGuid == this.tagGuid).ToList().GroupBy(b => b.DisplayName).ToDictionary(c => c.Key, g => g.ToList().GroupBy(c => c.CheckState).ToDictionary(d => d.Key, e => e.ToList().Select(f => f.DisplayName).ToList()));
                                if (layerNamePair.ContainsKey(node.Name.ControlDisplayText(true)))
                                {
                                    // The True lookup runs whenever the layer key exists, and
                                    // throws KeyNotFoundException if that layer has no True entry;
                                    // the False lookup throws the same way when it is reached. The
                                    // first two branches apply when the component name and the
                                    // number show the same text, the third when they differ.
                                    // Ticked numbers leave the component's IsChecked false; only
                                    // CheckState marks the component True.
                                    if (comp.Name.ControlDisplayText(true) == compbh.Name.ControlDisplayText(true) && layerNamePair[node.Name.ControlDisplayText(true)][enumCheckState.True].Contains(comp.Name.ControlDisplayText(true)))
                                    {
                                        compbh.IsChecked = true;
                                        compbh.CheckState = enumCheckState.True;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.True;
                                    }
                                    else if (comp.Name.ControlDisplayText(true) == compbh.Name.ControlDisplayText(true) && layerNamePair[node.Name.ControlDisplayText(true)][enumCheckState.False].Contains(comp.Name.ControlDisplayText(true)))
                                    {
                                        compbh.IsChecked = false;
                                        compbh.CheckState = enumCheckState.False;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.False;
                                    }
                                    else if (comp.Name.ControlDisplayText(true) != compbh.Name.ControlDisplayText(true) && layerNamePair[node.Name.ControlDisplayText(true)][enumCheckState.True].Contains(compbh.Name.ControlDisplayText(true)))
                                    {
                                        compbh.IsChecked = true;
                                        compbh.CheckState = enumCheckState.True;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.False;
                                    }
                                }
                            });
                        });

                    });
                });

            }

            // As with dimensions, only True entries build nodes, and the restore pass for this
            // list is skipped when the list is null or empty.
            if (option.ListComponents != null && option.ListComponents.Count > 0)
            {
                option.ListComponents.ForEach(item =>
                {
                    if (item.CheckState == enumCheckState.True)
                    {
                        // Components rebuild up to three levels under their group, the one that
                        // holds the layer their ParentGuid names. ComponentName[0] is the layer name
                        // and ComponentName[1] is the component name, so the list needs at least two items.
                        layer = this.GroupNodes.Where(a => a.Nodes != null && a.Nodes.Any(b => b.Guid == item.ParentGuid)).Single();
                        if (layer.Nodes == null)
                        {
                            layer.Nodes = new ObservableCollection<CheckableTreeNode>();
                        }
                        // A missing layer is added unticked, with CheckState False and the group's
                        // Guid as ParentGuid. Single then fetches it, which throws if two layers
                        // share that text.
                        if (!layer.Nodes.OfType<LayerCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == item.ComponentName[0]))
                        {
                            type = new LayerCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = layer.Guid, DisplayName = item.ComponentName[0], IsChecked = false, CheckState = enumCheckState.False };
                            layer.Nodes.Add(type);
                        }
                        type = layer.Nodes.OfType<LayerCheckableNode>().Where(a => a.Name.ControlDisplayText(false) == item.ComponentName[0]).Single();
                        // type.Nodes is read without a null check, so every layer reached here
                        // must already own a Nodes collection. A missing component-name node is
                        // added in the same unticked way and then fetched with Single.
                        if (!type.Nodes.OfType<ComponentNameCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == item.ComponentName[1]))
                        {
                            compType = new ComponentNameCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = type.Guid, DisplayName = item.ComponentName[1], IsChecked = false, CheckState = enumCheckState.False };
                            type.Nodes.Add(compType);
                        }
                        compType = type.Nodes.OfType<ComponentNameCheckableNode>().Where(a => a.Name.ControlDisplayText(false) == item.ComponentName[1]).Single();
                        // These find the first child already in the Posit, Normal or Test state,
                        // before this entry adds anything. The cast throws InvalidCastException if
                        // a child is not a ComponentBhCheckableNode. A state that already has a
                        // child blocks adding another child in that state.
                        var ne = compType.Nodes.FirstOrDefault(m => ((ComponentBhCheckableNode)m).CheckState == enumCheckState.Posit);
                        var normal = compType.Nodes.FirstOrDefault(m => ((ComponentBhCheckableNode)m).CheckState == enumCheckState.Normal);
                        var test = compType.Nodes.FirstOrDefault(m => ((ComponentBhCheckableNode)m).CheckState == enumCheckState.Test);

                        //正规测试放在一起
                        if (item.PositState||item.SpecState==0)
                        {
                            if (!compType.Nodes.OfType<ComponentBhCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == (item.ComponentBh ?? string.Empty)))
                            {
                                if (ne == null)
                                {
                                    compType.Nodes.Add(new ComponentBhCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = compType.Guid, Name = item.ComponentBh ?? String.Empty, IsChecked = false, CheckState = enumCheckState.Posit });
                                }
                            }
                        }
                        if (!item.PositState)
                        {
                            if (!compType.Nodes.OfType<ComponentBhCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == (item.ComponentBh ?? string.Empty))&&item.SpecState==1)
                            {
                                if (normal == null)
                                {
                                    compType.Nodes.Add(new ComponentBhCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = compType.Guid, Name = item.ComponentBh ?? String.Empty, IsChecked = false, CheckState = enumCheckState.Normal });
                                }
                            }
                            if (!compType.Nodes.OfType<ComponentBhCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == (item.ComponentBh ?? string.Empty)) && item.SpecState == 2)
                            {
                                if (test == null)
                                {
                                    compType.Nodes.Add(new ComponentBhCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = compType.Guid, Name = item.ComponentBh ?? String.Empty, IsChecked = false, CheckState = enumCheckState.Test });
                                }
                            }
                        }
                    }
                });
                //重建树视图上的节点选中状态
                GroupNodes.ToList().ForEach(parent =>
                {
                    if (parent.Nodes == null)
                    {
                        return;
                    }
                    parent.Nodes.OfType<LayerCheckableNode>().ToList().ForEach(node =>
                    {
                        node.Nodes.OfType<ComponentNameCheckableNode>().ToList().ForEach(comp =>
                        {
                            // Keeps entries whose ParentGuid is this layer's Guid, whose
                            // ComponentName[0] equals the group's DisplayName and whose
                            // ComponentName[1] equals this component's text. It then maps each
                            // ComponentBh (null as empty text) to its CheckState, and ToDictionary
                            // throws ArgumentException if two such entries share a ComponentBh.
                            // Example: ('B1', True) and ('B2', False) for component 'C' give {'C':
                            // {'B1': True, 'B2': False}}.
                            var componentNamePair = option.ListComponents.Where(a => a.ParentGuid == node.Guid&&a.ComponentName[0]==parent.DisplayName).Where(a => a.ComponentName[1] == comp.Name.ControlDisplayText(true)).GroupBy(b => b.ComponentName[1]).ToDictionary(c => c.Key, g => g.ToDictionary(a => a.ComponentBh ?? string.Empty, s => s.CheckState));
                            if (componentNamePair.ContainsKey(comp.Name.ControlDisplayText(true)))
                            {
                                comp.Nodes.OfType<ComponentBhCheckableNode>().ToList().ForEach(compbh =>
                                {
                                    // A number listed True is ticked and sets the component's
                                    // CheckState True while its IsChecked stays false. A number
                                    // listed False clears both, and unlisted numbers are left as
                                    // they are. Each match overwrites the component's state, so
                                    // the last listed number in child order decides it.
                                    if (componentNamePair[comp.Name.ControlDisplayText(true)].ContainsKey(compbh.Name.ControlDisplayText(true)) && componentNamePair[comp.Name.ControlDisplayText(true)][compbh.Name.ControlDisplayText(true)] == enumCheckState.True)
                                    {
                                        compbh.IsChecked = true;
                                        compbh.CheckState = enumCheckState.True;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.True;
                                    }
                                    else if (componentNamePair[comp.Name.ControlDisplayText(true)].ContainsKey(compbh.Name.ControlDisplayText(true)) && componentNamePair[comp.Name.ControlDisplayText(true)][compbh.Name.ControlDisplayText(true)] == enumCheckState.False)
                                    {
                                        compbh.IsChecked = false;
                                        compbh.CheckState = enumCheckState.False;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.False;
                                    }
                                });
                            }
                        });

                    });
                });
            }

            // Number entries build nodes in the same steps as component entries. The difference is
            // that their group is the one whose own Guid equals ParentGuid, and Single requires
            // exactly one match.
            if (option.ListComponentBhs != null && option.ListComponentBhs.Count > 0)
            {
                option.ListComponentBhs.ForEach(item =>
                {
                    if (item.CheckState == enumCheckState.True)
                    {
                        layer = this.GroupNodes.Where(a => a.Guid == item.ParentGuid).Single();
                        if (layer.Nodes == null)
                        {
                            layer.Nodes = new ObservableCollection<CheckableTreeNode>();
                        }
                        // A missing layer is added unticked under the group, then fetched with
                        // Single, which throws on duplicate layer texts.
                        if (!layer.Nodes.OfType<LayerCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == item.ComponentName[0]))
                        {
                            type = new LayerCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = layer.Guid, DisplayName = item.ComponentName[0], IsChecked = false, CheckState = enumCheckState.False };
                            layer.Nodes.Add(type);
                        }
                        type = layer.Nodes.OfType<LayerCheckableNode>().Where(a => a.Name.ControlDisplayText(false) == item.ComponentName[0]).Single();
                        // As above, type.Nodes must be non-null, and a missing component-name node
                        // is added unticked before being fetched.
                        if (!type.Nodes.OfType<ComponentNameCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == item.ComponentName[1]))
                        {
                            compType = new ComponentNameCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = type.Guid, DisplayName = item.ComponentName[1], IsChecked = false, CheckState = enumCheckState.False };
                            type.Nodes.Add(compType);
                        }
                        compType = type.Nodes.OfType<ComponentNameCheckableNode>().Where(a => a.Name.ControlDisplayText(false) == item.ComponentName[1]).Single();
                        // These are taken before this entry adds anything, so one existing child
                        // in a state blocks another child in the same state; the cast throws for a
                        // child of another node type.
                        var ne = compType.Nodes.FirstOrDefault(m => ((ComponentBhCheckableNode)m).CheckState == enumCheckState.Posit);
                        var normal = compType.Nodes.FirstOrDefault(m => ((ComponentBhCheckableNode)m).CheckState == enumCheckState.Normal);
                        var test = compType.Nodes.FirstOrDefault(m => ((ComponentBhCheckableNode)m).CheckState == enumCheckState.Test);

                        //正规测试放在一起
                        if (item.PositState || item.SpecState == 0)
                        {
                            // Same choice as the component pass: PositState or SpecState 0 gives
                            // Posit, otherwise SpecState 1 gives Normal and 2 gives Test. Each
                            // entry adds at most one number, and null ComponentBh becomes empty
                            // text.
                            if (!compType.Nodes.OfType<ComponentBhCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == (item.ComponentBh ?? string.Empty)))
                            {
                                if (ne == null)
                                {
                                    compType.Nodes.Add(new ComponentBhCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = compType.Guid, Name = item.ComponentBh ?? String.Empty, IsChecked = false, CheckState = enumCheckState.Posit });
                                }
                            }
                        }
                        if (!item.PositState)
                        {
                            if (!compType.Nodes.OfType<ComponentBhCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == (item.ComponentBh ?? string.Empty)) && item.SpecState == 1)
                            {
                                if (normal == null)
                                {
                                    compType.Nodes.Add(new ComponentBhCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = compType.Guid, Name = item.ComponentBh ?? String.Empty, IsChecked = false, CheckState = enumCheckState.Normal });
                                }
                            }
                            if (!compType.Nodes.OfType<ComponentBhCheckableNode>().Any(a => a.Name.ControlDisplayText(false) == (item.ComponentBh ?? string.Empty)) && item.SpecState == 2)
                            {
                                if (test == null)
                                {
                                    compType.Nodes.Add(new ComponentBhCheckableNode() { Guid = Guid.NewGuid().ToString(), ParentGuid = compType.Guid, Name = item.ComponentBh ?? String.Empty, IsChecked = false, CheckState = enumCheckState.Test });
                                }
                            }
                        }
                    }
                });

                //重建树视图上的节点选中状态
                GroupNodes.ToList().ForEach(parent =>
                {
                    if (parent.Nodes == null)
                    {
                        return;
                    }
                    parent.Nodes.OfType<LayerCheckableNode>().ToList().ForEach(node =>
                    {
                        // Layer and component-name Nodes are read without null checks here as
                        // well.
                        node.Nodes.OfType<ComponentNameCheckableNode>().ToList().ForEach(comp =>
                        {
                            // Keeps entries whose ParentGuid is this layer's Guid and whose first
                            // two names equal the layer and component texts. It then groups them
                            // by CheckState and maps ComponentName[2] to ComponentBh, so these
                            // entries need three names. ToDictionary throws ArgumentException if
                            // two entries in one state share ComponentName[2].
                            var componentConditionPair = option.ListComponentBhs.Where(a => a.ParentGuid == node.Guid&&a.ComponentName[0]==node.Name.ControlDisplayText(true)).Where(a => a.ComponentName[1] == comp.Name.ControlDisplayText(true)).GroupBy(b => b.ComponentName[1]).ToDictionary(c => c.Key, g => g.ToList().GroupBy(h => h.CheckState).ToDictionary(x => x.Key, k => k.ToDictionary(h => h.ComponentName[2], c => c.ComponentBh ?? string.Empty)));
                            if (componentConditionPair.ContainsKey(comp.Name.ControlDisplayText(true)))
                            {
                                comp.Nodes.OfType<ComponentBhCheckableNode>().ToList().ForEach(compbh =>
                                {
                                    // A number matches when the entry keyed by the name of its
                                    // current CheckState holds its text. Example: a True entry
                                    // with ComponentName[2] 'Test' and ComponentBh 'B7' ticks a
                                    // 'B7' node still in Test state and sets the component's
                                    // CheckState True. The True lookup throws KeyNotFoundException
                                    // when the component has no True entry, and the False lookup
                                    // does the same when reached.
                                    if (componentConditionPair[comp.Name.ControlDisplayText(true)][enumCheckState.True].ContainsKey(compbh.CheckState.ToString()) && componentConditionPair[comp.Name.ControlDisplayText(true)][enumCheckState.True][compbh.CheckState.ToString()] == compbh.Name.ControlDisplayText(true))
                                    {
                                        compbh.IsChecked = true;
                                        compbh.CheckState = enumCheckState.True;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.True;
                                    }
                                    else if (componentConditionPair[comp.Name.ControlDisplayText(true)][enumCheckState.False].ContainsKey(compbh.CheckState.ToString()) && componentConditionPair[comp.Name.ControlDisplayText(true)][enumCheckState.False][compbh.CheckState.ToString()] == compbh.Name.ControlDisplayText(true))
                                    {
                                        compbh.IsChecked = false;
                                        compbh.CheckState = enumCheckState.False;
                                        comp.IsChecked = false;
                                        comp.CheckState = enumCheckState.False;
                                    }
                                });
                            }
                        });

                    });
                });
            }

        }

        public event EventHandler<EventArgs> RequestClose;

        /// <summary>
        /// 树状视图，勾选项改变
        /// </summary>
        public void GroupCheckableNodeCheckableChanged()
        {
        }

        public void Dispose()
        {
            // Only the two command references and the delegate are cleared. GroupNodes and
            // RequestClose subscribers are left in place.
            _groupSelectAll = null;
            _groupClearAll = null;
            WorksetNameSelectAll = null;
        }

        /// <summary>
        /// 清除工作集与过滤器的关联关系
        /// </summary>
        private void ClearAssociatedFilter()
        {
        }

        /// <summary>
        /// 做具体的读取与保存
        /// 如果该方法返回false会影响"确定"按钮的状态
        /// </summary>
        /// <returns></returns>
        public bool SureCommandExecute()
        {
            /// <summary>
            /// 工作集勾选情况
            /// </summary>
            Dictionary<string, Dictionary<string, Dictionary<string, bool>>> layerNamePair = this.GroupNodes.GroupBy(a => a.Name).ToDictionary(b => b.Key, g => g.ToList().First().Nodes.GroupBy(k => k.Name).ToDictionary(t => t.Key, c => c.ToList().First().Nodes.GroupBy(h => h.Name).ToDictionary(x => x.Key, z => z.ToList().First().CheckState == enumCheckState.True)));

            // The map just built groups GroupNodes by Name and keeps only the first group of each
            // name, then does the same for that group's layers and their component names. It ends
            // in whether each component name's CheckState is True. GroupBy throws
            // ArgumentNullException if a first group or layer has null Nodes. Its outer keys are
            // group Names, and the code below probes them with layer texts. The three lists
            // collect the dimension, component-name and number entries.
            List<FilterDimension> option_FilterDimensions = new List<FilterDimension>();
            List<FilterComponent> option_FilterComponents = new List<FilterComponent>();
            List<FilterComponentBh> option_FilterComponentBhs = new List<FilterComponentBh>();

            // Walks group, layer, component name and number in collection order. A level whose
            // Nodes is null is skipped by the loops, so those nodes write nothing beneath them.
            foreach (var i in this.GroupNodes)
            {
                var dtoNodes = i.Nodes;
                if (dtoNodes != null)
                {
                    foreach (var j in dtoNodes)
                    {
                        var dtoNodes1 = j.Nodes;
                        if (dtoNodes1 != null)
                        {
                            foreach (var k in dtoNodes1)
                            {
                                var dto_1 = k.Nodes;
                                if (dto_1 != null)
                                {
                                    foreach (var n in dto_1)
                                    {
                                        // A number is left out only when both its component name
                                        // and itself are ticked with CheckState True. Every other
                                        // number, including those still in Posit, Normal or Test
                                        // state, is written with its Name, state and ParentGuid.
                                        if (k.CheckState == enumCheckState.True && k.IsChecked && (n.CheckState == enumCheckState.True && n.IsChecked))
                                        { }
                                        else
                                        {
                                            FilterComponentBh filterComponentBh = new FilterComponentBh();
                                            filterComponentBh.Name = n.Name.ControlDisplayText(false);
                                            filterComponentBh.CheckState = (enumCheckState)n.CheckState;
                                            filterComponentBh.ParentGuid = n.ParentGuid.ControlDisplayText(true);
                                            option_FilterComponentBhs.Add(filterComponentBh);
                                        }
                                    }
                                }
                                // A component-name entry is skipped only when its layer is ticked
                                // True and none of the layer's children has the same CheckState as
                                // this component name. Otherwise it records the layer and
                                // component texts, the component's state and its ParentGuid.
                                if (j.CheckState == enumCheckState.True && j.IsChecked && !j.Nodes.Any(m => (m.CheckState == (enumCheckState)(k.CheckState))))
                                { }
                                else
                                {
                                    FilterComponent filterComponent = new FilterComponent();
                                    filterComponent.ComponentName = new List<string>();
                                    filterComponent.ComponentName.Add(j.Name.ControlDisplayText(true));
                                    filterComponent.ComponentName.Add(k.Name.ControlDisplayText(true));
                                    filterComponent.CheckState = (enumCheckState)k.CheckState;
                                    filterComponent.ParentGuid = k.ParentGuid.ControlDisplayText(true);
                                    option_FilterComponents.Add(filterComponent);
                                }
                            }
                        }
                        // Layers are written as dimensions only when the map's outer keys contain
                        // the layer's text.
                        if (layerNamePair.ContainsKey(j.Name.ControlDisplayText(true)))
                        {
                            // Among those, a layer is skipped when its group is ticked True and
                            // none of its children's texts is a key in the map's entry for that
                            // layer. The cast throws InvalidCastException for a child that is not
                            // a ComponentNameCheckableNode.
                            if (i.CheckState == enumCheckState.True && i.IsChecked && !j.Nodes.Any(m => layerNamePair[j.Name.ControlDisplayText(true)].ContainsKey(((ComponentNameCheckableNode)m).Name.ControlDisplayText(true))))
                            { }
                            else
                            {
                                FilterDimension filterDimension = new FilterDimension();
                                filterDimension.DisplayName = j.Name.ControlDisplayText(false);
                                filterDimension.CheckState = (enumCheckState)j.CheckState;
                                filterDimension.ParentGuid = j.ParentGuid.ControlDisplayText(true);
                                option_FilterDimensions.Add(filterDimension);
                            }
                        }
                    }
                }
            }

            // FilterOptions is replaced by a new object on each call, so anyone holding the
            // previous one keeps the old lists. This method returns true on every path that
            // reaches the end.
            FilterOptions = new FilterOptions()
            {
                tagGuid = this.tagGuid,
                WorkSetName = this.WorkSetName,
                TreeFilterIsChecked = this.TreeFilterIsChecked,
                ListFilterIsChecked = this.ListFilterIsChecked,
                SaveToWorkSet = this.SaveToWorkSet,
                ListDimensions = option_FilterDimensions,
                ListComponents = option_FilterComponents,
                ListComponentBhs = option_FilterComponentBhs
            };
            return true;
        }

        /// <summary>
        /// 刷新编码的名称列表及关联关系
        /// </summary>
        private void RefreshCodeTables()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public StatisticsFilterViewModel()
            : base()
        {
            // GroupNodes starts empty but non-null, so Initialize and the commands can enumerate
            // it before any group is added.
            this.GroupNodes = new ObservableCollection<GroupCheckableNode>();
        }

        /// <summary>
        /// Backing field for SaveToWorkSet.
        /// </summary>
        private bool _saveToWorkset;
        #region command

        /// <summary>
        /// 全选 作品部分
        /// </summary>
        private void GroupSelectAllCommand()
        {
            // Ticks every node at all four levels and sets its CheckState True, which also
            // overwrites Posit, Normal and Test states on numbers. ToList snapshots each level
            // before iterating, OfType skips children of other node types, and a null Nodes ends
            // the walk at that level.
            this.GroupNodes.ToList().ForEach(a =>
                {
                    a.IsChecked = true;
                    a.CheckState = enumCheckState.True;
                    if (a.Nodes != null)
                    {
                        a.Nodes.OfType<LayerCheckableNode>().ToList().ForEach(b =>
                            {
                                b.IsChecked = true;
                                b.CheckState = enumCheckState.True;
                                if (b.Nodes != null)
                                {
                                    b.Nodes.OfType<ComponentNameCheckableNode>().ToList().ForEach(c =>
                                        {
                                            c.IsChecked = true;
                                            c.CheckState = enumCheckState.True;
                                            if (c.Nodes != null)
                                            {
                                                c.Nodes.OfType<ComponentBhCheckableNode>().ToList().ForEach(d =>
                                                    {
                                                        d.IsChecked = true;
                                                        d.CheckState = enumCheckState.True;
                                                    });
                                            }
                                        });
                                }
                            });
                    }
                });
        }

        /// <summary>
        /// 全不选 作品部分
        /// </summary>
        private void GroupClearAllCommand()
        {
            // Mirror of the select-all walk: every node reached gets IsChecked false and
            // CheckState False, including numbers that were in Posit, Normal or Test state.
            this.GroupNodes.ToList().ForEach(a =>
                {
                    a.IsChecked = false;
                    a.CheckState = enumCheckState.False;
                    if (a.Nodes != null)
                    {
                        a.Nodes.OfType<LayerCheckableNode>().ToList().ForEach(b =>
                            {
                                b.IsChecked = false;
                                b.CheckState = enumCheckState.False;
                                if (b.Nodes != null)
                                {
                                    b.Nodes.OfType<ComponentNameCheckableNode>().ToList().ForEach(c =>
                                        {
                                            c.IsChecked = false;
                                            c.CheckState = enumCheckState.False;
                                            if (c.Nodes != null)
                                            {
                                                c.Nodes.OfType<ComponentBhCheckableNode>().ToList().ForEach(d =>
                                                    {
                                                        d.IsChecked = false;
                                                        d.CheckState = enumCheckState.False;
                                                    });
                                            }
                                        });
                                }
                            });
                    }
                });
        }
        #endregion
    }
}
