/*
 * Shows a task-book tree where only rows bound to QdTreeModel are visible. It uses column merging,
 * grid lines on both axes, column headers only and one frozen bottom row. The constructor applies
 * InitialSetting before its own settings, and CreateBoundRow filters rows as the base creates
 * them.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Helper;
using Alvorio.WPF.ZaoJia.Core.Managers;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Interface.Bll;
using Alvorio.WPF.ZaoJia.Model.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>
    /// 任务书
    /// </summary>
    public class TreeFlexGrid : C1FlexGrid
    {
        /// <summary>
        /// 任务书
        /// </summary>
        public TreeFlexGrid()
        {
            //初始化设置
            this.InitialSetting();          

            // Placed after InitialSetting, so on any shared property these values are the ones
            // that stick.
            AllowMerging = AllowMerging.Columns;
            AllowAddNew = false;            //允许新建行 （在最后一行新起一个空行，用来数据添加，默认为true
            AllowDelete = false;            //允许删除  
            AllowDragging = AllowDragging.None;        //不允许拖动列
            DragMode = ControlDragMode.None;    //不支持拖动
            GridLinesVisibility = GridLinesVisibility.Both;         //线一直绘制
            FrozenTopRows = 0;     //固定顶部的行数
            // Keeps one row pinned at the bottom while the other rows scroll.
            FrozenBottomRows = 1;  //固定底部的行数
            HeadersVisibility = HeadersVisibility.Column;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
        }

        /// <summary>
        /// 重写父类的创建带有行的方法，这样子就不会每一行都去触发属性的变化，而且能控制那些行是可见的
        /// 
        /// </summary>
        /// <param name="dataItem"></param>
        /// <returns></returns>
        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            C1FlexGridRow row = (C1FlexGridRow)base.CreateBoundRow(dataItem);//产生行指针
            // A null DataItem fails the is-check, so such a row is still created but hidden.
            if (row.DataItem is QdTreeModel)
            {
                row.IsVisible = true;
            }
            else
            {
                
                row.IsVisible = false;
            }
            return row;
        }
    }
}
