/*
 * Two tree-node classes, ProjectTreeItem and ProjectInfoItem, carry cost rows through
 * IEvdebexGroupRow: each holds a name, GcGuid, Lb and display flags, and ProjectInfoItem adds
 * paired before and after decimal cost values plus DifferentZzj. Nodes link upward through Parent
 * and downward through Children, two links the caller fills separately, with nothing here keeping
 * them in step. Every property is a plain field-backed get and set with no check or calculation,
 * and the setters raise no notification themselves. The only behavior is Expand, which writes
 * IsExpand on a node and then walks Parent links so the whole ancestor chain takes the same state.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm 
{
    /// <summary>
    /// 单位工程汇总树结构
    /// </summary>
    public class ProjectTreeItem : ModelBase, IEvdebexGroupRow
    {
        //返回成本科目名称,不导出
        private string _mc;
        public string Mc 
        {
            get{return _mc;}
            set{_mc = value;}
        }

        //返回成本科目唯一标识GUID
        private string _pkGuid;
        /// <summary>
        /// Reads and writes the _pkGuid field; no format check is made, so any string, including
        /// null, is stored as given.
        /// </summary>
        public string GcGuid {
            get { return _pkGuid; }
            set { _pkGuid = value; }
        }

        private int _lb;
        /// <summary>
        /// Plain int that starts at 0; this class puts no range on it.
        /// </summary>
        public int Lb {
            get { return _lb; }
            set { _lb = value; }
        }

        //对当前第一级节点指明选中状态
        private bool _isSelected;
        /// <summary>
        /// Two-state flag that is false until set; unlike ProjectInfoItem.IsSelected it cannot hold
        /// a third value.
        /// </summary>
        public bool IsSelected{
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        //对当前节点指明可选中状态
        private bool _canSelect = true;
        /// <summary>
        /// Starts true, so every node is selectable until a caller clears it; turning it off leaves
        /// IsSelected unchanged.
        /// </summary>
        public bool CanSelect
        {
            get { return _canSelect; }
            set { _canSelect = value; }
        }

        //设置父节点
        private ProjectTreeItem _parent;
        /// <summary>
        /// Upward link that Expand follows; a root has a null Parent, and the chain must end in
        /// null or the recursion in Expand never stops.
        /// </summary>
        public ProjectTreeItem Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        //成本科目集合
        private List<ProjectTreeItem> _children;

        /// <summary>
        /// 树结构数据源
        /// </summary>
        public List<ProjectTreeItem> Children {
            // No list is created by default, so a leaf may hold null rather than an empty list;
            // assigning a list does not set each child's Parent.
            get { return _children; }
            set { _children = value; }
        }


        /// <summary>
        /// 树结构数据源属性
        /// </summary>
        public object property {
            // Untyped slot for extra row data; nothing in this class reads it.
            get;
            set;
        }
        //成本科目列宽
        private int _width;
        /// <summary>
        /// Stored only; nothing here works out the width from Mc or from Children.
        /// </summary>
        public int Width {
            get { return _width; }
            set { _width = value; }
        }

        //成本科目包含数量
        private int _count;
        /// <summary>
        /// Stored only and not derived from Children.Count, so it can differ from the real number
        /// of children unless the caller keeps them in step.
        /// </summary>
        public int Count {
            get { return _count; }
            set { _count = value; }
        }


        //节点展开状态
        private bool _isExpand;
        /// <summary>
        /// False by default; changed either directly or through Expand, which also changes it on
        /// every ancestor.
        /// </summary>
        public bool IsExpand {
            get { return _isExpand; }
            set { _isExpand = value; }
        }

        /// <summary>
        /// 节点展开
        /// </summary>
        /// <param name="data"></param>
        /// <param name="IsExpand"></param>
        public void Expand(IEvdebexGroupRow data, bool IsExpand) {
            // Writes the argument rather than this instance, so the node Expand is called on
            // matters only if it is data or one of its ancestors.
            data.IsExpand = IsExpand;
            // The as-cast gives null when data is not a ProjectTreeItem, so data must be one.
            // Example: leaf C under B under root A; Expand(C, true) sets C, then B, then A, and
            // stops because A.Parent is null. Passing false collapses that same chain.
            if ((data as ProjectTreeItem).Parent != null) {
                Expand((data as ProjectTreeItem).Parent, IsExpand);
            }

        }


        //设置节点可见性
        private bool _isVisible = true;

        /// <summary>
        /// 设置当前节点可见状态
        /// </summary>
        public bool IsVisible {
            // True by default; changing it does not touch the Children, which each keep their own
            // flag.
            get { return _isVisible; }
            set { _isVisible = value; }
        }

    }

    /// <summary>
    /// 项目的汇总树结构
    /// </summary>
    public partial class ProjectInfoItem : ModelBase, IEvdebexGroupRow
    {
         //返回成本科目名称,不导出
        private string _mc;
        public string Mc 
        {
            get{return _mc;}
            set{_mc = value;}
        }

        //返回成本科目唯一标识GUID
        private string _pkGuid;
        public string GcGuid {
            get { return _pkGuid; }
            set { _pkGuid = value; }
        }

        private int _lb;
        public int Lb {
            get { return _lb; }
            set { _lb = value; }
        }

        //对当前第一级节点指明选中状态
        private bool? _isSelected;
        /// <summary>
        /// Nullable, so it starts as null rather than false and can carry a third value beside true
        /// and false; readers must handle null.
        /// </summary>
        public bool? IsSelected{
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        //对当前节点指明可选中状态
        private bool _canSelect = true;
        public bool CanSelect
        {
            get { return _canSelect; }
            set { _canSelect = value; }
        }

        //以下是各种费用科目值的设置和读取.
        #region
        /// <summary>
        /// 变更前的直接费
        /// </summary>
        private decimal _beforeZzj;
        /// <summary>
        /// Like every Before value, this decimal starts at 0 and is stored as given, with no
        /// rounding or sign check.
        /// </summary>
        public decimal BeforeZzj
        {
            get { return _beforeZzj; }
            set { _beforeZzj = value; }
        }

        private decimal _beforeFbfxHj;
        public decimal BeforeFbfxHj
        {
            get { return _beforeFbfxHj; }
            set { _beforeFbfxHj = value; }
        }

        /// <summary>
        /// 变更前的定价超算
        /// </summary>
        private decimal _beforeDjcsHj;
        public decimal BeforeDjcsHj
        {
            get { return _beforeDjcsHj; }
            set { _beforeDjcsHj = value; }
        }

        /// <summary>
        /// 变更前的增加超算
        /// </summary>
        private decimal _beforeZjcsHj;
        public decimal BeforeZjcsHj
        {
            get { return _beforeZjcsHj; }
            set { _beforeZjcsHj = value; }
        }

        /// <summary>
        /// 变更前的管理费
        /// </summary>
        private decimal _beforeGlf;
        public decimal BeforeGlf
        {
            get { return _beforeGlf; }
            set { _beforeGlf = value; }
        }

        /// <summary>
        /// 变更前的利润
        /// </summary>
        private decimal _beforeLr;
        public decimal BeforeLr
        {
            get { return _beforeLr; }
            set { _beforeLr = value; }
        }

        private decimal _beforeFxf;
        public decimal BeforeFxf
        {
            get { return _beforeFxf; }
            set { _beforeFxf = value; }
        }

        /// <summary>
        /// 变更前的材料差价费
        /// </summary>
        private decimal _beforeClfxf;
        public decimal BeforeClfxf
        {
            get { return _beforeClfxf; }
            set { _beforeClfxf = value; }
        }

        /// <summary>
        /// 变更前的甲限差价费
        /// </summary>
        private decimal _beforeJxfxf;
        public decimal BeforeJxfxf
        {
            get { return _beforeJxfxf; }
            set { _beforeJxfxf = value; }
        }

        //主材费
        private decimal _beforeZhf;
        public decimal BeforeZhf
        {
            get { return _beforeZhf; }
            set { _beforeZhf = value; }
        }





        /// <summary>
        /// 变更后的直接费
        /// </summary>
        private decimal _afterZzj;
        /// <summary>
        /// The After values mirror the Before values one for one, so a field added to one group
        /// needs its partner in the other.
        /// </summary>
        public decimal AfterZzj
        {
            get { return _afterZzj; }
            set { _afterZzj = value; }
        }

        private decimal _afterFbfxHj;
        public decimal AfterFbfxHj
        {
            get { return _afterFbfxHj; }
            set { _afterFbfxHj = value; }
        }

        /// <summary>
        /// 变更后的定价超算
        /// </summary>
        private decimal _afterDjcsHj;
        public decimal AfterDjcsHj
        {
            get { return _afterDjcsHj; }
            set { _afterDjcsHj = value; }
        }

        /// <summary>
        /// 变更后的增加超算
        /// </summary>
        private decimal _afterZjcsHj;
        public decimal AfterZjcsHj
        {
            get { return _afterZjcsHj; }
            set { _afterZjcsHj = value; }
        }

        /// <summary>
        /// 变更后的管理费
        /// </summary>
        private decimal _afterGlf;
        public decimal AfterGlf
        {
            get { return _afterGlf; }
            set { _afterGlf = value; }
        }

        /// <summary>
        /// 变更后的利润
        /// </summary>
        private decimal _afterLr;
        public decimal AfterLr
        {
            get { return _afterLr; }
            set { _afterLr = value; }
        }

        private decimal _afterFxf;
        public decimal AfterFxf
        {
            get { return _afterFxf; }
            set { _afterFxf = value; }
        }

        /// <summary>
        /// 变更后的材料差价费
        /// </summary>
        private decimal _afterClfxf;
        public decimal AfterClfxf
        {
            get { return _afterClfxf; }
            set { _afterClfxf = value; }
        }

        /// <summary>
        /// 变更后的甲限差价费
        /// </summary>
        private decimal _afterJxfxf;
        public decimal AfterJxfxf
        {
            get { return _afterJxfxf; }
            set { _afterJxfxf = value; }
        }

        //主材费
        private decimal _afterZhf;
        public decimal AfterZhf
        {
            get { return _afterZhf; }
            set { _afterZhf = value; }
        }






        /// <summary>
        /// 直接费差异
        /// </summary>
        private decimal _differentZzj;
        /// <summary>
        /// The only difference value here, and it is stored rather than computed: it stays 0 until
        /// a caller sets it, whatever BeforeZzj and AfterZzj hold.
        /// </summary>
        public decimal DifferentZzj
        {
            get { return _differentZzj; }
            set { _differentZzj = value; }
        }
        #endregion

        //设置父节点
        private ProjectInfoItem _parent;
        /// <summary>
        /// Expand follows this link upward; as in ProjectTreeItem the chain must end at a root
        /// whose Parent is null.
        /// </summary>
        public ProjectInfoItem Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        //成本科目集合
        private List<ProjectInfoItem> _children;

        /// <summary>
        /// 树结构数据源
        /// </summary>
        public List<ProjectInfoItem> Children {
            // Null until assigned, and assigning does not set each child's Parent, so the caller
            // fills both directions.
            get { return _children; }
            set { _children = value; }
        }




        /// <summary>
        /// 树结构数据源属性
        /// </summary>
        public object property {
            get;
            set;
        }
        //成本科目列宽
        private int _width;
        public int Width {
            get { return _width; }
            set { _width = value; }
        }

        //成本科目包含数量
        private int _count;
        /// <summary>
        /// Stored only, so it may not match the real number of Children.
        /// </summary>
        public int Count {
            get { return _count; }
            set { _count = value; }
        }


        //节点展开状态
        private bool _isExpand;
        public bool IsExpand {
            get { return _isExpand; }
            set { _isExpand = value; }
        }

        /// <summary>
        /// 节点展开
        /// </summary>
        /// <param name="data"></param>
        /// <param name="IsExpand"></param>
        public void Expand(IEvdebexGroupRow data, bool IsExpand) {
            // Same upward walk as ProjectTreeItem.Expand, but the cast is to ProjectInfoItem, so
            // data must be a ProjectInfoItem; a ProjectTreeItem gives null from the cast.
            data.IsExpand = IsExpand;
            if ((data as ProjectInfoItem).Parent != null) {
                Expand((data as ProjectInfoItem).Parent, IsExpand);
            }

        }


        //设置节点可见性
        private bool _isVisible = true;

        /// <summary>
        /// 设置当前节点可见状态
        /// </summary>
        public bool IsVisible {
            // True by default and independent of the parent's and children's flags.
            get { return _isVisible; }
            set { _isVisible = value; }
        }

    }
}
