/*
 * A named, categorised tree node with parent and child links and expand and visible flags; Expand
 * pushes one expand state down a subtree, recomputing visibility from each parent.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.Views
{
    public partial class McTree : ModelBase, IEvdebexGroupRow
    {
        public string Name { get; set; }
        public EnumMcTree Category { get; set; }
        public string FullPath { get; set; }

        public McTree(string Mc, EnumMcTree Lb, string fullpath="")
        {
            this.Name = Mc;
            this.Category = Lb;
this.FullPath = fullpath;
        }

        public McTree Parent { get; set; }
        public List<McTree> Children { get; set; }
        public object property { get; set; }
        public int Width { get; set; }
        public int Count { get; set; }

        public bool IsExpand { get; set; }
        /// <summary>
        /// Sets data's IsExpand, or this node's if data is null (then no child is visited), and
        /// recurses depth-first. Example: collapsing a visible A with child B and grandchild C
        /// hides B, sets B collapsed, then hides C.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            if (data != null)
            {
                data.IsExpand = IsExpand;
            }
            else
                this.IsExpand = IsExpand;
            var node = data as McTree;
            if (node != null && node.Children != null)
            {
                for (int i = 0; i < node.Children.Count; i++)
                {
                    var temp = node.Children[i];
                    // Uses the child's own Parent link, and a child with no Parent is always
                    // shown.
                    temp.IsVisible = temp.Parent == null || (temp.Parent.IsExpand && temp.Parent.IsVisible);
                    Expand(temp,IsExpand);
                }
            }
        }
        public bool IsVisible { get; set; }
    }
}
