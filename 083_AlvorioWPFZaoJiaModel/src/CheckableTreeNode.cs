/*
 * Builds a checkable tree node whose name and check changes travel up to parents through a private
 * event, plus a plain options holder for filtering into worksets. Setting IsChecked stores the
 * value, notifies, then pushes the state to the children and then to the parent, in that order.
 * OnAddChild links each new child's event to its parent's, so a change reaches each ancestor
 * linked this way. mergeNodeAtStart walks the tree once: it reshapes two named sections by
 * inserting, renaming and moving children, then removes duplicates level by level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CheckableTreeNode : TreeNode<CheckableTreeNode>
    {
        /// <summary>
        /// Only code in this class can subscribe. Parents subscribe to their children in
        /// OnAddChild.
        /// </summary>
        private event Action OnTagChanged;

        private String name;

        public String Name
        {
            get { return name; }
            // Raises OnTagChanged on every assignment, even when the new name equals the old one.
            set
            {
                name = value;
                if (null != OnTagChanged)
                {
                    OnTagChanged();
                }
            }
        }

        /// <summary>
        /// 对象
        /// </summary>
        private object data;

        /// <summary>
        /// 对象
        /// </summary>
        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        private Nullable<Boolean> isChecked;

        public Nullable<Boolean> IsChecked
        {
            get { return isChecked; }
            set
            {
                // Equal values, including null to null, do nothing. Otherwise IsIndeterminate
                // receives the new value, the old value and whether there are children. A true
                // result leaves the state untouched, with no notification and no propagation.
                if (value != isChecked)
                {
                    //还需要处理indeterminate的情况
                    // need to take care of the indeterminate situation            
                    if (!IsIndeterminate(value,isChecked,this.HasChildren))
                    {
                       
                        isChecked = value;

                        if (null != OnTagChanged)
                        {
                            OnTagChanged();
                        }

                        // The new value is stored and announced first. It then goes down to the
                        // children, and only after that is CheckCheckedInParent given this node
                        // and the same value.
                        SetChildrenCheckState(IsChecked);
                        CheckCheckedInParent(this, IsChecked);
                    }
                }
            }

        }

        /// <summary>
        /// Gives each newly added child a handler that re-raises this node's OnTagChanged, so a
        /// change deep in the tree climbs link by link. The event is read when the handler fires,
        /// so subscribers added later are still reached. A node passed in twice gets two handlers
        /// and raises twice.
        /// </summary>
        protected override void OnAddChild(IList<CheckableTreeNode> newChildren)
        {
            foreach (var node in newChildren)
            {
                node.OnTagChanged += () =>
                {
                    if (null != OnTagChanged)
                    {
                        OnTagChanged();
                    }
                };
            }
            
        }

        /// <summary>
        /// Returns the leaves under this node in depth-first, left-to-right order. A node without
        /// children returns a list holding only itself. Example: A with children B (children C, D)
        /// and E gives [C, D, E].
        /// </summary>
        public IList<CheckableTreeNode> GetNodeLeafChildren()
        {
            IList<CheckableTreeNode> children = new List<CheckableTreeNode>();

            RecurseSelection(children, this);

            return children;            
        }

        /// <summary>
        /// A node whose Children is null or empty counts as a leaf and is appended if it is a
        /// CheckableTreeNode. Any other node recurses into its children in order.
        /// </summary>
        private void RecurseSelection(IList<CheckableTreeNode> children, TreeNode<CheckableTreeNode> treeNode)
        {
            if (null == treeNode.Children || treeNode.Children.Count == 0)
            {
                if (treeNode is CheckableTreeNode)
                {
                    if (children == null)
                    {
                        Console.WriteLine("children is null #### ");
                    }

                    children.Add(treeNode as CheckableTreeNode);

                }
            }
            else
            {
                foreach (TreeNode<CheckableTreeNode> node in treeNode.Children)
                {
                    RecurseSelection(children, node);
                }
            }
        }

        #region 合并节点
        private void mergeNodeAtStart()
        {            
            // Nodes without children end the recursion. The child list is copied after
            // specialHandleNode_f runs, so the nodes it inserts are processed too. The copy also
            // keeps the loop valid if the calls inside change Children.
            if (this.HasChildren)
            {
                //处理节点
                specialHandleNode_f();
                
                //在第一次加载时，将孩子节点和父节点重复的节点去除            
                foreach (CheckableTreeNode child in this.Children.ToList())
                {                                               
                    //去重
                    RemoveDuplicateChild(child, child.Children);

                    //继续重复
                    child.mergeNodeAtStart();

                }               

            }
        }

        /// <summary>
        /// 针对数据库中数据节点特殊处理
        /// </summary>
        private void specialHandleNode_f()
        {
            //添加节点
            
            if (!(this.Data is ZaoJia_GC_Worktask) && !(this.Data is ZaoJia_GC_Workproject))
            {
                //处理节点

                if (this.Name == "分部分项")
                {
                    //增加分类节点
                    int index_1 = 0;
                    // Runs only when Data is neither ZaoJia_GC_Worktask nor ZaoJia_GC_Workproject
                    // and Name is 分部分项. The scan records the positions of 模板工程 and 可视图 and the 粗装修
                    // node. If a name repeats, the last match wins.
                    CheckableTreeNode node_1 = new CheckableTreeNode();
                    int index_2 = 0;
                    CheckableTreeNode node_2 = new CheckableTreeNode();
                    CheckableTreeNode node_3 = new CheckableTreeNode();
                    bool foundRoot_1 = false;
                    bool foundRoot_2 = false;
                    bool foundRoot_3 = false;
                    int i = 0;

                    foreach (CheckableTreeNode child in this.Children.ToList())
                    {
                        if (child.Name == "模板工程")
                        {
                            index_1 = i;
                            node_1 = child;
                            foundRoot_1 = true;
                        }

                        if (child.Name == "可视图")
                        {
                            index_2 = i;
                            node_2 = child;
                            foundRoot_2 = true;
                        }

                        if (child.Name == "粗装修")
                        {
                            node_3 = child;
                            foundRoot_3 = true;
                        }

                        i++;
                    }

                    //插入模板工程前
                    if (foundRoot_1)
                    {
                        // Inserts 钢筋接头 and then a new 模板工程 at the found position, so the existing
                        // 模板工程 moves two places right. Example: [A, 模板工程, 可视图, 粗装修] becomes [A,
                        // 钢筋接头, 模板工程(new), 模板工程, 可视图, 粗装修].
                        CheckableTreeNode node = new CheckableTreeNode();
                        node.Name = "钢筋接头";
                        ZaoJiaBidMaterialItem value = new ZaoJiaBidMaterialItem();
                        value.Bh = "钢筋接头";
                        node.Data = value;
                        this.InsertChild(index_1, node);

                        node = new CheckableTreeNode();
                        node.Name = "模板工程";
                        value = new ZaoJiaBidMaterialItem();
                        value.Bh = "模板工程";
                        node.Data = value;

                        this.InsertChild(index_1 + 1, node);
                    }

                    //批量计算二维表特殊处理
                    if (foundRoot_2 && foundRoot_3 && node_3.HasChildren)
                    {
                        CheckableTreeNode node = new CheckableTreeNode();
                        node.Name = "粗装修-可视图";
                        ZaoJiaBidMaterialItem value = new ZaoJiaBidMaterialItem();
                        node.Data = value;

                        // The +2 skips the two nodes inserted at or before 可视图, so the new node
                        // lands just before 可视图. In the example index_2 is 2, so it goes in at 4.
                        // The node is added only when 粗装修 has children.
                        if (index_2 >= index_1)
                        {
                            this.InsertChild(index_2 + 2, node);
                        }
                    }

                    if (foundRoot_1)
                    {
                        CheckableTreeNode node = new CheckableTreeNode();
                        node.Name = "主体结构";
                        ZaoJiaBidMaterialItem value = new ZaoJiaBidMaterialItem();
                        value.Bh = "主体结构";
                        node.Data = value;

                        // In the example 1 is not greater than 2, so 主体结构 is inserted at 1, ahead
                        // of 钢筋接头.
                        if (index_1 > index_2)
                        {
                            this.InsertChild(index_1 - 1, node);

                        }
                        else
                        {
                            this.InsertChild(index_1, node);

                        }

                    }
                }
                else if (this.Name == "技术措施项目")
                {
                    // Under 技术措施项目, records the position of 直径分清单, the 防水工程 node and its position,
                    // and the D直径分清单 node. For each, the last match wins.
                    int index_1 = 0;
                    CheckableTreeNode node_1 = new CheckableTreeNode();


                    bool foundRoot_1 = false;

                    int i = 0;

                    //防水工程
                    //只显示含有防水工程的措施项目和直径分清单
                    bool found1 = false;
                    CheckableTreeNode root1 = new CheckableTreeNode();
                    int index2 = 0;

                    //独立基础检测
                    CheckableTreeNode root2 = new CheckableTreeNode();
                    bool found2 = false;


                    foreach (CheckableTreeNode child in this.Children.ToList())
                    {
                        if (child.Name == "直径分清单")
                        {
                            index_1 = i;
                            node_1 = child;
                            foundRoot_1 = true;
                        }

                        if (child.Name == "防水工程")
                        {
                            found1 = true;
                            root1 = child;
                            index2 = i;
                        }

                        //独立基础检测
                        if (child.Name == "D直径分清单")
                        {
                            root2 = child;
                            found2 = true;
                        }

                        i++;
                    }

                    //插入模板工程前
                    if (found1 && foundRoot_1)
                    {
                        // Replaces 防水工程 with a node named 模板工程 that shares the same Data object,
                        // placed just after 直径分清单.
                        CheckableTreeNode node = new CheckableTreeNode();

                        node.Data = root1.Data;
                        node.Name = "模板工程";


                        this.Children.Remove(root1);
                        // Removing a child that sat earlier shifts 直径分清单 left by one. Example:
                        // [防水工程, X, 直径分清单] gives index2 0 and index_1 2. After removal index_1 is
                        // 1, and the new node goes in at 2, giving [X, 直径分清单, 模板工程].
                        if (index2 < index_1)
                        {
                            index_1--;
                        }

                        this.InsertChild(index_1 + 1, node);

                    }

                    //独立基础检测
                    if (found1 && foundRoot_1 && found2)
                    {
                        // Runs only when 防水工程 was also moved. D直径分清单 becomes a node sharing its
                        // Data, inserted right after 直径分清单 and so ahead of the 模板工程 placed there
                        // before.
                        CheckableTreeNode node = new CheckableTreeNode();

                        node.Data = root2.Data;
                        node.Name = "D直径分清单-模板工程";


                        this.Children.Remove(root2);

                        //独立基础检测
                        this.InsertChild(index_1 + 1, node);

                    }
                }
            }            
        }

        #endregion
    }

    public partial class FilterOptions
    {
        /// <summary>
        /// Every member here is a plain field or a pass-through property with no checks. Saving to
        /// a workset is on unless it is turned off.
        /// </summary>
        private bool saveToWorkset = true;

        private string worksetName;

        private int filterType;

        private IFilter filter;

        private ZaoJia_GC_Workset activeWorkset;

        /// <summary>
        /// Unlike the other members this is a public field, so callers read or replace the
        /// collection directly.
        /// </summary>
        public RangeObservableCollection<ZaoJia_GC_Workset> WorksetItems;

        /// <summary>
        /// 是否保存到工作集
        /// </summary>
        public bool SaveToWorkset
        {
            get { return saveToWorkset; }
            set { saveToWorkset = value; }
        }

        /// <summary>
        /// 工作集名称
        /// </summary>
        public string WorksetName
        {
            get { return worksetName; }
            set { worksetName = value; }
        }

        /// <summary>
        /// 0--筛选，1--查找
        /// </summary>
        public int FilterType
        {
            get { return filterType; }
            set { filterType = value; }
        }

        /// <summary>
        /// 筛选条件
        /// </summary>
        public IFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// 当前工作集
        /// </summary>
        public ZaoJia_GC_Workset ActiveWorkset
        {
            get { return activeWorkset; }
            set { activeWorkset = value; }
        }
    }
}
