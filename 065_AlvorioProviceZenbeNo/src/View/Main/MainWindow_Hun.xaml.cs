/*
 * Customizes the shared main window for one edition. It adds entries to named ribbon menus,
 * changes which tabs and buttons show when the ribbon tab changes, and wires handlers that check
 * the current project before calling report, export or recalculation helpers. Most handlers read
 * LocalHelper.CurrentXm, the project selected elsewhere, and return early when it is null,
 * read-only or being updated. Ribbon menus are found by name through FindName, so the added
 * entries rely on the base LoadRibbon having built them. Closing the dock site or the window asks
 * for confirmation and releases shared resources only on Yes.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model.DataAccess;
using GalnoRia;
using System.Windows;
using System.Windows.Automation.Peers;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia.ViewModel;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Alvorio.Provice.ZenbeNo.LocalWorkWindow;
using Alvorio.Provice.ZenbeNo.Dialog;
using Alvorio.WPF.ZaoJia.Dialog;
using Interface;
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.Common.Excel;
using System.IO.Compression;
using WCFModel;
using System.Data.SqlTypes;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Common.DAL;
using System.Data;
using comm = Alvorio.WPF.ZaoJia.Common.Common;
using WF = System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Model.Modal;
using Alvorio.WPF.ZaoJia.Common.EditDocument;
using AlvorioModel;
using Alvorio.WPF.ZaoJia.Jssh;
using AlvorioAllOut;
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.CustomizeControl;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;
using System.Windows.Automation;
using Alvorio.WPF.ZaoJia.View.NewProject.Step_bys;

namespace Alvorio.Provice.ZenbeNo.View.Main
{
    /// <summary>
    /// 湖南版主窗口
    /// </summary>
    public class MainWindow_Hun : MainWindow
    {
        //列表打印
        public override void LoadRibbon()
        {
            // Must run first, because the menus looked up below are created by the base ribbon.
            // FindName returns null for a name that is not present, and the null checks then skip
            // that menu.
            base.LoadRibbon();
            // An empty project object is passed so the file view is set up before a real project
            // exists. SetRibbonTabShow calls InitFileView again with the actual project on each
            // tab switch.
            XmProject_Data xm = new XmProject_Data();
            this.InitFileView(xm);
            // The 'as' casts give null when a name is missing or belongs to a control that is not
            // a RibbonMenuButton. Each menu is extended only when it exists with that type.
            RibbonMenuButton ztdc = this.Ribbon.FindName("ztdc") as RibbonMenuButton;
            RibbonMenuButton rkjcgfwj = this.Ribbon.FindName("rkjcgfwj") as RibbonMenuButton;
            RibbonMenuButton sfzggbg = this.Ribbon.FindName("sfzggbg") as RibbonMenuButton;
            RibbonMenuButton btnPrint = this.Ribbon.FindName("btnPrint") as RibbonMenuButton;
            RibbonMenuButton dzgd = this.Ribbon.FindName("dzgd") as RibbonMenuButton;
            if (ztdc != null)
            {
                // The lambda casts the generic routed args to ExecuteRoutedEventArgs. Args of any
                // other type arrive as null, and BtnPlateCount_Click passes that on without
                // reading it.
                ztdc.Items.Add(new RibbonButton("Btn_BYSL", "标牌数量", new RoutedEventHandler((s, e) => BtnPlateCount_Click(s, e as ExecuteRoutedEventArgs))));
            }
            if (rkjcgfwj != null)
                rkjcgfwj.Items.Add(new RibbonButton("Btn_JY_KZJ", "监督款重计算", new RoutedEventHandler(CreateJyKZJ)));
            if (sfzggbg != null)
                sfzggbg.Items.Add(new RibbonButton("Btn_GBGF", "检测", new RoutedEventHandler(CreateGbgf)));
            if (btnPrint != null)
            {
                // All print entries added here call the same print method. Only each button's
                // name, the first constructor argument, differs between them.
                btnPrint.Items.Add(new RibbonButton("PrintList_2", "结算确认书", new RoutedEventHandler(print)));
            }

            if (dzgd != null)
            {
                // This menu also gets a 结算确认书 entry, named Print_JSQRS rather than PrintList_2.
                // The two entries stay separate buttons with the same caption.
                dzgd.Items.Add(new RibbonButton("Print_JSQRS", "结算确认书", new RoutedEventHandler(print)));
                dzgd.Items.Add(new RibbonButton("Print_Xm_KZJ", "建管费用", new RoutedEventHandler(print)));
                dzgd.Items.Add(new RibbonButton("PrintXX", "电子封面", new RoutedEventHandler(print)));
            }


        }

        #region 按钮事件

        private void BtnPlateCount_Click(object sender, ExecuteRoutedEventArgs e)
        {
            PrintPlateCount("标牌数量", "标牌数量");
        }

        #region 计价
        /// <summary>
        /// The guards run in a fixed order: no project, then read-only, then update in progress. A
        /// read-only project that is also updating shows only the read-only message.
        /// </summary>
        private void PrintPlateCount(string reportName, string title)
        {
            // With no current project there is nothing to print, so it returns without a message.
            if (LocalHelper.CurrentXm == null)
            {
                return;
            }

            if (Util.XmIsRead == true)
            {
                MessageBox.Show("此为只读项目，不能进行报表。");
                return;
            }

            if (AlvorioHelpers.IsUpdate)
            {
                MessageBox.Show("数据更新中，请稍等！");
                // Only this refusal sets the ribbon open again; the read-only refusal above leaves
                // the ribbon as it is.
                this.Ribbon.IsOpen = true;
                return;
            }

            // A new FlowBarCodeNumber is created for each print, and nothing from this window is
            // handed to it.
            new FlowBarCodeNumber().Print38();
        }
        #endregion


        #endregion

        /// <summary>
        /// 切换选项卡时,隐藏不必要的按钮组
        /// </summary>
        /// <param name="xm"></param>
        protected override void SetRibbonTabShow(XmProject_Data xm, int czzt)
        {
            // Runs on every tab switch before the branch below. The file view and the enabled
            // state of controls follow xm whichever tab is selected.
            this.InitFileView(xm);
            this.SetCwglControlEnable();

            // Two paths. Selecting the File tab resets the project view; any other tab sets up the
            // scheme ribbon according to czzt.
            if (((RibbonTabItem)this.MainRibbonFile.FindName("FileTab")).IsSelected)
            {
                // Cleared before the try, so it stays false even if a lookup inside the block
                // throws.
                LocalHelper.IsTaskSave = false;
                try
                {
                    // Forms are closed before the tab visibilities are set. The hard casts below
                    // throw if a named tab or button is missing, and the catch then reports it.
                    // Any settings later in the block are then not applied.
                    this.CloseAllForm();
                    ((TabItem)this.CwglView.FindName("ProjectInfoTabItem")).Visibility = Visibility.Visible;
                    ((TabItem)this.CwglView.FindName("JYDzfmTabItem")).Visibility = Visibility.Collapsed;
                    ((TabItem)this.CwglView.FindName("txrTabItem")).Visibility = Visibility.Collapsed;
                    ((TabItem)this.CwglView.FindName("txsxTabItem")).Visibility = Visibility.Visible;
                    ((TabItem)this.CwglView.FindName("LogTabItem")).Visibility = Visibility.Visible;
                    ((TabItem)this.CwglView.FindName("GCB_TabItem")).Visibility = Visibility.Collapsed;

                    ((System.Windows.Controls.Button)this.MainRibbonFile.FindName("btnCancel")).Visibility = Visibility.Collapsed;
                    ((System.Windows.Controls.Button)this.MainRibbonFile.FindName("btnDelete")).Visibility = Visibility.Collapsed;
                    ((System.Windows.Controls.Button)this.MainRibbonFile.FindName("btnOpen")).Visibility = Visibility.Collapsed;
                    ((System.Windows.Controls.Button)this.MainRibbonFile.FindName("btnSave")).Visibility = Visibility.Collapsed;

                    // Hidden keeps the split button's layout space. The other branch uses
                    // Collapsed, which removes that space.
                    split_zb.Visibility = System.Windows.Visibility.Hidden;
                    // These tabs may be absent from the view, so each one is checked for null
                    // before it is cast. The tabs above are cast without this check.
                    if (this.CwglView.FindName("PrintTabItem") != null)
                        ((TabItem)this.CwglView.FindName("PrintTabItem")).Visibility = Visibility.Collapsed;

                    if (this.CwglView.FindName("GuideTabItem") != null)
                        ((TabItem)this.CwglView.FindName("GuideTabItem")).Visibility = Visibility.Collapsed;
                    if (this.CwglView.FindName("PrintJssh1TabItem") != null)
                        ((TabItem)this.CwglView.FindName("PrintJssh1TabItem")).Visibility = Visibility.Collapsed;

                    // The picture tab is shown only when the status bar text is exactly 联机 and
                    // isJssh is false. In every other case the tab is collapsed if it exists.
                    if ((((System.Windows.Controls.TextBox)this.StatusBar.FindName("txtProjectState")).Text == "联机"))
                    {
                        if (this.CwglView.FindName("PicInfoTabItem") != null)
                        {
                            if (!LocalHelper.isJssh)
                                ((TabItem)this.CwglView.FindName("PicInfoTabItem")).Visibility = Visibility.Visible;
                            else
                                ((TabItem)this.CwglView.FindName("PicInfoTabItem")).Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        if (this.CwglView.FindName("PicInfoTabItem") != null)
                            ((TabItem)this.CwglView.FindName("PicInfoTabItem")).Visibility = Visibility.Collapsed;
                    }

                    //停止报送自动上传服务
                    this.StopCountdown();

                    // The status update is the last step of the File-tab reset and runs after the
                    // auto-upload countdown has stopped.
                    this.UpdateStatus(xm);
                }
                catch (Exception ex)
                {
                    // Shows the message with its stack trace and logs the exception. Nothing is
                    // rethrown, so the tab switch completes.
                    MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
                    LogOperHelper.Log(ex);
                }
            }
            else
            {
                // A czzt of -3 hides the scheme button and collapses the split and check buttons.
                // Any other value shows those three. btnZerosum stays hidden in both cases.
                if (czzt == -3)
                {
                    ((RibbonButton)this.FajsqRibbon.FindName("btnFajsq")).Visibility = Visibility.Hidden;
                    ((RibbonButton)this.FajsqRibbon.FindName("btnZerosum")).Visibility = Visibility.Hidden;
                    split_zb.Visibility = System.Windows.Visibility.Collapsed;
                    chkhtnsBtn.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    ((RibbonButton)this.FajsqRibbon.FindName("btnFajsq")).Visibility = Visibility.Visible;
                    ((RibbonButton)this.FajsqRibbon.FindName("btnZerosum")).Visibility = Visibility.Hidden;
                    split_zb.Visibility = System.Windows.Visibility.Visible;
                    chkhtnsBtn.Visibility = System.Windows.Visibility.Visible;

                    // This default caption is kept when isJssh is set or when no category matches
                    // the project. For example, a match named X gives the caption 编制X.
                    string categoryName = "指标价";
                    if (!LocalHelper.isJssh)
                    {
                        // Reads LocalHelper.CurrentXm, not the xm argument, so it expects a
                        // current project to be set. Find returns the first category whose
                        // CategoryNum is equal.
                        XmCategory category = AllCategories.CurrentCategories.Find(a => a.CategoryNum == LocalHelper.CurrentXm.CategoryNum);
                        if (category != null)
                        {
                            categoryName = category.CategoryName;
                        }
                    }
                    ((RibbonTextRun)this.FAJS_Ribbon.FindName("txrFancw")).Text = string.Format("编制{0}", categoryName);

                }

                // Both change flags are reset on every non-File tab switch, whichever czzt branch
                // ran.
                LocalHelper.CWGLChanged = false;
                LocalHelper.FAJSChanged = false;
                ((RibbonTextRun)this.BiaoBeiRibbon.FindName("txrFancw")).Visibility = Visibility.Collapsed;
            }
        }

        private void ShowFormList(object sender, EventArgs e)
        {
            // Returns without a message when no project is selected.
            if (LocalHelper.CurrentXm == null)
                return;
            string reportFormId = "";
            GClist glist = new GClist();
            FormListParameter fp = new FormListParameter();
            fp.ReportFormId = reportFormId;
            glist.BindFormList(fp);
        }
        //结算确认书(部上模板样式)
        private void CreateGbgf(object sender, EventArgs e)
        {
            // When CheckXmReadWrite returns false, the handler returns here and the report helper
            // is never created.
            if (!LocalHelper.CheckXmReadWrite(LocalHelper.CurrentXm))
                return;
            ReportExcelHelper reportHelper = new ReportExcelHelper();
            reportHelper.CreateGbgf();
        }
        //建管费通知
        private void CreateKzjNotice(object sender, EventArgs e)
        {
            if (!LocalHelper.CheckXmReadWrite(LocalHelper.CurrentXm))
                return;
            // These parameters tell ExportFileByUrl which server report page to request and what
            // file name to use. ReDoDataService is turned on for this export.
            FormListParameter fp = new FormListParameter();
            fp.ReDoDataService = true;
            fp.FormUrl = "/AlvorioZaoJiaService/Report/CreateKZJLogXm.aspx";
            fp.FileName = "建管费通知";

            // The project must be present before XMInfoID is read on the export step.
            if (LocalHelper.CurrentXm == null)
            {
                System.Windows.MessageBox.Show("请先选择一个项目");
                return;
            }

            fp.XmInfoId = LocalHelper.CurrentXm.XMInfoID;
            LocalHelper.ExportFileByUrl(fp);
        }
        //监管费计算
        private void CreateKzj(object sender, EventArgs e)
        {
            if (!LocalHelper.CheckXmReadWrite(LocalHelper.CurrentXm))
                return;
            // Follows the same flow as CreateKzjNotice and differs only in the report page and the
            // file name.
            FormListParameter fp = new FormListParameter();
            fp.ReDoDataService = true;
            fp.FormUrl = "/AlvorioZaoJiaService/Report/CreateKZJMirrorLogXm.aspx";
            fp.FileName = "监管费";

            if (LocalHelper.CurrentXm == null)
            {
                System.Windows.MessageBox.Show("请先选择一个项目");
                return;
            }

            fp.XmInfoId = LocalHelper.CurrentXm.XMInfoID;
            LocalHelper.ExportFileByUrl(fp);
        }

        //监督款计算
        private void CreateJyKZJ(object sender, EventArgs e)
        {
            if (!LocalHelper.CheckXmReadWrite(LocalHelper.CurrentXm))
                return;
            // Saves the project first and stops if XmSaveNow returns false. Nothing after this
            // point runs on a failed save.
            if (XmSaveNow() == false)
                return;
            if (LocalHelper.CurrentXm == null)
            {
                return;
            }
            CategoryReportService categoryReportService = new CategoryReportService();

            // CheckXmKzjTime can stop the operation; on false this handler returns without a
            // message of its own.
            if (!categoryReportService.CheckXmKzjTime(LocalHelper.CurrentXm))
            {
                return;
            }

            // The rate must be non-zero to continue. For example, a KzjRate that converts to 0
            // stops with a warning, while 1.5 goes on to the refresh.
            double bili = NumberHelper.GetDoubleValue(LocalHelper.CurrentXm.KzjRate);

            if (bili == 0)
            {
                MessageBox.Show("未设置工程的监督款比例或比例为0，无需进行此项操作！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return;
            }

            // Refreshing the ribbon menu for the current project is the last step before the
            // success message.
            this.RefreshRibbonMenu(LocalHelper.CurrentXm);
            MessageBox.Show("计算成功！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
        }

        /// <summary>
        /// 修改指标投资
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateZB(object sender, EventArgs e)
        {
            // Acts only when the scheme tab is selected and the project has at least one scheme.
            // Otherwise it returns silently.
            if (this.BiaoBeiRibbon.SelectedTab == (RibbonTabItem)this.FajsqRibbon.FindName("FAJS_Tabitem"))
            {
                if (LocalHelper.CurrentXm != null && LocalHelper.CurrentXm.fajss != null && LocalHelper.CurrentXm.fajss.Count > 0)
                {
                    string info = "注意：为使批量刷新正常进行，请确保该项策划全部完成编制，并将其中的编制完成的方案声明为结果方案，其他的方案不声明为结果方案。\r\n是否继续";
                    // Two confirmations must both be answered Yes, and each dialog defaults to No.
                    if (MessageBox.Show(info, "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.No) == System.Windows.MessageBoxResult.Yes)
                    {
                        if (MessageBox.Show("此操作将会修改策划中的指标，该操作不会产生日志。\r\n是否继续", "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.No) == System.Windows.MessageBoxResult.Yes)
                        {
                            // IstzzbR006 is a shared static flag raised around CztzzbrefrshForXm
                            // and set back to 0 afterwards. If the refresh throws, the flag stays
                            // at 1.
                            LocalHelper.IstzzbR006 = 1;
                            this.CztzzbrefrshForXm();
                            LocalHelper.IstzzbR006 = 0;
                            MessageBox.Show("刷新策划指标投资完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 修改指标投资
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateZBLog(object sender, EventArgs e)
        {
            // Unlike UpdateZB, this handler does not check the selected tab or the scheme count,
            // and it asks for confirmation only once.
            if (MessageBox.Show("此操作将会修改策划中的指标，该操作会产生日志。\r\n是否继续", "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.No) == System.Windows.MessageBoxResult.Yes)
            {
                LocalHelper.IstzzbR006 = 1;
                // Sets the logging flag and a reason text alongside IstzzbR006. All three go back
                // to 0 or empty after the refresh returns, but stay set if the refresh throws.
                LocalHelper.IslogR006 = 1;
                LocalHelper.tempReason = "湖北批量修改策划指标";
                this.CztzzbrefrshForXm();
                LocalHelper.IstzzbR006 = 0;
                LocalHelper.IslogR006 = 0;
                LocalHelper.tempReason = "";
                MessageBox.Show("修改策划指标完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }

        }

        /// <summary>
        /// 没有算数的建管费取出来，打印报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetExcelKzj(object sender, EventArgs e)
        {
            // Hands all the work to CreateJGFReport.
            this.CreateJGFReport();
        }

        /// <summary>
        /// 批量生成未过单位造价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PLWgcfz(object sender, EventArgs e)
        {
            // Uses the same tab and scheme-count check as UpdateZB, but calls Resolved004 without
            // asking for confirmation.
            if (this.BiaoBeiRibbon.SelectedTab == (RibbonTabItem)this.FajsqRibbon.FindName("FAJS_Tabitem"))
            {
                if (LocalHelper.CurrentXm != null && LocalHelper.CurrentXm.fajss != null && LocalHelper.CurrentXm.fajss.Count > 0)
                {
                    this.Resolved004();

                }
            }
        }

        /// <summary>
        /// 生成符合检测要求的认可系统导出文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateRecognitionExport(object sender, ExecuteRoutedEventArgs e)
        {
            if (LocalHelper.CurrentXm == null)
                return;
            ReportExcelHelper reportExcelHelper = new ReportExcelHelper();
            // A project whose UnitId exactly matches one of the listed ids (case-sensitive string
            // equality) takes the template-generating path. Every other unit takes the direct
            // conversion path. Adding a unit to the first group means adding one more comparison
            // here.
            if (LocalHelper.CurrentXm.UnitId == "0EC5CDEF7AA44C16987AD1F5BE0CA068"
                || LocalHelper.CurrentXm.UnitId == "666a5a46bb6441ae8b3126c120f3dc39" || LocalHelper.CurrentXm.UnitId == "cc9e3cc7b0ce411695ec41361b4933bb" || LocalHelper.CurrentXm.UnitId == "5BE86A6F1B85418FAC364D027D64C4CB" || LocalHelper.CurrentXm.UnitId == "c0b07d33ef4944ff94d0a35671477f54"
                || LocalHelper.CurrentXm.UnitId == "39210007ea9b430eb109646bb2cbc2fa"
                || LocalHelper.CurrentXm.UnitId == "Aa1aabc4b208401c9948381fbac5c948" || LocalHelper.CurrentXm.UnitId == "3125843ece7047e7a81fe8e3ce09e846" || LocalHelper.CurrentXm.UnitId == "a115e85a2c904fc69cacb3ecfb4b8860" || LocalHelper.CurrentXm.UnitId == "12d6e7abea1444abac52cec27f16e628")
            {
                // Only an explicit No cancels, and it does so before the helper runs. The same
                // rule holds for the other branch.
                if (MessageBox.Show("当前操作将生成EXCEL模板，并更新项目的可输出区域数据，是否继续？", "警告", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                    return;
                reportExcelHelper.CreateGbgfForJALRIRENReport();

            }
            else
            {
                if (MessageBox.Show("当前操作将直接转成部颁标准模板，并更新项目的可输出区域数据，是否继续？", "警告", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                    return;
                reportExcelHelper.CreateGbgfForJALRIRENReport_Single();
            }
        }

        #region 窗口

        /// <summary>
        /// 打开首页窗口
        /// </summary>
        public override void OpenHomeWindow()
        {
            // Hides HomeWindowTabMain after the base method has run, so that tab does not stay
            // shown.
            base.OpenHomeWindow();
            this.HomeWindowTabMain.Hide();
        }

        /// <summary>
        /// 显示状态栏
        /// </summary>
        public override void ShowStatuBar()
        {
            WF::Screen scn = Util.GetPrimaryScreen();
            // Shows the status bar panel first, then docks it with OpenPanel using a null second
            // argument.
            this.MainBarPanel.ShowWindow();

            this.OpenPanel(this.MainBarPanel, null);
        }

        /// <summary>
        /// 关闭窗口提醒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDockSiteWindowClosing(object sender, DockingWindowEventArgs e)
        {
            // Asks before exiting; answering No sets e.Cancel so the dock site stays open. The app
            // hook is released only when the user confirms the exit.
            if (MessageBox.Show("此操作将退出程序，确定退出程序吗？", "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                Plugin.Tools.GlobalObject.CloseAppHook();
            }
        }

        /// <summary>
        /// 关闭窗口提醒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void window_Closing(object sender, CancelEventArgs e)
        {
            // Same exit prompt for the window itself. CheckService, the related services and the
            // app hook are released only when the user confirms.
            if (MessageBox.Show("此操作将退出程序，确定退出程序吗？", "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                // Only this handler closes CheckService and the related services. The dock-site
                // handler above releases only the app hook.
                CheckService.Close();

                LocalHelper.CloseAllRelationService();

                Plugin.Tools.GlobalObject.CloseAppHook();
            }
        }

        #endregion
    }
}
