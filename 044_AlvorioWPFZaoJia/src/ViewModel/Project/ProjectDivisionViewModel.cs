/*
 * Reacts to named messages and keeps coefficient quantities in step with the quota row selected in
 * a grid. ReceiveMessage either passes the sending element to DingESelectChanged or reloads
 * through the virtual LoadData with the row selected in the main view's content.
 * DingESelectChanged climbs the visual tree to the owning C1FlexGrid. It reads the current row's
 * Count and sets Qty on each QdItems entry linked to the selected item to Sl times that count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using System.Linq;
using Interface;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>
    /// Takes part in message passing through IMessage; LoadData does nothing here and is meant to
    /// be overridden.
    /// </summary>
    public class ProjectDivisionViewModel : ModelBase, IMessage
    {
        /// <summary>
        /// DE类别
        /// </summary>
        private List<XmDeWithHl> deItems;
        /// <summary>
        /// DE类别
        /// </summary>
        public List<XmDeWithHl> DeItems
        {
            set
            {
                deItems = value;
                RaisePropertyChanged("DeItems");
            }
            get { return deItems; }
        }

        /// <summary>
        /// 系数列表——关键字
        /// </summary>
        public ObservableCollection<CostItem> QdItems { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDivisionViewModel"/> class.
        /// </summary>
        public ProjectDivisionViewModel()
        {
        }

        /// <summary>
        /// Receives the message.
        /// </summary>
        /// <param name="args">The args.</param>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Every branch, including an unrecognised message id, returns true.
            if (args.Item1 == YCMessage.Rcjfb_DingE_Data_Changed)
            {
                DingESelectChanged((args.Item2 as System.Windows.FrameworkElement));
                return true;
            }
            else if (args.Item1 == YCMessage.Rcjfb_Data_Changed)
            {
                MainViewModel _mainViewModel = MainViewModel.Instance;
                // MainViewModel.Content must be an XmYclViewModel for this message; the Qt variant
                // below needs a QzrgViewModel instead.
                StrcutRcjHz _strutRcjHz = (_mainViewModel.Content as ViewModel.Project.XmYclViewModel).SelectedRow;

                XmProject_Data xmData = _mainViewModel.VisibleProject;
                this.LoadData(xmData, _strutRcjHz);

                return true;
            }
            else if (args.Item1 == YCMessage.Rcjfb_Data_Changed_Qt)
            {
                MainViewModel _mainViewModel = MainViewModel.Instance;
                StrcutRcjHz _strutRcjHz = (_mainViewModel.Content as QzrgViewModel).SelectedRow;

                XmProject_Data xmData = _mainViewModel.VisibleProject;
                this.LoadData(xmData, _strutRcjHz);

                return true;
            }

            return true;
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="xmData">The xm data.</param>
        /// <param name="XmRcj">The xm rcj.</param>
        protected virtual void LoadData(XmProject_Data xmData, StrcutRcjHz XmRcj)
        { }

        /// <summary>
        /// 系数选择事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        public void DingESelectChanged(object sender)
        {
            CommonFunctions commonFunctions = new CommonFunctions();
            // Climbs parent by parent while the helper finds no C1FlexGrid for the current
            // element; reaching a non-DependencyObject or the top ends with null.
            while (sender != null && commonFunctions.getVisualParentByType(sender, typeof(C1.WPF.FlexGrid.C1FlexGrid)) == null)
            {
                sender = sender is DependencyObject ? VisualTreeHelper.GetParent((DependencyObject)sender) : null;
            }

            C1.WPF.FlexGrid.C1FlexGrid grdMain = sender == null ? null : commonFunctions.getVisualParentByType(sender, typeof(C1.WPF.FlexGrid.C1FlexGrid)) as C1.WPF.FlexGrid.C1FlexGrid;
            #region 修改系数数量

            if (grdMain != null)
            {
                // A grid whose Tag equals the configured "材料分摊查询显示控制" value is left unchanged, and
                // no quantities are recalculated for it.
                if (grdMain.Tag.ToString() == ConfigFile.getInterFile("/Config/Config.xml", "局部设置", "材料分摊查询显示控制") && ConfigFile.getInterFile("/Config/Config.xml", "局部设置", "材料分摊查询显示控制") != null)
                {
                    return;
                }
            }
            if (grdMain == null || grdMain.CurrentRow == null || (grdMain.CurrentRow.DataItem as XmDeWithHl) == null)
            {
                return;
            }
            // The multiplier is the Count of the quota row under the grid's current row.
            decimal count = (grdMain.CurrentRow.DataItem as XmDeWithHl).Count;

            // Matches coefficient items whose DingE equals the grid's selected item, which may
            // differ from CurrentRow.
            var Item0 = from temp in QdItems where temp.DingE != null && temp.DingE.Equals(grdMain.SelectedItem) select temp;
            if (Item0 != null && Item0.Count() > 0)
            {
                foreach (var item in Item0)
                {
                    if (item.Sl != null)
                    {
                        // Sl is parsed from its text form; with Sl 2.5 and Count 4, Qty becomes
                        // 10.
                        item.Qty = decimal.Parse(item.Sl.ToString()) * count; //应为定额数量 * 系数
                    }
                    else
                    {
                        item.Qty = 0;
                    }
                }
            }

            #endregion
        }
    }
}
