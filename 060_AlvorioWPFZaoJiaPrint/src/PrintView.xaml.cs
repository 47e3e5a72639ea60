/*
 * Code-behind for a print window holding a project tree and a ribbon. Once the window has loaded,
 * a right-click on the tree selects the TreeViewItem under the pointer. Closing the window clears
 * the GlobalData reference to it. While isWindowClose is false, closing also resets the shared
 * project data and disables the inventory ribbon tab. The closing, size-change and context-menu
 * handlers have empty bodies.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Print.Models;
using Alvorio.WPF.ZaoJia.Interface.IModels;
using Alvorio.WPF.ZaoJia.Role;
using ActiproSoftware.Windows.Controls.Docking;
using System.Windows.Resources;
using Alvorio.WPF.ZaoJia.Role.Interface;
using Alvorio.WPF.ZaoJia.Role.Persistence;
using Alvorio.WPF.ZaoJia.Common.Controls;
using Alvorio.WPF.ZaoJia.Utility;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Report;
using Alvorio.WPF.ZaoJia.Common;
using Stimulsoft.Report.Print;
using Stimulsoft.Report;
using Alvorio.WPF.ZaoJia.Common.Windows;
using Alvorio.ZaoJiaKeJi.Common.GC;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Common.Ver;
using System.ComponentModel;
using Torroren.WPF.Client.GC.Data;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.Common.Print.Handler;
using Alvorio.WPF.ZaoJia.Interface.BService;
using Alvorio.WPF.ZaoJia.Service.XmData;


namespace Alvorio.WPF.ZaoJia.Print
{
    /// <summary>
    /// PrintView.xaml 的交互逻辑
    /// </summary>
    public partial class PrintView : Window
    {
        /// <summary>
        /// Read only in Window_Closed: while it is false, closing resets the shared XmData fields
        /// and disables the inventory tab.
        /// </summary>
        bool isWindowClose = false;

        public PrintView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(Window_Loaded);          
        }

        #region 事件

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.ProjectTree.PreviewMouseRightButtonDown += new MouseButtonEventHandler(tr_Xm_PreviewMouseRightButtonDown);
        }

        /// <summary>
        /// Hit-tests the point under the mouse, measured against ProjectTree, then climbs the
        /// visual tree from the hit element until it reaches a TreeViewItem, which it selects. A
        /// click on text inside an item therefore selects that item.
        /// </summary>
        private void tr_Xm_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point mousePosition = e.GetPosition(this.ProjectTree);
            Visual visual = (Visual)sender;
            HitTestResult result = System.Windows.Media.VisualTreeHelper.HitTest(visual, mousePosition);

            DependencyObject visualTarget = result.VisualHit;
            do
            {
                // This is an exact type comparison, so a subclass of TreeViewItem is not matched
                // and the climb continues past it.
                if (visualTarget.GetType() == typeof(TreeViewItem))
                {
                    ((TreeViewItem)visualTarget).IsSelected = true;
                    break;
                }
                visualTarget = System.Windows.Media.VisualTreeHelper.GetParent(visualTarget);
            }
            while (visualTarget != null);
            // Set on every right-click, whether or not an item was hit, so the bubbling
            // MouseRightButtonDown does not reach the tree.
            e.Handled = true;
        }

        private void TemplateDesigner_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            this.ribbon.EnsureTabItemSelected();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Done on every close, whatever the value of isWindowClose.
            GlobalData.currPrintView = null;

            if (!isWindowClose)
            {
                GlobalData.XmData.FacadePageViewName = string.Empty;
                GlobalData.XmData.RtsFullPath = string.Empty;
                GlobalData.XmData.IsMultipageOpened = false;
               // The tab is disabled only when RibbonHelper holds one; otherwise nothing further
               // happens.
               if (RibbonHelper.InventoryTabItem !=null)
                {
                    ActiproSoftware.Windows.Controls.Ribbon.RibbonTabItem tabitem = RibbonHelper.InventoryTabItem;
                    tabitem.IsEnabled = false;                
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {   
        }

        /// <summary>
        /// Virtual with an empty body, so a derived window can override it to react to size
        /// changes.
        /// </summary>
        protected virtual void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }


        private void ribbon_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {            
        }
        #endregion
    }
}
