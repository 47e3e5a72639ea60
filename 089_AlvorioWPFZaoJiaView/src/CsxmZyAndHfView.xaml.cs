/*
 * A WPF window that keeps the list category passed to its constructor, reads the current project
 * from global state, and lets a checkbox switch the grid's selection mode; a button closes it.
 * CurrentGC reads the global value again on every access, and the category is set before the XAML
 * controls are built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// CsxmZyAndHfView.xaml 的交互逻辑
    /// </summary>
    public partial class CsxmZyAndHfView : Window, IView, IMvvmData, IDisposable
    {
        #region ==============字段&属性==============
        /// <summary>
        /// 路由值
        /// </summary>
        public string tagGuid { get; set; }

        /// <summary>
        /// 是否中标
        /// </summary>
        protected Boolean IsPrimary = false;
        /// <summary>
        /// 是否13g
        /// </summary>
        protected Boolean IsFiltered = false;
        /// <summary>
        /// 清单类别
        /// </summary>
        protected int ChannelKind = 0;

        private bool _IsSelectionChangedToTag;
        /// <summary>
        /// 造价工程
        /// </summary>
        protected ZaoJia_Property CurrentGC
        {
            // Reads GlobalVariable.CurrentGC each time, so callers see whichever project is
            // current now, not one captured when the window was created.
            get { return GlobalVariable.CurrentGC; }
        }    
        #endregion
        public CsxmZyAndHfView(int Qdlb)
        {
            // Assigned before InitializeComponent so it is already set if any XAML-wired handler
            // runs during control creation.
            this.ChannelKind = Qdlb;
            InitializeComponent();
        }   
        public void CreateVm()
        {
        }

        public void Dispose()
        {
        }

        protected virtual void dpd_IsDropDownOpenChanged(object sender, C1.WPF.PropertyChangedEventArgs<bool> e)
        {                       

        }

        void C1TreeView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        
        private void fgYss_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            
        }

        private void chkIsSingle_Click(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;
            // Returns early when the sender is not a CheckBox.
            if (chk == null) return;
            // Only IsChecked == true gives MultiRange; unchecked or indeterminate (null) both fall
            // back to ListBox.
            fgYss.SelectionMode = chk.IsChecked == true ? C1.WPF.FlexGrid.SelectionMode.MultiRange : C1.WPF.FlexGrid.SelectionMode.ListBox;
        }
         
        private void fgYss_Click(object sender, MouseButtonEventArgs e)
        {
        }

        private void btnMove_Click(object sender, RoutedEventArgs e)
        {            
            // The using block disposes the WaitCursor when it exits, even if an exception is
            // thrown.
            using (new WaitCursor())
            {
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Close raises the window's Closing event, where a handler can still cancel it.
            this.Close();
        }           

    }
}
