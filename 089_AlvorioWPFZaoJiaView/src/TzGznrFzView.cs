/*
 * Hosts two grids, fgQdTz and fgGznr_Qd, that share one tag value. fGItemsSourceUpdate edits the
 * first row of the fgGznr_Qd data whose F_gcmc matches a given ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore;


namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// TzGznrFzView.xaml 的交互逻辑
    /// </summary>
    public partial class TzGznrFzView : UserControl, IView, IMvvmData, IDisposable
    {

        private string job;

        //驾驶舱标识
        private int jsc;


        /// <summary>
        /// Setting writes the same value to both grids, while reading returns only fgQdTz's Tag
        /// cast to string.
        /// </summary>
        public string tagGuid
        {
            get
            {
                return (string)this.fgQdTz.Tag;
            }
            set
            {
                this.fgQdTz.Tag = value;
                this.fgGznr_Qd.Tag = value;
            }
        }

        public TzGznrFzView(int Qdlb)
        {
            this.InitializeComponent();
            this.job = Qdlb.ToString();
            this.CreateVm();

        }

        public void CreateVm()
        {
        }

  

        private void fgQdTz_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
         
        }

        /// <summary>
        /// 工作内容鼠标右键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fgGznr_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            
        }
        
  

        public void Dispose()
        {
        }

        private void btnShow_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }

        private void btnShowGznr_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing unless ItemsSource is a List of EnterpriseManagementRow arrays. It scans
        /// every array in order and changes only the first matching row, then returns. For example,
        /// F_gcmc "A" with colName "B" becomes "AB||", and pps "x" becomes "x||".
        /// </summary>
        private void fGItemsSourceUpdate(string ID)
        {
            ///如果为空，则无需重组文本
            if ((fgGznr_Qd.ItemsSource as List<EnterpriseManagementRow[]>) == null)
            {
                return;
            }
            foreach (EnterpriseManagementRow[] ss in (fgGznr_Qd.ItemsSource as IEnumerable))
            {
                foreach (EnterpriseManagementRow dets in ss)
                {
                    if (dets.F_gcmc == ID)
                    {
                        // The match test compares F_gcmc with ID, and this line appends to that
                        // same field, so a second call with the same ID no longer finds this row.
                        dets.F_gcmc += dets.colName + "||";
                        dets.pps = dets.pps + "||";
                        return;
                    }
                }
            }
        }
    }
}
