/*
 * Builds and drives a home-desk user control. The left column holds a login area, a flowing grid
 * of common functions and a row of hot services. The right column holds a banner, a rotating card
 * of info items and a recent-projects list. Everything is filled from the Load handler, which
 * first probes the network and then switches each section between online content and a no-network
 * placeholder, so tBContext and parentForm must be set before the control loads. The function
 * grids are rebuilt by LoadFunctionList from the login control's events and after the optional
 * tips dialog. Clicks on tiles, buttons and cards become EpModule descriptors handed to
 * parentForm.DoItemClick, and ResetControl re-proportions the columns on every resize.
 */
using DSkin.Controls;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Interface;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro;
using TorveRex.Pro.Component;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.ProForm.Filemanage;
using TorveRex.Pro.QuickMenu;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Business;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalreNex.Controls;

namespace TorveRex.HomeDesk
{
    /// <summary>
    /// The fields below are the designer-created child controls; protected fields and virtual
    /// methods let a derived desk replace individual sections.
    /// </summary>
    public class HomeDeskCtlT7 : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Starts true and is overwritten in the Load handler; every section loader reads it, so
        /// those loaders must run after that probe.
        /// </summary>
        protected System.Boolean NetConnect = true;

        protected DSkin.Controls.DSkinPanel pnlLbt;
        protected DSkin.Controls.ControlHost controlHost;
        protected DSkin.Controls.DSkinToolTip dSkinToolTip1;
        protected System.ComponentModel.IContainer components;
        protected DSkin.Controls.DSkinPanel pnlMid;
        protected System.Windows.Forms.WebBrowser webBrowser;
        protected DSkin.Controls.DSkinPanel pnlPrjList;
        protected DSkin.Controls.DSkinPanel pnlBKList;
        /// <summary>
        /// Public, unlike its siblings, so code outside the class can reach the login area.
        /// </summary>
        public DSkin.Controls.DSkinPanel pnlLogin;
        protected DSkin.Controls.DSkinNewPanel newPnlPrjList;
        protected DSkin.Controls.DSkinPanel pnlRmServiceList;
        protected DSkin.Controls.DSkinNewPanel newPnlRmService;
        protected DSkin.Controls.DSkinPanel pnlRmServiceTitle;
        protected TalreNex.Controls.GridTitle lblRmServiceTitle;
        protected DSkin.Controls.DSkinPanel pnlCYFunList;
        protected DSkin.Controls.DSkinFlowLayoutPanel flowPnlCYFunList;
        protected DSkin.Controls.DSkinPictureBox picRmService;
        protected DSkin.Controls.DSkinPictureBox picBkService;
        protected TalreNex.Controls.GridTitle lblBKTitle;
        protected DSkin.Controls.DSkinPanel pnlPrjTitle;
        protected DSkin.Controls.DSkinPictureBox picPrj;
        protected DSkin.Controls.DSkinFlowLayoutPanel flowPnlButtons;
        protected DSkin.Controls.DSkinButton btnOpenPrj;
        protected DSkin.Controls.DSkinButton btnNewPrj;
        protected TalreNex.Controls.GridTitle lblPrjTitle;
        protected DSkin.Controls.DSkinPictureBox picCYFun;
        protected TalreNex.Controls.GridTitle lblCYFunTitle;
        protected DSkin.Controls.DSkinPanel pnlCYFunTitle;
        protected DSkin.Controls.DSkinPanel pnlBKInfo;
        protected DSkin.Controls.DSkinLabel lblBqInfo;
        protected DSkin.Controls.DSkinLabel lblBqInfoTitle;
        protected DSkin.Controls.DSkinLabel btnPre;
        protected DSkin.Controls.DSkinLabel btnNext;
        protected DSkin.Controls.DSkinHtmlLabel hlBqInfo;
        protected System.Windows.Forms.Timer timer1;
        protected TalreNex.Controls.WhiteBlueButton btnAllCy;
        protected TalreNex.Controls.WhiteBlueButton btnAllRm;
        protected TalreNex.Controls.WhiteBlueButton btnAllBk;
        protected DSkin.Controls.DSkinPanel pnlSplit;
        protected DSkin.Controls.DSkinPanel panFunListBase;
        protected DSkin.Controls.DSkinPanel pnlRight;
        /// <summary>
        /// Created lazily by ShowFloatForm and stays null when the app state for SET_003_BASIC is
        /// None; the resize handler checks for null before moving it.
        /// </summary>
        protected TalreNex.Controls.FloatControl floatControl;
        /// <summary>
        /// Items cycled in the info card, taken from tBContext.bqbkList during load; may be null or
        /// empty, in which case the card is not filled.
        /// </summary>
        protected List<BqbkInfomation> bqInfos;
        /// <summary>
        /// Size handed to each NoNetConnectControl placeholder created in this class.
        /// </summary>
        protected System.Drawing.Size nonetSize = new System.Drawing.Size(300, 140);
        /// <summary>
        /// Only created when a local banner image exists.
        /// </summary>
        protected DSkin.Controls.DSkinPictureBox picDesk;

        /// <summary>
        /// Win32 region calls used by SetFormRoundRectRgn to clip the embedded browser to rounded
        /// corners.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int CreateRoundRectRgn(int x1, int y1, int x2, int y2, int x3, int y3);

        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hwnd, int hRgn, bool bRedraw);

        [DllImport("gdi32.dll", CharSet = CharSet.Ansi)]
        public static extern int DeleteObject(int hObject);

        #region 全局属性
        public frmHomeTab parentForm { get; set; }
        public TBContext tBContext { get; set; }
        #endregion
        /// <summary>
        /// One-based position of the card item on screen, so position n shows bqInfos[n - 1]; the
        /// next, previous and timer handlers wrap it between 1 and bqInfos.Count.
        /// </summary>
        private int curBqCount = 1;//标桥百科轮询次数
        public HomeDeskCtlT7()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates and arranges the controls. Docking is resolved from the last-added child back to
        /// the first. In pnlRight the Top-docked pnlLbt is therefore placed first, then pnlBKList
        /// and pnlSplit below it, and pnlPrjList fills what is left. In pnlMid, pnlLogin takes the
        /// top, the hot services take the bottom and the function list fills between them. At the
        /// top level pnlRight takes its right strip before pnlMid fills the rest, so reordering the
        /// Controls.Add calls reorders the sections. The sizes set here are only starting values
        /// that ResetControl overrides. The timer fires every 60000 ms, one minute.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HomeDeskCtlT7));
            pnlLbt = new DSkin.Controls.DSkinPanel();
            controlHost = new DSkin.Controls.ControlHost();
            webBrowser = new System.Windows.Forms.WebBrowser();
            dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(components);
            btnAllCy = new TalreNex.Controls.WhiteBlueButton();
            btnAllBk = new TalreNex.Controls.WhiteBlueButton();
            btnAllRm = new TalreNex.Controls.WhiteBlueButton();
            pnlMid = new DSkin.Controls.DSkinPanel();
            panFunListBase = new DSkin.Controls.DSkinPanel();
            pnlCYFunList = new DSkin.Controls.DSkinPanel();
            flowPnlCYFunList = new DSkin.Controls.DSkinFlowLayoutPanel();
            pnlCYFunTitle = new DSkin.Controls.DSkinPanel();
            picCYFun = new DSkin.Controls.DSkinPictureBox();
            lblCYFunTitle = new TalreNex.Controls.GridTitle();
            pnlRmServiceList = new DSkin.Controls.DSkinPanel();
            newPnlRmService = new DSkin.Controls.DSkinNewPanel();
            pnlRmServiceTitle = new DSkin.Controls.DSkinPanel();
            picRmService = new DSkin.Controls.DSkinPictureBox();
            lblRmServiceTitle = new TalreNex.Controls.GridTitle();
            pnlLogin = new DSkin.Controls.DSkinPanel();
            pnlRight = new DSkin.Controls.DSkinPanel();
            pnlPrjList = new DSkin.Controls.DSkinPanel();
            newPnlPrjList = new DSkin.Controls.DSkinNewPanel();
            pnlPrjTitle = new DSkin.Controls.DSkinPanel();
            picPrj = new DSkin.Controls.DSkinPictureBox();
            flowPnlButtons = new DSkin.Controls.DSkinFlowLayoutPanel();
            btnOpenPrj = new DSkin.Controls.DSkinButton();
            btnNewPrj = new DSkin.Controls.DSkinButton();
            lblPrjTitle = new TalreNex.Controls.GridTitle();
            pnlSplit = new DSkin.Controls.DSkinPanel();
            pnlBKList = new DSkin.Controls.DSkinPanel();
            picBkService = new DSkin.Controls.DSkinPictureBox();
            lblBKTitle = new TalreNex.Controls.GridTitle();
            pnlBKInfo = new DSkin.Controls.DSkinPanel();
            hlBqInfo = new DSkin.Controls.DSkinHtmlLabel();
            btnNext = new DSkin.Controls.DSkinLabel();
            btnPre = new DSkin.Controls.DSkinLabel();
            lblBqInfo = new DSkin.Controls.DSkinLabel();
            lblBqInfoTitle = new DSkin.Controls.DSkinLabel();
            timer1 = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)(pnlLbt)).BeginInit();
            pnlLbt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(controlHost)).BeginInit();
            controlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnAllCy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnAllBk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnAllRm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlMid)).BeginInit();
            pnlMid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panFunListBase)).BeginInit();
            panFunListBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlCYFunList)).BeginInit();
            pnlCYFunList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(flowPnlCYFunList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlCYFunTitle)).BeginInit();
            pnlCYFunTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picCYFun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlRmServiceList)).BeginInit();
            pnlRmServiceList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlRmServiceTitle)).BeginInit();
            pnlRmServiceTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picRmService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlRight)).BeginInit();
            pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlPrjList)).BeginInit();
            pnlPrjList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlPrjTitle)).BeginInit();
            pnlPrjTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picPrj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(flowPnlButtons)).BeginInit();
            flowPnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnOpenPrj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnNewPrj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlBKList)).BeginInit();
            pnlBKList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picBkService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlBKInfo)).BeginInit();
            pnlBKInfo.SuspendLayout();
            SuspendLayout();
            // 
            // pnlLbt
            // 
            pnlLbt.BackColor = System.Drawing.Color.Transparent;
            pnlLbt.Controls.Add(controlHost);
            pnlLbt.Dock = System.Windows.Forms.DockStyle.Top;
            pnlLbt.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            pnlLbt.Location = new System.Drawing.Point(0, 0);
            pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            pnlLbt.Name = "pnlLbt";
            pnlLbt.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            pnlLbt.Size = new System.Drawing.Size(362, 241);
            pnlLbt.TabIndex = 2;
            // 
            // controlHost
            // 
            controlHost.Controls.Add(webBrowser);
            controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            controlHost.Location = new System.Drawing.Point(0, 0);
            controlHost.Margin = new System.Windows.Forms.Padding(0);
            controlHost.Name = "controlHost";
            controlHost.Size = new System.Drawing.Size(362, 231);
            controlHost.TabIndex = 0;
            controlHost.Text = "controlHost";
            controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // webBrowser
            // 
            webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            webBrowser.Location = new System.Drawing.Point(0, 0);
            webBrowser.Margin = new System.Windows.Forms.Padding(0);
            webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser.Name = "webBrowser";
            webBrowser.Size = new System.Drawing.Size(362, 231);
            webBrowser.TabIndex = 0;
            webBrowser.NewWindow += webBrowser_NewWindow;
            // 
            // dSkinToolTip1
            // 
            dSkinToolTip1.AutoPopDelay = 5000;
            dSkinToolTip1.InitialDelay = 500;
            dSkinToolTip1.OwnerDraw = true;
            dSkinToolTip1.ReshowDelay = 800;
            dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnAllCy
            // 
            btnAllCy.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnAllCy.AutoSize = false;
            btnAllCy.ButtonBorderWidth = 1;
            btnAllCy.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAllCy.DialogResult = System.Windows.Forms.DialogResult.None;
            btnAllCy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            btnAllCy.DuiBackgroundRender.Radius = 8;
            btnAllCy.DuiBackgroundRender.RenderBorders = true;
            btnAllCy.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnAllCy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            btnAllCy.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            btnAllCy.HoverImage = null;
            btnAllCy.Location = new System.Drawing.Point(772, 14);
            btnAllCy.Margin = new System.Windows.Forms.Padding(0);
            btnAllCy.Name = "btnAllCy";
            btnAllCy.NormalImage = null;
            btnAllCy.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            btnAllCy.PressedImage = null;
            btnAllCy.Radius = 4;
            btnAllCy.ShowButtonBorder = true;
            btnAllCy.Size = new System.Drawing.Size(46, 24);
            btnAllCy.TabIndex = 0;
            btnAllCy.Text = "更多";
            btnAllCy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnAllCy.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 2, 5);
            btnAllCy.TextPadding = 0;
            btnAllCy.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkinToolTip1.SetToolTip(btnAllCy, "查看全部功能");
            btnAllCy.Click += lblAllCy_Click;
            // 
            // btnAllBk
            // 
            btnAllBk.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnAllBk.AutoSize = false;
            btnAllBk.ButtonBorderWidth = 1;
            btnAllBk.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAllBk.DialogResult = System.Windows.Forms.DialogResult.None;
            btnAllBk.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            btnAllBk.DuiBackgroundRender.Radius = 8;
            btnAllBk.DuiBackgroundRender.RenderBorders = true;
            btnAllBk.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnAllBk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            btnAllBk.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            btnAllBk.HoverImage = null;
            btnAllBk.Location = new System.Drawing.Point(296, 14);
            btnAllBk.Margin = new System.Windows.Forms.Padding(0);
            btnAllBk.Name = "btnAllBk";
            btnAllBk.NormalImage = null;
            btnAllBk.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            btnAllBk.PressedImage = null;
            btnAllBk.Radius = 4;
            btnAllBk.ShowButtonBorder = true;
            btnAllBk.Size = new System.Drawing.Size(46, 24);
            btnAllBk.TabIndex = 12;
            btnAllBk.Text = "更多";
            btnAllBk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnAllBk.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 2, 5);
            btnAllBk.TextPadding = 0;
            btnAllBk.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkinToolTip1.SetToolTip(btnAllBk, "查看全部标桥百科");
            btnAllBk.Click += lblAllBk_Click;
            // 
            // btnAllRm
            // 
            btnAllRm.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnAllRm.AutoSize = false;
            btnAllRm.ButtonBorderWidth = 1;
            btnAllRm.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAllRm.DialogResult = System.Windows.Forms.DialogResult.None;
            btnAllRm.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            btnAllRm.DuiBackgroundRender.Radius = 8;
            btnAllRm.DuiBackgroundRender.RenderBorders = true;
            btnAllRm.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnAllRm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            btnAllRm.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            btnAllRm.HoverImage = null;
            btnAllRm.Location = new System.Drawing.Point(773, 10);
            btnAllRm.Margin = new System.Windows.Forms.Padding(0);
            btnAllRm.Name = "btnAllRm";
            btnAllRm.NormalImage = null;
            btnAllRm.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            btnAllRm.PressedImage = null;
            btnAllRm.Radius = 4;
            btnAllRm.ShowButtonBorder = true;
            btnAllRm.Size = new System.Drawing.Size(46, 24);
            btnAllRm.TabIndex = 9;
            btnAllRm.Text = "更多";
            btnAllRm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnAllRm.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 2, 5);
            btnAllRm.TextPadding = 0;
            btnAllRm.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkinToolTip1.SetToolTip(btnAllRm, "查看全部服务");
            btnAllRm.Click += lblAllRm_Click;
            // 
            // pnlMid
            // 
            pnlMid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            pnlMid.Borders.AllWidth = 0;
            pnlMid.Borders.BottomWidth = 0;
            pnlMid.Borders.LeftWidth = 0;
            pnlMid.Borders.RightWidth = 0;
            pnlMid.Borders.TopWidth = 0;
            pnlMid.Controls.Add(panFunListBase);
            pnlMid.Controls.Add(pnlRmServiceList);
            pnlMid.Controls.Add(pnlLogin);
            pnlMid.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMid.Location = new System.Drawing.Point(0, 0);
            pnlMid.Margin = new System.Windows.Forms.Padding(0);
            pnlMid.Name = "pnlMid";
            pnlMid.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            pnlMid.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMid.RightBottom")));
            pnlMid.Size = new System.Drawing.Size(845, 718);
            pnlMid.TabIndex = 5;
            // 
            // panFunListBase
            // 
            panFunListBase.BackColor = System.Drawing.Color.Transparent;
            panFunListBase.Controls.Add(pnlCYFunList);
            panFunListBase.Dock = System.Windows.Forms.DockStyle.Fill;
            panFunListBase.Location = new System.Drawing.Point(0, 169);
            panFunListBase.Name = "panFunListBase";
            panFunListBase.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            panFunListBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panFunListBase.RightBottom")));
            panFunListBase.Size = new System.Drawing.Size(835, 358);
            panFunListBase.TabIndex = 8;
            panFunListBase.Text = "dSkinPanel1";
            // 
            // pnlCYFunList
            // 
            pnlCYFunList.BackColor = System.Drawing.Color.White;
            pnlCYFunList.Controls.Add(flowPnlCYFunList);
            pnlCYFunList.Controls.Add(pnlCYFunTitle);
            pnlCYFunList.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlCYFunList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            pnlCYFunList.DuiBackgroundRender.Radius = 8;
            pnlCYFunList.DuiBackgroundRender.RenderBorders = true;
            pnlCYFunList.Location = new System.Drawing.Point(0, 10);
            pnlCYFunList.Margin = new System.Windows.Forms.Padding(0);
            pnlCYFunList.MinimumSize = new System.Drawing.Size(0, 200);
            pnlCYFunList.Name = "pnlCYFunList";
            pnlCYFunList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCYFunList.RightBottom")));
            pnlCYFunList.Size = new System.Drawing.Size(835, 338);
            pnlCYFunList.TabIndex = 7;
            // 
            // flowPnlCYFunList
            // 
            flowPnlCYFunList.AutoScroll = true;
            flowPnlCYFunList.BackColor = System.Drawing.Color.White;
            flowPnlCYFunList.BitmapCache = false;
            flowPnlCYFunList.Dock = System.Windows.Forms.DockStyle.Fill;
            flowPnlCYFunList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            flowPnlCYFunList.DuiBackgroundRender.Radius = 8;
            flowPnlCYFunList.DuiBackgroundRender.RenderBorders = true;
            flowPnlCYFunList.Location = new System.Drawing.Point(0, 52);
            flowPnlCYFunList.Margin = new System.Windows.Forms.Padding(0);
            flowPnlCYFunList.Name = "flowPnlCYFunList";
            flowPnlCYFunList.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlCYFunList.RightBottom")));
            flowPnlCYFunList.Size = new System.Drawing.Size(835, 286);
            flowPnlCYFunList.TabIndex = 5;
            // 
            // pnlCYFunTitle
            // 
            pnlCYFunTitle.BackColor = System.Drawing.Color.White;
            pnlCYFunTitle.Controls.Add(btnAllCy);
            pnlCYFunTitle.Controls.Add(picCYFun);
            pnlCYFunTitle.Controls.Add(lblCYFunTitle);
            pnlCYFunTitle.Dock = System.Windows.Forms.DockStyle.Top;
            pnlCYFunTitle.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            pnlCYFunTitle.DuiBackgroundRender.Radius = 8;
            pnlCYFunTitle.DuiBackgroundRender.RenderBorders = true;
            pnlCYFunTitle.Location = new System.Drawing.Point(0, 0);
            pnlCYFunTitle.Margin = new System.Windows.Forms.Padding(0);
            pnlCYFunTitle.Name = "pnlCYFunTitle";
            pnlCYFunTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCYFunTitle.RightBottom")));
            pnlCYFunTitle.Size = new System.Drawing.Size(835, 52);
            pnlCYFunTitle.TabIndex = 3;
            // 
            // picCYFun
            // 
            picCYFun.BackgroundImage = global::TorveRex.Properties.Resources.ModuleIcon;
            picCYFun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            picCYFun.Image = null;
            picCYFun.Images = null;
            picCYFun.Location = new System.Drawing.Point(18, 14);
            picCYFun.Name = "picCYFun";
            picCYFun.Size = new System.Drawing.Size(24, 24);
            picCYFun.TabIndex = 6;
            // 
            // lblCYFunTitle
            // 
            lblCYFunTitle.Cursor = System.Windows.Forms.Cursors.Default;
            lblCYFunTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblCYFunTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            lblCYFunTitle.Location = new System.Drawing.Point(50, 14);
            lblCYFunTitle.Margin = new System.Windows.Forms.Padding(0);
            lblCYFunTitle.Name = "lblCYFunTitle";
            lblCYFunTitle.Size = new System.Drawing.Size(72, 24);
            lblCYFunTitle.TabIndex = 2;
            lblCYFunTitle.Text = "常用功能";
            lblCYFunTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblCYFunTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlRmServiceList
            // 
            pnlRmServiceList.BackColor = System.Drawing.Color.White;
            pnlRmServiceList.Controls.Add(newPnlRmService);
            pnlRmServiceList.Controls.Add(pnlRmServiceTitle);
            pnlRmServiceList.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlRmServiceList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            pnlRmServiceList.DuiBackgroundRender.Radius = 8;
            pnlRmServiceList.DuiBackgroundRender.RenderBorders = true;
            pnlRmServiceList.Location = new System.Drawing.Point(0, 527);
            pnlRmServiceList.Margin = new System.Windows.Forms.Padding(0);
            pnlRmServiceList.MinimumSize = new System.Drawing.Size(0, 191);
            pnlRmServiceList.Name = "pnlRmServiceList";
            pnlRmServiceList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRmServiceList.RightBottom")));
            pnlRmServiceList.Size = new System.Drawing.Size(835, 191);
            pnlRmServiceList.TabIndex = 6;
            // 
            // newPnlRmService
            // 
            newPnlRmService.BackColor = System.Drawing.Color.White;
            newPnlRmService.Dock = System.Windows.Forms.DockStyle.Bottom;
            newPnlRmService.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            newPnlRmService.DuiBackgroundRender.Radius = 8;
            newPnlRmService.DuiBackgroundRender.RenderBorders = true;
            newPnlRmService.Location = new System.Drawing.Point(0, 57);
            newPnlRmService.Margin = new System.Windows.Forms.Padding(0);
            newPnlRmService.Name = "newPnlRmService";
            newPnlRmService.Size = new System.Drawing.Size(835, 134);
            newPnlRmService.TabIndex = 5;
            // 
            // pnlRmServiceTitle
            // 
            pnlRmServiceTitle.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            pnlRmServiceTitle.BackColor = System.Drawing.Color.White;
            pnlRmServiceTitle.Controls.Add(btnAllRm);
            pnlRmServiceTitle.Controls.Add(picRmService);
            pnlRmServiceTitle.Controls.Add(lblRmServiceTitle);
            pnlRmServiceTitle.Location = new System.Drawing.Point(0, 5);
            pnlRmServiceTitle.Margin = new System.Windows.Forms.Padding(0);
            pnlRmServiceTitle.Name = "pnlRmServiceTitle";
            pnlRmServiceTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRmServiceTitle.RightBottom")));
            pnlRmServiceTitle.Size = new System.Drawing.Size(835, 52);
            pnlRmServiceTitle.TabIndex = 3;
            // 
            // picRmService
            // 
            picRmService.BackgroundImage = global::TorveRex.Properties.Resources.ModuleIcon;
            picRmService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            picRmService.Image = null;
            picRmService.Images = null;
            picRmService.Location = new System.Drawing.Point(18, 14);
            picRmService.Name = "picRmService";
            picRmService.Size = new System.Drawing.Size(24, 24);
            picRmService.TabIndex = 7;
            // 
            // lblRmServiceTitle
            // 
            lblRmServiceTitle.Cursor = System.Windows.Forms.Cursors.Default;
            lblRmServiceTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblRmServiceTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            lblRmServiceTitle.Location = new System.Drawing.Point(50, 14);
            lblRmServiceTitle.Margin = new System.Windows.Forms.Padding(0);
            lblRmServiceTitle.Name = "lblRmServiceTitle";
            lblRmServiceTitle.Size = new System.Drawing.Size(72, 24);
            lblRmServiceTitle.TabIndex = 2;
            lblRmServiceTitle.Text = "热门服务";
            lblRmServiceTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblRmServiceTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlLogin
            // 
            pnlLogin.BackColor = System.Drawing.Color.Transparent;
            pnlLogin.Dock = System.Windows.Forms.DockStyle.Top;
            pnlLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            pnlLogin.Location = new System.Drawing.Point(0, 0);
            pnlLogin.Margin = new System.Windows.Forms.Padding(0);
            pnlLogin.Name = "pnlLogin";
            pnlLogin.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogin.RightBottom")));
            pnlLogin.Size = new System.Drawing.Size(835, 169);
            pnlLogin.TabIndex = 5;
            // 
            // pnlRight
            // 
            pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            pnlRight.Borders.AllWidth = 0;
            pnlRight.Borders.BottomWidth = 0;
            pnlRight.Borders.LeftWidth = 0;
            pnlRight.Borders.RightWidth = 0;
            pnlRight.Borders.TopWidth = 0;
            pnlRight.Controls.Add(pnlPrjList);
            pnlRight.Controls.Add(pnlSplit);
            pnlRight.Controls.Add(pnlBKList);
            pnlRight.Controls.Add(pnlLbt);
            pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            pnlRight.DuiBackgroundRender.Radius = 8;
            pnlRight.Location = new System.Drawing.Point(845, 0);
            pnlRight.Margin = new System.Windows.Forms.Padding(0);
            pnlRight.Name = "pnlRight";
            pnlRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRight.RightBottom")));
            pnlRight.Size = new System.Drawing.Size(362, 718);
            pnlRight.TabIndex = 7;
            // 
            // pnlPrjList
            // 
            pnlPrjList.BackColor = System.Drawing.Color.White;
            pnlPrjList.Controls.Add(newPnlPrjList);
            pnlPrjList.Controls.Add(pnlPrjTitle);
            pnlPrjList.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlPrjList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            pnlPrjList.DuiBackgroundRender.Radius = 8;
            pnlPrjList.DuiBackgroundRender.RenderBorders = true;
            pnlPrjList.Location = new System.Drawing.Point(0, 492);
            pnlPrjList.Margin = new System.Windows.Forms.Padding(0);
            pnlPrjList.MinimumSize = new System.Drawing.Size(0, 200);
            pnlPrjList.Name = "pnlPrjList";
            pnlPrjList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPrjList.RightBottom")));
            pnlPrjList.Size = new System.Drawing.Size(362, 226);
            pnlPrjList.TabIndex = 3;
            // 
            // newPnlPrjList
            // 
            newPnlPrjList.BackColor = System.Drawing.Color.White;
            newPnlPrjList.Dock = System.Windows.Forms.DockStyle.Fill;
            newPnlPrjList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            newPnlPrjList.DuiBackgroundRender.Radius = 8;
            newPnlPrjList.DuiBackgroundRender.RenderBorders = true;
            newPnlPrjList.Location = new System.Drawing.Point(0, 52);
            newPnlPrjList.Margin = new System.Windows.Forms.Padding(0);
            newPnlPrjList.Name = "newPnlPrjList";
            newPnlPrjList.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            newPnlPrjList.Size = new System.Drawing.Size(362, 174);
            newPnlPrjList.TabIndex = 5;
            // 
            // pnlPrjTitle
            // 
            pnlPrjTitle.BackColor = System.Drawing.Color.White;
            pnlPrjTitle.Controls.Add(picPrj);
            pnlPrjTitle.Controls.Add(flowPnlButtons);
            pnlPrjTitle.Controls.Add(lblPrjTitle);
            pnlPrjTitle.Dock = System.Windows.Forms.DockStyle.Top;
            pnlPrjTitle.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            pnlPrjTitle.DuiBackgroundRender.Radius = 8;
            pnlPrjTitle.DuiBackgroundRender.RenderBorders = true;
            pnlPrjTitle.Location = new System.Drawing.Point(0, 0);
            pnlPrjTitle.Margin = new System.Windows.Forms.Padding(0);
            pnlPrjTitle.Name = "pnlPrjTitle";
            pnlPrjTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPrjTitle.RightBottom")));
            pnlPrjTitle.Size = new System.Drawing.Size(362, 52);
            pnlPrjTitle.TabIndex = 4;
            // 
            // picPrj
            // 
            picPrj.BackgroundImage = global::TorveRex.Properties.Resources.ModuleIcon;
            picPrj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            picPrj.Image = null;
            picPrj.Images = null;
            picPrj.Location = new System.Drawing.Point(18, 14);
            picPrj.Name = "picPrj";
            picPrj.Size = new System.Drawing.Size(24, 24);
            picPrj.TabIndex = 15;
            // 
            // flowPnlButtons
            // 
            flowPnlButtons.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            flowPnlButtons.BackColor = System.Drawing.Color.Transparent;
            flowPnlButtons.BitmapCache = false;
            flowPnlButtons.Controls.Add(btnOpenPrj);
            flowPnlButtons.Controls.Add(btnNewPrj);
            flowPnlButtons.Location = new System.Drawing.Point(182, 14);
            flowPnlButtons.Name = "flowPnlButtons";
            flowPnlButtons.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlButtons.RightBottom")));
            flowPnlButtons.Size = new System.Drawing.Size(165, 30);
            flowPnlButtons.TabIndex = 14;
            // 
            // btnOpenPrj
            // 
            btnOpenPrj.ButtonBorderWidth = 1;
            btnOpenPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            btnOpenPrj.DialogResult = System.Windows.Forms.DialogResult.None;
            btnOpenPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            btnOpenPrj.DuiBackgroundRender.Radius = 2;
            btnOpenPrj.DuiBackgroundRender.RenderBorders = true;
            btnOpenPrj.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnOpenPrj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            btnOpenPrj.HoverColor = System.Drawing.Color.Empty;
            btnOpenPrj.HoverImage = null;
            btnOpenPrj.Image = global::TorveRex.Properties.Resources.btnOpenPrj;
            btnOpenPrj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOpenPrj.ImageOffset = new System.Drawing.Point(7, 1);
            btnOpenPrj.Location = new System.Drawing.Point(3, 3);
            btnOpenPrj.Name = "btnOpenPrj";
            btnOpenPrj.NormalImage = null;
            btnOpenPrj.PressColor = System.Drawing.Color.Empty;
            btnOpenPrj.PressedImage = null;
            btnOpenPrj.Radius = 0;
            btnOpenPrj.ShowButtonBorder = true;
            btnOpenPrj.Size = new System.Drawing.Size(76, 24);
            btnOpenPrj.TabIndex = 1;
            btnOpenPrj.Text = "打开工程";
            btnOpenPrj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnOpenPrj.TextInnerPadding = new System.Windows.Forms.Padding(14, 1, 0, 0);
            btnOpenPrj.TextPadding = 0;
            btnOpenPrj.MouseClick += btnOpenPrj_MouseClick;
            // 
            // btnNewPrj
            // 
            btnNewPrj.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            btnNewPrj.ButtonBorderWidth = 1;
            btnNewPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            btnNewPrj.DialogResult = System.Windows.Forms.DialogResult.None;
            btnNewPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            btnNewPrj.DuiBackgroundRender.Radius = 2;
            btnNewPrj.DuiBackgroundRender.RenderBorders = true;
            btnNewPrj.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnNewPrj.ForeColor = System.Drawing.Color.White;
            btnNewPrj.HoverColor = System.Drawing.Color.Empty;
            btnNewPrj.HoverImage = null;
            btnNewPrj.Image = global::TorveRex.Properties.Resources.btnAddPrj;
            btnNewPrj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnNewPrj.ImageOffset = new System.Drawing.Point(7, 0);
            btnNewPrj.Location = new System.Drawing.Point(85, 3);
            btnNewPrj.Name = "btnNewPrj";
            btnNewPrj.NormalImage = null;
            btnNewPrj.PressColor = System.Drawing.Color.Empty;
            btnNewPrj.PressedImage = null;
            btnNewPrj.Radius = 0;
            btnNewPrj.ShowButtonBorder = true;
            btnNewPrj.Size = new System.Drawing.Size(76, 24);
            btnNewPrj.TabIndex = 0;
            btnNewPrj.Text = "新建工程";
            btnNewPrj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnNewPrj.TextInnerPadding = new System.Windows.Forms.Padding(14, 1, 0, 0);
            btnNewPrj.TextPadding = 0;
            btnNewPrj.MouseClick += btnNewPrj_MouseClick;
            // 
            // lblPrjTitle
            // 
            lblPrjTitle.Cursor = System.Windows.Forms.Cursors.Default;
            lblPrjTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblPrjTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            lblPrjTitle.Location = new System.Drawing.Point(50, 14);
            lblPrjTitle.Margin = new System.Windows.Forms.Padding(0);
            lblPrjTitle.Name = "lblPrjTitle";
            lblPrjTitle.Size = new System.Drawing.Size(72, 24);
            lblPrjTitle.TabIndex = 13;
            lblPrjTitle.Text = "最近工程";
            lblPrjTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblPrjTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlSplit
            // 
            pnlSplit.BackColor = System.Drawing.Color.Transparent;
            pnlSplit.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSplit.Location = new System.Drawing.Point(0, 482);
            pnlSplit.Name = "pnlSplit";
            pnlSplit.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSplit.RightBottom")));
            pnlSplit.Size = new System.Drawing.Size(362, 10);
            pnlSplit.TabIndex = 4;
            pnlSplit.Text = "dSkinPanel1";
            // 
            // pnlBKList
            // 
            pnlBKList.BackColor = System.Drawing.Color.White;
            pnlBKList.Controls.Add(btnAllBk);
            pnlBKList.Controls.Add(picBkService);
            pnlBKList.Controls.Add(lblBKTitle);
            pnlBKList.Controls.Add(pnlBKInfo);
            pnlBKList.Dock = System.Windows.Forms.DockStyle.Top;
            pnlBKList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            pnlBKList.DuiBackgroundRender.Radius = 8;
            pnlBKList.DuiBackgroundRender.RenderBorders = true;
            pnlBKList.Location = new System.Drawing.Point(0, 241);
            pnlBKList.Margin = new System.Windows.Forms.Padding(0);
            pnlBKList.Name = "pnlBKList";
            pnlBKList.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            pnlBKList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBKList.RightBottom")));
            pnlBKList.Size = new System.Drawing.Size(362, 241);
            pnlBKList.TabIndex = 3;
            // 
            // picBkService
            // 
            picBkService.BackgroundImage = global::TorveRex.Properties.Resources.ModuleIcon;
            picBkService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            picBkService.Image = null;
            picBkService.Images = null;
            picBkService.Location = new System.Drawing.Point(17, 14);
            picBkService.Name = "picBkService";
            picBkService.Size = new System.Drawing.Size(24, 24);
            picBkService.TabIndex = 10;
            // 
            // lblBKTitle
            // 
            lblBKTitle.Cursor = System.Windows.Forms.Cursors.Default;
            lblBKTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblBKTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            lblBKTitle.Location = new System.Drawing.Point(49, 14);
            lblBKTitle.Margin = new System.Windows.Forms.Padding(0);
            lblBKTitle.Name = "lblBKTitle";
            lblBKTitle.Size = new System.Drawing.Size(72, 24);
            lblBKTitle.TabIndex = 9;
            lblBKTitle.Text = "标桥百科";
            lblBKTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblBKTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlBKInfo
            // 
            pnlBKInfo.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            pnlBKInfo.BackColor = System.Drawing.Color.White;
            pnlBKInfo.BackgroundImage = global::TorveRex.Properties.Resources.bqbkBg;
            pnlBKInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            pnlBKInfo.Controls.Add(hlBqInfo);
            pnlBKInfo.Controls.Add(btnNext);
            pnlBKInfo.Controls.Add(btnPre);
            pnlBKInfo.Controls.Add(lblBqInfo);
            pnlBKInfo.Controls.Add(lblBqInfoTitle);
            pnlBKInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            pnlBKInfo.DuiBackgroundRender.Radius = 8;
            pnlBKInfo.DuiBackgroundRender.RenderBorders = true;
            pnlBKInfo.Location = new System.Drawing.Point(20, 52);
            pnlBKInfo.Margin = new System.Windows.Forms.Padding(0);
            pnlBKInfo.Name = "pnlBKInfo";
            pnlBKInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBKInfo.RightBottom")));
            pnlBKInfo.Size = new System.Drawing.Size(322, 180);
            pnlBKInfo.TabIndex = 5;
            // 
            // hlBqInfo
            // 
            hlBqInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            hlBqInfo.AutoSize = false;
            hlBqInfo.BaseStylesheet = null;
            hlBqInfo.Location = new System.Drawing.Point(150, 155);
            hlBqInfo.Name = "hlBqInfo";
            hlBqInfo.Size = new System.Drawing.Size(21, 19);
            hlBqInfo.TabIndex = 6;
            hlBqInfo.Text = null;
            // 
            // btnNext
            // 
            btnNext.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnNext.AutoSize = false;
            btnNext.BackgroundImage = global::TorveRex.Properties.Resources.btnNext;
            btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            btnNext.Location = new System.Drawing.Point(291, 156);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(16, 16);
            btnNext.TabIndex = 4;
            btnNext.Click += btnNext_Click;
            // 
            // btnPre
            // 
            btnPre.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            btnPre.AutoSize = false;
            btnPre.BackgroundImage = global::TorveRex.Properties.Resources.btnPre;
            btnPre.Cursor = System.Windows.Forms.Cursors.Hand;
            btnPre.Location = new System.Drawing.Point(15, 156);
            btnPre.Name = "btnPre";
            btnPre.Size = new System.Drawing.Size(16, 16);
            btnPre.TabIndex = 3;
            btnPre.Click += btnPre_Click;
            // 
            // lblBqInfo
            // 
            lblBqInfo.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            lblBqInfo.AutoEllipsis = true;
            lblBqInfo.AutoSize = false;
            lblBqInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            lblBqInfo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblBqInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            lblBqInfo.Location = new System.Drawing.Point(15, 40);
            lblBqInfo.Name = "lblBqInfo";
            lblBqInfo.Size = new System.Drawing.Size(292, 110);
            lblBqInfo.TabIndex = 1;
            lblBqInfo.TextInnerPadding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            lblBqInfo.Click += lblBqInfo_Click;
            // 
            // lblBqInfoTitle
            // 
            lblBqInfoTitle.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            lblBqInfoTitle.AutoEllipsis = true;
            lblBqInfoTitle.AutoSize = false;
            lblBqInfoTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            lblBqInfoTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblBqInfoTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            lblBqInfoTitle.Location = new System.Drawing.Point(15, 15);
            lblBqInfoTitle.Name = "lblBqInfoTitle";
            lblBqInfoTitle.Size = new System.Drawing.Size(292, 22);
            lblBqInfoTitle.TabIndex = 0;
            lblBqInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblBqInfoTitle.Click += lblBqInfo_Click;
            // 
            // timer1
            // 
            timer1.Interval = 60000;
            timer1.Tick += timer1_Tick;
            // 
            // HomeDeskCtlT7
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(241, 243, 247);
            Controls.Add(pnlMid);
            Controls.Add(pnlRight);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "HomeDeskCtlT7";
            Size = new System.Drawing.Size(1207, 718);
            Load += HomeDeskCtl_Load;
            SizeChanged += HomeDeskCtl_SizeChanged;
            ((System.ComponentModel.ISupportInitialize)(pnlLbt)).EndInit();
            pnlLbt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(controlHost)).EndInit();
            controlHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(btnAllCy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnAllBk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnAllRm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlMid)).EndInit();
            pnlMid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panFunListBase)).EndInit();
            panFunListBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlCYFunList)).EndInit();
            pnlCYFunList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(flowPnlCYFunList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlCYFunTitle)).EndInit();
            pnlCYFunTitle.ResumeLayout(false);
            pnlCYFunTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picCYFun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlRmServiceList)).EndInit();
            pnlRmServiceList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlRmServiceTitle)).EndInit();
            pnlRmServiceTitle.ResumeLayout(false);
            pnlRmServiceTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picRmService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlRight)).EndInit();
            pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlPrjList)).EndInit();
            pnlPrjList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlPrjTitle)).EndInit();
            pnlPrjTitle.ResumeLayout(false);
            pnlPrjTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picPrj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(flowPnlButtons)).EndInit();
            flowPnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(btnOpenPrj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnNewPrj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlBKList)).EndInit();
            pnlBKList.ResumeLayout(false);
            pnlBKList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picBkService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlBKInfo)).EndInit();
            pnlBKInfo.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Order matters. The network probe comes first because each later loader branches on
        /// NetConnect, and bqInfos is copied from the context just before LoadBqbkInfo reads it.
        /// The function lists are only loaded here through LoadLoginInfo in the offline, logged-out
        /// case; otherwise they are loaded from the login control's event handlers or after the
        /// tips dialog. The tips request comes last and is queued behind the rest of the load.
        /// </summary>
        protected virtual void HomeDeskCtl_Load(object sender, System.EventArgs e)
        {
            NetConnect = ComFunction.IsNetConnectOrNoPlatform();
            // Refreshes the platform info from tBContext.PrefectureInfo before any section reads
            // the context.
            tBContext.PrefecturePlatformInfo = new ProPlatformHistory().GetNowPlatformInfo(tBContext.PrefectureInfo);
            LoadLbt();
            SetControlsStyle();
            LoadLoginInfo();
            bqInfos = tBContext.bqbkList;
            LoadBqbkInfo();
            LoadFileList();
            ShowFloatForm();
            ShowAddEconMakeTipsAsync();
        }
        /// <summary>
        /// Fills the two module lists the grids are built from. Offline, both properties are set to
        /// the single list returned by ResetEpModulesNoNet, so they share one object. Online, two
        /// separate calls differ only in their final flag, and ConfigModuleList is the one
        /// LoadFunctionList renders.
        /// </summary>
        protected virtual void SetFunctionList()
        {
            if (!NetConnect)
            {
                tBContext.AllModuleList = tBContext.ConfigModuleList = ModuleHelper.ResetEpModulesNoNet(tBContext, parentForm);
            }
            else
            {
                tBContext.AllModuleList = ModuleHelper.ResetEpModulesByAppNew(tBContext, parentForm, false);
                tBContext.ConfigModuleList = ModuleHelper.ResetEpModulesByAppNew(tBContext, parentForm, true);
            }
        }
        /// <summary>
        /// Gives the three scrollable areas the same thin rounded bars: 8 px thick, no arrows,
        /// light blue at rest and blue on hover or press. The browser is clipped to a 4 px rounded
        /// region here and again after each resize.
        /// </summary>
        protected virtual void SetControlsStyle()
        {
            newPnlRmService.DSkinHScrollBar.Fillet = true;
            newPnlRmService.DSkinHScrollBar.ShowArrow = false;
            newPnlRmService.DSkinHScrollBar.BackColor = Color.Transparent;
            newPnlRmService.DSkinHScrollBar.Height = 8;
            newPnlRmService.DSkinHScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
            newPnlRmService.DSkinHScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            newPnlRmService.DSkinHScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);

            newPnlPrjList.DSkinVScrollBar.Fillet = true;
            newPnlPrjList.DSkinVScrollBar.ShowArrow = false;
            newPnlPrjList.DSkinVScrollBar.BackColor = Color.Transparent;
            newPnlPrjList.DSkinVScrollBar.Width = 8;
            newPnlPrjList.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
            newPnlPrjList.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            newPnlPrjList.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);

            flowPnlCYFunList.VScrollBar.Fillet = true;
            flowPnlCYFunList.VScrollBar.Width = 8;
            flowPnlCYFunList.VScrollBar.ShowArrow = false;
            flowPnlCYFunList.VScrollBar.BackColor = Color.Transparent;
            flowPnlCYFunList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
            flowPnlCYFunList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            flowPnlCYFunList.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
            SetFormRoundRectRgn(webBrowser, 4);
        }
        /// <summary>
        /// Offline and not logged in, the login area gets the no-network login control and the
        /// function lists are loaded at once. Otherwise the login control is resolved, linked to
        /// parentForm and hooked to two events, both of which rebuild the function lists.
        /// </summary>
        public virtual void LoadLoginInfo()
        {

            if (!NetConnect && !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                var ctrl = new CtrLoginInfoNoNet();
                ctrl.TBContext = tBContext;
                ctrl.Dock = DockStyle.Fill;
                // Clearing first means repeated calls leave a single login control in the panel.
                pnlLogin.Controls.Clear();
                pnlLogin.Controls.Add(ctrl);
                LoadFunctionList();
                return;
            }
            // Resolved through TBContext.Instance.GetExtType rather than constructed here, and
            // also stored on parentForm.loginTop.
            CtrLoginRight4 ctrLoginRight4 = TBContext.Instance.GetExtType<CtrLoginRight4>();
            ctrLoginRight4.TBContext = tBContext;
            ctrLoginRight4.BackColor = Color.White;
            ctrLoginRight4.Dock = DockStyle.Fill;
            parentForm.loginTop = ctrLoginRight4;
            ctrLoginRight4.parentForm = (frmTabHomeBase)parentForm;
            ctrLoginRight4.AfterChoosePlatForm += CtrLogin_AfterChoosePlatForm;
            ctrLoginRight4.DoChangeHomePage += CtrLogin_DoChangeHomePage;
            pnlLogin.Controls.Add(ctrLoginRight4);
        }

        protected void CtrLogin_DoChangeHomePage(object sender, EventArgs e)
        {
            LoadFunctionList();
        }
        /// <summary>
        /// After a platform change the grids here are rebuilt. Open tabs for all apps and hot
        /// services, keyed by the module codes the More buttons use, are reloaded through ShowLoad.
        /// </summary>
        public void CtrLogin_AfterChoosePlatForm(object sender, EventArgs e)
        {
            LoadFunctionList();//重新取一遍
            if (parentForm.TabBaseForms.ContainsKey("M_AllCyFuns"))
            {
                parentForm.TabBaseForms["M_AllCyFuns"].ShowLoad();
            }
            if (parentForm.TabBaseForms.ContainsKey("M_AllRmFuns"))
            {
                parentForm.TabBaseForms["M_AllRmFuns"].ShowLoad();
            }
        }
        /// <summary>
        /// Fills the banner area with one of three things, in priority order. First comes a local
        /// ad.png under the startup folder, in a subfolder named by tBContext.Area. Next, when
        /// offline, comes a no-network placeholder. Last comes the remote roll page in the embedded
        /// browser.
        /// </summary>
        public virtual void LoadLbt()
        {
            string imgPath = Application.StartupPath + "\\" + tBContext.Area + "\\ad.png";
            //如果资质版本有广告展示图片，则优先采用该图片
            if (File.Exists(imgPath))
            {
                picDesk = new DSkinPictureBox();
                picDesk.BackgroundImage = Image.FromFile(imgPath);
                picDesk.BackgroundImageLayout = ImageLayout.Stretch;
                picDesk.Dock = DockStyle.Fill;
                pnlLbt.Controls.Clear();
                pnlLbt.Controls.Add(picDesk);
            }
            else
            {
                if (!NetConnect)
                {
                    var noNet = new NoNetConnectControl(nonetSize);
                    noNet.Dock = DockStyle.Fill;
                    noNet.DuiBackgroundRender.Radius = 8;
                    noNet.DuiBackgroundRender.BorderColor = Color.White;
                    noNet.DuiBackgroundRender.RenderBorders = true;
                    noNet.BackColor = Color.White;
                    pnlLbt.Controls.Clear();
                    pnlLbt.Controls.Add(noNet);
                    return;
                }
                controlHost.Visible = true;
                string url = BasicDB.Instance.AdvancedRollImagePath;
                // Appends the parameter with the right separator: page?id=1 becomes
                // page?id=1&winformtype=windowexternal, while plain page becomes
                // page?winformtype=windowexternal.
                if (url.Contains("?"))
                {
                    url += "&";
                }
                else
                {
                    url += "?";
                }
                url += "winformtype=windowexternal";
                webBrowser.ScriptErrorsSuppressed = true;
                // The JsEvents object is exposed to page script through ObjectForScripting, and
                // its DoGetRedirectUrl event is routed to the handler below, which opens the
                // address in the default browser.
                JsEvents menu = new JsEvents();
                menu.DoGetRedirectUrl += DoGetRedirectUrl;
                webBrowser.ObjectForScripting = menu;
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.IsWebBrowserContextMenuEnabled = false;
                webBrowser.Navigate(url);
            }
        }
        /// <summary>
        /// Receives the target address as the sender itself, read with ToString; an empty result is
        /// ignored.
        /// </summary>
        private void DoGetRedirectUrl(object sender, EventArgs e)
        {
            string url = sender.ToString();
            if (!string.IsNullOrEmpty(url))
            {
                ComFunction.OpenUrlInDefaultBrowser(url);
            }
        }
        /// <summary>
        /// Rebuilds the recent-projects list from ProHistory.ShowHistory. With no history, a
        /// no-content background image is shown instead of rows. Entries whose files no longer
        /// exist on disk are skipped without notice.
        /// </summary>
        public virtual void LoadFileList()
        {
            if (newPnlPrjList.Controls.Count > 0)
            {
                newPnlPrjList.Controls.Clear();
            }
            List<HistroyViewFileInfo> directoryList = new List<HistroyViewFileInfo>();
            //获取最近打开的工程文件
            string[] txtProjectFilePathNames = new ProHistory().ShowHistory();
            if (txtProjectFilePathNames == null || txtProjectFilePathNames.Length == 0)
            {
                newPnlPrjList.BackgroundImage = Properties.Resources.NoContent;
                newPnlPrjList.BackgroundImageLayout = ImageLayout.Center;
                return;
            }
            else
            {
                newPnlPrjList.BackgroundImage = null;
            }

            // Walks the history from its last entry to its first, so the last entry in the array
            // is listed at the top.
            for (int i = txtProjectFilePathNames.Length - 1; i >= 0; i--)
            {
                string item = txtProjectFilePathNames[i];
                if (File.Exists(item))
                {
                    HistroyViewFileInfo info = new HistroyViewFileInfo();
                    info.FilePath = item;
                    info.FileName = Path.GetFileName(item);
                    // The time shown is the file's last write time, not a recorded open time.
                    info.FileLastOpenTime = File.GetLastWriteTime(item).ToString("yyyy-MM-dd HH:mm:ss");
                    FileInfo fileInfo = new FileInfo(item);
                    // Size in megabytes to one decimal: 1572864 bytes gives 1572864 / 1024 / 1024
                    // = 1.5, shown as 1.5MB.
                    info.FileSize = (fileInfo.Length / 1024.0 / 1024.0).ToString("F1") + "MB";
                    directoryList.Add(info);
                }
            }
            int rowIndex = 1;
            foreach (var item in directoryList)
            {
                OneFileInfoItemT7 info = new OneFileInfoItemT7();
                info.FileName = item.FileName;
                info.FileSize = item.FileSize;
                info.FilePath = Path.GetDirectoryName(item.FilePath);
                info.LastOpenTime = item.FileLastOpenTime;
                info.Width = newPnlPrjList.Width - 40;
                // Rows are stacked by hand with a 10 px gap above each. With rows 60 px high, row
                // 1 sits at y = 10, row 2 at 20 + 60 = 80 and row 3 at 150. The width leaves 18 px
                // on the left and 22 px on the right.
                info.Location = new Point(18, 10 * rowIndex + (rowIndex - 1) * info.Height);
                // The full file path goes into the Tag of the row and of each label, so
                // OneFile_MouseClick can read it from whichever part was clicked.
                info.Tag = info.lblFileName.Tag = info.lblFileSize.Tag = info.lblLastOpenTime.Tag = item.FilePath;
                info.MouseClick += OneFile_MouseClick;
                info.lblFileName.MouseClick += OneFile_MouseClick;
                info.lblFileSize.MouseClick += OneFile_MouseClick;
                info.lblLastOpenTime.MouseClick += OneFile_MouseClick;
                newPnlPrjList.Controls.Add(info);
                rowIndex++;
            }
        }
        /// <summary>
        /// 最近文件鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OneFile_MouseClick(object sender, MouseEventArgs e)
        {
            // Disabling the whole control blocks further clicks while the project opens; the early
            // return and the end of the method both turn it back on.
            Enabled = false;
            string prjFile = ((Control)sender).Tag.ToString();
            if (File.Exists(prjFile))
            {
                // If the clicked file is already the open project, a tab item for M_OpenFile is
                // requested from parentForm and selected, and the file is not opened again.
                if (prjFile.Equals(tBContext.ProjectFilePathName))
                {
                    EpModule epModule = new EpModule();
                    epModule.ModuleCode = "M_OpenFile";
                    epModule.ModuleName = tBContext.ShowZfTBTool ? tBContext.BasicDB.ZfTBTool : "标书制作";
                    MenuTabItem item = parentForm.AddMenuTabItem(epModule, true, null);
                    parentForm.ResetTabSelected(item, true);
                    Enabled = true;
                    return;
                }
                // Failures while opening are logged and shown as an error message rather than
                // propagated, so execution still reaches the re-enable at the end.
                try
                {
                    parentForm.OpenFormByModuleCode("M_OpenFile", prjFile);
                }
                catch (Exception ex)
                {
                    Bizlogic.Golobal.Log.Error("打开工程失败", ex);
                    MsgBox.ShowError("打开工程失败:" + ex.Message);
                }

            }
            else
            {
                // A file that vanished after the list was built is offered for removal; on yes the
                // history entry is removed and the list rebuilt.
                var res = MsgBox.ShowQuestionYesNo("选择的项目文件不存在，是否从最近项目列表中移除？");
                if (res)
                {
                    new ProHistory().RemoveHistory(prjFile);
                    LoadFileList();
                }
            }
            Enabled = true;
        }
        /// <summary>
        /// Recomputes the module lists, appends any extra module, then rebuilds both grids from
        /// ConfigModuleList. Offline, every module becomes a small tile in the common-functions
        /// panel, the hot-services panel shows the no-network placeholder and the three More
        /// buttons are hidden. Online, ModuleType 01 goes to the common-functions flow panel, 02 to
        /// the hot-services panel, and any other type is not shown.
        /// </summary>
        public virtual void LoadFunctionList()
        {
            SetFunctionList();
            AddExtFunctionList();
            if (flowPnlCYFunList.Controls.Count > 0)
            {
                flowPnlCYFunList.Controls.Clear();
            }
            if (newPnlRmService.Controls.Count > 0)
            {
                newPnlRmService.Controls.Clear();
            }
            if (!NetConnect)
            {
                NoNetConnectControl noNet = new NoNetConnectControl(nonetSize);
                noNet.Dock = DockStyle.Fill;
                newPnlRmService.Controls.Add(noNet);
                btnAllCy.Visible = false;
                btnAllBk.Visible = false;
                btnAllRm.Visible = false;
                // Iterates a copy, so changes to ConfigModuleList during the loop do not disturb
                // the enumeration.
                foreach (EpModule item in new List<EpModule>(tBContext.ConfigModuleList))
                {
                    OneFuctionItem2T7 wfi = new OneFuctionItem2T7();
                    // Each clickable part carries the EpModule in its Tag, which Item_MouseClick
                    // casts back.
                    wfi.pnlContent.Tag = wfi.picFunIcon.Tag = wfi.lblFunName.Tag = item;
                    wfi.FunName = item.ModuleName;
                    wfi.WebLogoInfo = item.LogoInfo;
                    dSkinToolTip1.SetToolTip(wfi.lblFunName, item.ModuleName);
                    dSkinToolTip1.SetToolTip(wfi.pnlContent, ComFunction.CutToolTip(item.Introduce));
                    // The VIP badge shows only when the module is VIP and is also flagged to show
                    // it, while IsVip keeps the raw flag.
                    wfi.IfVIP = item.IfVIP && item.IfShowVip;
                    wfi.Beta = item.IsBeta;
                    wfi.IsVip = item.IfVIP;
                    wfi.IconAssemblyName = item.AssemblyName_Icon;
                    wfi.IconResourceName = item.ResourceName_Icon;
                    wfi.pnlContent.MouseClick += Item_MouseClick;
                    wfi.picFunIcon.MouseClick += Item_MouseClick;
                    wfi.lblFunName.MouseClick += Item_MouseClick;
                    wfi.Margin = new Padding(20, 0, 0, 16);
                    wfi.viptype = item.viptype;
                    wfi.viplogo = item.viplogo;

                    flowPnlCYFunList.Controls.Add(wfi);
                }
                // Returns before ResetControl, so offline tiles keep their default width until the
                // next resize.
                return;
            }
            else
            {
                List<EpModule> listCY = new List<EpModule>(tBContext.ConfigModuleList);

                // Counts only type 02 items, which are positioned by hand below.
                int indexCY = 1;
                foreach (var item in listCY)//常用功能
                {
                    switch (item.ModuleType)
                    {
                        case "01":
                            OneFuctionItem2T7 wfi = new OneFuctionItem2T7();
                            wfi.pnlContent.Tag = wfi.picFunIcon.Tag = wfi.lblFunName.Tag = item;
                            wfi.FunName = item.ModuleName;
                            wfi.WebLogoInfo = item.LogoInfo;
                            dSkinToolTip1.SetToolTip(wfi.lblFunName, item.ModuleName);
                            dSkinToolTip1.SetToolTip(wfi.pnlContent, ComFunction.CutToolTip(item.Introduce));
                            wfi.IfVIP = item.IfVIP && item.IfShowVip;
                            wfi.Beta = item.IsBeta;
                            wfi.IsVip = item.IfVIP;
                            wfi.IconAssemblyName = item.AssemblyName_Icon;
                            wfi.IconResourceName = item.ResourceName_Icon;
                            wfi.pnlContent.MouseClick += Item_MouseClick;
                            wfi.picFunIcon.MouseClick += Item_MouseClick;
                            wfi.lblFunName.MouseClick += Item_MouseClick;
                            wfi.Margin = new Padding(20, 0, 0, 16);
                            wfi.viptype = item.viptype;
                            wfi.viplogo = item.viplogo;
                            wfi.logocdnurl = item.logocdnurl;
                            wfi.viplogocdnurl = item.viplogocdnurl;
                            flowPnlCYFunList.Controls.Add(wfi);
                            break;
                        case "02":
                            OneFuctionItem4T7 wfi4 = new OneFuctionItem4T7();
                            wfi4.lblFunName.Tag = wfi4.lblFunIntro.Tag = wfi4.pnlContent.Tag = item;
                            wfi4.FunName = item.ModuleName;
                            wfi4.WebLogoInfo = item.LogoInfo;
                            dSkinToolTip1.SetToolTip(wfi4.lblFunName, item.ModuleName);
                            wfi4.FunIntro = item.Introduce;
                            dSkinToolTip1.SetToolTip(wfi4.lblFunIntro, ComFunction.CutToolTip(item.Introduce));
                            wfi4.IfVIP = item.IfVIP && item.IfShowVip;
                            wfi4.Beta = item.IsBeta;
                            wfi4.IsVip = item.IfVIP;
                            wfi4.IconAssemblyName = item.AssemblyName_Icon;
                            wfi4.IconResourceName = item.ResourceName_Icon;
                            // Hot-service tiles are laid out in one row with a 13 px gap. With
                            // tiles 200 px wide, the first sits at x = 13, the second at 26 + 200
                            // = 226 and the third at 39 + 400 = 439.
                            wfi4.Location = new Point(13 * indexCY + wfi4.Width * (indexCY - 1), 0);
                            wfi4.pnlContent.MouseClick += Item_MouseClick;
                            wfi4.lblFunIntro.MouseClick += Item_MouseClick;
                            wfi4.lblFunName.MouseClick += Item_MouseClick;
                            wfi4.viptype = item.viptype;
                            wfi4.viplogo = item.viplogo;
                            wfi4.logocdnurl = item.logocdnurl;
                            wfi4.viplogocdnurl = item.viplogocdnurl;
                            newPnlRmService.Controls.Add(wfi4);
                            indexCY++;
                            break;
                    }

                }


            }
            // Sizes the new common-function tiles to the current panel width.
            ResetControl();

        }
        /// <summary>
        /// Offline, the card's children, labels and arrows included, are replaced by the no-network
        /// placeholder and its background is removed; the method then goes on to the list checks.
        /// With no items nothing more happens and the timer stays off. With exactly one item the
        /// arrows are hidden. With one or more items the current item is shown and the timer
        /// started.
        /// </summary>
        public virtual void LoadBqbkInfo()
        {
            if (!NetConnect)
            {
                NoNetConnectControl noNet = new NoNetConnectControl(nonetSize);
                noNet.Dock = DockStyle.Fill;
                pnlBKInfo.Controls.Clear();
                pnlBKInfo.Controls.Add(noNet);
                pnlBKInfo.BackgroundImage = null;
            }
            if (bqInfos == null || bqInfos.Count < 1)
            {
                return;
            }
            if (bqInfos.Count <= 1)
            {
                btnPre.Visible = false;
                btnNext.Visible = false;
            }
            ShowCurBqbkInfo();
            timer1.Enabled = true;
            timer1.Start();
        }
        /// <summary>
        /// Runs the module stored in the clicked part's Tag through parentForm, then writes a usage
        /// log only for modules that carry an applicationGuid.
        /// </summary>
        protected void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            parentForm.DoItemClick((EpModule)c.Tag);
            if (!string.IsNullOrEmpty(((EpModule)c.Tag).applicationGuid))//统计
            {
                new AccessLogHelper().AddFuncLog(((EpModule)c.Tag).applicationGuid);
            }
        }
        /// <summary>
        /// Keeps the floating control at the bottom-right with a 10 px margin: in a 1207 x 718
        /// parent, a 100 x 100 control moves to (1097, 608).
        /// </summary>
        protected async void HomeDeskCtl_SizeChanged(object sender, EventArgs e)
        {
            if (floatControl != null)
            {
                var con = pnlMid.Parent;
                floatControl.Location = new Point(con.Width - floatControl.Width - 10, con.Height - floatControl.Height - 10);
            }
            // The resize runs ResetControl on the UI thread, because it touches control sizes and
            // window handles, which WinForms expects on the thread that created them.
            ResetControl();
        }
        /// <summary>
        /// Skipped while the control has zero height. The right column takes 37% of the width, and
        /// the banner is half as tall as that column is wide. At width 1207, 1207 * 0.37 = 446.59
        /// rounds to 447, and 447 * 0.5 = 223.5 becomes 224 because Convert.ToInt32 rounds halves
        /// to the even number.
        /// </summary>
        protected virtual void ResetControl()
        {
            if (Height == 0)
            {
                return;
            }
            SuspendLayout();
            pnlRight.Width = Convert.ToInt32(Width * 0.37);
            pnlLbt.Height = Convert.ToInt32(pnlRight.Width * 0.5);
            ResumeLayout();
            flowPnlCYFunList.SuspendLayout();
            foreach (Control item in flowPnlCYFunList.Controls)
            {
                if (item is OneFuctionItem2T7)
                {
                    // Three tiles per row with 80 px reserved: a 740 px panel gives (740 - 80) / 3
                    // = 220 px tiles, integer division dropping any remainder.
                    item.Width = (flowPnlCYFunList.Width - 80) / 3;
                }
            }
            // While the vertical bar is shown its width is set to 8 and a handler is attached that
            // restores 8 whenever the bar is resized.
            if (flowPnlCYFunList.VerticalScroll.Visible)
            {
                flowPnlCYFunList.VScrollBar.Width = 8;
                flowPnlCYFunList.VScrollBar.SizeChanged += VScrollBar_SizeChanged;
            }
            flowPnlCYFunList.ResumeLayout();
            //最近文件
            foreach (Control item in newPnlPrjList.Controls)
            {
                if (item is OneFileInfoItemT7)
                {
                    item.Width = newPnlPrjList.Width - 40;
                }
            }
            // The browser region is rebuilt here because a window region is fixed in pixels and
            // does not follow a resize.
            SetFormRoundRectRgn(webBrowser, 4);
        }
        /// <summary>
        /// Cancels any new browser window the page would open and passes the browser's status text
        /// to ComFunction.CallWebBrowserRun instead.
        /// </summary>
        private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //弹出窗事件，手动取消新窗口的打开
            e.Cancel = true;
            ComFunction.CallWebBrowserRun(((WebBrowser)sender).StatusText, false);
        }
        private void VScrollBar_SizeChanged(object sender, EventArgs e)
        {
            if (flowPnlCYFunList.VerticalScroll.Visible)
            {
                if (flowPnlCYFunList.VScrollBar.Width != 8)
                {
                    flowPnlCYFunList.VScrollBar.Width = 8;
                }
            }
        }
        /// <summary>
        /// Creates a rounded rectangle one pixel past the control's right and bottom edges, with
        /// corner ellipses of rgnRadius by rgnRadius, and applies it as the control's window region
        /// with a redraw. Reading Handle creates the window if it does not exist yet.
        /// </summary>
        public void SetFormRoundRectRgn(Control form, int rgnRadius)
        {
            int hNewRgn = CreateRoundRectRgn(0, 0, form.Width + 1, form.Height + 1, rgnRadius, rgnRadius);
            SetWindowRgn(form.Handle, hNewRgn, true);
            DeleteObject(hNewRgn);
        }
        /// <summary>
        /// Builds an EpModule naming the project form's assembly and class and opens it as a main
        /// tab. Its name follows ShowZfTBTool as in OneFile_MouseClick, and its VIP check follows
        /// BasicDB.Instance.IfProjectCheckVip.
        /// </summary>
        public virtual void btnOpenPrj_MouseClick(object sender, MouseEventArgs e)
        {
            EpModule item = new EpModule();
            item.ModuleCode = "M_OpenFile";
            item.AssemblyName_Form = "LorroLin";
            item.FullClassName_Form = "LorroLin.MainForm";
            item.ModuleName = tBContext.ShowZfTBTool ? tBContext.BasicDB.ZfTBTool : "标书制作";
            item.Target = FormTarget.Main;
            item.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            parentForm.DoItemClick(item);
        }
        /// <summary>
        /// Like the open button, but it targets the new-project form as a modal sub-window.
        /// </summary>
        public virtual void btnNewPrj_MouseClick(object sender, MouseEventArgs e)
        {
            EpModule item = new EpModule();
            item.ModuleCode = "M_NewFile";
            item.AssemblyName_Form = "LorroLin";
            item.FullClassName_Form = "LorroLin.frmNew";
            item.ModuleName = "新建工程";
            item.Target = FormTarget.SubModal;
            item.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            parentForm.DoItemClick(item);
        }
        /// <summary>
        /// Module code M_AllCyFuns is the same key CtrLogin_AfterChoosePlatForm looks up to refresh
        /// this tab.
        /// </summary>
        protected void lblAllCy_Click(object sender, EventArgs e)
        {
            EpModule epModule = new EpModule();
            epModule.ModuleCode = "M_AllCyFuns";
            epModule.AssemblyName_Form = "TorveRex.Pro";
            epModule.FullClassName_Form = "TorveRex.Pro.ProForm.AllFuncsByTypeForm_CY";
            epModule.ModuleName = "全部应用";
            epModule.Target = FormTarget.Main;
            parentForm.DoItemClick(epModule);
        }
        /// <summary>
        /// Module code M_AllRmFuns is the same key CtrLogin_AfterChoosePlatForm looks up to refresh
        /// this tab.
        /// </summary>
        protected void lblAllRm_Click(object sender, EventArgs e)
        {
            EpModule epModule = new EpModule();
            epModule.ModuleCode = "M_AllRmFuns";
            epModule.AssemblyName_Form = "TorveRex.Pro";
            epModule.FullClassName_Form = "TorveRex.Pro.ProForm.AllFuncsByTypeForm_RM";
            epModule.ModuleName = "热门服务";
            epModule.Target = FormTarget.Main;
            parentForm.DoItemClick(epModule);
        }
        /// <summary>
        /// Manual navigation stops the timer and starts it again, so a full minute passes before
        /// the next automatic step. Moving forward from the last item wraps: with 5 items, 5 goes
        /// to 1.
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            if (bqInfos == null)
            {
                return;
            }
            timer1.Stop();
            if (curBqCount == bqInfos.Count)
            {
                curBqCount = 1;
            }
            else
            {
                curBqCount = curBqCount + 1;
            }
            ShowCurBqbkInfo();
            timer1.Start();
        }
        /// <summary>
        /// Moving backward from the first item wraps to the last: with 5 items, 1 goes to 5.
        /// </summary>
        protected void btnPre_Click(object sender, EventArgs e)
        {
            if (bqInfos == null)
            {
                return;
            }
            timer1.Stop();
            if (curBqCount == 1)
            {
                curBqCount = bqInfos.Count;
            }
            else
            {
                curBqCount = curBqCount - 1;
            }
            ShowCurBqbkInfo();
            timer1.Start();
        }
        /// <summary>
        /// The timer is only started by LoadBqbkInfo once bqInfos holds at least one item; each
        /// tick advances the same way as the next button.
        /// </summary>
        protected void timer1_Tick(object sender, EventArgs e)
        {
            if (curBqCount == bqInfos.Count)
            {
                curBqCount = 1;
            }
            else
            {
                curBqCount = curBqCount + 1;
            }
            ShowCurBqbkInfo();
        }
        /// <summary>
        /// Ignores out-of-range positions, then fills the card from item curBqCount - 1. The
        /// heading depends on infotype 01 or 02 and otherwise keeps its previous text. Non-empty
        /// BkTitle, BkContent and BkDetail values from BasicDB replace the heading, title and body.
        /// A BkDetail override also disables both labels so their clicks no longer open the item,
        /// and no code here enables them again.
        /// </summary>
        private void ShowCurBqbkInfo()
        {
            if (bqInfos == null || curBqCount < 1 || curBqCount > bqInfos.Count)
            {
                return;
            }
            if (bqInfos[curBqCount - 1].infotype == "01")
            {
                lblBKTitle.Text = "标桥百科";
            }
            else if (bqInfos[curBqCount - 1].infotype == "02")
            {
                lblBKTitle.Text = "项目资讯";
            }
            if (!string.IsNullOrEmpty(tBContext.BasicDB.BkTitle))
            {
                lblBKTitle.Text = tBContext.BasicDB.BkTitle;
            }
            lblBqInfoTitle.Text = bqInfos[curBqCount - 1].infotitle;
            if (!string.IsNullOrEmpty(tBContext.BasicDB.BkContent))
            {
                lblBqInfoTitle.Text = tBContext.BasicDB.BkContent;
            }
            // The item itself is stored in each label's Tag for lblBqInfo_Click.
            lblBqInfoTitle.Tag = bqInfos[curBqCount - 1];
            dSkinToolTip1.SetToolTip(lblBqInfoTitle, lblBqInfoTitle.Text);

            lblBqInfo.Text = bqInfos[curBqCount - 1].briefcontent;
            if (!string.IsNullOrEmpty(tBContext.BasicDB.BkDetail))
            {
                lblBqInfo.Text = tBContext.BasicDB.BkDetail;

                lblBqInfo.Enabled = false;
                lblBqInfoTitle.Enabled = false;
            }
            lblBqInfo.Tag = bqInfos[curBqCount - 1];
            dSkinToolTip1.SetToolTip(lblBqInfo, ComFunction.CutToolTip(lblBqInfo.Text));
            // Renders the counter as HTML with the current position in blue, such as 2/5.
            hlBqInfo.Text = "<span style='color:#0D5EFA;font-family:Microsoft YaHei;font-size:14px;'>" + curBqCount + "</span><span style='color:#333333;font-family:Microsoft YaHei;font-size:14px;'>/" + bqInfos.Count + "</span>";
        }
        /// <summary>
        /// Logs a usage entry under PT_008_BASIC, then opens the page from BqbkAllUrl in a web-page
        /// form.
        /// </summary>
        protected void lblAllBk_Click(object sender, EventArgs e)
        {
            string url = tBContext.BasicDB.BqbkAllUrl;

            EpModule epModule = new EpModule();
            epModule.ModuleCode = "M_Bqbk";
            epModule.ApplicationUrl = url;
            epModule.AssemblyName_Form = "TorveRex.Pro";
            epModule.FullClassName_Form = "TorveRex.Pro.QuickMenu.UseWebConfigUrl";
            epModule.ModuleName = "标桥百科";
            epModule.Target = FormTarget.Main;
            ModuleHelper.AddFunsLogByCode(tBContext, "PT_008_BASIC");
            parentForm.DoItemClick(epModule);
        }
        /// <summary>
        /// Opens the clicked item's link in a web-page form. The module code embeds the item's
        /// rowguid, giving each item its own code. A label with no item in its Tag does nothing.
        /// </summary>
        protected void lblBqInfo_Click(object sender, EventArgs e)
        {
            BqbkInfomation bq = (BqbkInfomation)((Control)sender).Tag;
            if (bq == null)
            {
                return;
            }
            EpModule epModule = new EpModule();
            epModule.ModuleCode = "M_BqbkItem" + bq.rowguid;
            epModule.ApplicationUrl = bq.linkurl;
            epModule.AssemblyName_Form = "TorveRex.Pro";
            epModule.FullClassName_Form = "TorveRex.Pro.QuickMenu.UseWebConfigUrl";
            epModule.ModuleName = bq.infotitle;
            epModule.Target = FormTarget.Main;
            ModuleHelper.AddFunsLogByCode(tBContext, "PT_008_BASIC");
            parentForm.DoItemClick(epModule);
        }
        /// <summary>
        /// Shows the floating support entry unless the app state for SET_003_BASIC is None. The
        /// control is created only once, with the state passed as its integer value. On each call
        /// it is re-added to pnlMid's parent and brought to the front.
        /// </summary>
        protected virtual void ShowFloatForm()
        {
            var appState = ModuleHelper.GetAppState("SET_003_BASIC", tBContext);
            if (appState.ChildAppState == ModuleHelper.ChildAppState.None)
            {
                return;
            }
            var parent = pnlMid.Parent;
            if (floatControl == null)
            {
                floatControl = new FloatControl("技术客服", Convert.ToInt32(appState.ChildAppState));
                floatControl.Location = new Point(parent.Width - floatControl.Width - 10, parent.Height - floatControl.Height - 10);
                floatControl.ItemClick += FloatForm_MouseClick;
            }
            parent.Controls.Add(floatControl);
            floatControl.BringToFront();
        }
        private void FloatForm_MouseClick(object sender, EventArgs e)
        {
            // Resolves the presenter from a type name built with BasicDB.Instance.SoftWareArea and
            // calls OpenFeFu with this context.
            TBContext.Instance.GetExtType<MainFormPresenter>("TorveRex.Bizlogic." + BasicDB.Instance.SoftWareArea + ".MainFormPresenter").OpenFeFu(tBContext);
        }
        /// <summary>
        /// Set when the extra module should be appended; nothing in this class clears it, so every
        /// later LoadFunctionList appends the module again through AddExtFunctionList.
        /// </summary>
        private bool IsAddZJModule { get; set; }
        protected async void ShowAddEconMakeTipsAsync()
        {
            // LoadAddEconMakeTips is queued to the UI thread so its modal dialog runs there after
            // loading finishes.
            BeginInvoke(new Action(LoadAddEconMakeTips));
        }
        /// <summary>
        /// Does nothing unless JJB.IsShowZJInfo() is true. When IsNotShowTips is not 1 the dialog
        /// is shown, and OK sets the flag and rebuilds the grids so the module appears. When tips
        /// are suppressed, AddExtFunctionList reads the choice from JJB.IsAddZJModule instead.
        /// </summary>
        private void LoadAddEconMakeTips()
        {
            if (!JJB.IsShowZJInfo())
            {
                return;
            }
            if (JJB.IsNotShowTips != "1")
            {
                ZJMessageForm message = new ZJMessageForm(BasicDB.Instance.SWB_SoftName);
                if (message.ShowDialog() == DialogResult.OK)
                {
                    IsAddZJModule = true;
                    LoadFunctionListAgain();
                }
            }
        }
        /// <summary>
        /// 增加额外的应用列表，主要用于子应用窗口弹窗提示
        /// </summary>
        protected void AddExtFunctionList()
        {
            // The flag is taken from the stored setting only when both IsNotShowTips and
            // IsAddZJModule are 1, and it is never cleared here.
            if (!JJB.IsShowZJInfo())
            {
                return;
            }
            if (JJB.IsNotShowTips == "1")
            {
                if (JJB.IsAddZJModule == "1")
                {
                    IsAddZJModule = true;
                }
            }

            if (IsAddZJModule)
            {
                AddEconMakeFunc();
            }
        }
        /// <summary>
        /// Looks up the M_ZaoJia plug-in module and appends it to both module lists. It takes the
        /// type of the first application type named 实用工具 and keeps its own type when none matches.
        /// A missing module means nothing is added.
        /// </summary>
        private void AddEconMakeFunc()
        {
            EpModule epModule = ModuleHelper.GetPlugInActionFormByItemCode("M_ZaoJia", parentForm);
            if (epModule == null)
            {
                return;
            }
            foreach (PrefectureApplicationTypeList appType in tBContext.PrefectureInfo.applicationtypelist)
            {
                if (appType.typename == "实用工具")
                {
                    epModule.ApplicationType = appType.type;
                    break;
                }
            }
            tBContext.ConfigModuleList.Add(epModule);
            tBContext.AllModuleList.Add(epModule);
        }

        private delegate void DoLoadFunction();
        /// <summary>
        /// Runs LoadFunctionList directly on the UI thread, or queues itself there with BeginInvoke
        /// when called from another thread.
        /// </summary>
        private void LoadFunctionListAgain()
        {
            if (InvokeRequired)
            {
                DoLoadFunction d = new DoLoadFunction(LoadFunctionListAgain);
                BeginInvoke(d);
            }
            else
            {
                LoadFunctionList();
            }
        }
    }

}
