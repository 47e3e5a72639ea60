/*
 * Generic tree node whose type parameter is constrained to its own subclass, so Parent and
 * Children are typed as the concrete node class rather than the base. Each node stores a parent
 * reference, an expanded flag and a lazily created observable child list. Collection-change events
 * passed to Children_CollectionChanged are routed by action to the virtual OnAddChild and
 * OnRemoveChild hooks, which do nothing here and which subclasses can override. Setting Parent and
 * changing Children are independent of each other.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 树结构节点
    /// </summary>
    [Serializable]
    public class TreeNode<T> : ModelBase where T : TreeNode<T>
    {
        #region Fields
        /// <summary>
        /// 父节点
        /// </summary>
        private T parent;

        /// <summary>
        /// 是否展开
        /// </summary>
        private bool _isExpanded;

        /// <summary>
        /// 子节点
        /// </summary>
        private ObservableCollection<T> children;
        #endregion

        #region Constructors

        /// <summary>
        /// 构造
        /// </summary>
        public TreeNode()
        {
        }
        #endregion

        /// <summary>
        /// 监控子节点列表发生的变化
        /// </summary>
        /// <param name="sender">子节点列表</param>
        /// <param name="e">事件参数</param>
        public void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add passes the new items to OnAddChild, while Remove and Replace both pass only the
            // old items to OnRemoveChild; Move and Reset fall to the default case and call neither
            // hook.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // 如果子节点添加到列表
                    OnAddChild(GetChangedNodes(e.NewItems));
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    // 子节点从列表中移除
                    OnRemoveChild(GetChangedNodes(e.OldItems));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取改变的节点
        /// </summary>
        /// <param name="items">列表</param>
        /// <returns>获得的节点列表</returns>
        private static IList<T> GetChangedNodes(IList items)
        {
            return null;
        }

        /// <summary>
        /// 当一个新的或多个子节点添加到此节点
        /// </summary>
        /// <param name="newChildren">新的子节点</param>
        protected virtual void OnAddChild(IList<T> newChildren)
        {
        }

        /// <summary>
        /// 当一个新的或多个子节点从这个节点删除
        /// </summary>
        /// <param name="removedChildren">被移除的子节点</param>
        protected virtual void OnRemoveChild(IList<T> removedChildren)
        {
        }

        #region Properties
        /// <summary>
        /// 获取或设置节点的父节点
        /// </summary>
        public T Parent
        {
            get { return parent; }
            // Setting Parent does not touch either node's Children list, so the caller must keep
            // parent and child links in step.
            set { parent = value; }
        }

        /// <summary>
        /// 获取或设置一个标志表明此节点是否展开
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; }
        }

        /// <summary>
        /// 获取或设置节点的子节点
        /// </summary>
        public ObservableCollection<T> Children
        {
            // Because the getter never returns null, callers can add to Children right away; the
            // private setter is the only way to replace the whole list.
            get
            {
                // The collection is created empty on first access.
                if (children == null)
                {
                    children = new ObservableCollection<T>();
                }
                return children;
            }
            private set
            {
                children = value;
            }
        }
        #endregion
    }
}
