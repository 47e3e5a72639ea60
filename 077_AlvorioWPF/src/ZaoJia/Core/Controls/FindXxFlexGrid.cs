/*
 * Builds a small read-only lookup grid, 90 by 25, that shows only rows bound to QdTreeModel items
 * and hides all others. Rows are filtered twice. CreateBoundRow sets visibility as each bound row
 * is made, and OnLoadedRows sweeps every row once loading finishes, hiding any non-QdTreeModel row
 * that is still visible.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Helper;
using Alvorio.WPF.ZaoJia.Core.Managers;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Interface.Bll;
using Alvorio.WPF.ZaoJia.Model.ViewModels;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>
    /// 定位CellRange
    /// </summary>
    public class FindXxFlexGrid : C1FlexGrid
    {      /// <summary>
        /// 定位CellRange
        /// </summary>
        public FindXxFlexGrid()
        {  
            AllowMerging = AllowMerging.None;
            AllowResizing = AllowResizing.None;
            AllowAddNew = false;            //允许新建行 （在最后一行新起一个空行，用来数据添加，默认为true
            AllowDelete = false;            //允许删除  
            AllowDragging = AllowDragging.None;        //不允许拖动列
            DragMode = ControlDragMode.None;    //不支持拖动
            GridLinesVisibility = GridLinesVisibility.None;
            FrozenTopRows = 0;     //固定顶部的行数
            FrozenBottomRows = 0;  //固定底部的行数
            HeadersVisibility = HeadersVisibility.Row;
            IsReadOnly = true;
            Width = 90;
            Height = 25;

        }

        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {

            // The test uses the raw dataItem argument, so a null item fails the is-check and its
            // row is created hidden.
            C1FlexGridRow row = (C1FlexGridRow)base.CreateBoundRow(dataItem);//产生行指针
            if (dataItem is QdTreeModel)
            {
                row.IsVisible = true;
            }
            else
            {
                row.IsVisible = false;
            }
            return row;
        }

        protected override void OnLoadedRows(EventArgs e)
        {
            base.OnLoadedRows(e);               //确保基类函数被调用
            // This only ever hides rows and never shows them again. ToList takes a snapshot first,
            // so the flags are set on a fixed list. It runs after the base call so it sees the
            // finished row set.
            Rows.Where(o => !(o.DataItem is QdTreeModel)).ToList().ForEach(o => o.IsVisible = false);
        }
    }
}
