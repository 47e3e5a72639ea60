/*
 * A tree node for a check list that holds a name, a level, a project guid and links to its parent
 * and children. Expand starts at this node and walks up through each ancestor, recomputing every
 * node's Count on the way. NeedTs, IsExpand, IsVisible and Width always read fixed values and
 * discard anything assigned.
 */
using System;
using System.Collections.Generic ;
using System.Linq ;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    using Setting = Alvorio.WPF.ZaoJia.Model.Setting;
    /// <summary>
    /// 检查树
    /// </summary>
    public class CheckTree : ModelBase, IEvdebexGroupRow
    {
        public  string Name { get; set; }

        public int Level { get; set; }
        
        public string GcGuid { get; set; }

        public bool NeedTs { get { return true; } set { } }
 
        
        /// <summary>
        /// Passing _pNode sets only this node's Parent and does not add the node to that parent's
        /// Item list, so callers must link children themselves.
        /// </summary>
        public CheckTree(string _mc,CheckTree _pNode,int _nLevel , string _GcGuid )
        {
            Item = new List<CheckTree>();

            Width = Setting.Current["datagridNode/ColumnWidth"].ToInt32();

            Name = _mc;

            Parent = _pNode;

            Level = _nLevel;

            GcGuid = _GcGuid;

        }

        public CheckTree Parent { get; set; }

        public List<CheckTree> Item { get; set; }

        /// <summary>
        /// 检查表文档：htm,xml
        /// </summary>
        public object property { get;set; }


        public int Width { get { return 200; } set { } }


        #region  简易属性
 

        public int Count { get; set; }

        public bool IsExpand { get { return true; } set { } }

        public void Expand(  IEvdebexGroupRow data, bool IsExpand)
        {
            Active(this, data);

        }

        /// <summary>
        /// The same row b is checked at every level as the walk climbs from the starting node to
        /// the root.
        /// </summary>
        private void Active(CheckTree a, IEvdebexGroupRow b)
        {
            // Children are matched through their IEvdebexGroupRow Guid against the ParentGuid of the
            // row being expanded.
            if (a.Item.Any(c => ( c as IEvdebexGroupRow ).Guid == b.ParentGuid))
            {
                a.IsExpand = IsExpand;
            }
            else
            {
                a.IsExpand = false;
            }
            // Every child's IsExpand reads true, so Count comes out as one plus the number of
            // children: a node with three children gets 4.
            a.Count = 1 + a.Item.Where(c => c.IsExpand == true).Count();

            // The recursion stops at the root node, whose Parent is null.
            if (a.Parent != null)
            {
                Active(a.Parent, b);
            }


        }
        public bool IsVisible { get { return true; } set { } }

        
        #endregion
    }

}
