/*
 * Shows a tree of RcjTreeNode rows. CreateBoundRow makes any row bound to another type, or to
 * nothing, invisible. The merge rule RcJEditNew is set once in the constructor and is not reset
 * when ItemsSource changes, and horizontal scrolling is disabled.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Helper;
using Alvorio.WPF.ZaoJia.Core.Managers;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Interface.Bll;
using Alvorio.WPF.ZaoJia.Model.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>
    /// 树形Grid，和机械台班用的同一个，没啥区别
    /// </summary>
    public partial class RcjTreeFlexGrid : C1FlexGrid, IDisposable
    {
        /// <summary>
        /// 树形grid
        /// </summary>
        public RcjTreeFlexGrid()
        {
            //初始化设置
            this.InitialSetting();

            // These run after InitialSetting and override anything it set for the same properties.
            AllowMerging = AllowMerging.Columns;
            AllowAddNew = false;            //允许新建行 （在最后一行新起一个空行，用来数据添加，默认为true
            AllowDelete = false;            //允许删除  
            AllowDragging = AllowDragging.None;        //不允许拖动列
            DragMode = ControlDragMode.None;    //不支持拖动
            GridLinesVisibility = GridLinesVisibility.Both;         //线一直绘制
            FrozenTopRows = 0;     //固定顶部的行数
            FrozenBottomRows = 0;  //固定底部的行数
            HeadersVisibility = HeadersVisibility.Column;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            MergedRange = C1FlexGridExension.RcJEditNew;
        }

        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            C1FlexGridRow row = (C1FlexGridRow)base.CreateBoundRow(dataItem);//产生行指针
            // Checks DataItem after the base binds the row, so a row with no item fails the test
            // and is hidden.
            if (row.DataItem is RcjTreeNode)
            {
                row.IsVisible = true;
            }
            else
            {
                row.IsVisible = false;
            }
            return row;
        }


        public void Dispose()
        {
        }
    }
}
