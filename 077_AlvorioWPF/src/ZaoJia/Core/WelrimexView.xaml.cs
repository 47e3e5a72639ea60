/*
 * Code-behind for a WPF window whose C1 FlexGrid, fg, drives both its column layout and which
 * export buttons are visible. Resizing a column re-pins the grid's widths and attaches the
 * items-source handler. From then on, every new items source re-evaluates the "Name" column's Tag
 * to switch between the ExportTBjx button and the ExportExcel/ExportTB pair.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Core;
using Common;
using Alvorio.WPF.ZaoJia.Common.Class;
using C1.WPF;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// WelrimexView.xaml 的交互逻辑
    /// </summary>
    public partial class WelrimexView : System.Windows.Window
    {
        bool bIsE = false;
        /// <summary>
        /// Only runs once fg_ResizedColumn has attached it. The Tag is cast to string, so a null
        /// Tag falls to the else branch and shows ExportExcel and ExportTB.
        /// </summary>
        void fg_ItemsSourceChanged(object sender, EventArgs e)
        {
            if ((string)fg.Columns["Name"].Tag == "1")
            {
                ExportExcel.Visibility = Visibility.Collapsed;
                ExportTB.Visibility = Visibility.Collapsed;
                ExportTBjx.Visibility = Visibility.Visible;
            }
            else
            {
                ExportExcel.Visibility = Visibility.Visible;
                ExportTB.Visibility = Visibility.Visible;
                ExportTBjx.Visibility = Visibility.Collapsed;
            }
        }
        public WelrimexView()
        {
            this.InitializeComponent();
        }


        private void Window_Closed(object sender, EventArgs e)
        {
            // Forces a full garbage collection once the window has closed.
            GC.Collect();
        }

        private void ExportExcel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void fg_ResizedColumn(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {
            // Clearing every width first drops widths set by an earlier resize, so columns from
            // index 6 onward revert to their default width.
            foreach (var col in fg.Columns)
            {
                col.ClearValue(C1.WPF.FlexGrid.Column.WidthProperty);
            }
            for (var i = 0; i < fg.Columns.Count; i++)
            {
                // Only indices 0 through 5 are fixed to their current pixel width. With four
                // columns, indices 0 to 3 are pinned, and the last one is then overridden to star
                // below.
                if (i == 0 || i == 1 || i == 2 || i == 3 || i == 4 || i == 5)
                {
                    var w = (double)fg.Columns[i].ActualWidth;
                    fg.Columns[i].Width = new System.Windows.GridLength(w, System.Windows.GridUnitType.Pixel);
                }
            }
            // Removing before adding keeps exactly one subscription however many times columns are
            // resized.
            fg.ItemsSourceChanged -= fg_ItemsSourceChanged;
            fg.ItemsSourceChanged += fg_ItemsSourceChanged;
            // A star width of 1 makes the last column fill whatever width remains.
            fg.Columns.Last().Width = new GridLength(1, System.Windows.GridUnitType.Star);
        }
    }

    public class QingBiaoST
    {
        /// <summary>
        /// 调用清标导出招投标费用计算的报告
        /// </summary>
        public virtual void CallWelrimexJstb(List<string> zbPath, List<string> tbPath, bool ShowTip)
        {

        }

        /// <summary>
        /// 计算工程造价
        /// </summary>
        /// <param name="zbPath">招标库路径</param>
        /// <param name="tbPath">投标库路径</param>
        /// <param name="strArea_Ztb">地区</param>
        /// <param name="IsBD">是否为标底计算</param>
        /// <param name="ShowTip">消息提示：0不显示，1：部分显示，2显示</param>
        public virtual void CallWelrimexXml(string zbPath,string tbPath,string strArea_Ztb, bool IsBD, int ShowTip, string strDQ,bool IsSqlite)
        {
           

           
        }

        /// <summary>
        /// 通知界面进度
        /// </summary>
        /// <param name="_state">0，纯进度，1加标题</param>
        public void FireProcessChanged(string _Title, int _Value, ProcessState _state = ProcessState.SetVal)
        {
            
        }
    }

    public class UpdateThread
    {
        /// <summary>
        /// 软件更新处理
        /// </summary>
        /// <param name="ShowDialog">如果无新版本是否显示提示框</param>
        public void SoftUpdate(bool ShowDialog)
        {

        }
    }
}
