/*
 * Lists the modules of the common type as a searchable list and shows a strip of the ones the user
 * has placed on the homepage. ShowLoad filters the context's module list into AllFunList, which
 * RefreshApplicationList (search results) and BindSetting (homepage strip) both read, so ShowLoad
 * must fill it before either runs. BindSetting asks Service_Platform for the user's homepage
 * configuration and keeps only entries that match a loaded module. The settings area switches
 * between a mini panel and an expand panel by swapping their heights and visibility. The settings
 * dialog can be opened from the button or from the embedded settings control; on OK it rebuilds
 * the strip and asks the host's desktop control to rebind.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Base;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using TorveRex.UI.ModuleIcon;
using LorroLin.Common;
using LorroLin.Component;
using LorroLin.ContentControls;
using AlvorioWinLib.Business.Platform;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 功能导航主页面
    /// </summary>
    public class AllFuncsByTypeForm_RM : BaseForm
    {
        /// <summary>
        /// Modules whose ModuleType equals moduleType. It is null until ShowLoad runs, and both
        /// list builders dereference it.
        /// </summary>
        List<EpModule> AllFunList;
        /// <summary>
        /// Height that DoExpand gives back to the mini panel. BindSetting recomputes it, so 256 is
        /// only used if DoExpand fires before any BindSetting call.
        /// </summary>
        private int PnlMiniHeight = 256;
        /// <summary>
        /// The enum's integer value as a string, because EpModule.ModuleType and the service
        /// parameters compare as strings.
        /// </summary>
        private string moduleType = EnumModuleType.Common.ToInt().ToString();

        private IContainer components = null;
        private DSkinPanel pnlRight;
        private DSkinFlowLayoutPanel flowPnlFunList;
        private CtrNoResult ctrNoResult1;
        private DSkinPanel pnlSearch;
        private DSkinPanel pnlSplit1;
        private DSkinPanel pnlSplit0;
        private DSkinPanel dSkinPanel2;
        private BlueButton btnSearch;
        private DSkinPanel pnlSettingExpand;
        private DSkinPanel pnlSettingMini;
        private DSkinPanel pnlBottomExpand;
        private DSkinPanel pnlMiniTop;
        private WhiteBlueButton btnSet;
        private DSkinPanel pnlMini;
        private ContentLabel contentLabel1;
        private ContentLabel lblExpand;
        private DuiPictureBox duiPictureBox2;
        private UserSearch txtSearch;

        public AllFuncsByTypeForm_RM()
        {
            InitializeComponent();
        }

        private void AllFuncsByTypeFormNew_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;//设置窗体为KeyPreview,用来优先相应快捷键功能

            SetControlStyle();
        }

        private void SetControlStyle()
        {
            // A zero height hides the horizontal bar; group widths are kept equal to the panel
            // width in PnlRight_SizeChanged.
            this.flowPnlFunList.HScrollBar.Height = 0;
            this.flowPnlFunList.VScrollBar.Fillet = true;//设置圆角
            this.flowPnlFunList.VScrollBar.Width = 8;
            this.flowPnlFunList.VScrollBar.ShowArrow = false;
            this.flowPnlFunList.VScrollBar.BackColor = Color.Transparent;
            this.flowPnlFunList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);//设置滚动条正常时滑块颜色
            this.flowPnlFunList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);//设置滚动条悬停时滑块颜色
            this.flowPnlFunList.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);//设置滚动条进样时滑块颜色
        }

        public override void ShowLoad()
        {
            AllFunList = new List<EpModule>(base.TBContext.AllModuleList);
            // The filter must happen before the two calls below, which search only this list.
            AllFunList = AllFunList.Where(a => a.ModuleType == moduleType).ToList();
            // With the default empty search text, Contains("") is true for every name, so all
            // modules are shown.
            RefreshApplicationList();
            BindSetting();

            // 设置为0，收缩控件
            this.pnlSettingExpand.Height = 0;

            // The form starts with the expand panel hidden and the mini panel at the height
            // BindSetting just set.
            this.pnlSettingExpand.Visible = false;
        }

        /// <summary>
        /// 打开设置界面
        /// </summary>
        private void BindSetting()
        {
            // 默认方式-添加到首页的功能
            List<PrefectureApplication> appList = new Service_Platform(new Dictionary<string, object>()
            {
                { "userid", AdvanceTBGlobalInfo.gUser.UserGuid},
                { "moudletype", this.moduleType}
            }).GetHomepageAppConfigWithDefault();

            int count = 0;
            List<EpModule> finalAppList = new List<EpModule>();
            this.pnlMini.Controls.Clear();
            foreach (var app in appList)
            {
                // The first module with the same applicationGuid wins. Configured apps with no
                // loaded module of this type are skipped silently.
                EpModule moudle = AllFunList.Find(p => p.applicationGuid == app.applicationguid);
                if (moudle != null)
                {
                    OneFuctionItem6T7 fun = new OneFuctionItem6T7();
                    fun.lblFunName.Tag = fun.lblFunIntro.Tag = fun.pnlContent.Tag = moudle;
                    fun.FunName = moudle.ModuleName;
                    fun.WebLogoInfo = moudle.LogoInfo;
                    // Each item is offset by its width minus 60. For example, if Width were 200,
                    // items would sit at x = 10, 150, 290, so neighbouring bounds overlap by 60
                    // pixels.
                    fun.Location = new Point(10 + count * (fun.Width - 60), 0);
                    fun.Margin = new Padding(10, 0, 10, 0);
                    fun.FunIntro = moudle.Introduce;
                    fun.IconAssemblyName = moudle.AssemblyName_Icon;
                    fun.IconResourceName = moudle.ResourceName_Icon;
                    this.pnlMini.Controls.Add(fun);
                    // Index 0 puts each new item at the front of the z-order, so where bounds
                    // overlap, the later item lies on top.
                    this.pnlMini.Controls.SetChildIndex(fun, 0);
                    count++;
                    finalAppList.Add(moudle);
                }
            }
            // The height comes from a fresh item's default height rather than from placed items,
            // so it is valid even when no app matched: header height plus one item plus 20.
            this.PnlMiniHeight = this.pnlSettingMini.Height = this.pnlMiniTop.Height + new OneFuctionItem6T7().Height + 20;

            // A new FunsSettingControl replaces the old one on each call, and the handlers below
            // are attached only to the new instance.
            this.pnlSettingExpand.Controls.Clear();
            FunsSettingControl setingTopNew = new FunsSettingControl();
            setingTopNew.AppTypeTitle = EnumModuleTypeCaption.Common.ToString();
            setingTopNew.frmHomeBase = this.frmHomeBase;
            setingTopNew.Dock = DockStyle.Top;
            //设置新的应用集合、用于设置
            setingTopNew.moduleType = EnumModuleType.Common.ToInt().ToString();
            // These are only the matched modules, in the order the service returned them.
            setingTopNew.AppList = finalAppList;
            setingTopNew.Margin = new Padding(0, 0, 0, 15);
            setingTopNew.DoOpenSetting += this.DoOpenSetting;
            setingTopNew.DoExpand += DoExpand;

            this.pnlSettingExpand.Controls.Add(setingTopNew);
            this.pnlSettingExpand.Invalidate();
        }

        private void DoOpenSetting(object sender, EventArgs e)
        {
            if (this.frmHomeBase != null)
            {
                frmHomeBase.ShowLoadingMaskLayer(false);
            }
            frmHomeFuncsSetting setting = new frmHomeFuncsSetting();
            setting.ModuleType = this.moduleType;
            setting.TBContext = TBContext;
            setting.frmHomeBase = this.frmHomeBase;
            setting.Text = Const.HomepageFunTitleText;
            // Only an OK result rebuilds the strip; a cancelled dialog leaves it unchanged.
            if (setting.ShowDialog(this.frmHomeBase) == DialogResult.OK)
            {
                BindSetting();
                // Any exception while refreshing the host is swallowed, so the mask below is still
                // hidden.
                try
                {
                    if (this.frmHomeBase.Controls.Find("HomeDesignCtl", true).Length > 0)
                    {//刷新桌面版的常用操作
                        DSkinUserControl desk = (DSkinUserControl)this.frmHomeBase.Controls.Find("HomeDesignCtl", true)[0];
                        // The control is typed only as DSkinUserControl, so reflection finds the
                        // public methods named BindFuncList and calls the first one with no
                        // arguments.
                        MethodInfo[] method = desk.GetType().GetMethods().Where(p => p.Name == "BindFuncList").ToArray();
                        if (method.Length > 0)
                        {
                            method[0].Invoke(desk, new object[] { });
                        }
                    }
                    else if (this.frmHomeBase.Controls.Find("ctlDesktopVITOption_V2", true).Length > 0)
                    {
                        Control desk = this.frmHomeBase.Controls.Find("ctlDesktopVITOption_V2", true)[0];
                        if (desk is HomeDeskCtlBase)
                        {
                            (desk as HomeDeskCtlBase).BindFuncList();
                        }
                    }
                } catch { }
            }
            if (this.frmHomeBase != null)
            {
                frmHomeBase.HideMaskLayer();
            }
        }

        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the search button.
            if (e.KeyCode == Keys.Enter)
            {
                RefreshApplicationList(this.txtSearch.Text);
            }
        }

        /// <summary>
        /// Rebuilds the result area as a single FunsGroupControl holding every module whose name
        /// matches searchName.
        /// </summary>
        private void RefreshApplicationList(string searchName = "")
        {
            if (this.flowPnlFunList.Controls.Count > 0)
            {
                this.flowPnlFunList.Controls.Clear();
            }

            // The match is a case-insensitive substring test, so "abc" matches "xABCy". The text
            // is not trimmed here, so " ab" needs a space before "ab" in the name.
            List<EpModule> appList = AllFunList.Where(a => a.ModuleName.ToLower().Contains(searchName.ToLower())).ToList();

            FunsGroupControl funsGroupCategory = new FunsGroupControl();
            funsGroupCategory.AppTypeTitle = EnumModuleTypeCaption.Common.ToString();
            funsGroupCategory.ModuleType = EnumModuleType.Common.ToInt().ToString();
            funsGroupCategory.frmHomeBase = this.frmHomeBase;
            // This starting width is kept in step by PnlRight_SizeChanged.
            funsGroupCategory.Width = this.flowPnlFunList.Width;
            funsGroupCategory.AppList = appList;

            this.flowPnlFunList.Controls.Add(funsGroupCategory);
            this.flowPnlFunList.Invalidate();

            // An empty match list switches to the no-result view, even when the search text is
            // empty.
            this.ShowNoResult(searchName, appList.Count > 0);
        }

        #region 无搜索结果界面
        /// <summary>
        /// The list is docked Top and the no-result control is docked Fill in the same parent, so
        /// exactly one of them is made visible.
        /// </summary>
        private void ShowNoResult(string SearchName = "", bool haveResult = true)
        {
            if (haveResult)
            {
                this.flowPnlFunList.Visible = true;
                this.ctrNoResult1.Visible = false;
            }
            else
            {
                this.flowPnlFunList.Visible = false;
                this.ctrNoResult1.Visible = true;

                string notice = "无结果";
                if (!string.IsNullOrEmpty(SearchName))
                {
                    // A whitespace-only keyword counts as non-empty here, so it shows quotes
                    // around the trimmed, empty text.
                    notice = "未搜索到关键词\"" + SearchName.Trim() + "\"的相关内容";
                }
                else
                {
                    notice = "未搜索到相关结果";
                }
                this.ctrNoResult1.lblNotice.Text = notice;
            }
        }
        #endregion

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            this.RefreshApplicationList(this.txtSearch.Text);
        }

        private void PnlRight_SizeChanged(object sender, EventArgs e)
        {
            // A zero width, such as before layout, would shrink every group to nothing, so
            // resizing is skipped.
            if (this.flowPnlFunList.Width == 0)
            {
                return;
            }

            foreach (Control ctl in this.flowPnlFunList.Controls)
            {
                // The exact type comparison means subclasses of FunsGroupControl are not resized.
                if (ctl.GetType() == typeof(FunsGroupControl))
                {
                    ctl.Width = this.flowPnlFunList.Width;
                }
            }
        }

        /// <summary>
        /// Despite its name, this handler collapses the expand panel and restores the mini panel to
        /// PnlMiniHeight, because LblExpand_Click set the mini height to 0.
        /// </summary>
        private void DoExpand(object sender, EventArgs e)
        {
            this.pnlSettingMini.Height = this.PnlMiniHeight;
            // 设置为0，收缩控件
            this.pnlSettingExpand.Height = 0;
            this.pnlSettingMini.Visible = true;
            this.pnlSettingExpand.Visible = false;
        }

        private void LblExpand_Click(object sender, EventArgs e)
        {
            // The search is recursive and by control name. If nothing is found, the click does
            // nothing, and the expand height is taken from the control that was found.
            Control[] ctrl = this.pnlSettingExpand.Controls.Find("FunsTypeGroupControlHomePageSetting", true);
            if (ctrl.Length > 0)
            {
                this.pnlSettingMini.Height = 0;
                this.pnlSettingExpand.Height = ctrl[0].Height;

                this.pnlSettingMini.Visible = false;
                this.pnlSettingExpand.Visible = true;
            }
        }

        private void BtnSet_Click(object sender, EventArgs e)
        {//打开设置页面 和DoOpenSetting事件一样
            // Uses the same path as the settings control's DoOpenSetting event, including the mask
            // and the host refresh.
            DoOpenSetting(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels in pnlRight that are docked Top are docked in reverse order of adding.
        /// pnlSearch, added last, sits at the top, followed by the splitters, the mini and expand
        /// settings panels, and then the function list, while ctrNoResult1 fills the remaining
        /// space. The search box's SearchClick shares BtnSearch_Click with the button.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AllFuncsByTypeForm_RM));
            this.pnlRight = new DSkinPanel();
            this.flowPnlFunList = new DSkinFlowLayoutPanel();
            this.ctrNoResult1 = new CtrNoResult();
            this.pnlSplit1 = new DSkinPanel();
            this.pnlSettingExpand = new DSkinPanel();
            this.pnlSettingMini = new DSkinPanel();
            this.pnlBottomExpand = new DSkinPanel();
            this.lblExpand = new ContentLabel();
            this.duiPictureBox2 = new DuiPictureBox();
            this.pnlMini = new DSkinPanel();
            this.pnlMiniTop = new DSkinPanel();
            this.contentLabel1 = new ContentLabel();
            this.btnSet = new WhiteBlueButton();
            this.pnlSplit0 = new DSkinPanel();
            this.pnlSearch = new DSkinPanel();
            this.dSkinPanel2 = new DSkinPanel();
            this.btnSearch = new BlueButton();
            this.txtSearch = new UserSearch();
            this.mainPanel.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlSettingMini.SuspendLayout();
            this.pnlBottomExpand.SuspendLayout();
            this.pnlMiniTop.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(1050, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.FromArgb(228, 237, 244);
            this.mainPanel.Controls.Add(this.pnlRight);
            this.mainPanel.Padding = new Padding(15, 15, 0, 15);
            this.mainPanel.Size = new Size(1050, 552);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // pnlRight
            // 
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = Color.Transparent;
            this.pnlRight.Controls.Add(this.flowPnlFunList);
            this.pnlRight.Controls.Add(this.ctrNoResult1);
            this.pnlRight.Controls.Add(this.pnlSplit1);
            this.pnlRight.Controls.Add(this.pnlSettingExpand);
            this.pnlRight.Controls.Add(this.pnlSettingMini);
            this.pnlRight.Controls.Add(this.pnlSplit0);
            this.pnlRight.Controls.Add(this.pnlSearch);
            this.pnlRight.Dock = DockStyle.Fill;
            this.pnlRight.Location = new Point(15, 15);
            this.pnlRight.Margin = new Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new Padding(0, 0, 16, 0);
            this.pnlRight.RightBottom = (Image)resources.GetObject("pnlRight.RightBottom");
            this.pnlRight.Size = new Size(1035, 522);
            this.pnlRight.TabIndex = 9;
            this.pnlRight.SizeChanged += new EventHandler(this.PnlRight_SizeChanged);
            // 
            // flowPnlFunList
            // 
            this.flowPnlFunList.AutoSize = true;
            this.flowPnlFunList.BackColor = Color.Transparent;
            this.flowPnlFunList.BitmapCache = false;
            this.flowPnlFunList.Dock = DockStyle.Top;
            this.flowPnlFunList.DuiBackgroundRender.BorderColor = Color.Transparent;
            this.flowPnlFunList.DuiBackgroundRender.Radius = 8;
            this.flowPnlFunList.Location = new Point(0, 315);
            this.flowPnlFunList.Margin = new Padding(0);
            this.flowPnlFunList.Name = "flowPnlFunList";
            this.flowPnlFunList.RightBottom = (Image)resources.GetObject("flowPnlFunList.RightBottom");
            this.flowPnlFunList.Size = new Size(1019, 0);
            this.flowPnlFunList.TabIndex = 6;
            // 
            // ctrNoResult1
            // 
            this.ctrNoResult1.BackColor = Color.White;
            this.ctrNoResult1.BitmapCache = false;
            this.ctrNoResult1.Dock = DockStyle.Fill;
            this.ctrNoResult1.Location = new Point(0, 315);
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.RightBottom = (Image)resources.GetObject("ctrNoResult1.RightBottom");
            this.ctrNoResult1.Size = new Size(1019, 207);
            this.ctrNoResult1.TabIndex = 0;
            this.ctrNoResult1.Visible = false;
            // 
            // pnlSplit1
            // 
            this.pnlSplit1.BackColor = Color.Transparent;
            this.pnlSplit1.Dock = DockStyle.Top;
            this.pnlSplit1.Location = new Point(0, 295);
            this.pnlSplit1.Name = "pnlSplit1";
            this.pnlSplit1.RightBottom = (Image)resources.GetObject("pnlSplit1.RightBottom");
            this.pnlSplit1.Size = new Size(1019, 20);
            this.pnlSplit1.TabIndex = 9;
            this.pnlSplit1.Text = "";
            // 
            // pnlSettingExpand
            // 
            this.pnlSettingExpand.AutoSize = true;
            this.pnlSettingExpand.BackColor = Color.White;
            this.pnlSettingExpand.Dock = DockStyle.Top;
            this.pnlSettingExpand.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlSettingExpand.DuiBackgroundRender.Radius = 4;
            this.pnlSettingExpand.DuiBackgroundRender.RenderBorders = true;
            this.pnlSettingExpand.Location = new Point(0, 295);
            this.pnlSettingExpand.Name = "pnlSettingExpand";
            this.pnlSettingExpand.RightBottom = (Image)resources.GetObject("pnlSettingExpand.RightBottom");
            this.pnlSettingExpand.Size = new Size(1019, 0);
            this.pnlSettingExpand.TabIndex = 9;
            this.pnlSettingExpand.Text = "";
            // 
            // pnlSettingMini
            // 
            this.pnlSettingMini.BackColor = Color.White;
            this.pnlSettingMini.Controls.Add(this.pnlBottomExpand);
            this.pnlSettingMini.Controls.Add(this.pnlMini);
            this.pnlSettingMini.Controls.Add(this.pnlMiniTop);
            this.pnlSettingMini.Dock = DockStyle.Top;
            this.pnlSettingMini.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlSettingMini.DuiBackgroundRender.Radius = 4;
            this.pnlSettingMini.DuiBackgroundRender.RenderBorders = true;
            this.pnlSettingMini.Location = new Point(0, 136);
            this.pnlSettingMini.Name = "pnlSettingMini";
            this.pnlSettingMini.Padding = new Padding(10, 0, 10, 0);
            this.pnlSettingMini.RightBottom = (Image)resources.GetObject("pnlSettingMini.RightBottom");
            this.pnlSettingMini.Size = new Size(1019, 159);
            this.pnlSettingMini.TabIndex = 10;
            this.pnlSettingMini.Text = "";
            // 
            // pnlBottomExpand
            // 
            this.pnlBottomExpand.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBottomExpand.BackColor = Color.Transparent;
            this.pnlBottomExpand.BackgroundImage = Resources.bar_RM_Expand;
            this.pnlBottomExpand.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlBottomExpand.Controls.Add(this.lblExpand);
            this.pnlBottomExpand.Location = new Point(3, 113);
            this.pnlBottomExpand.Name = "pnlBottomExpand";
            this.pnlBottomExpand.RightBottom = (Image)resources.GetObject("pnlBottomExpand.RightBottom");
            this.pnlBottomExpand.Size = new Size(1013, 45);
            this.pnlBottomExpand.TabIndex = 0;
            this.pnlBottomExpand.Text = "";
            // 
            // lblExpand
            // 
            this.lblExpand.Anchor = AnchorStyles.None;
            this.lblExpand.AutoEllipsis = true;
            this.lblExpand.AutoSize = false;
            this.lblExpand.Cursor = Cursors.Hand;
            this.lblExpand.DUIControls.Add(this.duiPictureBox2);
            this.lblExpand.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblExpand.ForeColor = Color.FromArgb(13, 94, 250);
            this.lblExpand.Location = new Point(479, 13);
            this.lblExpand.Margin = new Padding(0);
            this.lblExpand.Name = "lblExpand";
            this.lblExpand.Size = new Size(55, 24);
            this.lblExpand.TabIndex = 4;
            this.lblExpand.Text = "";
            this.lblExpand.TextAlign = ContentAlignment.MiddleLeft;
            this.lblExpand.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblExpand.Click += new EventHandler(this.LblExpand_Click);
            // 
            // duiPictureBox2
            // 
            this.duiPictureBox2.AutoSize = false;
            this.duiPictureBox2.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.duiPictureBox2.Image = Resources.down2;
            this.duiPictureBox2.Images = new Image[] { Resources.down2 };
            this.duiPictureBox2.Location = new Point(34, -1);
            this.duiPictureBox2.Name = "duiPictureBox2";
            this.duiPictureBox2.Size = new Size(20, 24);
            this.duiPictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // pnlMini
            // 
            this.pnlMini.BackColor = Color.Transparent;
            this.pnlMini.Dock = DockStyle.Fill;
            this.pnlMini.Location = new Point(10, 45);
            this.pnlMini.Name = "pnlMini";
            this.pnlMini.RightBottom = (Image)resources.GetObject("pnlMini.RightBottom");
            this.pnlMini.Size = new Size(999, 114);
            this.pnlMini.TabIndex = 1;
            this.pnlMini.Text = "";
            // 
            // pnlMiniTop
            // 
            this.pnlMiniTop.BackColor = Color.Transparent;
            this.pnlMiniTop.Controls.Add(this.contentLabel1);
            this.pnlMiniTop.Controls.Add(this.btnSet);
            this.pnlMiniTop.Dock = DockStyle.Top;
            this.pnlMiniTop.Location = new Point(10, 0);
            this.pnlMiniTop.Name = "pnlMiniTop";
            this.pnlMiniTop.RightBottom = (Image)resources.GetObject("pnlMiniTop.RightBottom");
            this.pnlMiniTop.Size = new Size(999, 45);
            this.pnlMiniTop.TabIndex = 3;
            this.pnlMiniTop.Text = "";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new Font("", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = Color.FromArgb(51, 51, 51);
            this.contentLabel1.Location = new Point(11, 20);
            this.contentLabel1.Margin = new Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new Size(70, 19);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = EnumModuleTypeCaption.Common.ToString();
            this.contentLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSet.AutoSize = false;
            this.btnSet.ButtonBorderWidth = 1;
            this.btnSet.Cursor = Cursors.Hand;
            this.btnSet.DialogResult = DialogResult.None;
            this.btnSet.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnSet.DuiBackgroundRender.Radius = 4;
            this.btnSet.DuiBackgroundRender.RenderBorders = true;
            this.btnSet.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSet.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnSet.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnSet.HoverImage = null;
            this.btnSet.Location = new Point(947, 15);
            this.btnSet.Margin = new Padding(0);
            this.btnSet.Name = "btnSet";
            this.btnSet.NormalImage = null;
            this.btnSet.PressColor = Color.FromArgb(245, 248, 255);
            this.btnSet.PressedImage = null;
            this.btnSet.Radius = 4;
            this.btnSet.ShowButtonBorder = true;
            this.btnSet.Size = new Size(46, 24);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "";
            this.btnSet.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSet.TextInnerPadding = new Padding(0, 6, 2, 5);
            this.btnSet.TextPadding = 0;
            this.btnSet.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSet.Click += new EventHandler(this.BtnSet_Click);
            // 
            // pnlSplit0
            // 
            this.pnlSplit0.BackColor = Color.Transparent;
            this.pnlSplit0.Dock = DockStyle.Top;
            this.pnlSplit0.Location = new Point(0, 116);
            this.pnlSplit0.Name = "pnlSplit0";
            this.pnlSplit0.RightBottom = (Image)resources.GetObject("pnlSplit0.RightBottom");
            this.pnlSplit0.Size = new Size(1019, 20);
            this.pnlSplit0.TabIndex = 1;
            this.pnlSplit0.Text = "";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = Color.White;
            this.pnlSearch.Controls.Add(this.dSkinPanel2);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlSearch.DuiBackgroundRender.Radius = 4;
            this.pnlSearch.DuiBackgroundRender.RenderBorders = true;
            this.pnlSearch.Location = new Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new Padding(16);
            this.pnlSearch.RightBottom = (Image)resources.GetObject("pnlSearch.RightBottom");
            this.pnlSearch.Size = new Size(1019, 116);
            this.pnlSearch.TabIndex = 7;
            this.pnlSearch.Text = "";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = Color.Transparent;
            this.dSkinPanel2.BackgroundImage = Resources.topBack;
            this.dSkinPanel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.dSkinPanel2.Controls.Add(this.btnSearch);
            this.dSkinPanel2.Controls.Add(this.txtSearch);
            this.dSkinPanel2.Dock = DockStyle.Fill;
            this.dSkinPanel2.Location = new Point(16, 16);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = (Image)resources.GetObject("dSkinPanel2.RightBottom");
            this.dSkinPanel2.Size = new Size(987, 84);
            this.dSkinPanel2.TabIndex = 0;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = AnchorStyles.None;
            this.btnSearch.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnSearch.ButtonBorderWidth = 1;
            this.btnSearch.Cursor = Cursors.Hand;
            this.btnSearch.DialogResult = DialogResult.None;
            this.btnSearch.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnSearch.DuiBackgroundRender.Radius = 4;
            this.btnSearch.DuiBackgroundRender.RenderBorders = true;
            this.btnSearch.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSearch.ForeColor = Color.White;
            this.btnSearch.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnSearch.HoverImage = null;
            this.btnSearch.Location = new Point(569, 25);
            this.btnSearch.Margin = new Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.NormalImage = null;
            this.btnSearch.PressColor = Color.FromArgb(72, 128, 255);
            this.btnSearch.PressedImage = null;
            this.btnSearch.Radius = 4;
            this.btnSearch.ShowButtonBorder = true;
            this.btnSearch.Size = new Size(60, 32);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "";
            this.btnSearch.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSearch.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnSearch.TextPadding = 0;
            this.btnSearch.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSearch.Click += new EventHandler(this.BtnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = AnchorStyles.None;
            this.txtSearch.BackColor = Color.White;
            this.txtSearch.BitmapCache = false;
            this.txtSearch.Location = new Point(332, 25);
            this.txtSearch.Margin = new Padding(0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RightBottom = (Image)resources.GetObject("txtSearch.RightBottom");
            this.txtSearch.Size = new Size(262, 32);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.WaterText = "";
            this.txtSearch.SearchClick += new EventHandler(this.BtnSearch_Click);
            // 
            // AllFuncsByTypeForm_RM
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1050, 600);
            this.CloseBox.Size = new Size(45, 45);
            this.DoubleClickMaximized = false;
            this.KeyPreview = true;
            this.Name = "AllFuncsByTypeForm_RM";
            this.ShadowColor = Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "";
            this.Load += new EventHandler(this.AllFuncsByTypeFormNew_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlSettingMini.ResumeLayout(false);
            this.pnlBottomExpand.ResumeLayout(false);
            this.pnlMiniTop.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
