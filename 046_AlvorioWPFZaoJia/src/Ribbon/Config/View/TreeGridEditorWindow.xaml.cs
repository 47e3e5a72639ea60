/*
 * Code-behind for a window where a tree of Qdmx nodes controls which editing grids and buttons can
 * be used. Selecting a tree node shows either the investment-detail grid or the work-content grid,
 * chosen by the node's Lx type, and sets read-only state from its Sfsjsbzc flag. Double-clicking
 * such a node appends its Sgmlxmxx children to the fgXmtz list. Key handlers on fgXmtz suppress
 * the arrow keys and turn Enter into a move one row down. On close, the window unregisters itself
 * from App and reruns QdxxConfigCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    using App = Alvorio.WPF.ZaoJia.Core.App;
    /// <summary>
    /// 清单调整管理窗口
    /// </summary>
    public partial class TreeGridEditorWindow : Window, ExtensionCore.IWindow
    {

        #region 属性
        /// <summary>
        /// Explicit interface member that reports the default WindowType value rather than a stored
        /// field.
        /// </summary>
        ExtensionCore.WindowType ExtensionCore.IWindow.windowType
        {
            get { return default(ExtensionCore.WindowType); }
        }
        #endregion 属性

        #region Contrctor
        public TreeGridEditorWindow()
        {
            this.InitializeComponent();
            // Handlers are attached after InitializeComponent because fgQdTree and fgXmtz exist
            // only once the XAML has been loaded.
            this.Closed += new EventHandler(this.C1Window_Closed);
            this.fgQdTree.SelectionChanged += new EventHandler<CellRangeEventArgs>(this.fgQdTree_SelectionChanged);
            this.fgQdTree.DoubleClick += new EventHandler<MouseButtonEventArgs>(this.fgQdTree_DoubleClick);
            this.fgXmtz.PreviewKeyDown += new KeyEventHandler(fgXmtz_PreviewKeyDown);
            this.fgXmtz.PreviewKeyUp += new KeyEventHandler(fgXmtz_PreviewKeyUp);
        }
        #endregion

        private void C1Window_Closed(object sender, EventArgs e)
        {
            App app = App.GetApp();
            // Unregistering and rerunning the command happen only when App.GetApp returns an
            // instance; otherwise closing does nothing here.
            if (app != null)
            {
                app.RemoveWindowView(Interface.EnumApplication.QDTZ_WINDOW, this);

                Config.QdxxConfigCommand command = new Config.QdxxConfigCommand();
                command.ExecuteCommand(null);
            }
        }

        #region 树和表的联动

        private void fgQdTree_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            if (this.fgQdTree.Selection.IsValid)
            {
                Qdmx selectTreeQdmx = this.fgQdTree.CurrentItem as Qdmx;
                if (selectTreeQdmx == null)
                    return;
                // fgXmtz is redrawn before the app and ribbon checks, so it refreshes even when
                // the method returns early below.
                this.fgXmtz.InvalidateCellsLayout();
                this.fgXmtz.InvalidateVisual();

                App app = App.GetApp();
                if (app == null)
                    return;
                // The ribbon reference is only checked for null; without an IRibbonAsync ribbon
                // view, grid visibility and permissions keep their previous state.
                IRibbonAsync iRibbon = app.GetUserControlView(EnumApplication.RIBBON_CONTROL) as IRibbonAsync;
                if (iRibbon == null)
                    return;

                switch (selectTreeQdmx.Lx)
                {
                    //单项表右边为投资明细
                    case Constant.QDTZ_LX_DXB:
                        this.fgGznr.Visibility = Visibility.Collapsed;
                        this.fgXmTzmx.Visibility = Visibility.Visible;
                        //修改权限
                        this.fgGznr.IsReadOnly = true;
                        // Sfsjsbzc equal to Constant.INT_1 locks the visible grid; any other value
                        // leaves it editable.
                        this.fgXmTzmx.IsReadOnly = selectTreeQdmx.Sfsjsbzc == Constant.INT_1;                   
                        this.btnGznrAdd.IsEnabled = false;
                        this.btnGznrDel.IsEnabled = false;

                        this.btnTzMsAdd.IsEnabled = true;
                        this.btnTzMsDel.IsEnabled = true;
                        break;
                    case Constant.QDTZ_LX_ZY:
                        //专业表单独右边工作内容
                        this.fgGznr.Visibility = Visibility.Visible;
                        this.fgXmTzmx.Visibility = Visibility.Collapsed;
                        //修改权限
                        this.fgGznr.IsReadOnly = selectTreeQdmx.Sfsjsbzc == Constant.INT_1;
                        this.fgXmTzmx.IsReadOnly = true;
                        this.btnGznrAdd.IsEnabled = true;
                        this.btnGznrDel.IsEnabled = true;

                        this.btnTzMsAdd.IsEnabled = false;
                        this.btnTzMsDel.IsEnabled = false;
                        break;
                    default:
                        this.fgGznr.Visibility = Visibility.Collapsed;
                        this.fgXmTzmx.Visibility = Visibility.Collapsed;
                        //修改权限
                        this.fgGznr.IsReadOnly = selectTreeQdmx.Sfsjsbzc == Constant.INT_1;
                        this.fgXmTzmx.IsReadOnly = true;

                        this.btnGznrAdd.IsEnabled = false;
                        this.btnGznrDel.IsEnabled = false;
                        this.btnTzMsAdd.IsEnabled = false;
                        this.btnTzMsDel.IsEnabled = false;

                        break;

                }
            }
        }
        private void fgQdTree_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.fgQdTree.Selection.IsValid)
            {
                Qdmx selectTreeQdmx = this.fgQdTree.CurrentItem as Qdmx;
                if (selectTreeQdmx == null)
                    return;
                // Only the DXB and ZY node types load rows; double-clicks on other node types do
                // nothing.
                if (selectTreeQdmx.Lx == Constant.QDTZ_LX_DXB || selectTreeQdmx.Lx == Constant.QDTZ_LX_ZY)
                {
                    List<Sgmlxmxx> newQdmxs = new List<Sgmlxmxx>();
                    // Rows already shown in fgXmtz are kept first, starting after the fixed rows
                    // and skipping rows whose DataItem is not an Sgmlxmxx.
                    for (int i = this.fgXmtz.Rows.Fixed; i < this.fgXmtz.Rows.Count; i++)
                    {
                        Sgmlxmxx sgmlxmxx = this.fgXmtz.Rows[i].DataItem as Sgmlxmxx;
                        if (sgmlxmxx == default(Sgmlxmxx))
                            continue;
                        newQdmxs.Add(sgmlxmxx);
                    }
                    // The node's Sgmlxmxx children follow the existing rows; children of other
                    // types are ignored.
                    List<Sgmlxmxx> subQdmxs = selectTreeQdmx.Children.OfType<Sgmlxmxx>().ToList();
                    if (subQdmxs != null)
                    {
                        foreach (Sgmlxmxx item in subQdmxs)
                        {
                            newQdmxs.Add(item);
                        }
                    }

                    // A new list is assigned as ItemsSource so the grid rebinds to the combined
                    // rows.
                    this.fgXmtz.ItemsSource = newQdmxs;
                    this.fgXmtz.InvalidateVisual();


                }
            }
        }
        #endregion 树和表的联动

        /// <summary>
        /// Swallowing arrows and Enter on key-down stops the grid's built-in cell navigation; Enter
        /// is then handled on key-up.
        /// </summary>
        private void fgXmtz_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var args = e;
            if (args.Key == Key.Up || args.Key == Key.Down || args.Key == Key.Left || args.Key == Key.Right)
            {
                args.Handled = true;
                return;
            }
            if (args.Key == Key.Enter)
            {
                args.Handled = true;
                return;
            }
        }
        private void fgXmtz_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var args = e;
            if (args.Key == Key.Up || args.Key == Key.Down || args.Key == Key.Left || args.Key == Key.Right)
            {
                args.Handled = true;
                return;
            }
            if (args.Key == Key.Enter)
            {
                args.Handled = true;
                if (fgXmtz.Selection.IsValid)
                {
                    // Moves down one row in the same left column: with 5 rows and TopRow 3, row 4
                    // is selected; with TopRow 4, the last row, the selection stays where it is.
                    int shu = fgXmtz.Selection.TopRow;
                    if (shu < fgXmtz.Rows.Count - 1)
                    {
                        fgXmtz.Select(shu + 1, fgXmtz.Selection.LeftColumn);
                    }
                }
            }
        }



    }
}
