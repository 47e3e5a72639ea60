/*
 * Shows the bill tree in a grid whose row filtering and merge rule both depend on FrozenRows. With
 * fewer than three frozen rows, CreateBoundRow hides rows not bound to QdTreeModel and the grid
 * merges with QiDongHebing. With three or more, every row is shown and TiJiaoHeBing is used. Each
 * new ItemsSource also fills the third row's cells with a blank before the merge rule is picked.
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
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>
    /// 清单树
    /// </summary>
    public partial class QdTreeFlexGrid : C1FlexGrid
    {
        /// <summary>
        /// 清单树
        /// </summary>
        public QdTreeFlexGrid()
        {
            //初始化设置
            this.InitialSetting();           

            // Set after InitialSetting so these values win. QiDongHebing here is only the starting
            // rule; the first ItemsSource change picks the rule again.
            AllowMerging = AllowMerging.Columns;
            AllowAddNew = false;            //允许新建行 （在最后一行新起一个空行，用来数据添加，默认为true
            AllowDelete = false;            //允许删除  
            AllowDragging = AllowDragging.None;        //不允许拖动列
            DragMode = ControlDragMode.None;    //不支持拖动
            GridLinesVisibility = GridLinesVisibility.Both;         //线一直绘制
            FrozenTopRows = 0;     //固定顶部的行数
            FrozenBottomRows = 0;  //固定底部的行数
            HeadersVisibility = HeadersVisibility.Column;
            MergedRange = C1FlexGridExension.QiDongHebing;
             HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
        }

        private void use(object sender, MouseWheelEventArgs e)
        {
        }




        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            
            C1FlexGridRow row = (C1FlexGridRow)base.CreateBoundRow(dataItem);//产生行指针
            // The threshold matches OnItemsSourceChanged. For example, FrozenRows 2 filters rows
            // here and gets QiDongHebing there, while FrozenRows 3 shows all rows and gets
            // TiJiaoHeBing.
            if (FrozenRows < 3)
            {
                if (row.DataItem is QdTreeModel)
                {
                    row.IsVisible = true;
                }
                else
                {
                    row.IsVisible = false;
                }
            }
            else
            {
                row.IsVisible = true;
            }
            return row;
        }

        /// <summary>
        /// 事件：控件的ItemsSource属性发生了变化。
        /// 常用做法是：在这里确定列的数量，或者设置列的绑定，或者进行自动大小调整
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemsSourceChanged(EventArgs e)
        {
            // The base runs first so that Rows and Columns describe the new source before any cell
            // is written.
            base.OnItemsSourceChanged(e);               //确保基类函数被调用

            //将第3行设置为卡顿栏
            if (Rows.Count > 2)
            {
                // Row index 2 exists only when at least three rows are loaded, so with 0 to 2 rows
                // this step is skipped. Every column of that row gets the same one-character
                // full-width space.
                for (int i = 0; i < Columns.Count; i++)
                {
                    this[2, i] = "　";                 
                }
            }

            if (FrozenRows > 2)
            {
                this.MergedRange = C1FlexGridExension.TiJiaoHeBing;
            }
            else
            {
                this.MergedRange = C1FlexGridExension.QiDongHebing;
            }
        }

        protected override void OnGroupCollapsedChanging(CellRangeEventArgs e)
        {
            base.OnGroupCollapsedChanging(e);               //确保基类函数被调用
        }
    }
}
