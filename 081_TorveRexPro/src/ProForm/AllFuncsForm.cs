/*
 * Builds a scrolling grid of clickable function tiles, showing either the classic or the
 * technology-service module category. ShowLoad picks the category from the name of the main
 * panel's parent, clears any old tiles, loads the module list (offline or online), and keeps only
 * the modules whose ModuleType matches. Each category gets its own tile type, and every clickable
 * part of a tile carries its EpModule in Tag. Item_MouseClick reads that Tag back, opens the
 * module through frmHomeBase and logs the access. The Load and size-change handlers keep the
 * panel's vertical scrollbar styled and sized.
 */
using DSkin;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 全部功能窗口
    /// </summary>
    public class AllFuncsForm : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Title label whose text ShowLoad switches to match the category being shown.
        /// </summary>
        private GridTitle lblAllTitle;
        /// <summary>
        /// Flow panel that holds the generated tiles and wraps them into rows.
        /// </summary>
        private DSkin.Controls.DSkinFlowLayoutPanel flowPnlFunList;

        public AllFuncsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置滚动条控件样式
        /// </summary>
        private void SetControlStyle()
        {
            // Gives the scrollbar a rounded 8-pixel thumb with no arrows. The hover and pressed
            // states share the same blue, which sets them apart from the pale normal colour.
            this.flowPnlFunList.VScrollBar.Fillet = true;
            this.flowPnlFunList.VScrollBar.Width = 8;
            this.flowPnlFunList.VScrollBar.ShowArrow = false;
            this.flowPnlFunList.VScrollBar.BackColor = Color.Transparent;
            this.flowPnlFunList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
            this.flowPnlFunList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            this.flowPnlFunList.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
        }

        public override void ShowLoad()
        {
            // A parent named "All" selects the classic category. "Common" selects technology. Any
            // other name keeps the classic default and leaves the title text unchanged.
            string parent = this.mainPanel.Parent.Name;
            string tag = "ModuleClassic";
            if (!parent.Equals("All"))
            {
                if (parent.Equals("Common"))
                {
                    tag = "ModuleTechnology";
                    this.lblAllTitle.Text = "技术服务功能";
                }
            }
            else
            {
                tag = "ModuleClassic";
                this.lblAllTitle.Text = "全部常用功能";
            }
            // ShowLoad can run again on the same form, so old tiles are removed first to avoid
            // duplicates.
            if (flowPnlFunList.Controls.Count > 0)
            {
                flowPnlFunList.Controls.Clear();
            }
            List<EpModule> modules = new List<EpModule>();
            // A false result means the offline module list is used. Otherwise the list is rebuilt
            // from the application data.
            if (ComFunction.IsNetConnectOrNoPlatform() == false)
            {
                modules = Bizlogic.Helper.ModuleHelper.ResetEpModulesNoNet(TBContext, frmHomeBase);
            }
            else
            {
                modules = Bizlogic.Helper.ModuleHelper.ResetEpModulesByAppNew(TBContext, frmHomeBase, false);
            }
            foreach (var modules_item in modules)
            {
                // Both categories come from one list, so modules of the other type are skipped
                // here.
                if (modules_item.ModuleType != tag)
                {
                    continue;
                }
                if (tag == "ModuleClassic")    //常用功能
                {
                    OneFuctionItem2T7 oneFuctionItem2T7 = new OneFuctionItem2T7();
                    // The same module goes into the Tag of all three clickable parts, so
                    // Item_MouseClick can find it whichever part is clicked.
                    oneFuctionItem2T7.pnlContent.Tag = oneFuctionItem2T7.picFunIcon.Tag = oneFuctionItem2T7.lblFunName.Tag = modules_item;
                    oneFuctionItem2T7.FunName = modules_item.ModuleName;
                    oneFuctionItem2T7.WebLogoInfo = modules_item.LogoInfo;
                    oneFuctionItem2T7.Beta = modules_item.IsBeta;
                    oneFuctionItem2T7.IsVip = modules_item.IfVIP;
                    this.dSkinToolTip.SetToolTip(oneFuctionItem2T7.lblFunName, modules_item.ModuleName);
                    oneFuctionItem2T7.IconAssemblyName = modules_item.AssemblyName_Icon;
                    oneFuctionItem2T7.IconResourceName = modules_item.ResourceName_Icon;

                    this.flowPnlFunList.Controls.Add(oneFuctionItem2T7);
                    // Leaves 30 pixels to the right of and below each tile, which sets the gap
                    // between columns and rows.
                    oneFuctionItem2T7.Margin = new Padding(0, 0, 30, 30);  //方框之间的留白的大小
                    oneFuctionItem2T7.pnlContent.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                    oneFuctionItem2T7.picFunIcon.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                    oneFuctionItem2T7.lblFunName.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                }
                else if (tag == "ModuleTechnology") //技术服务功能
                {
                    OneFuctionItem4T7 oneFuctionItem4T7 = new OneFuctionItem4T7();
                    // Technology tiles tag the intro label rather than the icon, because that
                    // label is one of their three click targets.
                    oneFuctionItem4T7.pnlContent.Tag = oneFuctionItem4T7.lblFunIntro.Tag = oneFuctionItem4T7.lblFunName.Tag = modules_item;
                    oneFuctionItem4T7.FunName = modules_item.ModuleName;
                    oneFuctionItem4T7.WebLogoInfo = modules_item.LogoInfo;
                    oneFuctionItem4T7.Beta = modules_item.IsBeta;
                    oneFuctionItem4T7.IsVip = modules_item.IfVIP;
                    this.dSkinToolTip.SetToolTip(oneFuctionItem4T7.lblFunName, modules_item.ModuleName);
                    oneFuctionItem4T7.FunIntro = modules_item.Introduce;
                    // The tooltip shows the introduction as shortened by CutToolTip, while the
                    // label itself shows the full text.
                    this.dSkinToolTip.SetToolTip(oneFuctionItem4T7.lblFunIntro, ComFunction.CutToolTip(modules_item.Introduce));
                    oneFuctionItem4T7.IconAssemblyName = modules_item.AssemblyName_Icon;
                    oneFuctionItem4T7.IconResourceName = modules_item.ResourceName_Icon;
                    oneFuctionItem4T7.Margin = new Padding(0, 0, 30, 30);

                    oneFuctionItem4T7.pnlContent.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                    oneFuctionItem4T7.lblFunIntro.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                    oneFuctionItem4T7.lblFunName.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                    this.flowPnlFunList.Controls.Add(oneFuctionItem4T7);
                }
            }
        }

        /// <summary>
        /// 单个功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            // Sender is one of the tagged tile parts, so its Tag holds the EpModule that
            // DoItemClick opens.
            frmHomeBase.DoItemClick((EpModule)c.Tag);
            // An access log entry is written only when the module has a non-empty applicationGuid.
            if (!String.IsNullOrEmpty(((EpModule)c.Tag).applicationGuid))
            {
                new Bizlogic.Helper.AccessLogHelper().AddFuncLog(((EpModule)c.Tag).applicationGuid);
            }
        }

        private void AllFuncsForm_Load(object sender, EventArgs e)
        {
            // Runs on Load, once InitializeComponent has created the panel and its scrollbar.
            SetControlStyle();
        }

        private void AllFuncsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void flowPnlFunList_SizeChanged(object sender, EventArgs e)
        {
            // Only while the vertical scrollbar is visible, it is set to 8 pixels wide and to the
            // panel's full height.
            if (this.flowPnlFunList.VerticalScroll.Visible)
            {
                this.flowPnlFunList.VScrollBar.SizeChanged += VScrollBar_SizeChanged;
                this.flowPnlFunList.VScrollBar.Size = new Size(8, this.flowPnlFunList.Height);
            }
        }

        /// <summary>
        /// Puts the scrollbar back to 8 pixels by the panel height whenever its size changes while
        /// it is visible.
        /// </summary>
        private void VScrollBar_SizeChanged(object sender, EventArgs e)
        {
            if (this.flowPnlFunList.VerticalScroll.Visible)
            {
                this.flowPnlFunList.VScrollBar.Size = new Size(8, this.flowPnlFunList.Height);
            }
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
        /// The list panel is anchored on all four sides, so resizing the form resizes it and raises
        /// flowPnlFunList_SizeChanged. The form hides its maximise and minimise buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllFuncsForm));
            this.lblAllTitle = new GridTitle();
            this.flowPnlFunList = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(1050, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.flowPnlFunList);
            this.mainPanel.Controls.Add(this.lblAllTitle);
            this.mainPanel.Size = new System.Drawing.Size(1050, 552);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // lblAllTitle
            // 
            this.lblAllTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAllTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAllTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblAllTitle.Location = new System.Drawing.Point(75, 30);
            this.lblAllTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblAllTitle.Name = "lblAllTitle";
            this.lblAllTitle.Size = new System.Drawing.Size(72, 24);
            this.lblAllTitle.TabIndex = 3;
            this.lblAllTitle.Text = "全部常用功能";
            this.lblAllTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAllTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // flowPnlFunList
            // 
            this.flowPnlFunList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.flowPnlFunList.AutoScroll = true;
            this.flowPnlFunList.BackColor = System.Drawing.Color.White;
            this.flowPnlFunList.BitmapCache = false;
            this.flowPnlFunList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.flowPnlFunList.DuiBackgroundRender.Radius = 8;
            this.flowPnlFunList.DuiBackgroundRender.RenderBorders = true;
            this.flowPnlFunList.Location = new System.Drawing.Point(70, 70);
            this.flowPnlFunList.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlFunList.Name = "flowPnlFunList";
            this.flowPnlFunList.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlFunList.RightBottom")));
            this.flowPnlFunList.Size = new System.Drawing.Size(910, 452);
            this.flowPnlFunList.TabIndex = 6;
            this.flowPnlFunList.SizeChanged += new System.EventHandler(this.flowPnlFunList_SizeChanged);
            // 
            // AllFuncsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1050, 600);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "AllFuncsForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "全部功能";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AllFuncsForm_FormClosing);
            this.Load += new System.EventHandler(this.AllFuncsForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
