/*
 * Displays RcjNodeviewModel items in a grid that hides rows bound to any other type and keeps its
 * last row pinned at the bottom. The merge rule RcJEdit is applied again on each ItemsSource
 * change, after the base has rebuilt the rows.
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
    /// 人材机
    /// </summary>
    public class RcjFlexGrid : C1FlexGrid
    {
        /// <summary>
        /// 人材机
        /// </summary>
        public RcjFlexGrid()
        {
            //初始化设置
            this.InitialSetting();
            
            // These run after InitialSetting, so they override it where the two overlap. Grid line
            // visibility is not set here, so it stays as InitialSetting or the default leaves it.
            AllowMerging = AllowMerging.Columns;
            AllowAddNew = false;            //允许新建行 （在最后一行新起一个空行，用来数据添加，默认为true
            AllowDelete = false;            //允许删除  
            AllowDragging = AllowDragging.None;        //不允许拖动列
            DragMode = ControlDragMode.None;    //不支持拖动
            FrozenTopRows = 0;     //固定顶部的行数
            // One frozen bottom row stays in view while the other rows scroll.
            FrozenBottomRows = 1;  //固定底部的行数
            HeadersVisibility = HeadersVisibility.Column;
        }

        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            C1FlexGridRow row = (C1FlexGridRow)base.CreateBoundRow(dataItem);//产生行指针
            if (dataItem is RcjNodeviewModel)
            {
                row.IsVisible = true;
            }
            else
            {
                row.IsVisible = false;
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
            base.OnItemsSourceChanged(e);               //确保基类函数被调用           
            // Set after the base call so that each new source ends with this merge rule in place.
            MergedRange = C1FlexGridExension.RcJEdit;
        }
    }
}
