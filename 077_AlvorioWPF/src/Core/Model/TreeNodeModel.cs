/*
 * Tree row implementing IEvdebexGroupRow that wraps a CostItem3 with a tax flag, a
 * ZaoJia_Property, layout values and parent and child links. The constructor sets the source, tax
 * flag and property info, and Expand does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;



namespace Alvorio.WPF.Core.Model
{
    public class TreeNodeModel : ModelBase, IEvdebexGroupRow
    {

        /// <summary>
        /// Declared with new, so it hides any SelChanged inherited from ModelBase; handlers
        /// attached through a ModelBase reference go to the base event instead.
        /// </summary>
        public new event EventHandler SelChanged;

        #region 属性
        public bool IsTaxable { get; set; } = true;

         public string Code { get; set; }

        /// <summary>
        /// 转换
        /// </summary>
        public CostItem3 SourceData { get; set; }
        /// <summary>
        /// 单位工程
        /// </summary>
        public ZaoJia_Property PropertyInfo { get; set; } = new ZaoJia_Property();
       
        #endregion
        #region 构造和转换
        public TreeNodeModel(CostItem3 _zhys, bool _in_tx = false, ZaoJia_Property _Dwgc = null)
        {
            this.SourceData = _zhys;
            // _in_tx defaults to false, which overrides the true initializer.
            this.IsTaxable = _in_tx;
            // Leaving out _Dwgc replaces the initializer's new instance with null.
            PropertyInfo = _Dwgc;

        }
        public object property { get; set; }
        public int Width { get; set; }
        public int Count { get; set; }
        public bool IsExpand { get; set; } = false;


        #region 表头展开关闭
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }

        public bool IsVisible { get; set; } = false;

        public TreeNodeModel Parent { get; set; } = null;
        /// <summary>
        /// Children starts as null rather than empty, so code adding children must create the list
        /// first.
        /// </summary>
        public List<TreeNodeModel> Children { get; set; } = null;
        #endregion
        #endregion
    }
}
