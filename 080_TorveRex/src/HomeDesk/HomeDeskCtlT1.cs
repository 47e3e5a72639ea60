/*
 * A home-page workbench user control with three areas: a top area showing either a web page or a
 * fallback picture, a bottom-left list of recently opened project files, and a bottom-right panel
 * of function tiles. The web area is filled once in the constructor, and the file and function
 * lists are rebuilt on Load. Clicks on file rows and function tiles are passed to the host form
 * through parentForm. Because of that, parentForm must be assigned before the control loads.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Profile;
using TorveRex.Pro.Component;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
namespace TorveRex.HomeDesk
{
    /// <summary>
    /// 主页工作台(局部页面1)。
    /// </summary>
    public class HomeDeskCtlT1 : DSkinUserControl
    {
        private DSkinPanel pnlBottom;
        private DSkinFlowLayoutPanel flowPnlFunctions;
        private DSkinPanel pnlLbt;
        /// <summary>
        /// Hosts webBrowser inside the pnlLbt area. It is hidden when there is no network so that
        /// picDesk shows instead.
        /// </summary>
        private ControlHost controlHost;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private System.ComponentModel.IContainer components;
        private DSkinPanel pnlLeftBottom;
        private DSkinPanel pnlFileListTile;
        private TalreNex.Controls.GridTitle lblFileInfoTitle;
        private DSkinNewPanel newPnlFileList;
        private WebBrowser webBrowser;
        /// <summary>
        /// Created only by LoadLbt when there is no network; otherwise it stays null.
        /// </summary>
        private DSkinPictureBox picDesk;

        /// <summary>
        /// 宿主窗口。
        /// </summary>
        public frmHomePro parentForm { get; set; }

        /// <summary>
        /// 投标上下文（采购项目基本信息）
        /// </summary>
        public global::TorveRex.Bizlogic.global.TBContext tBContext { get; set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public HomeDeskCtlT1()
        {
            InitializeComponent();

            // Runs during construction, before parentForm or tBContext can be assigned, so it
            // depends only on the network check and BasicDB.
            LoadLbt();
        }
        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlT1));
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.pnlLeftBottom = new DSkin.Controls.DSkinPanel();
            this.newPnlFileList = new DSkin.Controls.DSkinNewPanel();
            this.pnlFileListTile = new DSkin.Controls.DSkinPanel();
            this.lblFileInfoTitle = new TalreNex.Controls.GridTitle();
            this.flowPnlFunctions = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlLbt = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlBottom.SuspendLayout();
            this.pnlLeftBottom.SuspendLayout();
            this.pnlFileListTile.SuspendLayout();
            this.pnlLbt.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(233)))), ((int)(((byte)(237)))));
            this.pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBottom.Controls.Add(this.pnlLeftBottom);
            this.pnlBottom.Controls.Add(this.flowPnlFunctions);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 367);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1107, 360);
            this.pnlBottom.TabIndex = 3;
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftBottom.BackgroundImage = global::TorveRex.Properties.Resources.PnlShadowt1;
            this.pnlLeftBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLeftBottom.Controls.Add(this.newPnlFileList);
            this.pnlLeftBottom.Controls.Add(this.pnlFileListTile);
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeftBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.Padding = new System.Windows.Forms.Padding(30, 30, 36, 30);
            this.pnlLeftBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeftBottom.RightBottom")));
            this.pnlLeftBottom.Size = new System.Drawing.Size(687, 360);
            this.pnlLeftBottom.TabIndex = 4;
            // 
            // newPnlFileList
            // 
            this.newPnlFileList.BackColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.Borders.AllColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.Borders.AllWidth = 0;
            this.newPnlFileList.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.Borders.BottomWidth = 0;
            this.newPnlFileList.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.Borders.LeftWidth = 0;
            this.newPnlFileList.Borders.RightColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.Borders.RightWidth = 0;
            this.newPnlFileList.Borders.TopColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.Borders.TopWidth = 0;
            this.newPnlFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newPnlFileList.Location = new System.Drawing.Point(30, 65);
            this.newPnlFileList.Margin = new System.Windows.Forms.Padding(0);
            this.newPnlFileList.Name = "newPnlFileList";
            this.newPnlFileList.Size = new System.Drawing.Size(621, 265);
            this.newPnlFileList.TabIndex = 6;
            // 
            // pnlFileListTile
            // 
            this.pnlFileListTile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileListTile.Controls.Add(this.lblFileInfoTitle);
            this.pnlFileListTile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileListTile.Location = new System.Drawing.Point(30, 30);
            this.pnlFileListTile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileListTile.Name = "pnlFileListTile";
            this.pnlFileListTile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileListTile.RightBottom")));
            this.pnlFileListTile.Size = new System.Drawing.Size(621, 35);
            this.pnlFileListTile.TabIndex = 4;
            // 
            // lblFileInfoTitle
            // 
            this.lblFileInfoTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFileInfoTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileInfoTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileInfoTitle.Location = new System.Drawing.Point(30, 9);
            this.lblFileInfoTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileInfoTitle.Name = "lblFileInfoTitle";
            this.lblFileInfoTitle.Size = new System.Drawing.Size(72, 24);
            this.lblFileInfoTitle.TabIndex = 2;
            this.lblFileInfoTitle.Text = "最近工程";
            this.lblFileInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileInfoTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // flowPnlFunctions
            // 
            this.flowPnlFunctions.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlFunctions.BitmapCache = false;
            this.flowPnlFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowPnlFunctions.Location = new System.Drawing.Point(687, 0);
            this.flowPnlFunctions.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlFunctions.Name = "flowPnlFunctions";
            this.flowPnlFunctions.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlFunctions.RightBottom")));
            this.flowPnlFunctions.Size = new System.Drawing.Size(420, 360);
            this.flowPnlFunctions.TabIndex = 1;
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(233)))), ((int)(((byte)(237)))));
            this.pnlLbt.Controls.Add(this.controlHost);
            this.pnlLbt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLbt.Location = new System.Drawing.Point(0, 0);
            this.pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new System.Drawing.Size(1107, 367);
            this.pnlLbt.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.webBrowser);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(1107, 367);
            this.controlHost.TabIndex = 0;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1107, 367);
            this.webBrowser.TabIndex = 0;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // HomeDeskCtlT1
            // 
            this.Controls.Add(this.pnlLbt);
            this.Controls.Add(this.pnlBottom);
            this.Name = "HomeDeskCtlT1";
            this.Size = new System.Drawing.Size(1107, 727);
            this.Load += new System.EventHandler(this.HomeDeskCtlT1_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtlT1_SizeChanged);
            this.pnlBottom.ResumeLayout(false);
            this.pnlLeftBottom.ResumeLayout(false);
            this.pnlFileListTile.ResumeLayout(false);
            this.pnlFileListTile.PerformLayout();
            this.pnlLbt.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);
        } 
        #endregion

        private void HomeDeskCtlT1_Load(object sender, EventArgs e)
        {
            //设置控件样式。
            SetControlsStyle();
            // Both list loaders clear their panels first, so they can be called again later to
            // refresh.
            LoadFileList();
            // Needs parentForm, which parses each menu XML node into a module.
            LoadFunctionList();
        }

        private void SetControlsStyle()
        {
            // Applies a thin, rounded, arrowless vertical scrollbar whose colour changes on hover
            // and press.
            newPnlFileList.DSkinVScrollBar.Fillet = true;
            newPnlFileList.DSkinVScrollBar.ShowArrow = false;
            newPnlFileList.DSkinVScrollBar.BackColor = Color.Transparent;
            newPnlFileList.DSkinVScrollBar.Width = 8;
            newPnlFileList.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(220, 225, 234);
            newPnlFileList.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 126, 229);
            newPnlFileList.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(13, 126, 229);
        }

        /// <summary>
        /// 加载轮播广告。
        /// </summary>
        public void LoadLbt()
        {
            //是否联网。
            if (!ComFunction.IsNetConnect())
            {
                //显示默认图片。
                picDesk = new DSkinPictureBox();
                // Stretch scales the default image to the whole top area, since the picture box is
                // docked to fill it.
                picDesk.BackgroundImageLayout = ImageLayout.Stretch;
                picDesk.BackgroundImage = global::TorveRex.Properties.Resources.deskDefalut;
                picDesk.Dock = DockStyle.Fill;
                pnlLbt.Controls.Add(picDesk);
                //屏蔽 供动态加载广告的窗口：
                controlHost.Visible = false;
                return;
            }
            //显示 供动态加载广告的窗口：
            controlHost.Visible = true;
            //显示轮播广告。
            string lbtPath = global::TorveRex.Bizlogic.global.BasicDB.Instance.AdvancedRollImagePath;
 
            // Stops script errors on the remote page from raising dialogs.
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.Navigate(lbtPath);
        }

        /// <summary>
        /// 功能项单击事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control ctl = (Control)sender;
            // Every tile sub-control that uses this handler has its Tag set to the EpModule in
            // LoadFunctionList, so the cast holds for them.
            parentForm.DoItemClick((AlvorioWinLib.Common.Entity.EpModule)ctl.Tag);
        }

        private void HomeDeskCtlT1_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }

        private void ResetControl()
        {
            foreach (Control ctl in newPnlFileList.Controls)
            {
                if (ctl.GetType() == typeof(OneFileInfoItemT1))
                {
                    // Uses the same width as LoadFileList (panel width minus 10). With the item
                    // placed at x=5, this leaves 5 px on each side after the control is resized.
                    ctl.Width = newPnlFileList.Width - 10;
                }
            }
        }

        private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the browser from opening its own window. The link shown in the
            // status text is passed to ComFunction.CallWebBrowserRun instead.
            e.Cancel = true;
            ComFunction.CallWebBrowserRun(((WebBrowser)sender).StatusText, false);
        }

        public void LoadFileList()
        {
            if (newPnlFileList.Controls.Count > 0)
            {
                newPnlFileList.Controls.Clear();
            }
            ProHistory proHistory = new ProHistory();
            List<TalreNex.Entities.HistroyViewFileInfo> histroyViewFileInfos = new List<TalreNex.Entities.HistroyViewFileInfo>();
            // The history is read fresh on each call. A null or empty result leaves the panel
            // empty.
            string[] fileHistoryArray = proHistory.ShowHistory();

            if (fileHistoryArray == null || fileHistoryArray.Length == 0)
            {
                return;
            }
            // Walks the array backwards, so the last history entry becomes the top row.
            for (int i = fileHistoryArray.Length - 1; i >= 0; i--)
            {
                string file = fileHistoryArray[i];
                // Paths that no longer exist are skipped here and not shown.
                if (File.Exists(file))
                {
                    TalreNex.Entities.HistroyViewFileInfo histroyViewFileInfo = new TalreNex.Entities.HistroyViewFileInfo();
                    histroyViewFileInfo.FilePath = file;
                    histroyViewFileInfo.FileName = Path.GetFileName(file);
                    histroyViewFileInfo.FileLastOpenTime = File.GetLastWriteTime(file).ToString("yyyy-MM-dd HH:mm:ss");
                    FileInfo tempFileInfo = new FileInfo(file);
                    // Bytes are divided by 1048576 and shown with two decimals. For example,
                    // 1572864 bytes gives "1.50MB".
                    histroyViewFileInfo.FileSize = (tempFileInfo.Length / (1024 * 1024.0)).ToString("0.00") + "MB";
                    histroyViewFileInfos.Add(histroyViewFileInfo);
                }
            }
            int index = 1;
            foreach (TalreNex.Entities.HistroyViewFileInfo histroyViewFileInfo in histroyViewFileInfos)
            {
                OneFileInfoItemT1 ctl = new OneFileInfoItemT1()
                {
                    FileName = histroyViewFileInfo.FileName,
                    FileSize = histroyViewFileInfo.FileSize,
                    LastOpenTime = histroyViewFileInfo.FileLastOpenTime,
                    Width = newPnlFileList.Width - 10
                };
                // Rows are stacked by hand from y=10. If a row is 50 px tall, the third row lands
                // at y = 10 + 2*50 = 110.
                ctl.Location = new Point(5, 10 + (index - 1) * ctl.Height);
                // The file path is stored on the row and its sub-controls so OneFile_MouseClick
                // can read it from whichever one raised the click.
                ctl.Tag = ctl.picIcon.Tag = ctl.lblFileName.Tag = ctl.lblFileSize.Tag = ctl.lblLastOpenTime.Tag = histroyViewFileInfo.FilePath;
                ctl.MouseClick += OneFile_MouseClick;
                ctl.lblFileName.MouseClick += OneFile_MouseClick;
                ctl.lblFileSize.MouseClick += OneFile_MouseClick;
                ctl.lblLastOpenTime.MouseClick += OneFile_MouseClick;
                newPnlFileList.Controls.Add(ctl);

                index++;
            }
        }



        public void LoadFunctionList()
        {
            if (flowPnlFunctions.Controls.Count > 0)
            {
                flowPnlFunctions.Controls.Clear();
            }
            //载入首页平面中的功能项。
            XmlNode xmlNode = AlvorioWinLib.Common.ResourceHelper.ReadMenuBarXml_From_Resource();
            // Only TbItem nodes under /ConfigItems/Toolbars/AdvFuncionList become tiles, added in
            // document order.
            XmlNodeList xnl = xmlNode.SelectNodes("/ConfigItems/Toolbars/AdvFuncionList" + "/" + "TbItem");
            foreach (XmlNode xn in xnl)
            {
                AlvorioWinLib.Common.Entity.EpModule epModule = parentForm.parseXmlNode2EpModule(xn);
                // Module M_QB gets the larger tile with an introduction text and check picture.
                // Every other module gets the compact tile.
                if (epModule.ModuleCode == "M_QB")
                {//启用按钮1
                    OneBFuctionItemT1 ctlF = new OneBFuctionItemT1();
                    // All five clickable parts carry the module so Item_MouseClick can resolve it
                    // from any of them.
                    ctlF.pnlContent.Tag = ctlF.picFunIcon.Tag = ctlF.lblFunName.Tag = ctlF.lbIntroduction.Tag = ctlF.picBsCheck.Tag = epModule;
                    ctlF.FunName = epModule.ModuleName;
                    dSkinToolTip1.SetToolTip(ctlF.lblFunName, epModule.ModuleName);
                    ctlF.ToolTip = epModule.ToolTip;
                    ctlF.IconAssemblyName = epModule.AssemblyName_Icon;
                    ctlF.IconResourceName = epModule.ResourceName_Icon;
                    ctlF.FunIntroduction = epModule.Introduce;
                    // The introduction tooltip goes through ComFunction.CutToolTip, while the name
                    // tooltip uses the full module name.
                    dSkinToolTip1.SetToolTip(ctlF.lbIntroduction,ComFunction.CutToolTip( epModule.Introduce));
                    ctlF.pnlContent.MouseClick += Item_MouseClick;
                    ctlF.picFunIcon.MouseClick += Item_MouseClick;
                    ctlF.lblFunName.MouseClick += Item_MouseClick;
                    ctlF.lbIntroduction.MouseClick += Item_MouseClick;
                    ctlF.picBsCheck.MouseClick += Item_MouseClick;
                    ctlF.Margin = new Padding(0, 0, 0, 0);
                    flowPnlFunctions.Controls.Add(ctlF);
                }//[end] 启用按钮1.
                else
                {
                    OneFuctionItemT1 ctl = new OneFuctionItemT1();
                    ctl.pnlContent.Tag = ctl.picFunIcon.Tag = ctl.lblFunName.Tag = epModule;
                    ctl.FunName = epModule.ModuleName;
                    dSkinToolTip1.SetToolTip(ctl.lblFunName, epModule.ModuleName);
                    ctl.ToolTip = epModule.ToolTip;
                    ctl.IconAssemblyName = epModule.AssemblyName_Icon;
                    ctl.IconResourceName = epModule.ResourceName_Icon;
                    ctl.pnlContent.MouseClick += Item_MouseClick;
                    ctl.picFunIcon.MouseClick += Item_MouseClick;
                    ctl.lblFunName.MouseClick += Item_MouseClick;
                    // A top margin of -2 pulls each compact tile up by 2 px inside the flow panel.
                    ctl.Margin = new Padding(0, -2, 0, 0);
                    flowPnlFunctions.Controls.Add(ctl);
                }
            }


        }

        private void OneFile_MouseClick(object sender, MouseEventArgs e)
        {
            // Tag holds the path set in LoadFileList.
            string file = ((Control)sender).Tag.ToString();
            if (File.Exists(file))
            {
                try
                {
                    // The current project is closed before the chosen file is opened, both through
                    // the host form's module codes. An exception from either call is logged and
                    // shown, and the list is not changed.
                    parentForm.OpenFormByModuleCode("M_CloseProj", new object[] { file });
                    parentForm.OpenFormByModuleCode("M_OpenFile", new object[] { file });
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("打开工程失败", ex);
                    AlvorioWinLib.Common.MsgBox.ShowError("打开工程失败:" + ex.Message);
                }
            }
            else
            {
                if (AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("选择的项目文件不存在，是否从最近项目列表中移除？"))
                {
                    ProHistory proHistory = new ProHistory();
                    // The entry is removed only after the user confirms. Rebuilding the list then
                    // drops the row.
                    proHistory.RemoveHistory(file);
                    LoadFileList();
                }
            }

        }


    }
}
