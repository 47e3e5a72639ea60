/*
 * Adds a selection flag to the generic tree node, so Parent and Children are typed as this class.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 可选则节点
    /// </summary>
    [Serializable]
    public class SelectableTreeNode : TreeNode<SelectableTreeNode>
    {
        /// <summary>
        /// 查询时是否被选中
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// 构造
        /// </summary>
        public SelectableTreeNode()
        {
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// 被选中的节点
        /// </summary>
        public SelectableTreeNode SelectedNode
        {
            // Never returns null: a selected node returns itself, and an unselected one returns a
            // new node with no parent, no children and IsSelected false.
            get
            {
                SelectableTreeNode selectedNode = new SelectableTreeNode();
                if (IsSelected)
                {
                    return this;
                }

                return selectedNode;
            }
        }
    }
}
