/*
 * A window for reviewing and applying cost-fee settings to the projects in a project tree
 * (FgXmtree), with three grids (fgZhys, fgRcjHz, fgCsxm) holding the settings for the selected
 * node. The constructor fixes the grid tags and print-button visibility, and Loaded then wires the
 * tree's menus and events, fills it from App.XmMenuOut and loads the current node. Selection
 * changes reload the node, and edits to the UseTag column mark the tree's data model as New and
 * enable Save. Save runs the model's SampleSave and reports its result string.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common.UiResourceExtension;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.ExtensionCore.XmInfoSet;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Ribbon.Ztb.View;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    using App = Alvorio.WPF.ZaoJia.Core.App;

    /// <summary>
    /// 造价取费设置界面
    /// 
    /// </summary>
    public partial class XmSetZszbView : Window
    {

        /// <summary>
        /// IsXm only decides whether the print button is shown; every grid starts with the Normal
        /// tag until a node is loaded.
        /// </summary>
        public XmSetZszbView(Boolean IsXm)
        {
            InitializeComponent();
            this.fgZhys.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
            this.fgRcjHz.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
            this.fgCsxm.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
            if (IsXm)
            {
                btnPrint.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btnPrint.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        void XmSetZszbView_Loaded(object sender, RoutedEventArgs e)
        {
            // The project menu is built only when no project is selected yet, so App.XmMenuOut is
            // ready before the tree below is filled from it.
            NumberHelper.InitNumModulus();
            if (App.SelectedXmOut == null)
            {
                App.XmMenuInit();
            }
            //菜单右键展开
            this.FgXmtree.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(FgXmtree_MouseRightButtonDown);
            // The row-menu handler must be assigned before its MenuClick is subscribed, since the
            // subscription goes through that handler object.
            this.FgXmtree.FlexGridRowMenuHandler = new FlexGridRowMenu(FgXmtree_FlexGridRowMenuHandler);
            this.FgXmtree.FlexGridRowMenuHandler.MenuClick += new MenuClickEventHander(FgXmtree_MenuClick);
            this.FgXmtree.ApplicationButtonRow.Add((int)ToolBarButtonRow.Add);

            //加载项目树形图
            this.FgXmtree.InitData(App.XmMenuOut, null);
            // The handler is attached after InitData, so filling the tree does not raise it;
            // SelectNode and StateLoad then load the first selection explicitly.
            this.FgXmtree.SelectedItemHasChanged += new EventHandler(FgXmtree_SelectedItemHasChanged);
            //加载选中项目造价取费设置
            this.SelectNode();
            this.StateLoad();
        }

        void XmSetZszbView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing the window also shuts down the tree's application-row handling through
            // CloseApplication.
            this.FgXmtree.CloseApplication();
        }

        private void FgXmtree_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            this.SelectNode();
        }

        private void btnSetZszb_Click(object sender, ExecuteRoutedEventArgs e)
        {
            ZaoJia_XmOutLineG selectObj = null;
            // A selected application row (the toolbar row added in Loaded) is not a project node
            // and leaves selectObj null, so nothing is applied.
            if (!this.FgXmtree.SelectedItemIsApplictationRow)
            {
                selectObj = this.FgXmtree.SelectedNode as ZaoJia_XmOutLineG;
            }

            if (selectObj != null)
            {
                // && binds tighter than ||, so this reads as: the node has an XmGc, or its
                // XmMenuOut is a construction project.
                if (selectObj.XmGc != null || selectObj.XmMenuOut != null && selectObj.XmMenuOut.Xmlx == EnumXmlx.建设项目)
                {//选中单项工程调用
                    this.CreateXmSetZszbView(selectObj);
                }
                else
                {
                    // This branch applies the settings to each direct child in turn, but first
                    // checks whether the data model allows the fee operation; if it does not, a
                    // message is shown and nothing is applied.
                    if (!XmProp.GetOperationEnable(this.FgXmtree.DataModel, EnumCodePermissionType.造价取费))
                    {
                        MessageBox.Show("您取消了操作原因:该项目是定额计算不允许进行该操作!");
                        return;
                    }
                    //选中项目调用
                    foreach (ZaoJia_XmOutLineG g in selectObj.Children)
                    {
                        this.CreateXmSetZszbView(g);
                    }
                }
            }
        }

        #region 保存该项目的造价取费设置

        private void btnSave_Click(object sender, ExecuteRoutedEventArgs e)
        {
            // CheckSave gates the whole save, and the save itself runs only when fgZhys has rows
            // bound, even if the other grids were edited.
            if (this.CheckSave())
            {
                if (fgZhys.ItemsSource != null)
                {
                    foreach (ZaoJia_GC_Zhys z in fgZhys.ItemsSource)
                    {
                        // Only the first changed row is passed to WriteErrorInfo; the loop stops
                        // there.
                        if (z.EntityState != EntityState.UnChanged)
                        {
                            App.Host.WriteErrorInfo(z);
                            break;
                        }
                    }

                    // SampleSave reports through its return value: null means the user cancelled,
                    // "Success!" means saved, and any other text is the error message shown.
                    string result = (this.FgXmtree.DataModel as ModelBase).SampleSave();
                    if (result == null)
                    {
                        MessageBox.Show("您取消了操作！");
                    }
                    else if (result == "Success!")
                    {
                        InitSaveItemsSource(true, true, false);
                        MessageBox.Show("保存成功!");
                    }
                    else
                    {
                        MessageBox.Show("保存发生错误！\n" + result);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// RefreshEditState first resets all three grid tags to Normal, then raises them to General
        /// only when the selected node's project may be edited.
        /// </summary>
        private void RefreshEditState()
        {
            if (this.FgXmtree.SelectedItem == null)
            {
                this.fgZhys.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
                this.fgRcjHz.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
                this.fgCsxm.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
            }
            else
            {
                this.fgZhys.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
                this.fgRcjHz.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
                this.fgCsxm.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.Normal;
                // The match requires the type name to contain "ZaoJia_XmOutLineG" at index 1 or
                // later; a full type name with a namespace qualifies.
                if (this.FgXmtree.SelectedItem.GetType().ToString().IndexOf("ZaoJia_XmOutLineG") >= 1)
                {
                    ZaoJia_XmOutLineG select = this.FgXmtree.SelectedItem as ZaoJia_XmOutLineG;
                    if (select.Xmlx == EnumXmlx.建设项目
                        || (select.XmGc != null && !select.XmGc.ForbidEdit))
                    {
                        this.fgZhys.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.General;
                        this.fgRcjHz.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.General;
                        this.fgCsxm.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.General;
                    }
                }
                else
                {
                    // Any other node type is treated as a WorkingOutLineD, and its top-level
                    // project decides whether editing is allowed.
                    ZaoJia_XmOutLineG select = (this.FgXmtree.SelectedItem as WorkingOutLineD).TopParentXmgc;
                    if (select.XmGc != null && !select.XmGc.ForbidEdit)
                    {
                        this.fgZhys.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.General;
                        this.fgRcjHz.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.General;
                        this.fgCsxm.Tag = Alvorio.WPF.ZaoJia.Core.Controls.FlexGridTag.General;
                    }
                }
            }

            // When IsCallBak is set, editing and the apply button stay off unless the selected
            // node's top project has IsZxgcsxjs and the node's own project is not ForbidEdit;
            // otherwise Save and Apply are simply disabled.
            if (LoadTreeDataView.IsCallBak)
            {
                this.fgZhys.AllowEditing = false;
                this.fgRcjHz.AllowEditing = false;
                this.fgCsxm.AllowEditing = false;
                this.btnSetZszb.IsEnabled = false;

                ZaoJia_XmOutLineG selectItem = this.FgXmtree.SelectedNode as ZaoJia_XmOutLineG;
                if (selectItem != null && selectItem.XmGc != null)
                {
                    ZaoJia_XmOutLineG topParent = selectItem.TopParentXmgc;
                    if (topParent != null)
                    {
                        if (topParent.XmProp.IsZxgcsxjs)
                        {
                            if (selectItem.XmGc != null && !selectItem.XmGc.ForbidEdit)
                            {
                                this.btnSetZszb.IsEnabled = true;
                                this.fgZhys.AllowEditing = true;
                                this.fgRcjHz.AllowEditing = true;
                                this.fgCsxm.AllowEditing = true;
                            } 
                        }
                    }
                }
            }
            else
            {
                this.btnSave.IsEnabled = false;
                this.btnSetZszb.IsEnabled = false;
            }
        }

        private void btnPrint_Click(object sender, ExecuteRoutedEventArgs e)
        {
            // Builds the print entry with no preview and with the entry date and time, then opens
            // the print view as a non-modal window using this window's icon.
            Alvorio.WPF.ZaoJia.Print.PrintEntry printRootVu = PrintUtility.GetPrintRootEntry(null, isPrintPreview: false, hasEntryDateTime: true);

            Alvorio.WPF.ZaoJia.Print.PrintView vPrint;
            vPrint = new Alvorio.WPF.ZaoJia.Print.PrintView(EnumZTBExtensionCore.AGus5FrameworkPrint, printRootVu, this.Icon);
            vPrint.SelectSubjectType = EnumSubjectType.AGus5FrameworkZjPrint;

            vPrint.ShowActivated = true;
            vPrint.Show();
        }

        private void fgCellEditEnded(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            // Only edits to the UseTag column count as changes here; they set the whole tree model
            // and its children to New so the next save writes them.
            if (e.Column.Name == EPField.UseTag)
            {
                this.btnSave.IsEnabled = true;
                (this.FgXmtree.DataModel as ModelBase).SetSelfAndIncludingChildrenState(EntityState.New);
            }
        }

        private void fgClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // In IsCallBak mode, clicking a grid re-enables Apply and Save even if
            // RefreshEditState turned them off.
            if(LoadTreeDataView.IsCallBak)
            {
                this.btnSetZszb.IsEnabled = true;
                this.btnSave.IsEnabled = true;
            }
        }
    }
}
