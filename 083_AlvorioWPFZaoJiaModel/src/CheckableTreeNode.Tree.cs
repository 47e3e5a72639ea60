// Own code written for the build: the other half of the partial class CheckableTreeNode (no part holds it).
// Written from the calls in CheckableTreeNode.cs: the tri-state check rules (a leaf cannot be indeterminate; a
// checked or unchecked node passes its state down; a parent shows all-checked, all-unchecked or indeterminate
// from its children) and the child list edits the merge step makes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CheckableTreeNode
    {
        public bool HasChildren
        {
            get { return this.Children != null && this.Children.Count > 0; }
        }

        public void InsertChild(int index, CheckableTreeNode node)
        {
            node.Parent = this;
            this.Children.Insert(index, node);
        }

        /// <summary>Only a node with children may take the indeterminate (null) state.</summary>
        private static bool IsIndeterminate(bool? value, bool? oldValue, bool hasChildren)
        {
            return value == null && !hasChildren;
        }

        private void SetChildrenCheckState(bool? state)
        {
            if (state == null || !this.HasChildren)
                return;
            foreach (CheckableTreeNode child in this.Children)
                child.IsChecked = state;
        }

        private static void CheckCheckedInParent(CheckableTreeNode node, bool? state)
        {
            CheckableTreeNode parent = node.Parent;
            if (parent == null || !parent.HasChildren)
                return;
            bool? parentState = state;
            foreach (CheckableTreeNode child in parent.Children)
            {
                if (child.IsChecked != state)
                {
                    parentState = null;
                    break;
                }
            }
            parent.IsChecked = parentState;
        }

        /// <summary>Removes from the list the nodes named like the given node (the child repeating its parent).</summary>
        private static void RemoveDuplicateChild(CheckableTreeNode child, IList<CheckableTreeNode> children)
        {
            if (children == null)
                return;
            foreach (CheckableTreeNode dup in children.Where(o => o != child && o.Name == child.Name).ToList())
                children.Remove(dup);
        }
    }
}
