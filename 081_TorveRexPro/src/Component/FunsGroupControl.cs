/*
 * Fills a titled group with one tile per EpModule in AppList when the control loads, using
 * OneFuctionItem2T7 for ModuleType "one" and OneFuctionItem4T7 otherwise. Each resize recomputes
 * how many tiles fit per row, stores the row count in curLine, and sizes the control to at most
 * MaxLine rows, showing the expand bar only when rows exceed that limit. The expand button toggles
 * isDropDown and animates the height toward curLine or MaxLine rows. AppList, ModuleType and
 * frmHomeBase must be set before Load, because Load reads the first two and tile clicks call
 * frmHomeBase.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 模块控件组
    /// </summary>
    public class FunsGroupControl : DSkinUserControl
    {
        #region 属性

        /// <summary>
        /// 自适应时的每一步的高度变化 待自适应的高度建议和该高度成倍数关系（变化尽量保持平稳）
        /// </summary>
        public int DoEffectHeight;

        /// <summary>
        /// 当前行数
        /// </summary>
        private int curLine;

        /// <summary>
        /// Receives every tile click through DoItemClick, so it must be assigned before any tile is
        /// clicked.
        /// </summary>
        public EpHomeBase frmHomeBase;

        /// <summary>
        /// 模块分组标题
        /// </summary>
        public string AppTypeTitle
        {
            get { return lblAppTypeTitle.Text; }
            set
            {
                if (value != null)
                {
                    lblAppTypeTitle.Text = value;
                }
            }
        }

        /// <summary>
        /// 模块控件的显示样式
        /// </summary>
        public string ModuleType;

        /// <summary>
        /// Rows visible while collapsed: 2 from the constructor, raised to 5 once
        /// CalculateControlsSize sees ModuleType "List".
        /// </summary>
        private int MaxLine;

        /// <summary>
        /// 存放的模块控件集合
        /// </summary>
        public List<EpModule> AppList;

        #endregion 属性

        #region 变量

        /// <summary>
        /// Column pitch used to count tiles per row: the default tile width plus 15 from the
        /// constructor, later forced to 245.
        /// </summary>
        private int itemWidth;

        private int itemHeight;

        /// <summary>
        /// True while expanded; SetControlHeight flips it before animating, so it holds the target
        /// state during the animation.
        /// </summary>
        private bool isDropDown;

        public bool ParentSizeChanged = false;

        private IContainer components;

        private DSkinPanel pnlTile;

        private DSkinLabel lblAppTypeTitle;

        public DSkinFlowLayoutPanel fpnlAppItemList;

        private DSkinPanel pnlBottom;

        private DSkinButton btnExpand;

        private DSkinToolTip dSkinToolTip1;

		#endregion 变量

		#region 构造函数
		public FunsGroupControl()
		{
            ModuleType = "one";
            MaxLine = 2;
            isDropDown = false;

            this.AppList = new List<EpModule>();

            // These throwaway tiles exist only so their default size can be read, and each extra
            // 15 pixels covers the spacing between tiles.
            this.itemWidth = new OneFuctionItem2T7().Width + 15;
            this.itemHeight = new OneFuctionItem2T7().Height + 15;
            this.DoEffectHeight = new OneFuctionItem2T7().Height + 30;

            InitializeComponent();
        }

		#endregion

		#region 页面事件

		private void FunsGroupControl_Load(object sender, EventArgs e)
        {
            // Runs once on load, so modules added to AppList afterwards get no tile.
            foreach (EpModule item in AppList)
            {
                {
                    if (ModuleType == "one")
                    {
                        var mod = new OneFuctionItem2T7();
                        // The module is stored in the Tag of all three clickable parts, so
                        // Item_MouseClick finds it whichever part is clicked.
                        mod.pnlContent.Tag = mod.picFunIcon.Tag = mod.lblFunName.Tag = item;
                        mod.FunName = item.ModuleName;
                        // IfVIP shows the VIP mark only when the module is VIP and also marked to
                        // show it, while IsVip keeps the raw flag.
                        mod.IfVIP = item.IfVIP && item.IfShowVip;
                        mod.Beta = item.IsBeta;
                        mod.IsVip = item.IfVIP;
                        mod.WebLogoInfo = item.LogoInfo;
                        dSkinToolTip1.SetToolTip(mod.lblFunName, item.ModuleName);
                        dSkinToolTip1.SetToolTip(mod.pnlContent, item.Introduce);
                        mod.IconAssemblyName = item.AssemblyName_Icon;
                        mod.IconResourceName = item.ResourceName_Icon;
                        mod.pnlContent.MouseClick += Item_MouseClick;
                        mod.picFunIcon.MouseClick += Item_MouseClick;
                        mod.lblFunName.MouseClick += Item_MouseClick;
                        // Width 230 plus the 15-pixel left margin equals the 245-pixel pitch that
                        // CalculateControlsSize assumes for "one".
                        mod.Margin = new Padding(15, 0, 0, 15);
                        mod.Width = 230;
                        mod.viptype = item.viptype;
                        mod.viplogo = item.viplogo;
                        mod.logocdnurl = item.logocdnurl;
                        mod.viplogocdnurl = item.viplogocdnurl;

                        this.fpnlAppItemList.Controls.Add(mod);
                    }
                    else
                    {
                        // Any ModuleType other than "one" gets this tile, which shows the
                        // introduction as text instead of as a panel tooltip.
                        var mod = new OneFuctionItem4T7();

                        mod.pnlContent.Tag = mod.lblFunIntro.Tag = mod.lblFunName.Tag = item;
                        mod.FunName = item.ModuleName;
                        mod.WebLogoInfo = item.LogoInfo;
                        mod.IfVIP = item.IfVIP && item.IfShowVip;
                        mod.Beta = item.IsBeta;
                        mod.IsVip = item.IfVIP;
                        dSkinToolTip1.SetToolTip(mod.lblFunName, item.ModuleName);
                        mod.FunIntro = item.Introduce;
                        mod.IconAssemblyName = item.AssemblyName_Icon;
                        mod.IconResourceName = item.ResourceName_Icon;
                        mod.pnlContent.MouseClick += Item_MouseClick;
                        mod.lblFunIntro.MouseClick += Item_MouseClick;
                        mod.lblFunName.MouseClick += Item_MouseClick;
                        mod.Margin = new Padding(15, 15, 0, 0);
                        mod.viptype = item.viptype;
                        mod.viplogo = item.viplogo;
                        mod.logocdnurl = item.logocdnurl;
                        mod.viplogocdnurl = item.viplogocdnurl;

                        this.fpnlAppItemList.Controls.Add(mod);
                    }
                }
            }

            // Computes rows from AppList.Count and the panel width, then sizes the group for its
            // current collapsed or expanded state.
            CalculateControlsSize();
        }

        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            // Tag is the EpModule set in Load; the click is forwarded first and logged only when
            // the module has a non-empty applicationGuid.
            System.Windows.Forms.Control ctr = sender as System.Windows.Forms.Control;
            frmHomeBase.DoItemClick(ctr.Tag as EpModule);
            if(!string.IsNullOrEmpty((ctr.Tag as EpModule).applicationGuid))
            {
                new AccessLogHelper().AddFuncLog((ctr.Tag as EpModule).applicationGuid);
            }
        }
        #endregion

        #region 方法

        #region 自适应控件高度

        /// <summary>
        /// Both the control and the flow panel change by the same step, so the title and bottom
        /// bars keep their size during the animation.
        /// </summary>
        private void SetControlHeight()
        {
            //控件展开时为true 否则为false
            this.isDropDown = !this.isDropDown;

            this.btnExpand.Image = this.isDropDown ? Resources.up : Resources.down;
            this.btnExpand.Text = this.isDropDown ? "收起" : "展开";
            if (this.isDropDown == false)
            {
                // Each tick removes one DoEffectHeight step; once within one step of the MaxLine-row
                // height it snaps to it exactly and returns false to end the animation.
                this.DoEffect(10, () =>
                {
                    this.Height -= DoEffectHeight;
                    this.fpnlAppItemList.Height -= DoEffectHeight;
                    var finalHeight = this.pnlTile.Height + (itemHeight * MaxLine) + this.pnlBottom.Height;
                    if (this.Height <= finalHeight + DoEffectHeight)
                    {
                        this.Height = finalHeight;
                        this.fpnlAppItemList.Height = itemHeight * MaxLine;
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                });
            }
            else
            {
                this.DoEffect(10, () =>
                {
                    this.Height += DoEffectHeight;
                    this.fpnlAppItemList.Height += DoEffectHeight;
                    // Example: with itemHeight 100, curLine 4 and two 50-pixel bars, the target is
                    // 500; steps add DoEffectHeight until Height reaches or passes 500, then snap
                    // to it.
                    var finalHeight = this.pnlTile.Height + (itemHeight * this.curLine) + this.pnlBottom.Height;
                    if (this.Height >= finalHeight)
                    {
                        this.Height = finalHeight;
                        this.fpnlAppItemList.Height = itemHeight * this.curLine;
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                });
            }            
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            this.SetControlHeight();
        }

        /// <summary>
        /// 计算好将组控件和内控件的宽高
        /// </summary>
        private void CalculateControlsSize()
        {
            // Only "List" and "one" change the pitches; any other ModuleType keeps the
            // constructor's values.
            if (ModuleType == "List")
            {
                this.itemWidth = 245;
                this.itemHeight = new OneFuctionItem4T7().Height + 15;
                this.DoEffectHeight = new OneFuctionItem4T7().Height + 30;
                this.MaxLine = 5;
            }
            if (ModuleType == "one")
            {
                this.itemWidth = 245;
            }

            decimal curLineNum = 0;
            // Tiles per row is floor(usable width / itemWidth), with 268 used when itemWidth is 0.
            // Example: width 1070, zero padding and itemWidth 245 give floor(4.37) = 4.
            curLineNum = Math.Floor(Convert.ToDecimal((decimal)(this.fpnlAppItemList.Width - this.fpnlAppItemList.Padding.Left - this.fpnlAppItemList.Padding.Right) * 1 / (decimal)(this.itemWidth == 0 ? 268 : this.itemWidth)));
            // A panel narrower than one tile still counts one tile per row, which also keeps the
            // division below from dividing by zero.
            var curLineNumValue = Convert.ToInt32(curLineNum) == 0 ? 1 : Convert.ToInt32(curLineNum);
            // Rows is ceiling(count / per row), so 9 modules at 4 per row need 3 rows and an empty
            // list gives 0.
            var lineNum = Math.Ceiling(Convert.ToDecimal((decimal)this.AppList.Count * 1 / (decimal)curLineNumValue));
            var nowLineNum = this.AppList.Count == 0 ? 0 : Convert.ToInt32(Math.Ceiling(lineNum));
            this.curLine = nowLineNum;



            // Collapsed groups cap their height at MaxLine rows, while expanded groups take every
            // row.
            if (!this.isDropDown)
            {
                this.ResetControlByLine(nowLineNum);
            }
            else
            {
                this.Height = (this.pnlTile.Height) + (this.itemHeight * nowLineNum) + this.pnlBottom.Height;
            }
        }

        /// <summary>
        /// 根据行数来重置组控件  默认根据最大行数来设置控件初始高度
        /// </summary>
        private void ResetControlByLine(int line)
        {
            // Example: 3 rows with MaxLine 2 take the else branch, which shows the bottom bar and
            // gives 50 + 2 × itemHeight + 50 with the designer's 50-pixel bars. Zero rows leave
            // only the title bar.
            if (line <= MaxLine)
            {
                line = (line == 0 ? 0 : this.itemHeight * line);
                var yy = line;
                this.pnlBottom.Visible = false;
                this.Height = (this.pnlTile.Height) + yy;
            }
            else
            {
                this.pnlBottom.Visible = true;
                this.Height = (this.pnlTile.Height) + (this.itemHeight * MaxLine) + this.pnlBottom.Height;
            }
        }

        #endregion 自适应控件高度

        #endregion 方法

        /// <summary>
        /// Setting Height in CalculateControlsSize raises this event again, but the second pass
        /// computes the same height, so the recursion ends there.
        /// </summary>
        private void FunsGroupControl_SizeChanged(object sender, EventArgs e)
        {
                this.CalculateControlsSize();
        }

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunsGroupControl));
            this.pnlTile = new DSkin.Controls.DSkinPanel();
            this.lblAppTypeTitle = new DSkin.Controls.DSkinLabel();
            this.fpnlAppItemList = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.btnExpand = new DSkin.Controls.DSkinButton();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlTile.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTile
            // 
            this.pnlTile.BackColor = System.Drawing.Color.Transparent;
            this.pnlTile.Controls.Add(this.lblAppTypeTitle);
            this.pnlTile.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pnlTile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTile.Location = new System.Drawing.Point(0, 0);
            this.pnlTile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTile.Name = "pnlTile";
            this.pnlTile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTile.RightBottom")));
            this.pnlTile.Size = new System.Drawing.Size(1070, 50);
            this.pnlTile.TabIndex = 0;
            // 
            // lblAppTypeTitle
            // 
            this.lblAppTypeTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAppTypeTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblAppTypeTitle.Location = new System.Drawing.Point(20, 20);
            this.lblAppTypeTitle.Name = "lblAppTypeTitle";
            this.lblAppTypeTitle.Size = new System.Drawing.Size(39, 24);
            this.lblAppTypeTitle.TabIndex = 0;
            this.lblAppTypeTitle.Text = "标题";
            this.lblAppTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fpnlAppItemList
            // 
            this.fpnlAppItemList.BackColor = System.Drawing.Color.Transparent;
            this.fpnlAppItemList.BitmapCache = false;
            this.fpnlAppItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpnlAppItemList.Location = new System.Drawing.Point(0, 50);
            this.fpnlAppItemList.Margin = new System.Windows.Forms.Padding(0);
            this.fpnlAppItemList.Name = "fpnlAppItemList";
            this.fpnlAppItemList.RightBottom = ((System.Drawing.Image)(resources.GetObject("fpnlAppItemList.RightBottom")));
            this.fpnlAppItemList.Size = new System.Drawing.Size(1070, 200);
            this.fpnlAppItemList.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnExpand);
            this.pnlBottom.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 250);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1070, 50);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.Visible = false;
            // 
            // btnExpand
            // 
            this.btnExpand.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExpand.BaseColor = System.Drawing.Color.Transparent;
            this.btnExpand.ButtonBorderWidth = 1;
            this.btnExpand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExpand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExpand.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExpand.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnExpand.HoverColor = System.Drawing.Color.Empty;
            this.btnExpand.HoverImage = null;
            this.btnExpand.Image = Resources.down;
            this.btnExpand.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExpand.ImageOffset = new System.Drawing.Point(-2, 0);
            this.btnExpand.Location = new System.Drawing.Point(500, 10);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.NormalImage = null;
            this.btnExpand.PressColor = System.Drawing.Color.Empty;
            this.btnExpand.PressedImage = null;
            this.btnExpand.Radius = 0;
            this.btnExpand.ShowButtonBorder = false;
            this.btnExpand.Size = new System.Drawing.Size(70, 30);
            this.btnExpand.TabIndex = 3;
            this.btnExpand.Text = "展开";
            this.btnExpand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExpand.TextPadding = 0;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // FunsGroupControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.fpnlAppItemList);
            this.Controls.Add(this.pnlTile);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FunsGroupControl";
            this.Size = new System.Drawing.Size(1070, 300);
            this.Load += new System.EventHandler(this.FunsGroupControl_Load);
            this.SizeChanged += new System.EventHandler(this.FunsGroupControl_SizeChanged);
            this.pnlTile.ResumeLayout(false);
            this.pnlTile.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
