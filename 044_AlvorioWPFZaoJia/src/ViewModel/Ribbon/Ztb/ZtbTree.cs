/*
 * Tree node for the Ztb view that holds code, name and level data, a Parent link and a lazily
 * created Items list of children. AddChild keeps the parent and child links in step. Expand walks
 * the subtree below a node and shows or hides its descendants through IsVisible.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    public class ZtbTree : ModelBase, IEvdebexGroupRow
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 来源标志
        /// </summary>
        public string Category { get; set; }

        public string pathMDB { get; set; }

        /// <summary>
        /// 类别标志
        /// </summary>
        public int Grade { get; set; }

        /// <summary>
        /// 父节点的对象
        /// </summary>
        public ZtbTree Parent { get; set; }

        /// <summary>
        /// 子节点对象集合
        /// </summary>
        public ObservableCollection<ZtbTree> Items { get; set; }

        /// <summary>
        /// 暂时存储,页面获取绑定的对应对象
        /// </summary>
        public object property { get; set; }
        /// <summary>
        /// 下级项数
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 字母排序级别
        /// </summary>
        public int Count { get; set; }


        /// <summary>
        /// Both flags start true, so a new node appears expanded and visible.
        /// </summary>
        private bool isExpand=true;
        /// <summary>
        /// 是否为展开图标
        /// </summary>
        public bool IsExpand
        {
            get { return isExpand; }
            set { this.isExpand = value; }
        }

        /// <summary>
        /// Sets IsVisible on every descendant of data but not on data itself, and leaves IsExpand
        /// unchanged. For a root with child A and grandchild B, Expand(root, false) hides both A
        /// and B. It returns at once for a leaf or a row that is not a ZtbTree.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            ZtbTree node = data as ZtbTree;
            if (node == null || node.Items == null)
            {
                return;
            }
            foreach (IEvdebexGroupRow item in node.Items)
            {
                item.IsVisible = IsExpand;
                this.Expand(item, IsExpand);
            }
        }

        private bool isVisible=true;
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        /// <summary>
        /// Creates Items on first use and sets the child's Parent before adding it.
        /// </summary>
        public void AddChild(ZtbTree child)
        { 
            if (this.Items == null)
            {
                this.Items = new ObservableCollection<ZtbTree>();
            }
            child.Parent = this;
            this.Items.Add(child);
        }
    }
}
