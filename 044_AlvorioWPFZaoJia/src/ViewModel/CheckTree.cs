/*
 * A node for a grouped tree display. Each node stores its name, level, category, parent link and
 * child list, and most of its properties raise change notifications for binding. Expanding or
 * collapsing a row sets its flag and then recounts the rows under that node through
 * UpdateChildren. The recount goes only into children that are already expanded. Count is the one
 * value that the recount produces.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CheckTree : ModelBase, IEvdebexGroupRow
    {
        /// <summary>
        /// Level defaults to 2. Parent only records the link: the node is not added to the parent's
        /// Item list, so the caller must do that.
        /// </summary>
        public CheckTree(string _mc, CheckTree _pNode = null, int _nLevel = 2, string _lb = "")
        {
            Name = _mc;
            Level = _nLevel;
            Category = _lb;
            Parent = _pNode;
            if (Level == 3)
            {
                // At level 3, NeedTs is set to false explicitly, which also raises a change
                // notification for it.
                NeedTs = false;
            }
        }

        #region 与树状结构相关的属性定义及其方法

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; this.RaisePropertyChanged("Name"); }
        }
        private int level;
        public int Level
        {
            get { return level; }
            set { level = value; this.RaisePropertyChanged("Level"); }
        }
        private string category;
        public string Category
        {
            get { return category; }
            set { category = value; RaisePropertyChanged("Category"); }
        }
        private bool needTs;
        public bool NeedTs
        {
            get { return needTs; }
            set { needTs = value; RaisePropertyChanged("NeedTs"); }
        }
        private CheckTree parent;
        public CheckTree Parent
        {
            get { return parent; }
            set
            {
                // Unlike the other properties, changing Parent raises no change notification.
                parent = value;
            }
        }
        private List<CheckTree> items;
        /// <summary>
        /// The list is a plain List, so adding or removing children raises no notification. Only
        /// assigning a new list does.
        /// </summary>
        public List<CheckTree> Item
        {
            get { return items; }
            set
            {
                items = value;
                this.RaisePropertyChanged("Item");
            }
        }

        /// <summary>
        /// The getter always returns null, and any assigned value is discarded.
        /// </summary>
        public object property
        {
            get
            { return null; }
            set
            { }
        }

        private int width;
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
                RaisePropertyChanged("Width");
            }
        }

        /// <summary>
        /// Only UpdateChildren writes Count, and writing it raises no change notification.
        /// </summary>
        public int Count { get; set; }

        private bool isExpand;
        /// <summary>
        /// 默认是否展开
        /// </summary>
        public bool IsExpand
        {
            get
            {
                return isExpand;
            }
            set
            {
                isExpand = value;
                this.RaisePropertyChanged("IsExpand");
            }
        }

        /// <summary>
        /// data must be a CheckTree; any other IEvdebexGroupRow implementation throws
        /// InvalidCastException on the cast.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            // The flag is set through the interface before the recount. This lets the recount read
            // the new state of any child passed in here.
            data.IsExpand = IsExpand;
            // The recount runs for both expand and collapse, and it does not check the node's own
            // flag. After a collapse, Count still holds the node's children plus those of its
            // expanded children.
            UpdateChildren((CheckTree)data);

        }
        /// <summary>
        /// Walks only into children that are already expanded, so a collapsed branch is never
        /// visited. Count is written on each visited node and holds its child count plus the Count
        /// of each expanded child. For example, a node with 3 children whose one expanded child has
        /// 2 children gets Count 5.
        /// </summary>
        private void UpdateChildren(CheckTree node)
        {
            // A leaf or a node with a null list returns here without resetting Count, so it keeps
            // whatever value it had before.
            if (node.Item == null || node.Item.Count == 0)
                return;

            node.Count = node.Item.Count;
            var items = node.Item;

            for (int i = 0; i < items.Count; i++)
            {
                // Collapsed children add nothing beyond the one row they already contribute
                // through Item.Count.
                if (items[i].IsExpand == true)
                {
                    UpdateChildren(items[i]);
                    node.Count += items[i].Count;
                }
            }
        }
        private bool isVisible;
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool IsVisible
        {
            get
            {

                return isVisible;
            }
            set
            {
                isVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }


        #endregion
    }
}
