/*
 * Builds a home-desk user control with four areas: a web page on the top left (or a fixed picture
 * when offline), a top-right strip for the M_QB function item, function tiles on the bottom left
 * read from menu XML, and a two-column list of recent project files on the bottom right. The
 * constructor loads the web area. Load then styles the controls, fills the file list and the
 * function lists, and sizes everything; each SizeChanged repeats the sizing. Function tiles carry
 * an EpModule in Tag and hand it to parentForm's DoItemClick, while file tiles carry a path and
 * close and then open the project through parentForm. parentForm must be assigned before Load
 * fires, because the function list and the click handlers cast it to EpHomeBase.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using TorveRex.Pro;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.HomeDesk
{
    /// <summary>
    /// 首页组件
    /// </summary>
    public class HomeDeskCtlT3 : DSkinUserControl
    {
        private DSkinPanel pnlBottom;
        private DSkinFlowLayoutPanel flowPnlFunctions;
        private DSkinPanel pnlLbt;
        /// <summary>
        /// Holds webBrowser; it is hidden when there is no network so that picDesk shows in pnlLbt
        /// instead.
        /// </summary>
        private ControlHost controlHost;
        private DSkinToolTip dSkinToolTip1;
        private System.ComponentModel.IContainer components;
        private DSkinPanel pnlBottomRight;
        private DSkinPanel pnlFileListTile;
        private TalreNex.Controls.GridTitle lblFileInfoTitle;
        /// <summary>
        /// Scrollable container for the recent-file tiles, which are placed by absolute Location
        /// rather than by flow layout.
        /// </summary>
        private DSkinNewPanel newPnlFileList;
        public DSkinPictureBox picFunIcon;
        private DSkinPanel pnlTop;
        /// <summary>
        /// Receives only the function whose ModuleCode is M_QB; every other function goes to
        /// flowPnlFunctions.
        /// </summary>
        private DSkinFlowLayoutPanel flowPnlBSCheck;
        private DSkinPanel pnlFile;
        private WebBrowser webBrowser;
        /// <summary>
        /// Created only on the offline path of LoadLbt, so it stays null while the network is
        /// connected.
        /// </summary>
        private DSkinPictureBox picDesk;

        /// <summary>
        /// Must be set before Load, because LoadFunctionList, Item_MouseClick and
        /// OneFile_MouseClick cast it to EpHomeBase.
        /// </summary>
        public frmHomePro parentForm { get; set; }
        public TBContext tBContext { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public HomeDeskCtlT3()
        {
            InitializeComponent();

            // Runs in the constructor, before Load, so the web area is chosen before the handlers
            // in Load lay out the control.
            LoadLbt();

            pnlFile.BackgroundImage = ResourceHelper.GetThemeResource("pnlPrjBg", "3");
            picFunIcon.BackgroundImage = ResourceHelper.GetThemeResource("HistroyFile", "3");
        }

        #region ArCode编码

        /// <summary>
        /// The int this returns is the region handle that SetFormRoundRectRgn passes to
        /// SetWindowRgn and DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll")]
        //为窗体创建指定形状（圆角）的区域
        public static extern int CreateRoundRectRgn(
        int x1, // 区域的左上角的 x 坐标
        int y1, // 区域的左上角的 y 坐标
        int x2, // 区域的右下角的 x 坐标
        int y2, // 区域的右下角的 y 坐标
        int x3, // 角的 x 轴上的椭圆的宽度
        int y3 // 角的 y 轴上的椭圆的高度
        );

        //为窗体设置形状
        [DllImport("user32.dll")]

        public static extern int SetWindowRgn(
        IntPtr hwnd,    // 需要设置的窗口句柄
        int hRgn,    // 区域的句柄
        bool bRedraw // 是否重新绘制
        );
        [DllImport("gdi32.dll", CharSet = CharSet.Ansi)]
        public static extern int DeleteObject(
        int hObject// 对象名称
        );

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlT3));
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.pnlBottomRight = new DSkin.Controls.DSkinPanel();
            this.pnlFile = new DSkin.Controls.DSkinPanel();
            this.newPnlFileList = new DSkin.Controls.DSkinNewPanel();
            this.pnlFileListTile = new DSkin.Controls.DSkinPanel();
            this.picFunIcon = new DSkin.Controls.DSkinPictureBox();
            this.lblFileInfoTitle = new TalreNex.Controls.GridTitle();
            this.flowPnlFunctions = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlLbt = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.flowPnlBSCheck = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlBottom.SuspendLayout();
            this.pnlBottomRight.SuspendLayout();
            this.pnlFile.SuspendLayout();
            this.pnlFileListTile.SuspendLayout();
            this.pnlLbt.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBottom.Controls.Add(this.pnlBottomRight);
            this.pnlBottom.Controls.Add(this.flowPnlFunctions);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 367);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(20, 10, 20, 10);
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1107, 360);
            this.pnlBottom.TabIndex = 3;
            // 
            // pnlBottomRight
            // 
            this.pnlBottomRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBottomRight.Controls.Add(this.pnlFile);
            this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomRight.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBottomRight.DuiBackgroundRender.Radius = 10;
            this.pnlBottomRight.DuiBackgroundRender.RenderBorders = true;
            this.pnlBottomRight.Location = new System.Drawing.Point(340, 10);
            this.pnlBottomRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottomRight.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlBottomRight.Name = "pnlBottomRight";
            this.pnlBottomRight.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.pnlBottomRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottomRight.RightBottom")));
            this.pnlBottomRight.Size = new System.Drawing.Size(747, 340);
            this.pnlBottomRight.TabIndex = 4;
            // 
            // pnlFile
            // 
            this.pnlFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFile.Controls.Add(this.newPnlFileList);
            this.pnlFile.Controls.Add(this.pnlFileListTile);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFile.Location = new System.Drawing.Point(0, 0);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.Padding = new System.Windows.Forms.Padding(15, 0, 15, 15);
            this.pnlFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFile.RightBottom")));
            this.pnlFile.Size = new System.Drawing.Size(747, 325);
            this.pnlFile.TabIndex = 7;
            this.pnlFile.Text = "dSkinPanel1";
            // 
            // newPnlFileList
            // 
            this.newPnlFileList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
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
            this.newPnlFileList.Location = new System.Drawing.Point(15, 50);
            this.newPnlFileList.Margin = new System.Windows.Forms.Padding(0);
            this.newPnlFileList.Name = "newPnlFileList";
            this.newPnlFileList.Size = new System.Drawing.Size(717, 260);
            this.newPnlFileList.TabIndex = 6;
            // 
            // pnlFileListTile
            // 
            this.pnlFileListTile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileListTile.Controls.Add(this.picFunIcon);
            this.pnlFileListTile.Controls.Add(this.lblFileInfoTitle);
            this.pnlFileListTile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFileListTile.Location = new System.Drawing.Point(15, 0);
            this.pnlFileListTile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileListTile.Name = "pnlFileListTile";
            this.pnlFileListTile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileListTile.RightBottom")));
            this.pnlFileListTile.Size = new System.Drawing.Size(717, 50);
            this.pnlFileListTile.TabIndex = 4;
            // 
            // picFunIcon
            // 
            this.picFunIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picFunIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new Image[1];
            this.picFunIcon.Location = new System.Drawing.Point(6, 13);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new System.Drawing.Size(24, 24);
            this.picFunIcon.TabIndex = 3;
            this.picFunIcon.Text = "未上线";
            // 
            // lblFileInfoTitle
            // 
            this.lblFileInfoTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFileInfoTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileInfoTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(42)))), ((int)(((byte)(71)))));
            this.lblFileInfoTitle.Location = new System.Drawing.Point(36, 13);
            this.lblFileInfoTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileInfoTitle.Name = "lblFileInfoTitle";
            this.lblFileInfoTitle.Size = new System.Drawing.Size(72, 24);
            this.lblFileInfoTitle.TabIndex = 2;
            this.lblFileInfoTitle.Text = "最近项目";
            this.lblFileInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileInfoTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // flowPnlFunctions
            // 
            this.flowPnlFunctions.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlFunctions.BitmapCache = false;
            this.flowPnlFunctions.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowPnlFunctions.Location = new System.Drawing.Point(20, 10);
            this.flowPnlFunctions.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlFunctions.Name = "flowPnlFunctions";
            this.flowPnlFunctions.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlFunctions.RightBottom")));
            this.flowPnlFunctions.Size = new System.Drawing.Size(320, 340);
            this.flowPnlFunctions.TabIndex = 1;
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbt.Controls.Add(this.controlHost);
            this.pnlLbt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLbt.Location = new System.Drawing.Point(20, 10);
            this.pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new System.Drawing.Size(687, 347);
            this.pnlLbt.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.webBrowser);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(677, 347);
            this.controlHost.TabIndex = 0;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(677, 347);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser_NewWindow);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.pnlLbt);
            this.pnlTop.Controls.Add(this.flowPnlBSCheck);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(20, 10, 20, 10);
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(1107, 367);
            this.pnlTop.TabIndex = 4;
            // 
            // flowPnlBSCheck
            // 
            this.flowPnlBSCheck.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlBSCheck.BitmapCache = false;
            this.flowPnlBSCheck.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowPnlBSCheck.Location = new System.Drawing.Point(707, 10);
            this.flowPnlBSCheck.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlBSCheck.Name = "flowPnlBSCheck";
            this.flowPnlBSCheck.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlBSCheck.RightBottom")));
            this.flowPnlBSCheck.Size = new System.Drawing.Size(380, 347);
            this.flowPnlBSCheck.TabIndex = 3;
            // 
            // HomeDeskCtlT3
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "HomeDeskCtlT3";
            this.Size = new System.Drawing.Size(1107, 727);
            this.Load += new System.EventHandler(this.HomeDeskCtlT3_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtlT3_SizeChanged);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottomRight.ResumeLayout(false);
            this.pnlFile.ResumeLayout(false);
            this.pnlFileListTile.ResumeLayout(false);
            this.pnlFileListTile.PerformLayout();
            this.pnlLbt.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion ArCode编码

        /// <summary>
        /// 加载时
        /// </summary>
        private void HomeDeskCtlT3_Load(object sender, EventArgs e)
        {
            // Order matters: the lists must be filled before ResetControl, because ResetControl
            // only resizes the tiles already in the panels.
            SetControlsStyle();
            LoadFileList();
            LoadFunctionList();
            ResetControl();
        }

        private void SetControlsStyle()
        {
            // Clips webBrowser to a 10-pixel rounded rectangle at its current size; ResetControl
            // applies it again after each resize.
            SetFormRoundRectRgn(this.webBrowser, 10);
            newPnlFileList.DSkinVScrollBar.Fillet = true;
            newPnlFileList.DSkinVScrollBar.ShowArrow = false;
            newPnlFileList.DSkinVScrollBar.BackColor = Color.Transparent;
            newPnlFileList.DSkinVScrollBar.Width = 8;
            newPnlFileList.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(220,225,234);
            newPnlFileList.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 126, 229);
            newPnlFileList.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(13, 126, 229);
        }

        /// <summary>
        /// 加载连播图
        /// </summary>
        /// <returns></returns>
        public void LoadLbt()
        {
            //网络未连接
            if (!TorveRex.Bizlogic.ComFunction.IsNetConnect())
            {
                // Offline fallback: a stretched default picture fills pnlLbt in place of the
                // browser.
                picDesk = new DSkinPictureBox();
                picDesk.BackgroundImageLayout = ImageLayout.Stretch;
                picDesk.BackgroundImage = Properties.Resources.deskDefalut;
                picDesk.Dock = DockStyle.Fill;
                pnlLbt.Controls.Add(picDesk);
                controlHost.Visible = false;
                return;
            }
            controlHost.Visible = true;
            // The page address comes from BasicDB; Navigate starts loading it right away and does
            // not wait for it to finish.
            string lppath = BasicDB.Instance.AdvancedRollImagePath;
            //是否屏蔽ScriptError脚本错误。
            webBrowser.ScriptErrorsSuppressed = true;
            //指定Url属性将导致浏览器立即开始查询新指定的资源，如果更改此属性时正在进行另一个事务，则取消该事务；
            webBrowser.Navigate(lppath);
        }

        /// <summary>
        /// 单击事件，根据Tag切换到不同的页面
        /// </summary>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            // Tag holds the EpModule that LoadFunctionList set on the tile and on each of its
            // child controls, so a click on any part opens the same module.
            var ctl = (Control)sender;

            ((EpHomeBase)parentForm).DoItemClick((EpModule)ctl.Tag);
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void HomeDeskCtlT3_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }

        /// <summary>
        /// 重置控件宽高
        /// </summary>
        private void ResetControl()
        {
            // Widths and heights are fractions of this control, rounded by Convert.ToInt32. At
            // 1107 x 727, flowPnlBSCheck becomes 332 wide, pnlBottom 400 high and flowPnlFunctions
            // 277 wide.
            flowPnlBSCheck.Width = Convert.ToInt32(this.Width*0.3);
            pnlBottom.Height = Convert.ToInt32(this.Height * 0.55);
            flowPnlFunctions.Width = Convert.ToInt32(this.Width * 0.25);

            foreach (Control item in flowPnlBSCheck.Controls)
            {
                
                // Exact type match, so subclasses of OneBFuctionItemT3 are left unsized.
                if(item.GetType() == typeof(OneBFuctionItemT3))
                {
                    item.Width = flowPnlBSCheck.Width - 20;
                    item.Height = flowPnlBSCheck.Height;
                }
            }

            foreach (Control item in flowPnlFunctions.Controls)
            {

                if (item.GetType() == typeof(OneFuctionItemT3))
                {
                    item.Width = flowPnlFunctions.Width - 20;
                    // Each function tile takes half the panel height, so two tiles stack per
                    // column.
                    item.Height = flowPnlFunctions.Height / 2;
                }
            }

            // Same two-column formula as LoadFileList: a 717-pixel panel gives (717-60)/2 = 328
            // per tile.
            int oneWidth = (newPnlFileList.Width - 60) / 2;


            // Counts only file tiles, so each tile keeps the column LoadFileList gave it: even
            // indexes go to x=20 and odd ones to x=20+328+20=368.
            int i = 0;
            foreach (Control item in newPnlFileList.Controls)
            {
                if (item.GetType() == typeof(OneFileInfoItemT3))
                {
                    item.Width = oneWidth;
                    // Only X changes; Y is kept, because the row offsets in LoadFileList depend on
                    // tile height, not on width.
                    item.Location = new System.Drawing.Point(20 + oneWidth * (i % 2) + 20 * (i % 2), item.Location.Y);
                    i ++;
                }
            }

            this.SetFormRoundRectRgn(this.webBrowser, 10);
        }

        /// <summary>
        /// 阻止弹出新窗口
        /// </summary>
        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Stops the browser from opening its own window and passes the address in StatusText
            // to ComFunction.CallWebBrowserRun instead.
            e.Cancel = true;
            TorveRex.Bizlogic.ComFunction.CallWebBrowserRun(((WebBrowser)sender).StatusText, false);
        }

        /// <summary>
        /// 加载文件列表
        /// </summary>
        public void LoadFileList()
        {
            // Clears old tiles so that a reload, such as the one after a history entry is removed,
            // does not stack duplicates.
            if (newPnlFileList.Controls.Count > 0)
            {
                newPnlFileList.Controls.Clear();
            }

            List<TalreNex.Entities.HistroyViewFileInfo> hvfis = new List<TalreNex.Entities.HistroyViewFileInfo>();
            string[] histories = new ProHistory().ShowHistory();
            // With no history the panel stays empty, since it has already been cleared.
            if (histories == null || histories.Length == 0)
            {
                return;
            }

            //最近打开的排在前面，只显示仍然存在的文件
            for (int j = histories.Length - 1; j >= 0; j--)
            {
                // Walks the history array from its last entry to its first, so the last stored
                // path is shown first; paths whose files are gone are skipped.
                string path = histories[j];
                if (File.Exists(path))
                {
                    var hvfi = new TalreNex.Entities.HistroyViewFileInfo();
                    hvfi.FilePath = path;
                    hvfi.FileName = Path.GetFileName(path);
                    // The value shown as last-open time is the file's last write time, formatted
                    // to the second.
                    hvfi.FileLastOpenTime = File.GetLastWriteTime(path).ToString("yyyy-MM-dd HH:mm:ss");
                    FileInfo fileInfo = new FileInfo(path);
                    // Bytes become megabytes with two decimals; for example, 1572864 bytes gives
                    // 1.50MB.
                    hvfi.FileSize = (fileInfo.Length / 1024d / 1024d).ToString("0.00") + "MB";
                    hvfis.Add(hvfi);
                }
            }

            int oneWidth = (newPnlFileList.Width-60) / 2;

            for (int i = 0; i < hvfis.Count; i++)
            {
                var oneItem = new OneFileInfoItemT3();
                oneItem.FileName= hvfis[i].FileName;
                oneItem.FileSize = hvfis[i].FileSize;
                oneItem.LastOpenTime = hvfis[i].FileLastOpenTime;
                oneItem.Width = oneWidth;
                // Two columns: x is 20 for even i and 20+oneWidth+20 for odd i. Row r=i/2 sits at
                // y=20*(r+1)+r*Height, so with a tile height h the second row starts at 40+h.
                oneItem.Location = new System.Drawing.Point(20 + oneWidth * (i % 2) + 20 * (i % 2), 20 * (i / 2+1) + i / 2 * oneItem.Height);
                // The path goes on the tile and its three labels so that OneFile_MouseClick can
                // read it from whichever control was clicked.
                oneItem.Tag = oneItem.lblFileName.Tag = oneItem.lblFileSize.Tag = oneItem.lblLastOpenTime.Tag = hvfis[i].FilePath;
                oneItem.MouseClick += new MouseEventHandler(OneFile_MouseClick);
                oneItem.lblFileName.MouseClick += new MouseEventHandler(OneFile_MouseClick);
                oneItem.lblFileSize.MouseClick += new MouseEventHandler(OneFile_MouseClick);
                oneItem.lblLastOpenTime.MouseClick += new MouseEventHandler(OneFile_MouseClick);

                newPnlFileList.Controls.Add(oneItem);
            }
        }

        /// <summary>
        /// 加载功能列表
        /// </summary>
        public void LoadFunctionList()
        {
            if (flowPnlFunctions.Controls.Count > 0)
            {
                flowPnlFunctions.Controls.Clear();
            }
            
            // Each TbItem under AdvFuncionList becomes one tile, in XML order, after parentForm
            // turns it into an EpModule.
            XmlNodeList xnl = ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
            foreach(XmlNode item in xnl)
            {

                EpModule module = ((EpHomeBase)parentForm).parseXmlNode2EpModule(item);


                if (module.ModuleCode == "M_QB")
                {
                    var functionImage = new OneBFuctionItemT3();

                    // Unlike the tiles in the else branch, this one also tags and wires
                    // picBsCheck, so all five parts open the module.
                    functionImage.pnlContent.Tag = functionImage.picFunIcon.Tag = functionImage.lblFunName.Tag = functionImage.lbIntroduction.Tag = functionImage.picBsCheck.Tag = module;

                    functionImage.FunName = module.ModuleName;
                    dSkinToolTip1.SetToolTip(functionImage.lblFunName, module.ModuleName);
                    functionImage.ToolTip = module.ToolTip;
                    functionImage.IconAssemblyName = module.AssemblyName_Icon;
                    functionImage.IconResourceName = module.ResourceName_Icon;
                    functionImage.FunIntroduction = module.Introduce;
                    dSkinToolTip1.SetToolTip(functionImage.lbIntroduction, TorveRex.Bizlogic.ComFunction.CutToolTip(module.Introduce));

                    functionImage.pnlContent.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.picFunIcon.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.lblFunName.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.lbIntroduction.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.picBsCheck.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.Margin = new Padding(10, 0, 10, 0);
                    // Matches the strip's current height; ResetControl later resets both width and
                    // height.
                    functionImage.Height = flowPnlBSCheck.Height;
                    this.flowPnlBSCheck.Controls.Add(functionImage);
                }
                ////其他功能
                else
                {
                    var functionImage = new OneFuctionItemT3();
                    functionImage.pnlContent.Tag = functionImage.picFunIcon.Tag = functionImage.lblFunName.Tag = functionImage.lbIntroduction.Tag = module;

                    functionImage.FunName = module.ModuleName;
                    dSkinToolTip1.SetToolTip(functionImage.lblFunName, module.ModuleName);
                    functionImage.ToolTip = module.ToolTip;
                    functionImage.IconAssemblyName = module.AssemblyName_Icon;
                    functionImage.IconResourceName = module.ResourceName_Icon;
                    functionImage.FunIntroduction = module.Introduce;
                    dSkinToolTip1.SetToolTip(functionImage.lbIntroduction, TorveRex.Bizlogic.ComFunction.CutToolTip(module.Introduce));

                    functionImage.pnlContent.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.picFunIcon.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.lblFunName.MouseClick += new MouseEventHandler(Item_MouseClick);
                    functionImage.lbIntroduction.MouseClick += new MouseEventHandler(Item_MouseClick);
                    this.flowPnlFunctions.Controls.Add(functionImage);
                }
            }
        }

        
        private void OneFile_MouseClick(object sender, MouseEventArgs e)
        {
            // Tag is the file path set in LoadFileList; the file is checked again because it may
            // have been deleted after the list was built.
            string filePath = ((Control)sender).Tag.ToString();
            if (File.Exists(filePath))
            {
                // M_CloseProj runs before M_OpenFile with the same path; if either throws, the
                // error is logged and shown, and the list is left unchanged.
                try
                {
                    ((EpHomeBase)parentForm).OpenFormByModuleCode("M_CloseProj", filePath);
                    ((EpHomeBase)parentForm).OpenFormByModuleCode("M_OpenFile", filePath);
                }
                catch (Exception ee)
                {
                    Golobal.Log.Error("打开工程失败", ee);
                    MsgBox.ShowError("打开工程失败:" + ee.Message);
                }
            }
            else
            {
                if (MsgBox.ShowQuestionYesNo("选择的项目文件不存在，是否从最近项目列表中移除？"))
                {
                    // Removes the path from the stored history and rebuilds the tiles so that the
                    // missing file disappears from the list.
                    new ProHistory().RemoveHistory(filePath);
                    LoadFileList();
                }

            }

        }


        public void SetFormRoundRectRgn(Control form, int rgnRadius)
        {
            // The region runs from (0,0) to width+1, height+1, one pixel beyond the control on the
            // right and bottom, with elliptical corners rgnRadius wide and high. Reading
            // form.Handle creates the window handle if it does not exist yet.
            int rgn = CreateRoundRectRgn(0, 0, form.Width + 1, form.Height + 1, rgnRadius, rgnRadius);
            SetWindowRgn(form.Handle, rgn, true);

            DeleteObject(rgn);
        }
    }
}
