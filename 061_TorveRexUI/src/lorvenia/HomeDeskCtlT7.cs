/*
 * Builds and maintains a home desk screen. The left side holds a recent-project list with a
 * regional advert strip below it. The right side holds a fixed-size technical support panel above
 * a list of service modules. InitializeComponent lays out the inherited controls in designer
 * style, then calls InitializeCustomLayout, which a flag limits to one run; it hides the login
 * strip, browser and encyclopedia card and re-stacks the right column. At runtime LoadLoginInfo
 * builds the support panel from tBContext, subscribes to its events, then fills the module list
 * and the advert. Recent-project rows are created in LoadFileList and restyled on every resize
 * through the same three Apply helpers, while reflection helpers read loosely typed context
 * objects by property name for the region and platform combos.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.MenuPro;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.lorvenia;
using TorveRex.Pro.Component;
using TorveRex.UI.IxriRen.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Global;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao;
namespace TorveRex.UI.lorvenia
{
    // Names that two of the imported namespaces hold: the Windows link label, the area's ComFunction
    // (it derives from the core one); the recent-file item and the drop menu of TalreNex under the
    // names of their other version.
    using LinkLabel = System.Windows.Forms.LinkLabel;
    using ComFunction = TorveRex.Bizlogic.lorvenia.ComFunction;
    using FileHistoryItemV3 = TalreNex.Controls.FileHistoryItemV2;
    using MenuDropList1 = TalreNex.MenuDropList;
    /// <summary>
    /// Hides the base class of the same name by subclassing it and overriding its layout and
    /// loading hooks (LoadLbt, LoadLoginInfo, LoadFileList, LoadFunctionList, ResetControl and
    /// others), so the base drives when each of these runs.
    /// </summary>
    public class HomeDeskCtlT7 : TorveRex.HomeDesk.HomeDeskCtlT7
    {
        /// <summary>
        /// Set on the first run of InitializeCustomLayout. Later calls from LoadLbt and
        /// LoadLoginInfo then return at once instead of clearing and re-adding the right column a
        /// second time.
        /// </summary>
        private bool customLayoutInitialized;
        /// <summary>
        /// Raised while the combos are refilled in code, so that cmbRegion_SelectedIndexChanged
        /// ignores the selection changes that the refill itself causes.
        /// </summary>
        private bool updatingPlatformCombo;
        private DSkinPanel pnlRegionBar;
        private DSkinPanel pnlSupportCard;
        private Label lblRegionTitle;
        private Label lblPlatformTitle;
        private ComboBox cmbRegion;
        private ComboBox cmbPlatform;
        private LinkLabel lnkOpenPlatform;
        private Label lblSupportTag;
        private DSkinPanel pnlSupportQrOuter;
        private Label lblSupportQrTip;
        private TextBox lblManagerValue;
        private TextBox lblHotlineValue;
        private TextBox lblQqValue;
        private PictureBox picSupportQr;

        private TechSupportPanelV2 techSupportPanel; // 技术支持面板（扫码图片动态）
        /// <summary>
        /// The context whose TechSupportPanelRefreshRequested event this control is subscribed to,
        /// kept so the handler can be detached on context change or in Dispose.
        /// </summary>
        private TorveRex.Bizlogic.lorvenia.TBContext techSupportRefreshContext;
        private NormalListBox HomeDeskCtlRBCTLB;
        private DSkinPictureBox picAdvBottom;
        private DSkinPanel pnlAdvBottom;
        /// <summary>
        /// Region/platform pairs gathered by RefreshRegionAndPlatform; BindPlatformByRegion filters
        /// this list to fill cmbPlatform.
        /// </summary>
        private readonly List<PlatformOption> platformOptions = new List<PlatformOption>();
        /// <summary>
        /// Fixed pixel size of the support panel; pnlLbt and pnlRight are pinned to these values so
        /// the panel never stretches.
        /// </summary>
        private const int TechSupportWidth = 296;
        private const int TechSupportHeight = 356;
        /// <summary>
        /// Creates and configures every control in designer style. The 60000 ms interval gives
        /// timer1 a one-minute tick. It ends by calling InitializeCustomLayout, so the custom
        /// arrangement replaces this one before the control is first shown.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager Resources = new global::System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlT7));
            this.pnlLbt = new DSkinPanel();
            this.controlHost = new global::DSkin.Controls.ControlHost();
            this.webBrowser = new global::System.Windows.Forms.WebBrowser();
            this.dSkinToolTip1 = new global::DSkin.Controls.DSkinToolTip(components);
            this.btnAllCy = new global::TalreNex.Controls.WhiteBlueButton();
            this.btnAllBk = new global::TalreNex.Controls.WhiteBlueButton();
            this.btnAllRm = new global::TalreNex.Controls.WhiteBlueButton();
            this.pnlMid = new DSkinPanel();
            this.panFunListBase = new DSkinPanel();
            this.pnlCYFunList = new DSkinPanel();
            this.newPnlPrjList = new DSkinNewPanel();
            this.HomeDeskCtlRBCTLB = new global::TalreNex.Controls.NormalListBox();
            this.pnlPrjTitle = new DSkinPanel();
            this.picPrj = new DSkinPictureBox();
            this.flowPnlButtons = new global::DSkin.Controls.DSkinFlowLayoutPanel();
            this.btnOpenPrj = new global::DSkin.Controls.DSkinButton();
            this.btnNewPrj = new global::DSkin.Controls.DSkinButton();
            this.lblPrjTitle = new global::TalreNex.Controls.GridTitle();
            this.pnlLogin = new DSkinPanel();
            this.newPnlRmService = new DSkinNewPanel();
            this.pnlRmServiceTitle = new DSkinPanel();
            this.picRmService = new DSkinPictureBox();
            this.lblRmServiceTitle = new global::TalreNex.Controls.GridTitle();
            this.picCYFun = new DSkinPictureBox();
            this.lblCYFunTitle = new global::TalreNex.Controls.GridTitle();
            this.pnlRight = new DSkinPanel();
            this.pnlBKList = new DSkinPanel();
            this.picBkService = new DSkinPictureBox();
            this.lblBKTitle = new global::TalreNex.Controls.GridTitle();
            this.pnlBKInfo = new DSkinPanel();
            this.hlBqInfo = new global::DSkin.Controls.DSkinHtmlLabel();
            this.btnNext = new global::DSkin.Controls.DSkinLabel();
            this.btnPre = new global::DSkin.Controls.DSkinLabel();
            this.lblBqInfo = new global::DSkin.Controls.DSkinLabel();
            this.lblBqInfoTitle = new global::DSkin.Controls.DSkinLabel();
            this.pnlSplit = new DSkinPanel();
            this.pnlPrjList = new DSkinPanel();
            this.timer1 = new global::System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)(this.HomeDeskCtlRBCTLB)).BeginInit();
            this.pnlLbt.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.pnlMid.SuspendLayout();
            this.panFunListBase.SuspendLayout();
            this.pnlCYFunList.SuspendLayout();
            this.pnlPrjTitle.SuspendLayout();
            this.flowPnlButtons.SuspendLayout();
            this.pnlRmServiceTitle.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlBKList.SuspendLayout();
            this.pnlBKInfo.SuspendLayout();
            this.pnlPrjList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlLbt.Controls.Add(this.controlHost);
            this.pnlLbt.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlLbt.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.Empty;
            this.pnlLbt.Location = new global::System.Drawing.Point(0, 0);
            this.pnlLbt.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 10);
            this.pnlLbt.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new global::System.Drawing.Size(TechSupportWidth, 241);
            this.pnlLbt.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.webBrowser);
            this.controlHost.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new global::System.Drawing.Point(0, 0);
            this.controlHost.Margin = new global::System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new global::System.Drawing.Size(362, 231);
            this.controlHost.TabIndex = 0;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = global::System.Drawing.Color.Empty;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new global::System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new global::System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new global::System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new global::System.Drawing.Size(362, 231);
            this.webBrowser.TabIndex = 0;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new global::System.Drawing.Size(32, 32);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnAllCy
            // 
            this.btnAllCy.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.btnAllCy.AutoSize = false;
            this.btnAllCy.ButtonBorderWidth = 1;
            this.btnAllCy.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnAllCy.DialogResult = global::System.Windows.Forms.DialogResult.None;
            this.btnAllCy.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAllCy.DuiBackgroundRender.Radius = 8;
            this.btnAllCy.DuiBackgroundRender.RenderBorders = true;
            this.btnAllCy.Font = new global::System.Drawing.Font("微软雅黑", 14F);
            this.btnAllCy.ForeColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAllCy.HoverColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAllCy.HoverImage = null;
            this.btnAllCy.Location = new global::System.Drawing.Point(772, 16);
            this.btnAllCy.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnAllCy.Name = "btnAllCy";
            this.btnAllCy.NormalImage = null;
            this.btnAllCy.PressColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAllCy.PressedImage = null;
            this.btnAllCy.Radius = 4;
            this.btnAllCy.ShowButtonBorder = true;
            this.btnAllCy.Size = new global::System.Drawing.Size(46, 24);
            this.btnAllCy.TabIndex = 0;
            this.btnAllCy.Text = "更多";
            this.btnAllCy.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllCy.TextInnerPadding = new global::System.Windows.Forms.Padding(0, 6, 2, 5);
            this.btnAllCy.TextPadding = 0;
            this.btnAllCy.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.btnAllCy, "查看全部功能");
            this.btnAllCy.Click += new global::System.EventHandler(this.lblAllCy_Click);
            // 
            // btnAllBk
            // 
            this.btnAllBk.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.btnAllBk.AutoSize = false;
            this.btnAllBk.ButtonBorderWidth = 1;
            this.btnAllBk.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnAllBk.DialogResult = global::System.Windows.Forms.DialogResult.None;
            this.btnAllBk.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAllBk.DuiBackgroundRender.Radius = 8;
            this.btnAllBk.DuiBackgroundRender.RenderBorders = true;
            this.btnAllBk.Font = new global::System.Drawing.Font("微软雅黑", 14F);
            this.btnAllBk.ForeColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAllBk.HoverColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAllBk.HoverImage = null;
            this.btnAllBk.Location = new global::System.Drawing.Point(302, 16);
            this.btnAllBk.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnAllBk.Name = "btnAllBk";
            this.btnAllBk.NormalImage = null;
            this.btnAllBk.PressColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAllBk.PressedImage = null;
            this.btnAllBk.Radius = 4;
            this.btnAllBk.ShowButtonBorder = true;
            this.btnAllBk.Size = new global::System.Drawing.Size(46, 24);
            this.btnAllBk.TabIndex = 12;
            this.btnAllBk.Text = "更多";
            this.btnAllBk.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllBk.TextInnerPadding = new global::System.Windows.Forms.Padding(0, 6, 2, 5);
            this.btnAllBk.TextPadding = 0;
            this.btnAllBk.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.btnAllBk, "查看全部标桥百科");
            this.btnAllBk.Click += new global::System.EventHandler(this.lblAllBk_Click);
            // 
            // btnAllRm
            // 
            this.btnAllRm.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.btnAllRm.AutoSize = false;
            this.btnAllRm.ButtonBorderWidth = 1;
            this.btnAllRm.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnAllRm.DialogResult = global::System.Windows.Forms.DialogResult.None;
            this.btnAllRm.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAllRm.DuiBackgroundRender.Radius = 2;
            this.btnAllRm.DuiBackgroundRender.RenderBorders = true;
            this.btnAllRm.Font = new global::System.Drawing.Font("微软雅黑", 12F);
            this.btnAllRm.ForeColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAllRm.HoverColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAllRm.HoverImage = null;
            this.btnAllRm.Location = new global::System.Drawing.Point(300, 13);
            this.btnAllRm.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnAllRm.Name = "btnAllRm";
            this.btnAllRm.NormalImage = null;
            this.btnAllRm.PressColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnAllRm.PressedImage = null;
            this.btnAllRm.Radius = 2;
            this.btnAllRm.ShowButtonBorder = true;
            this.btnAllRm.Size = new global::System.Drawing.Size(40, 24);
            this.btnAllRm.TabIndex = 9;
            this.btnAllRm.Text = "全部";
            this.btnAllRm.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllRm.TextInnerPadding = new global::System.Windows.Forms.Padding(0, 6, 2, 5);
            this.btnAllRm.TextPadding = 0;
            this.btnAllRm.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAllRm.Visible = false;
            this.dSkinToolTip1.SetToolTip(this.btnAllRm, "查看全部服务");
            this.btnAllRm.Click += new global::System.EventHandler(this.lblAllRm_Click);
            // 
            // pnlMid
            // 
            this.pnlMid.BackColor = global::System.Drawing.Color.FromArgb(228, 236, 244);
            this.pnlMid.Borders.AllWidth = 0;
            this.pnlMid.Borders.BottomWidth = 0;
            this.pnlMid.Borders.LeftWidth = 0;
            this.pnlMid.Borders.RightWidth = 0;
            this.pnlMid.Borders.TopWidth = 0;
            this.pnlMid.Controls.Add(this.panFunListBase);
            this.pnlMid.Controls.Add(this.pnlLogin);
            this.pnlMid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlMid.Location = new global::System.Drawing.Point(0, 0);
            this.pnlMid.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlMid.Name = "pnlMid";
            this.pnlMid.Padding = new global::System.Windows.Forms.Padding(0, 0, 10, 0);
            this.pnlMid.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlMid.RightBottom")));
            this.pnlMid.Size = new global::System.Drawing.Size(845, 718);
            this.pnlMid.TabIndex = 5;
            // 
            // panFunListBase
            // 
            this.panFunListBase.BackColor = System.Drawing.Color.Transparent;
            this.panFunListBase.Controls.Add(this.pnlCYFunList);
            this.panFunListBase.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panFunListBase.Location = new global::System.Drawing.Point(0, 169);
            this.panFunListBase.Name = "panFunListBase";
            this.panFunListBase.Padding = new global::System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panFunListBase.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("panFunListBase.RightBottom")));
            this.panFunListBase.Size = new global::System.Drawing.Size(835, 549);
            this.panFunListBase.TabIndex = 8;
            this.panFunListBase.Text = "dSkinPanel1";
            // 
            // pnlCYFunList
            // 
            this.pnlCYFunList.BackColor = global::System.Drawing.Color.White;
            this.pnlCYFunList.Controls.Add(this.newPnlPrjList);
            this.pnlCYFunList.Controls.Add(this.pnlPrjTitle);
            this.pnlCYFunList.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlCYFunList.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.White;
            this.pnlCYFunList.DuiBackgroundRender.Radius = 32;
            this.pnlCYFunList.DuiBackgroundRender.RenderBorders = true;
            this.pnlCYFunList.Location = new global::System.Drawing.Point(0, 10);
            this.pnlCYFunList.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlCYFunList.MinimumSize = new global::System.Drawing.Size(0, 200);
            this.pnlCYFunList.Name = "pnlCYFunList";
            this.pnlCYFunList.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlCYFunList.RightBottom")));
            this.pnlCYFunList.Size = new global::System.Drawing.Size(835, 539);
            this.pnlCYFunList.TabIndex = 7;
            // 
            // newPnlPrjList
            // 
            this.newPnlPrjList.BackColor = global::System.Drawing.Color.White;
            this.newPnlPrjList.Controls.Add(this.HomeDeskCtlRBCTLB);
            this.newPnlPrjList.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.newPnlPrjList.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.White;
            this.newPnlPrjList.DuiBackgroundRender.Radius = 32;
            this.newPnlPrjList.DuiBackgroundRender.RenderBorders = true;
            this.newPnlPrjList.Location = new global::System.Drawing.Point(0, 52);
            this.newPnlPrjList.Margin = new global::System.Windows.Forms.Padding(0);
            this.newPnlPrjList.Name = "newPnlPrjList";
            this.newPnlPrjList.Padding = new global::System.Windows.Forms.Padding(0, 10, 0, 10);
            this.newPnlPrjList.Size = new global::System.Drawing.Size(835, 487);
            this.newPnlPrjList.TabIndex = 5;
            // 
            // HomeDeskCtlRBCTLB
            // 
            this.HomeDeskCtlRBCTLB.BackColor = global::System.Drawing.Color.Transparent;
            this.HomeDeskCtlRBCTLB.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.HomeDeskCtlRBCTLB.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.Transparent;
            this.HomeDeskCtlRBCTLB.Location = new global::System.Drawing.Point(0, 0);
            this.HomeDeskCtlRBCTLB.ListTop = 8;
            this.HomeDeskCtlRBCTLB.Margin = new global::System.Windows.Forms.Padding(0);
            this.HomeDeskCtlRBCTLB.Name = "HomeDeskCtlRBCTLB";
            this.HomeDeskCtlRBCTLB.ScrollBarWidth = 5;
            this.HomeDeskCtlRBCTLB.Size = new global::System.Drawing.Size(835, 477);
            this.HomeDeskCtlRBCTLB.TabIndex = 0;
            this.HomeDeskCtlRBCTLB.Text = "0";
            this.HomeDeskCtlRBCTLB.Value = 0.0;
            this.HomeDeskCtlRBCTLB.SizeChanged += new global::System.EventHandler(this.HomeDeskCtlRBCTLB_SizeChanged);
            // 
            // pnlAdvBottom
            // 
            this.pnlAdvBottom = new DSkinPanel();
            this.pnlAdvBottom.BackColor = Color.White;
            this.pnlAdvBottom.Dock = DockStyle.Bottom;
            this.pnlAdvBottom.Height = 167;

            this.picAdvBottom = new DSkinPictureBox();
            this.picAdvBottom.BackColor = System.Drawing.Color.White;
            this.picAdvBottom.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.homeDeskAdv;
            this.picAdvBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picAdvBottom.Name = "picAdvBottom";
            this.picAdvBottom.TabIndex = 0;
            this.picAdvBottom.Visible = false;
            this.pnlAdvBottom.Controls.Add(this.picAdvBottom);
            this.newPnlPrjList.Controls.Add(this.pnlAdvBottom);
            // 
            // pnlPrjTitle
            // 
            this.pnlPrjTitle.BackColor = global::System.Drawing.Color.White;
            this.pnlPrjTitle.Controls.Add(this.picPrj);
            this.pnlPrjTitle.Controls.Add(this.flowPnlButtons);
            this.pnlPrjTitle.Controls.Add(this.lblPrjTitle);
            this.pnlPrjTitle.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlPrjTitle.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.White;
            this.pnlPrjTitle.DuiBackgroundRender.Radius = 32;
            this.pnlPrjTitle.DuiBackgroundRender.RenderBorders = true;
            this.pnlPrjTitle.Location = new global::System.Drawing.Point(0, 0);
            this.pnlPrjTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlPrjTitle.Name = "pnlPrjTitle";
            this.pnlPrjTitle.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlPrjTitle.RightBottom")));
            this.pnlPrjTitle.Size = new global::System.Drawing.Size(835, 52);
            this.pnlPrjTitle.TabIndex = 4;
            // 
            // picPrj
            // 
            this.picPrj.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.ModuleIcon;
            this.picPrj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picPrj.Image = null;
            this.picPrj.Images = null;
            this.picPrj.Location = new global::System.Drawing.Point(18, 16);
            this.picPrj.Name = "picPrj";
            this.picPrj.Size = new global::System.Drawing.Size(24, 24);
            this.picPrj.TabIndex = 15;
            // 
            // flowPnlButtons
            // 
            this.flowPnlButtons.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.flowPnlButtons.BackColor = global::System.Drawing.Color.Transparent;
            this.flowPnlButtons.BitmapCache = false;
            this.flowPnlButtons.Controls.Add(this.btnOpenPrj);
            this.flowPnlButtons.Controls.Add(this.btnNewPrj);
            this.flowPnlButtons.Location = new global::System.Drawing.Point(655, 16);
            this.flowPnlButtons.Name = "flowPnlButtons";
            this.flowPnlButtons.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("flowPnlButtons.RightBottom")));
            this.flowPnlButtons.Size = new global::System.Drawing.Size(170, 30);
            this.flowPnlButtons.TabIndex = 16;
            // 
            // btnOpenPrj
            // 
            this.btnOpenPrj.ButtonBorderWidth = 1;
            this.btnOpenPrj.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOpenPrj.DialogResult = global::System.Windows.Forms.DialogResult.None;
            this.btnOpenPrj.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnOpenPrj.DuiBackgroundRender.Radius = 2;
            this.btnOpenPrj.DuiBackgroundRender.RenderBorders = false;
            this.btnOpenPrj.Font = new global::System.Drawing.Font("微软雅黑", 12F);
            this.btnOpenPrj.ForeColor = global::System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnOpenPrj.HoverColor = global::System.Drawing.Color.Empty;
            this.btnOpenPrj.HoverImage = null;
            this.btnOpenPrj.Image = global::TorveRex.UI.IxriRen.Properties.Resources.btnOpenPrj;
            this.btnOpenPrj.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenPrj.ImageOffset = new global::System.Drawing.Point(7, 1);
            this.btnOpenPrj.Location = new global::System.Drawing.Point(3, 3);
            this.btnOpenPrj.Name = "btnOpenPrj";
            this.btnOpenPrj.NormalImage = null;
            this.btnOpenPrj.PressColor = global::System.Drawing.Color.Empty;
            this.btnOpenPrj.PressedImage = null;
            this.btnOpenPrj.Radius = 0;
            this.btnOpenPrj.ShowButtonBorder = false;
            this.btnOpenPrj.Size = new global::System.Drawing.Size(76, 24);
            this.btnOpenPrj.TabIndex = 1;
            this.btnOpenPrj.Text = "打开项目";
            this.btnOpenPrj.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenPrj.TextInnerPadding = new global::System.Windows.Forms.Padding(16, 1, 0, 0);
            this.btnOpenPrj.TextPadding = 0;
            this.btnOpenPrj.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.btnOpenPrj_MouseClick);
            // 
            // btnNewPrj
            // 
            this.btnNewPrj.BaseColor = global::System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnNewPrj.ButtonBorderWidth = 1;
            this.btnNewPrj.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnNewPrj.DialogResult = global::System.Windows.Forms.DialogResult.None;
            this.btnNewPrj.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnNewPrj.DuiBackgroundRender.Radius = 2;
            this.btnNewPrj.DuiBackgroundRender.RenderBorders = true;
            this.btnNewPrj.Font = new global::System.Drawing.Font("微软雅黑", 12F);
            this.btnNewPrj.ForeColor = global::System.Drawing.Color.White;
            this.btnNewPrj.HoverColor = global::System.Drawing.Color.Empty;
            this.btnNewPrj.HoverImage = null;
            this.btnNewPrj.Image = global::TorveRex.UI.IxriRen.Properties.Resources.btnAddPrj;
            this.btnNewPrj.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewPrj.ImageOffset = new global::System.Drawing.Point(7, 0);
            this.btnNewPrj.Location = new global::System.Drawing.Point(85, 3);
            this.btnNewPrj.Name = "btnNewPrj";
            this.btnNewPrj.NormalImage = null;
            this.btnNewPrj.PressColor = global::System.Drawing.Color.Empty;
            this.btnNewPrj.PressedImage = null;
            this.btnNewPrj.Radius = 0;
            this.btnNewPrj.ShowButtonBorder = true;
            this.btnNewPrj.Size = new global::System.Drawing.Size(80, 24);
            this.btnNewPrj.TabIndex = 0;
            this.btnNewPrj.Text = "新建项目";
            this.btnNewPrj.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrj.TextInnerPadding = new global::System.Windows.Forms.Padding(16, 1, 0, 0);
            this.btnNewPrj.TextPadding = 0;
            this.btnNewPrj.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.btnNewPrj_MouseClick);
            // 
            // lblPrjTitle
            // 
            this.lblPrjTitle.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.lblPrjTitle.Font = new global::System.Drawing.Font("微软雅黑", 16F);
            this.lblPrjTitle.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblPrjTitle.Location = new global::System.Drawing.Point(50, 16);
            this.lblPrjTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblPrjTitle.Name = "lblPrjTitle";
            this.lblPrjTitle.Size = new global::System.Drawing.Size(72, 24);
            this.lblPrjTitle.TabIndex = 13;
            this.lblPrjTitle.Text = "最近工程";
            this.lblPrjTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPrjTitle.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlLogin.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlLogin.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.Transparent;
            this.pnlLogin.Location = new global::System.Drawing.Point(0, 0);
            this.pnlLogin.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlLogin.RightBottom")));
            this.pnlLogin.Size = new global::System.Drawing.Size(835, 169);
            this.pnlLogin.TabIndex = 5;
            // 
            // newPnlRmService
            // 
            this.newPnlRmService.BackColor = global::System.Drawing.Color.Transparent;
            this.newPnlRmService.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.newPnlRmService.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.Transparent;
            this.newPnlRmService.DuiBackgroundRender.Radius = 16;
            this.newPnlRmService.DuiBackgroundRender.RenderBorders = false;
            this.newPnlRmService.Location = new global::System.Drawing.Point(0, 52);
            this.newPnlRmService.Margin = new global::System.Windows.Forms.Padding(0);
            this.newPnlRmService.Name = "newPnlRmService";
            this.newPnlRmService.Size = new global::System.Drawing.Size(362, 148);
            this.newPnlRmService.TabIndex = 5;
            // 
            // pnlRmServiceTitle
            // 
            this.pnlRmServiceTitle.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlRmServiceTitle.Controls.Add(this.btnAllRm);
            this.pnlRmServiceTitle.Controls.Add(this.picRmService);
            this.pnlRmServiceTitle.Controls.Add(this.lblRmServiceTitle);
            this.pnlRmServiceTitle.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlRmServiceTitle.Location = new global::System.Drawing.Point(0, 0);
            this.pnlRmServiceTitle.DuiBackgroundRender.Radius = 16;
            this.pnlRmServiceTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlRmServiceTitle.Name = "pnlRmServiceTitle";
            this.pnlRmServiceTitle.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlRmServiceTitle.RightBottom")));
            this.pnlRmServiceTitle.Size = new global::System.Drawing.Size(362, 52);
            this.pnlRmServiceTitle.TabIndex = 3;
            // 
            // picRmService
            // 
            this.picRmService.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.ModuleIcon;
            this.picRmService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picRmService.Image = null;
            this.picRmService.Images = null;
            this.picRmService.Location = new global::System.Drawing.Point(18, 16);
            this.picRmService.Name = "picRmService";
            this.picRmService.Size = new global::System.Drawing.Size(24, 24);
            this.picRmService.TabIndex = 7;
            // 
            // lblRmServiceTitle
            // 
            this.lblRmServiceTitle.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.lblRmServiceTitle.Font = new global::System.Drawing.Font("微软雅黑", 16F);
            this.lblRmServiceTitle.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblRmServiceTitle.Location = new global::System.Drawing.Point(50, 16);
            this.lblRmServiceTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblRmServiceTitle.Name = "lblRmServiceTitle";
            this.lblRmServiceTitle.Size = new global::System.Drawing.Size(72, 24);
            this.lblRmServiceTitle.TabIndex = 2;
            this.lblRmServiceTitle.Text = "热门服务";
            this.lblRmServiceTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRmServiceTitle.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picCYFun
            // 
            this.picCYFun.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.ModuleIcon;
            this.picCYFun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picCYFun.Image = null;
            this.picCYFun.Images = null;
            this.picCYFun.Location = new global::System.Drawing.Point(18, 16);
            this.picCYFun.Name = "picCYFun";
            this.picCYFun.Size = new global::System.Drawing.Size(24, 24);
            this.picCYFun.TabIndex = 6;
            // 
            // lblCYFunTitle
            // 
            this.lblCYFunTitle.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.lblCYFunTitle.Font = new global::System.Drawing.Font("微软雅黑", 16F);
            this.lblCYFunTitle.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCYFunTitle.Location = new global::System.Drawing.Point(50, 16);
            this.lblCYFunTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblCYFunTitle.Name = "lblCYFunTitle";
            this.lblCYFunTitle.Size = new global::System.Drawing.Size(72, 24);
            this.lblCYFunTitle.TabIndex = 2;
            this.lblCYFunTitle.Text = "常用功能";
            this.lblCYFunTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCYFunTitle.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = global::System.Drawing.Color.FromArgb(228, 236, 244);
            this.pnlRight.Borders.AllWidth = 0;
            this.pnlRight.Borders.BottomWidth = 0;
            this.pnlRight.Borders.LeftWidth = 0;
            this.pnlRight.Borders.RightWidth = 0;
            this.pnlRight.Borders.TopWidth = 0;
            this.pnlRight.Controls.Add(this.pnlBKList);
            this.pnlRight.Controls.Add(this.pnlLbt);
            this.pnlRight.Controls.Add(this.pnlSplit);
            this.pnlRight.Controls.Add(this.pnlPrjList);
            this.pnlRight.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.pnlRight.DuiBackgroundRender.Radius = 8;
            this.pnlRight.Location = new global::System.Drawing.Point(845, 0);
            this.pnlRight.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new global::System.Drawing.Size(TechSupportWidth, 718);
            this.pnlRight.TabIndex = 7;
            // 
            // pnlBKList
            // 
            this.pnlBKList.BackColor = global::System.Drawing.Color.White;
            this.pnlBKList.Controls.Add(this.btnAllBk);
            this.pnlBKList.Controls.Add(this.picBkService);
            this.pnlBKList.Controls.Add(this.lblBKTitle);
            this.pnlBKList.Controls.Add(this.pnlBKInfo);
            this.pnlBKList.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlBKList.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.White;
            this.pnlBKList.DuiBackgroundRender.Radius = 8;
            this.pnlBKList.DuiBackgroundRender.RenderBorders = true;
            this.pnlBKList.Location = new global::System.Drawing.Point(0, 241);
            this.pnlBKList.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlBKList.Name = "pnlBKList";
            this.pnlBKList.Padding = new global::System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlBKList.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlBKList.RightBottom")));
            this.pnlBKList.Size = new global::System.Drawing.Size(362, 267);
            this.pnlBKList.TabIndex = 3;
            // 
            // picBkService
            // 
            this.picBkService.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.ModuleIcon;
            this.picBkService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBkService.Image = null;
            this.picBkService.Images = null;
            this.picBkService.Location = new global::System.Drawing.Point(17, 16);
            this.picBkService.Name = "picBkService";
            this.picBkService.Size = new global::System.Drawing.Size(24, 24);
            this.picBkService.TabIndex = 10;
            // 
            // lblBKTitle
            // 
            this.lblBKTitle.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.lblBKTitle.Font = new global::System.Drawing.Font("微软雅黑", 16F);
            this.lblBKTitle.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblBKTitle.Location = new global::System.Drawing.Point(49, 16);
            this.lblBKTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblBKTitle.Name = "lblBKTitle";
            this.lblBKTitle.Size = new global::System.Drawing.Size(72, 24);
            this.lblBKTitle.TabIndex = 9;
            this.lblBKTitle.Text = "标桥百科";
            this.lblBKTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBKTitle.TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlBKInfo
            // 
            this.pnlBKInfo.Anchor = (((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right);
            this.pnlBKInfo.BackColor = global::System.Drawing.Color.White;
            this.pnlBKInfo.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.bqbkBg;
            this.pnlBKInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBKInfo.Controls.Add(this.hlBqInfo);
            this.pnlBKInfo.Controls.Add(this.btnNext);
            this.pnlBKInfo.Controls.Add(this.btnPre);
            this.pnlBKInfo.Controls.Add(this.lblBqInfo);
            this.pnlBKInfo.Controls.Add(this.lblBqInfoTitle);
            this.pnlBKInfo.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(207, 234, 255);
            this.pnlBKInfo.DuiBackgroundRender.Radius = 8;
            this.pnlBKInfo.DuiBackgroundRender.RenderBorders = true;
            this.pnlBKInfo.Location = new global::System.Drawing.Point(20, 52);
            this.pnlBKInfo.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlBKInfo.Name = "pnlBKInfo";
            this.pnlBKInfo.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlBKInfo.RightBottom")));
            this.pnlBKInfo.Size = new global::System.Drawing.Size(322, 206);
            this.pnlBKInfo.TabIndex = 5;
            // 
            // hlBqInfo
            // 
            this.hlBqInfo.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            this.hlBqInfo.AutoSize = false;
            this.hlBqInfo.BaseStylesheet = null;
            this.hlBqInfo.Location = new global::System.Drawing.Point(150, 178);
            this.hlBqInfo.Name = "hlBqInfo";
            this.hlBqInfo.Size = new global::System.Drawing.Size(21, 19);
            this.hlBqInfo.TabIndex = 6;
            this.hlBqInfo.Text = null;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right);
            this.btnNext.AutoSize = false;
            this.btnNext.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.btnNext;
            this.btnNext.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnNext.Location = new global::System.Drawing.Point(291, 182);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new global::System.Drawing.Size(16, 16);
            this.btnNext.TabIndex = 4;
            this.btnNext.Click += new global::System.EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left);
            this.btnPre.AutoSize = false;
            this.btnPre.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.btnPre;
            this.btnPre.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnPre.Location = new global::System.Drawing.Point(15, 182);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new global::System.Drawing.Size(16, 16);
            this.btnPre.TabIndex = 3;
            this.btnPre.Click += new global::System.EventHandler(this.btnPre_Click);
            // 
            // lblBqInfo
            // 
            this.lblBqInfo.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right;
            this.lblBqInfo.AutoEllipsis = true;
            this.lblBqInfo.AutoSize = false;
            this.lblBqInfo.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.lblBqInfo.Font = new global::System.Drawing.Font("微软雅黑", 15F);
            this.lblBqInfo.ForeColor = global::System.Drawing.Color.FromArgb(83, 85, 89);
            this.lblBqInfo.Location = new global::System.Drawing.Point(15, 40);
            this.lblBqInfo.Name = "lblBqInfo";
            this.lblBqInfo.Size = new global::System.Drawing.Size(292, 110);
            this.lblBqInfo.TabIndex = 1;
            this.lblBqInfo.TextInnerPadding = new global::System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lblBqInfo.Click += new global::System.EventHandler(this.lblBqInfo_Click);
            // 
            // lblBqInfoTitle
            // 
            this.lblBqInfoTitle.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right;
            this.lblBqInfoTitle.AutoEllipsis = true;
            this.lblBqInfoTitle.AutoSize = false;
            this.lblBqInfoTitle.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.lblBqInfoTitle.Font = new global::System.Drawing.Font("微软雅黑", 15F);
            this.lblBqInfoTitle.ForeColor = global::System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblBqInfoTitle.Location = new global::System.Drawing.Point(15, 15);
            this.lblBqInfoTitle.Name = "lblBqInfoTitle";
            this.lblBqInfoTitle.Size = new global::System.Drawing.Size(292, 22);
            this.lblBqInfoTitle.TabIndex = 0;
            this.lblBqInfoTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBqInfoTitle.Click += new global::System.EventHandler(this.lblBqInfo_Click);
            // 
            // pnlSplit
            // 
            this.pnlSplit.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlSplit.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.pnlSplit.Location = new global::System.Drawing.Point(0, 508);
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlSplit.RightBottom")));
            this.pnlSplit.Size = new global::System.Drawing.Size(362, 10);
            this.pnlSplit.TabIndex = 4;
            this.pnlSplit.Text = "dSkinPanel1";
            // 
            // pnlPrjList
            // 
            this.pnlPrjList.BackColor = global::System.Drawing.Color.White;
            this.pnlPrjList.Controls.Add(this.newPnlRmService);
            this.pnlPrjList.Controls.Add(this.pnlRmServiceTitle);
            this.pnlPrjList.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.pnlPrjList.DuiBackgroundRender.BorderColor = global::System.Drawing.Color.Transparent;
            this.pnlPrjList.DuiBackgroundRender.Radius = 32;
            this.pnlPrjList.DuiBackgroundRender.RenderBorders = true;
            this.pnlPrjList.Location = new global::System.Drawing.Point(0, 518);
            this.pnlPrjList.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlPrjList.MinimumSize = new global::System.Drawing.Size(0, 200);
            this.pnlPrjList.Name = "pnlPrjList";
            this.pnlPrjList.RightBottom = ((global::System.Drawing.Image)(Resources.GetObject("pnlPrjList.RightBottom")));
            this.pnlPrjList.Size = new global::System.Drawing.Size(362, 200);
            this.pnlPrjList.TabIndex = 3;
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new global::System.EventHandler(this.timer1_Tick);
            // 
            // HomeDeskCtlT7
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = global::System.Drawing.Color.FromArgb(241, 243, 247);
            this.Controls.Add(this.pnlMid);
            this.Controls.Add(this.pnlRight);
            this.Margin = new global::System.Windows.Forms.Padding(0);
            this.Name = "HomeDeskCtlT7";
            this.Size = new global::System.Drawing.Size(1207, 718);
            this.Load += new global::System.EventHandler(this.HomeDeskCtl_Load);
            this.SizeChanged += new global::System.EventHandler(this.HomeDeskCtl_SizeChanged);
            this.pnlLbt.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.pnlMid.ResumeLayout(false);
            this.panFunListBase.ResumeLayout(false);
            this.pnlCYFunList.ResumeLayout(false);
            this.pnlPrjTitle.ResumeLayout(false);
            this.pnlPrjTitle.PerformLayout();
            this.flowPnlButtons.ResumeLayout(false);
            this.pnlRmServiceTitle.ResumeLayout(false);
            this.pnlRmServiceTitle.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.pnlBKList.ResumeLayout(false);
            this.pnlBKList.PerformLayout();
            this.pnlBKInfo.ResumeLayout(false);
            this.pnlPrjList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HomeDeskCtlRBCTLB)).EndInit();
            this.ResumeLayout(false);
            InitializeCustomLayout();
        }

        /// <summary>
        /// Rearranges the designer layout into the current screen: login strip, browser and
        /// encyclopedia card are removed or hidden, and the right column is rebuilt as support
        /// panel, gap and service list.
        /// </summary>
        private void InitializeCustomLayout()
        {
            // This can be reached from InitializeComponent, LoadLbt and LoadLoginInfo, so the flag
            // keeps the clearing and re-adding below from repeating.
            if (customLayoutInitialized)
            {
                return;
            }

            customLayoutInitialized = true;
            if (pnlLogin != null)
            {
                // Hidden, zero height and emptied before it is removed from pnlMid below, so it
                // takes no space even if removal were skipped.
                pnlLogin.Visible = false;
                pnlLogin.Height = 0;
                pnlLogin.Controls.Clear();
            }

            if (pnlMid != null)
            {
                if (pnlLogin != null && pnlMid.Controls.Contains(pnlLogin))
                {
                    pnlMid.Controls.Remove(pnlLogin);
                }

                // Extra right and bottom padding replaces the designer's (0,0,10,0) now that the
                // login strip no longer sits above the project list.
                pnlMid.Padding = new Padding(0, 3, 16, 10);
            }

            if (panFunListBase != null)
            {
                // With pnlLogin gone, the function-list base becomes the only filled child of
                // pnlMid and starts at the top.
                panFunListBase.Dock = DockStyle.Fill;
                panFunListBase.Location = new Point(0, 0);
                panFunListBase.Padding = new Padding(0, 0, 0, 0);
            }

            if (controlHost != null)
            {
                // The embedded browser is detached from its host and stopped. The Stop call sits
                // in an empty catch so that a browser failing at this point does not abort the
                // layout.
                controlHost.Visible = false;
                if (webBrowser != null && controlHost.Controls.Contains(webBrowser))
                {
                    controlHost.Controls.Remove(webBrowser);
                }
            }

            if (webBrowser != null)
            {
                webBrowser.Visible = false;
                try
                {
                    webBrowser.Stop();
                }
                catch
                {
                }
            }

            if (pnlBKList != null)
            {
                pnlBKList.Visible = false;
                // Undocked and sized to zero so the hidden encyclopedia card takes no space in
                // pnlRight's dock layout.
                pnlBKList.Dock = DockStyle.None;
                pnlBKList.Height = 0;
            }

            // Runs before pnlRight is rebuilt so pnlLbt already has its fixed support-panel size
            // when it is docked.
            BuildSupportModule();

            if (pnlSplit != null)
            {
                pnlSplit.Dock = DockStyle.Top;
                pnlSplit.Height = 10;
            }

            if (pnlPrjList != null)
            {
                // The service list fills whatever height is left under the support panel and gap;
                // the minimum drops from 200 to 120 to fit smaller windows.
                pnlPrjList.Dock = DockStyle.Fill;
                pnlPrjList.MinimumSize = new Size(0, 120);
            }

            if (pnlRight != null)
            {
                pnlRight.SuspendLayout();
                pnlRight.Padding = new Padding(0, 3, 0, 10);
                // WinForms docks the last-added control first. Adding pnlPrjList, then pnlSplit,
                // then pnlLbt therefore puts pnlLbt at the top, the 10 px gap under it, and lets
                // pnlPrjList fill the rest.
                pnlRight.Controls.Clear();
                if (pnlPrjList != null)
                {
                    pnlRight.Controls.Add(pnlPrjList);
                }
                if (pnlSplit != null)
                {
                    pnlRight.Controls.Add(pnlSplit);
                }
                if (pnlLbt != null)
                {
                    pnlRight.Controls.Add(pnlLbt);
                }
                pnlRight.ResumeLayout();
            }

            // Both "更多" buttons belong to sections this layout no longer shows, so they are
            // hidden.
            if (btnAllBk != null)
            {
                btnAllBk.Visible = false;
            }
            if (btnAllCy != null)
            {
                btnAllCy.Visible = false;
            }
        }



        /// <summary>
        /// Turns pnlLbt into a fixed 296×356 host for the support panel. The combo/label fields are
        /// reset to null, so the helpers that check them return early until they are set again.
        /// </summary>
        private void BuildSupportModule()
        {
            if (pnlLbt == null)
            {
                return;
            }

            pnlLbt.SuspendLayout();
            pnlLbt.Controls.Clear();
            pnlLbt.BackColor = pnlRight == null ? Color.FromArgb(228, 236, 244) : pnlRight.BackColor;
            pnlLbt.Padding = new Padding(0);
            pnlLbt.Dock = DockStyle.Top;
            // Min, max and size are all set to the same value, so docking to Top cannot stretch
            // pnlLbt wider or taller than the support panel.
            pnlLbt.MinimumSize = new Size(TechSupportWidth, TechSupportHeight);
            pnlLbt.MaximumSize = new Size(TechSupportWidth, TechSupportHeight);
            pnlLbt.Size = new Size(TechSupportWidth, TechSupportHeight);
            pnlLbt.DuiBackgroundRender.BorderColor = pnlLbt.BackColor;
            pnlLbt.DuiBackgroundRender.Radius = 8;
            pnlLbt.DuiBackgroundRender.RenderBorders = false;
            pnlRegionBar = null;
            pnlSupportCard = null;
            lblRegionTitle = null;
            lblPlatformTitle = null;
            cmbRegion = null;
            cmbPlatform = null;
            lnkOpenPlatform = null;
            lblSupportTag = null;
            pnlSupportQrOuter = null;
            lblSupportQrTip = null;
            lblManagerValue = null;
            lblHotlineValue = null;
            lblQqValue = null;
            picSupportQr = null;
            // Removed before being added so that repeated calls never attach the handler twice.
            pnlLbt.SizeChanged -= new EventHandler(this.pnlLbt_SizeChanged);
            pnlLbt.SizeChanged += new EventHandler(this.pnlLbt_SizeChanged);

            // On the first call, from InitializeComponent, the support panel does not exist yet.
            // InitializeTechSupportPanel adds it later.
            if (techSupportPanel != null)
            {
                pnlLbt.Controls.Add(techSupportPanel);
                LayoutTechSupportPanel();
            }

            pnlLbt.ResumeLayout();
        }

        /// <summary>
        /// Replaces any existing support panel with a new one built from the current tBContext, so
        /// a changed context is picked up on each LoadLoginInfo.
        /// </summary>
        private void InitializeTechSupportPanel()
        {
            if (pnlLbt == null)
            {
                return;
            }

            pnlLbt.SuspendLayout();
            if (techSupportPanel != null)
            {
                pnlLbt.Controls.Remove(techSupportPanel);
                // The old panel is removed and disposed before the new one is created, so only one
                // support panel is ever a child of pnlLbt.
                techSupportPanel.Dispose();
                techSupportPanel = null;
            }


            // Docking is turned off and the size is pinned so that LayoutTechSupportPanel alone
            // decides the position.
            techSupportPanel = new TechSupportPanelV2(tBContext);
            techSupportPanel.Dock = DockStyle.None;
            techSupportPanel.Margin = new Padding(0);
            techSupportPanel.Size = new Size(TechSupportWidth, TechSupportHeight);
            techSupportPanel.MinimumSize = new Size(TechSupportWidth, TechSupportHeight);
            techSupportPanel.MaximumSize = new Size(TechSupportWidth, TechSupportHeight);

            pnlLbt.Controls.Add(techSupportPanel);
            LayoutTechSupportPanel();
            pnlLbt.ResumeLayout();
        }

        private void pnlLbt_SizeChanged(object sender, EventArgs e)
        {
            LayoutTechSupportPanel();
        }

        /// <summary>
        /// Centres the fixed-size panel inside pnlLbt, clamping to 0 when pnlLbt is smaller.
        /// </summary>
        private void LayoutTechSupportPanel()
        {
            if (pnlLbt == null || techSupportPanel == null)
            {
                return;
            }

            // Example: a client width of 296 gives left 0; a width of 400 gives (400-296)/2 = 52;
            // a width of 250 gives -23, clamped to 0.
            int left = Math.Max(0, (pnlLbt.ClientSize.Width - TechSupportWidth) / 2);
            int top = Math.Max(0, (pnlLbt.ClientSize.Height - TechSupportHeight) / 2);
            techSupportPanel.Location = new Point(left, top);
        }

        private void pnlSupportCard_SizeChanged(object sender, EventArgs e)
        {
            AlignSupportRightSideControls();
        }

        /// <summary>
        /// Right-aligns the QR frame 18 px from the card edge at y 80. The tip label is centred
        /// under the frame, and the tag label is aligned to the frame's right edge. It returns
        /// early unless all four controls exist.
        /// </summary>
        private void AlignSupportRightSideControls()
        {
            if (pnlSupportCard == null || pnlSupportQrOuter == null || lblSupportQrTip == null || lblSupportTag == null)
            {
                return;
            }

            int right = 18;
            int y = 80;
            int qrSize = 156;
            // Example: card width 400 gives x = 400-18-156 = 226; card width 150 gives -24, which
            // the check below raises to 18.
            int x = pnlSupportCard.Width - right - qrSize;
            if (x < 18)
            {
                x = 18;
            }

            pnlSupportQrOuter.Location = new Point(x, y);
            lblSupportQrTip.Location = new Point(x + (qrSize - lblSupportQrTip.Width) / 2, pnlSupportQrOuter.Bottom + 4);
            lblSupportTag.Location = new Point(pnlSupportQrOuter.Right - lblSupportTag.Width, 18);
        }

        /// <summary>
        /// Rebinds the platform list for the newly chosen region, trying to keep the platform named
        /// in PrefecturePlatformInfo selected. Events raised by code-driven refills are skipped.
        /// </summary>
        private void cmbRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingPlatformCombo || cmbRegion == null || cmbRegion.SelectedItem == null)
            {
                return;
            }

            string selectedRegion = cmbRegion.SelectedItem.ToString();
            string currentPlatform = GetPropertyString(tBContext == null ? null : tBContext.PrefecturePlatformInfo, "platformname");
            BindPlatformByRegion(selectedRegion, currentPlatform);
        }

        /// <summary>
        /// Opens the selected platform's web address, found in the first non-empty property among
        /// the listed names on the raw object.
        /// </summary>
        private void lnkOpenPlatform_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PlatformOption selected = cmbPlatform == null ? null : cmbPlatform.SelectedItem as PlatformOption;
            if (selected == null)
            {
                return;
            }

            string url = GetFirstPropertyString(selected.Raw, "platformurl", "url", "weburl", "portalurl", "siteurl");
            if (!string.IsNullOrEmpty(url) && (url.StartsWith("http://") || url.StartsWith("https://")))
            {
                ComFunction.OpenUrlInDefaultBrowser(url);
                return;
            }

            MsgBox.ShowInformation("当前平台：" + selected.Platform);
        }

        /// <summary>
        /// Rebuilds platformOptions from the context and refills both combos. The preferred
        /// platform from PrefecturePlatformInfo is added first so it leads its region's list.
        /// </summary>
        private void RefreshRegionAndPlatform()
        {
            if (cmbRegion == null || cmbPlatform == null)
            {
                return;
            }

            platformOptions.Clear();
            object prefePffo = tBContext == null ? null : tBContext.PrefecturePlatformInfo;
            string preferredRegion = GetPropertyString(prefePffo, "BelongXiaQu");
            string preferredPlatform = GetPropertyString(prefePffo, "platformname");

            AddPlatformOption(preferredRegion, preferredPlatform, prefePffo);

            object prefectureInfo = tBContext == null ? null : tBContext.PrefectureInfo;
            // applicationtypelist is read by reflection: each group's typename becomes the region,
            // and each entry of its applicationlist gives a platformname. Null or non-enumerable
            // values yield nothing.
            object applicationTypes = GetPropertyValue(prefectureInfo, "applicationtypelist");
            foreach (object group in ToObjectEnumerable(applicationTypes))
            {
                string region = GetPropertyString(group, "typename");
                foreach (object item in ToObjectEnumerable(GetPropertyValue(group, "applicationlist")))
                {
                    string platform = GetPropertyString(item, "platformname");
                    AddPlatformOption(region, platform, item);
                }
            }

            // If no named platform was found anywhere, one placeholder option is added. It still
            // uses prefePffo as Raw so the link handler can try its URL.
            if (platformOptions.Count == 0)
            {
                AddPlatformOption(string.IsNullOrEmpty(preferredRegion) ? "当前地区" : preferredRegion,
                    string.IsNullOrEmpty(preferredPlatform) ? "未选择平台" : preferredPlatform,
                    prefePffo);
            }

            // The flag is held while the region combo is cleared and reselected, so the
            // SelectedIndexChanged handler does not fire a second bind.
            updatingPlatformCombo = true;
            cmbRegion.Items.Clear();
            // Empty regions are skipped and duplicates are dropped, in first-seen order; the list
            // cannot be empty after the fallback above, but a default entry is still guarded
            // below.
            foreach (string item in platformOptions.Select(p => p.Region).Where(p => !string.IsNullOrEmpty(p)).Distinct())
            {
                cmbRegion.Items.Add(item);
            }
            if (cmbRegion.Items.Count == 0)
            {
                cmbRegion.Items.Add("当前地区");
            }

            // The context's region is selected when it is in the list; otherwise the first region
            // is used.
            string selectedRegion = !string.IsNullOrEmpty(preferredRegion) && cmbRegion.Items.Contains(preferredRegion)
                ? preferredRegion
                : cmbRegion.Items[0].ToString();
            cmbRegion.SelectedItem = selectedRegion;
            updatingPlatformCombo = false;

            BindPlatformByRegion(selectedRegion, preferredPlatform);
        }

        /// <summary>
        /// Fills cmbPlatform with the options for one region and selects the preferred platform
        /// when present. Region and platform are matched ignoring case.
        /// </summary>
        private void BindPlatformByRegion(string region, string preferredPlatform)
        {
            if (cmbPlatform == null)
            {
                return;
            }

            updatingPlatformCombo = true;
            cmbPlatform.Items.Clear();

            List<PlatformOption> matched = platformOptions.Where(p => string.Equals(p.Region, region, StringComparison.OrdinalIgnoreCase)).ToList();
            // An unknown region falls back to showing every option rather than an empty combo.
            if (matched.Count == 0)
            {
                matched = new List<PlatformOption>(platformOptions);
            }

            foreach (PlatformOption option in matched)
            {
                cmbPlatform.Items.Add(option);
            }

            if (cmbPlatform.Items.Count == 0)
            {
                cmbPlatform.Items.Add(new PlatformOption { Region = region, Platform = "未选择平台" });
            }

            // Index 0 is kept when no preferred platform is given or none matches. Example: items
            // [A, B, C] with preferred "b" select index 1.
            int selectedIndex = 0;
            if (!string.IsNullOrEmpty(preferredPlatform))
            {
                for (int i = 0; i < cmbPlatform.Items.Count; i++)
                {
                    PlatformOption item = cmbPlatform.Items[i] as PlatformOption;
                    if (item != null && string.Equals(item.Platform, preferredPlatform, StringComparison.OrdinalIgnoreCase))
                    {
                        selectedIndex = i;
                        break;
                    }
                }
            }
            cmbPlatform.SelectedIndex = selectedIndex;
            dSkinToolTip1.SetToolTip(cmbRegion, region);
            PlatformOption selectedOption = cmbPlatform.SelectedItem as PlatformOption;
            if (selectedOption != null)
            {
                dSkinToolTip1.SetToolTip(cmbPlatform, selectedOption.Platform);
            }

            updatingPlatformCombo = false;
        }

        /// <summary>
        /// Adds one option unless the platform name is empty or the same region and platform pair
        /// (ignoring case) is already present.
        /// </summary>
        private void AddPlatformOption(string region, string platform, object raw)
        {
            if (string.IsNullOrEmpty(platform))
            {
                return;
            }

            // An empty region is stored as "当前地区", so options without a region still group
            // together and match the default region entry.
            string normalizedRegion = string.IsNullOrEmpty(region) ? "当前地区" : region;
            if (platformOptions.Any(p => string.Equals(p.Region, normalizedRegion, StringComparison.OrdinalIgnoreCase) && string.Equals(p.Platform, platform, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            platformOptions.Add(new PlatformOption
            {
                Region = normalizedRegion,
                Platform = platform,
                Raw = raw
            });
        }

        /// <summary>
        /// Fills the manager, hotline and contact boxes and the QR picture. Defaults are used
        /// wherever no operator value is available. It returns at once unless the three text boxes
        /// exist.
        /// </summary>
        private void RefreshSupportInfo()
        {
            if (lblManagerValue == null || lblHotlineValue == null || lblQqValue == null)
            {
                return;
            }

            string managerValue = "客服经理";
            // The stored phone number is used unless it is empty or "/", in which case the fixed
            // hotline shown here is used.
            string phoneValue = string.IsNullOrEmpty(BasicDB.Instance.PhoneNumber) || BasicDB.Instance.PhoneNumber == "/"
                ? "400-000-0000"
                : BasicDB.Instance.PhoneNumber;
            string qqValue = "12345678";
            Image qrImage = Resources.QRKf;

            CSInfo operatorInfo = null;
            try
            {
                // Operator priority: first entry of the user's CSList, else the user's CSInfo,
                // else a random operator for the current platform. Any exception leaves the
                // defaults in place.
                TBTool_User user = AdvanceTBGlobalInfo.gUser;
                if (user != null)
                {
                    if (user.CSList != null && user.CSList.Count > 0)
                    {
                        operatorInfo = user.CSList[0];
                    }
                    else
                    {
                        operatorInfo = user.CSInfo;
                    }
                }

                if (operatorInfo == null && tBContext != null && tBContext.PrefecturePlatformInfo != null)
                {
                    operatorInfo = new Service_Platform(new Dictionary<string, object>()).GetRandomCsisOperator(tBContext.PrefecturePlatformInfo);
                }
            }
            catch
            {
                operatorInfo = null;
            }

            if (operatorInfo != null)
            {
                if (!string.IsNullOrEmpty(operatorInfo.OperatorName))
                {
                    managerValue = operatorInfo.OperatorName;
                }

                if (!string.IsNullOrEmpty(operatorInfo.OperatorPhone))
                {
                    phoneValue = operatorInfo.OperatorPhone;
                }

                // The contact number is taken from the first non-empty property among these names,
                // read by reflection since the property name is not fixed.
                string qqFromInfo = GetFirstPropertyString(operatorInfo, "OperatorQQ", "OperatorQq", "QQ", "qq");
                if (!string.IsNullOrEmpty(qqFromInfo))
                {
                    qqValue = qqFromInfo;
                }

                // A QR image decoded from the operator replaces the resource image only when
                // decoding succeeds; a bad or empty string keeps Resources.QRKf.
                Image infoQr = CreateQrImage(operatorInfo.WxQRCodePic);
                if (infoQr != null)
                {
                    qrImage = infoQr;
                }
            }

            lblManagerValue.Text = managerValue;
            lblHotlineValue.Text = phoneValue;
            lblQqValue.Text = qqValue;
            dSkinToolTip1.SetToolTip(lblManagerValue, managerValue);
            dSkinToolTip1.SetToolTip(lblHotlineValue, phoneValue);
            dSkinToolTip1.SetToolTip(lblQqValue, qqValue);
            if (picSupportQr != null)
            {
                picSupportQr.Image = GetSafeSupportQrImage(qrImage);
            }
        }

        /// <summary>
        /// Borderless read-only text box with a white background, so values look like labels but
        /// can still be selected and copied with the keyboard shortcuts.
        /// </summary>
        private static TextBox CreateCopyTextBox(Font font, Color foreColor)
        {
            return new TextBox
            {
                BackColor = Color.White,
                BorderStyle = BorderStyle.None,
                Font = font,
                ForeColor = foreColor,
                ReadOnly = true,
                ShortcutsEnabled = true,
                TabStop = true
            };
        }

        /// <summary>
        /// Decodes a Base64 QR picture, with or without a "data:...," prefix, into an image; any
        /// failure gives null.
        /// </summary>
        private static Image CreateQrImage(string qrCodePic)
        {
            if (string.IsNullOrEmpty(qrCodePic))
            {
                return null;
            }

            try
            {
                // For a data URI everything up to and including the first comma is dropped,
                // leaving only the Base64 payload.
                string base64 = qrCodePic.StartsWith("data:") ? qrCodePic.Substring(qrCodePic.IndexOf(',') + 1) : qrCodePic;
                byte[] bytes = Convert.FromBase64String(base64);
                using (MemoryStream msStream = new MemoryStream(bytes))
                {
                    using (Image img = Image.FromStream(msStream))
                    {
                        // GDI+ needs the source stream to stay open for an image made by
                        // FromStream, so a clone is returned and both the stream and the original
                        // can be disposed.
                        return (Image)img.Clone();
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the given image, or when it is null a 120×120 drawn placeholder so the picture
        /// box is never empty.
        /// </summary>
        private static Image GetSafeSupportQrImage(Image source)
        {
            if (source != null)
            {
                return source;
            }

            Bitmap bmp = new Bitmap(120, 120);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                using (Pen border = new Pen(Color.FromArgb(80, 80, 80), 2))
                {
                    g.DrawRectangle(border, 1, 1, bmp.Width - 2, bmp.Height - 2);
                }

                using (Brush brush = new SolidBrush(Color.FromArgb(30, 30, 30)))
                {
                    // Draws a 12×12 grid of 6 px squares on an 8 px pitch, filling cells where
                    // (x+y)%3 is 0. The cell at x=11 starts at 8+88 = 96 and ends at 102, inside
                    // the 118 px border.
                    for (int y = 0; y < 12; y++)
                    {
                        for (int x = 0; x < 12; x++)
                        {
                            if ((x + y) % 3 == 0)
                            {
                                g.FillRectangle(brush, 8 + x * 8, 8 + y * 8, 6, 6);
                            }
                        }
                    }
                }
            }

            return bmp;
        }

        /// <summary>
        /// Reads a public instance property by exact name through reflection; a null object, an
        /// empty name or a missing property all give null.
        /// </summary>
        private static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            PropertyInfo propertyInfo = obj.GetType().GetProperty(propertyName);
            return propertyInfo == null ? null : propertyInfo.GetValue(obj, null);
        }

        /// <summary>
        /// Same lookup as GetPropertyValue, but null becomes string.Empty, so callers can use
        /// IsNullOrEmpty without a null check.
        /// </summary>
        private static string GetPropertyString(object obj, string propertyName)
        {
            object value = GetPropertyValue(obj, propertyName);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Tries each name in order and returns the first non-empty string value, or string.Empty
        /// when none matches.
        /// </summary>
        private static string GetFirstPropertyString(object obj, params string[] propertyNames)
        {
            if (obj == null || propertyNames == null)
            {
                return string.Empty;
            }

            foreach (string name in propertyNames)
            {
                string value = GetPropertyString(obj, name);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Turns any enumerable value into a sequence of its non-null items. Null or non-enumerable
        /// input gives an empty sequence, so callers can nest foreach loops on reflected values.
        /// </summary>
        private static IEnumerable<object> ToObjectEnumerable(object obj)
        {
            if (obj == null)
            {
                yield break;
            }

            IEnumerable enumerable = obj as IEnumerable;
            if (enumerable == null)
            {
                yield break;
            }

            foreach (object item in enumerable)
            {
                if (item != null)
                {
                    yield return item;
                }
            }
        }

        protected override void SetControlsStyle()
        {
            // Same thin, arrowless, rounded style for the service list's horizontal bar and the
            // project list's vertical bar: light blue at rest, the accent blue on hover and press.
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
        }

        /// <summary>
        /// This control has no carousel to load; the base hook only applies the one-time custom
        /// layout.
        /// </summary>
        public override void LoadLbt()
        {
            InitializeCustomLayout();
        }

        /// <summary>
        /// Row styling for the recent-project list: ApplyRecentProjectItemStyle draws a divider in
        /// this colour, at this name and inset, along the bottom of each 90 px row.
        /// </summary>
        private static readonly Color RecentProjectDividerColor = Color.FromArgb(230, 230, 230);
        private const int RecentProjectItemLeftInset = 14;
        private const int RecentProjectFileIconBaseX = 2;
        private const int RecentProjectFileTextBaseX = 25;
        private const int RecentProjectItemHeight = 90;
        private const int RecentProjectListTopInset = 8;
        private const int RecentProjectDividerLeftInset = 20;
        private const int RecentProjectDividerRightInset = 44;
        private const int RecentProjectDividerHeight = 1;
        private const string RecentProjectDividerName = "recentProjectDivider";

        /// <summary>
        /// Main runtime load. The order matters: the hidden login control is created first, then
        /// the context event is hooked. Next comes the layout, and the support panel must exist
        /// before its RegionChanged is subscribed and before LoadRegionAdvert reads its
        /// SelectedRegion.
        /// </summary>
        public override void LoadLoginInfo()
        {
            EnsureHiddenLoginTop();
            HookTechSupportPanelRefreshEvent();
            InitializeCustomLayout();
            InitializeTechSupportPanel();
            // The panel was just recreated, so this subscription is on the new instance.
            techSupportPanel.RegionChanged += TechSupportPanel_RegionChanged;

            LoadFunctionList();
            LoadRegionAdvert(); // 初始进去默认加载一次
        }

        /// <summary>
        /// Moves the refresh subscription to the current tBContext. The same-reference check
        /// returns early, so repeated loads never subscribe twice, and the old context is detached
        /// before the new one is attached.
        /// </summary>
        private void HookTechSupportPanelRefreshEvent()
        {
            TorveRex.Bizlogic.lorvenia.TBContext context = tBContext as TorveRex.Bizlogic.lorvenia.TBContext;
            if (ReferenceEquals(techSupportRefreshContext, context))
            {
                return;
            }

            if (techSupportRefreshContext != null)
            {
                techSupportRefreshContext.TechSupportPanelRefreshRequested -= OnTechSupportPanelRefreshRequested;
            }

            techSupportRefreshContext = context;
            if (techSupportRefreshContext != null)
            {
                techSupportRefreshContext.TechSupportPanelRefreshRequested += OnTechSupportPanelRefreshRequested;
            }
        }

        /// <summary>
        /// The context may raise the refresh from another thread, so the call is re-posted to the
        /// UI thread with BeginInvoke before the panel reloads.
        /// </summary>
        private void OnTechSupportPanelRefreshRequested()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(OnTechSupportPanelRefreshRequested));
                return;
            }

            techSupportPanel?.ReloadByContext();
        }

        private void TechSupportPanel_RegionChanged(object sender, EventArgs e)
        {
            // 地区切换了，刷新广告
            LoadRegionAdvert();
        }

        /// <summary>
        /// Reapplies width, row height, content offsets and divider to every row whenever the list
        /// itself is resized, so rows always span the list's current width.
        /// </summary>
        private void HomeDeskCtlRBCTLB_SizeChanged(object sender, EventArgs e)
        {
            if (HomeDeskCtlRBCTLB == null)
            {
                return;
            }

            int itemWidth = GetRecentProjectItemWidth();
            foreach (object item in HomeDeskCtlRBCTLB.Items)
            {
                FileHistoryItemV3 fileHistoryItem = item as FileHistoryItemV3;
                if (fileHistoryItem == null)
                {
                    continue;
                }

                fileHistoryItem.Width = itemWidth;
                ApplyRecentProjectItemRowHeight(fileHistoryItem);
                ApplyRecentProjectItemContentOffset(fileHistoryItem);
                ApplyRecentProjectItemStyle(fileHistoryItem);
            }
        }

        private int GetRecentProjectItemWidth()
        {
            // Rows take the list's full width; a null list or a negative width gives 0.
            return HomeDeskCtlRBCTLB == null ? 0 : Math.Max(0, HomeDeskCtlRBCTLB.Width);
        }

        /// <summary>
        /// Moves the icon to x 16, the name, path and size labels to x 39 and the open-time label
        /// to x 89, keeping each Y. It then centres the whole block vertically.
        /// </summary>
        private void ApplyRecentProjectItemContentOffset(FileHistoryItemV3 fileHistoryItem)
        {
            if (fileHistoryItem == null)
            {
                return;
            }

            if (fileHistoryItem.picFile != null)
            {
                fileHistoryItem.picFile.Location = new Point(
                    16,
                    fileHistoryItem.picFile.Location.Y);
            }

            if (fileHistoryItem.lblFileName != null)
            {
                fileHistoryItem.lblFileName.Location = new Point(
                    39,
                    fileHistoryItem.lblFileName.Location.Y);
            }

            if (fileHistoryItem.lblFileLocation != null)
            {
                fileHistoryItem.lblFileLocation.Location = new Point(
                    39,
                    fileHistoryItem.lblFileLocation.Location.Y);
            }

            if (fileHistoryItem.lblFileSize != null)
            {
                fileHistoryItem.lblFileSize.Location = new Point(
                    39,
                    fileHistoryItem.lblFileSize.Location.Y);
            }

            if (fileHistoryItem.lblOpenTime != null)
            {
                fileHistoryItem.lblOpenTime.Location = new Point(
                    89,
                    fileHistoryItem.lblOpenTime.Location.Y);
            }

            AlignRecentProjectItemVerticalPadding(fileHistoryItem);
        }

        /// <summary>
        /// Centres the children of a row vertically as one block, using the top of the highest
        /// child and the bottom of the lowest.
        /// </summary>
        private void AlignRecentProjectItemVerticalPadding(FileHistoryItemV3 fileHistoryItem)
        {
            List<DSkin.DirectUI.DuiBaseControl> children = new List<DSkin.DirectUI.DuiBaseControl>();
            if (fileHistoryItem.picFile != null)
            {
                children.Add(fileHistoryItem.picFile);
            }
            if (fileHistoryItem.lblFileName != null)
            {
                children.Add(fileHistoryItem.lblFileName);
            }
            if (fileHistoryItem.lblFileLocation != null)
            {
                children.Add(fileHistoryItem.lblFileLocation);
            }
            if (fileHistoryItem.lblOpenTime != null)
            {
                children.Add(fileHistoryItem.lblOpenTime);
            }
            if (fileHistoryItem.lblFileSize != null)
            {
                children.Add(fileHistoryItem.lblFileSize);
            }

            if (children.Count == 0)
            {
                return;
            }

            int top = int.MaxValue;
            int bottom = int.MinValue;
            foreach (DSkin.DirectUI.DuiBaseControl child in children)
            {
                top = Math.Min(top, child.Location.Y);
                bottom = Math.Max(bottom, child.Location.Y + child.Height);
            }

            int itemHeight = Math.Max(0, fileHistoryItem.Height);
            int contentHeight = Math.Max(0, bottom - top);
            // Example: row height 90, content from y 10 to 60, so the content is 50 high: shift =
            // (90-50)/2 - 10 = 10, and every child moves down 10. Content taller than the row
            // gives shift = -top, which aligns it to the top.
            int shift = Math.Max(0, (itemHeight - contentHeight) / 2) - top;
            if (shift == 0)
            {
                return;
            }

            foreach (DSkin.DirectUI.DuiBaseControl child in children)
            {
                child.Location = new Point(child.Location.X, child.Location.Y + shift);
            }
        }

        /// <summary>
        /// Forces each row and its base panel to 90 px, then centres the menu button vertically;
        /// for example a 24 px button gets top (90-24)/2 = 33.
        /// </summary>
        private void ApplyRecentProjectItemRowHeight(FileHistoryItemV3 fileHistoryItem)
        {
            if (fileHistoryItem == null)
            {
                return;
            }

            fileHistoryItem.Height = RecentProjectItemHeight;
            if (fileHistoryItem.panBase != null)
            {
                fileHistoryItem.panBase.Height = RecentProjectItemHeight;
            }

            if (fileHistoryItem.btnMenu != null)
            {
                int menuTop = Math.Max(0, (RecentProjectItemHeight - fileHistoryItem.btnMenu.Height) / 2);
                fileHistoryItem.btnMenu.Location = new Point(
                    fileHistoryItem.btnMenu.Location.X,
                    menuTop);
            }
        }

        /// <summary>
        /// Replaces the base panel's bottom border with a named 1 px divider control. The divider
        /// is looked up by name first, so repeated restyling on resize reuses one divider instead
        /// of adding more.
        /// </summary>
        private void ApplyRecentProjectItemStyle(FileHistoryItemV3 fileHistoryItem)
        {
            if (fileHistoryItem == null)
            {
                return;
            }

            if (fileHistoryItem.panBase != null && fileHistoryItem.panBase.Borders != null)
            {
                fileHistoryItem.panBase.Borders.BottomWidth = 0;
            }

            DSkin.DirectUI.DuiBaseControl separator = null;
            foreach (object child in fileHistoryItem.Controls)
            {
                DSkin.DirectUI.DuiBaseControl childControl = child as DSkin.DirectUI.DuiBaseControl;
                if (childControl != null && childControl.Name == RecentProjectDividerName)
                {
                    separator = childControl;
                    break;
                }
            }

            if (separator == null)
            {
                separator = new DSkin.DirectUI.DuiBaseControl
                {
                    Name = RecentProjectDividerName,
                    BackColor = RecentProjectDividerColor
                };
                fileHistoryItem.Controls.Add(separator);
            }

            // Example: a row width of 835 gives 835-20-44+20 = 791 px, drawn from x 20 on the
            // row's last pixel line.
            int separatorWidth = Math.Max(
                0,
                fileHistoryItem.Width
                - RecentProjectDividerLeftInset
                - RecentProjectDividerRightInset
                + RecentProjectDividerLeftInset);

            separator.Location = new Point(RecentProjectDividerLeftInset, fileHistoryItem.Height - RecentProjectDividerHeight);
            separator.Size = new Size(separatorWidth, RecentProjectDividerHeight);
        }

        private Panel hiddenLoginHost;

        /// <summary>
        /// Gives the parent form a login control when it has none. The control is built and parked
        /// in a 1×1 panel far off screen, so code that expects parentForm.loginTop finds one while
        /// the visible login strip stays removed.
        /// </summary>
        private void EnsureHiddenLoginTop()
        {
            if (parentForm == null || parentForm.loginTop != null)
            {
                return;
            }

            if (hiddenLoginHost == null)
            {
                // It stays Visible and inside Controls so the hosted control is created and kept
                // alive, but at -10000,-10000 it is never seen.
                hiddenLoginHost = new Panel
                {
                    Name = "hiddenLoginHost",
                    Size = new Size(1, 1),
                    Location = new Point(-10000, -10000),
                    Visible = true
                };
                Controls.Add(hiddenLoginHost);
            }

            var loginTop = TorveRex.Bizlogic.@global.TBContext.Instance.GetExtType<CtrLoginRight4>(null);
            ((HomeLoginBase)loginTop).TBContext = tBContext;
            loginTop.parentForm = (frmTabHomeBase)parentForm;
            loginTop.Dock = DockStyle.Fill;
            hiddenLoginHost.Controls.Clear();
            hiddenLoginHost.Controls.Add(loginTop);
            parentForm.loginTop = loginTop;
        }

        /// <summary>
        /// The encyclopedia card is hidden by InitializeCustomLayout, so loading it is reduced to
        /// stopping the one-minute rotation timer.
        /// </summary>
        public override void LoadBqbkInfo()
        {
            // 江苏工程制作首页不再展示标桥百科，停止轮播资源即可。
            if (timer1 != null)
            {
                timer1.Enabled = false;
                timer1.Stop();
            }
        }

        /// <summary>
        /// Rebuilds the recent-project rows from ProHistory. An empty history shows the NoContent
        /// image instead of the list.
        /// </summary>
        public override void LoadFileList()
        {
            if (HomeDeskCtlRBCTLB == null)
            {
                return;
            }

            HomeDeskCtlRBCTLB.Items.Clear();
            List<HistroyViewFileInfo> list = new List<HistroyViewFileInfo>();
            string[] array = new ProHistory().ShowHistory();
            if (array == null || array.Length == 0)
            {
                newPnlPrjList.BackgroundImage = TorveRex.UI.IxriRen.Properties.Resources.NoContent;
                newPnlPrjList.BackgroundImageLayout = ImageLayout.Center;
                HomeDeskCtlRBCTLB.Visible = false;
                return;
            }

            newPnlPrjList.BackgroundImage = null;
            HomeDeskCtlRBCTLB.Visible = true;
            // The history array is walked from its last entry to its first, so the row order is
            // the reverse of ShowHistory's order. Paths whose file no longer exists are skipped
            // without removing them from the history.
            for (int num = array.Length - 1; num >= 0; num--)
            {
                string text = array[num];
                if (File.Exists(text))
                {
                    HistroyViewFileInfo historyViewFileInfo = new HistroyViewFileInfo();
                    historyViewFileInfo.FilePath = text;
                    historyViewFileInfo.FileName = Path.GetFileName(text);
                    // The shown time comes from the file's last write time, not from when it was
                    // last opened here.
                    historyViewFileInfo.FileLastOpenTime = File.GetLastWriteTime(text).ToString("yyyy-MM-dd HH:mm:ss");
                    FileInfo fileInfo = new FileInfo(text);
                    // Bytes are converted to megabytes with one decimal; for example 1,572,864
                    // bytes gives "1.5MB".
                    historyViewFileInfo.FileSize = ((double)fileInfo.Length / 1024.0 / 1024.0).ToString("F1") + "MB";
                    list.Add(historyViewFileInfo);
                }
            }

            int itemWidth = GetRecentProjectItemWidth();
            foreach (HistroyViewFileInfo item in list)
            {
                FileHistoryItemV3 fileHistoryItem = new FileHistoryItemV3(item.FilePath, item.FileLastOpenTime, item.FileSize, itemWidth);
                fileHistoryItem.Location = new Point(0, 0);

                // The path is stored in the row's Tag and in its labels' Tags; the click handlers
                // read it back from whichever element was clicked.
                fileHistoryItem.Tag = fileHistoryItem.lblFileName.Tag = fileHistoryItem.lblFileSize.Tag = fileHistoryItem.lblOpenTime.Tag = item.FilePath;

                ApplyRecentProjectItemRowHeight(fileHistoryItem);
                ApplyRecentProjectItemContentOffset(fileHistoryItem);
                ApplyRecentProjectItemStyle(fileHistoryItem);
                fileHistoryItem.panBase.MouseClick += List_PanBaseClick;
                fileHistoryItem.btnMenu.MouseClick += List_BtnMenuClick;
                HomeDeskCtlRBCTLB.Items.Add(fileHistoryItem);
            }
        }

        /// <summary>
        /// Opens the project whose path is in the clicked element's Tag; an element without a Tag
        /// is ignored.
        /// </summary>
        private void List_PanBaseClick(object sender, EventArgs e)
        {
            DSkin.DirectUI.DuiBaseControl label = sender as DSkin.DirectUI.DuiBaseControl;
            if (label?.Tag == null)
            {
                return;
            }

            OpenRecentProject(label.Tag.ToString());
        }

        /// <summary>
        /// Shows the row menu (remove, open folder, open file), carrying the path in the menu's
        /// Tag.
        /// </summary>
        private void List_BtnMenuClick(object sender, EventArgs e)
        {
            DSkin.DirectUI.DuiBaseControl contextLabel = sender as DSkin.DirectUI.DuiBaseControl;
            if (contextLabel?.Tag == null)
            {
                return;
            }

            List<string> list = new List<string>();
            list.Add("从最近项目中移除");
            list.Add("打开文件所在位置");
            list.Add("打开文件");
            Point point = ComFunction.LocationOnClient(contextLabel);
            MenuDropList1 menuDropList = new MenuDropList1
            {
                Tag = contextLabel.Tag
            };
            // The menu opens 10 px under the click point and 140 px to its left. Within 200 px of
            // the working area's bottom it opens above instead: with height 1040 and point.Y 900,
            // 910 > 840, so it opens at 850.
            int num = point.Y + 10;
            Rectangle workingArea = Screen.GetWorkingArea(this);
            if (num > workingArea.Height - 200)
            {
                num = point.Y - 50;
            }
            menuDropList.location = new Point(point.X - 140, num);
            menuDropList.mouseClick += Menu_MouseClick;
            menuDropList.menuItems = list;
            menuDropList.Show();
        }

        /// <summary>
        /// Dispatches on the clicked button's Name. The path is read from the button's grandparent
        /// Tag.
        /// </summary>
        private void Menu_MouseClick(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinButton skinButton = sender as DSkin.Controls.DSkinButton;
            if (skinButton?.Parent?.Parent?.Tag == null)
            {
                return;
            }

            string filePath = skinButton.Parent.Parent.Tag.ToString();
            string name = skinButton.Name;
            // "打开文件" opens the project. "打开文件所在位置" checks the file exists and selects it in
            // Explorer. "从最近项目中移除" falls through to the removal at the end. Any other name does
            // nothing.
            if (!(name == "打开文件"))
            {
                if (!(name == "打开文件所在位置"))
                {
                    if (name != "从最近项目中移除")
                    {
                        return;
                    }
                }
                else
                {
                    if (!File.Exists(filePath))
                    {
                        MsgBox.ShowError("文件不存在！");
                        return;
                    }
                    ComFunction.CallAppExRun("Explorer", "/select,\"" + filePath + "\"", true);
                    return;
                }
            }
            else
            {
                OpenRecentProject(filePath);
                return;
            }

            // After the path is removed from history the list is rebuilt, so the removed row
            // disappears.
            new ProHistory().RemoveHistory(filePath);
            LoadFileList();
        }

        private void OpenRecentProject(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // The path is wrapped in a throwaway Control's Tag, with null event args, so the
            // inherited click handler can be reused for opening.
            Control control = new Control();
            control.Tag = filePath;
            OneFile_MouseClick(control, null);
        }

        /// <summary>
        /// Fills the service list with modules whose ModuleType is "02". Without a network
        /// connection it shows a no-connection control instead and hides the three "more" buttons.
        /// </summary>
        public override void LoadFunctionList()
        {
            // Runs the inherited function-list setup first, then clears any earlier service items
            // so repeated loads do not stack duplicates.
            SetFunctionList();
            AddExtFunctionList();
            if (newPnlRmService.Controls.Count > 0)
            {
                newPnlRmService.Controls.Clear();
            }

            if (!NetConnect)
            {
                NoNetConnectControl noNetConnectControl = new NoNetConnectControl(nonetSize);
                noNetConnectControl.Dock = DockStyle.Fill;
                newPnlRmService.Controls.Add(noNetConnectControl);
                btnAllCy.Visible = false;
                btnAllBk.Visible = false;
                btnAllRm.Visible = false;
            }
            else
            {
                List<EpModule> list = new List<EpModule>(tBContext.AllModuleList);
                int num = 1;
                foreach (EpModule item in list)
                {
                    if (item.ModuleType == "02")
                    {
                        RMMFuctionItem rMMFuctionItem = new RMMFuctionItem();
                        // The module is stored on the content panel and both labels, so
                        // Item_MouseClick gets it from whichever part was clicked.
                        rMMFuctionItem.pnlContent.Tag = rMMFuctionItem.lblFunIntro.Tag = rMMFuctionItem.lblFunName.Tag = item;
                        rMMFuctionItem.FunName = item.ModuleName;
                        rMMFuctionItem.WebLogoInfo = item.LogoInfo;
                        dSkinToolTip1.SetToolTip(rMMFuctionItem.lblFunName, item.ModuleName);
                        rMMFuctionItem.FunIntro = item.Introduce;
                        dSkinToolTip1.SetToolTip(rMMFuctionItem.lblFunIntro, ComFunction.CutToolTip(item.Introduce));
                        rMMFuctionItem.IconAssemblyName = item.AssemblyName_Icon;
                        rMMFuctionItem.IconResourceName = item.ResourceName_Icon;
                        // Items stack down with a 16 px gap and, after the first, an extra 6 px.
                        // With a 60 px item height, item 1 sits at y 0, item 2 at 6+16+60 = 82 and
                        // item 3 at 6+32+120 = 158.
                        if (num == 1)
                        {
                            rMMFuctionItem.Location = new Point(16, 16 * (num - 1) + rMMFuctionItem.Height * (num - 1));
                        }
                        else
                        {
                            rMMFuctionItem.Location = new Point(16, 6 + 16 * (num - 1) + rMMFuctionItem.Height * (num - 1));
                        }

                        rMMFuctionItem.logocdnurl = item.logocdnurl;
                        rMMFuctionItem.pnlContent.MouseClick += Item_MouseClick;
                        rMMFuctionItem.lblFunIntro.MouseClick += Item_MouseClick;
                        rMMFuctionItem.lblFunName.MouseClick += Item_MouseClick;
                        newPnlRmService.Controls.Add(rMMFuctionItem);
                        num++;
                    }
                }

                ResetControl();
            }
        }

        /// <summary>
        /// Re-applies sizes after layout changes. Nothing runs while the control has zero height.
        /// </summary>
        protected override void ResetControl()
        {
            if (Height == 0)
            {
                return;
            }

            SuspendLayout();
            // The right column width and the support host height are pinned back to the fixed
            // panel size each time.
            pnlRight.Width = TechSupportWidth;
            pnlLbt.Height = TechSupportHeight;
            ResumeLayout();

            if (HomeDeskCtlRBCTLB != null && HomeDeskCtlRBCTLB.Items.Count > 0)
            {
                int itemWidth = GetRecentProjectItemWidth();
                foreach (object item in HomeDeskCtlRBCTLB.Items)
                {
                    FileHistoryItemV3 fileHistoryItem = item as FileHistoryItemV3;
                    if (fileHistoryItem == null)
                    {
                        continue;
                    }

                    fileHistoryItem.Width = itemWidth;
                    ApplyRecentProjectItemRowHeight(fileHistoryItem);
                    ApplyRecentProjectItemContentOffset(fileHistoryItem);
                    ApplyRecentProjectItemStyle(fileHistoryItem);
                }
            }
            else
            {
                // When the recent-project list has no rows, any OneFileInfoItemT7 directly in
                // newPnlPrjList is sized 40 px narrower than the panel.
                foreach (Control control in newPnlPrjList.Controls)
                {
                    if (control is OneFileInfoItemT7)
                    {
                        control.Width = newPnlPrjList.Width - 40;
                    }
                }
            }

            int num = 1;
            foreach (Control control2 in newPnlRmService.Controls)
            {
                if (control2 is OneFuctionItem4T7)
                {
                    // OneFuctionItem4T7 items are placed side by side at y 0 with 13 px steps:
                    // item 1 at x 13, and item 2 at 26 + width; a width of 100 gives x 126.
                    control2.Location = new Point(13 * num + control2.Width * (num - 1), 0);
                    num++;
                }
            }

            AlignSupportRightSideControls();
            LayoutTechSupportPanel();

            if (picAdvBottom?.BackgroundImage != null)
            {
                // The advert image is inset 12 px on every side: an 835×167 strip gives a 811×143
                // picture.
                picAdvBottom.Bounds = new Rectangle(12, 12, pnlAdvBottom.Width - 24, pnlAdvBottom.Height - 24);
            }
        }

        /// <summary>
        /// Detaches from the context event before disposal so the context no longer holds this
        /// control through the handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && techSupportRefreshContext != null)
            {
                techSupportRefreshContext.TechSupportPanelRefreshRequested -= OnTechSupportPanelRefreshRequested;
                techSupportRefreshContext = null;
            }
            base.Dispose(disposing);
        }

        #region 地区广告加载
        /// <summary>
        /// Shows the first advert whose advertname contains the support panel's selected region.
        /// The image is downloaded synchronously from its logocdnurl. No region, no list, no match,
        /// an empty URL or any exception all hide the picture.
        /// </summary>
        public void LoadRegionAdvert()
        {
            try
            {
                // 获取当前选中的地区
                string currentRegion = techSupportPanel?.SelectedRegion;
                if (string.IsNullOrEmpty(currentRegion) || tBContext?.PrefectureInfo?.advertlist == null)
                {
                    picAdvBottom.Visible = false;
                    return;
                }

                PrefectureAdvert matchedAdvert = tBContext.PrefectureInfo.advertlist.FirstOrDefault(a =>
                    a.advertname?.Contains(currentRegion) == true);

                if (matchedAdvert == null || string.IsNullOrEmpty(matchedAdvert.logocdnurl))
                {
                    picAdvBottom.Visible = false;
                    return;
                }

                // 加载并显示地区图片
                using (WebClient net = new WebClient())
                {
                    byte[] imgData = net.DownloadData(matchedAdvert.logocdnurl);
                    // 释放原有的图片资源，避免内存泄漏
                    if (picAdvBottom.BackgroundImage != null)
                    {
                        // The previous image is disposed before it is replaced, since each call
                        // creates a new bitmap.
                        picAdvBottom.BackgroundImage.Dispose();
                    }
                    using (var ms = new MemoryStream(imgData))
                    {
                        using (Image img = Image.FromStream(ms))
                        {
                            // Copying into a new Bitmap detaches the image from the memory stream,
                            // which is disposed when the using block ends.
                            picAdvBottom.BackgroundImage = new Bitmap(img);
                        }
                    }
                    picAdvBottom.BackgroundImageLayout = ImageLayout.Center;
                    picAdvBottom.Visible = true;
                }
            }
            catch
            {
                picAdvBottom.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// One selectable platform: its region, its display name, and the raw source object, kept
        /// so URL properties can be read from it later by reflection.
        /// </summary>
        private sealed class PlatformOption
        {
            public string Region
            {
                get; set;
            }

            public string Platform
            {
                get; set;
            }

            public object Raw
            {
                get; set;
            }

            /// <summary>
            /// The combo box shows items through ToString, so each entry displays its platform
            /// name.
            /// </summary>
            public override string ToString()
            {
                return Platform;
            }
        }
    }
}
