/*
 * A home-screen user control with a themed picture on top and, below it, a strip of function tiles
 * built from menu XML next to a panel holding one more function item. Load styles the strip's
 * scrollbar, adds the picture, builds the tiles and then sizes them. Every later size change sizes
 * them again. Clicking any part of a tile passes that tile's EpModule to the parent form.
 * parentForm and tBContext must be assigned before Load, because LoadLbt reads tBContext.BasicDB
 * and LoadFunctionList calls parentForm.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.WinUtil;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.HomeDesk
{
    public class HomeDeskCtlT8 : DSkinUserControl
    {
        public frmHomePro parentForm { get; set; }
        public TBContext tBContext { get; set; }

        public HomeDeskCtlT8()
        {
            InitializeComponent();
        }

        private DSkinPanel pnlBottom;

        #region 首页底部区域

        private DSkinPanel pnlLbt;

        private DSkinToolTip dSkinToolTip1;

        private IContainer components;

        private DSkinPanel pnlRightBottom;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.HomeDesk.HomeDeskCtlT8));
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.pnlRightBottom = new DSkin.Controls.DSkinPanel();
            this.newPnlFunList = new DSkin.Controls.DSkinNewPanel();
            this.oneBFuctionItemT51 = new TorveRex.Pro.Component.OneBFuctionItemT5();
            this.pnlLbt = new DSkin.Controls.DSkinPanel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBottom.Controls.Add(this.pnlRightBottom);
            this.pnlBottom.Controls.Add(this.newPnlFunList);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 339);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(30, 25, 30, 25);
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1107, 388);
            this.pnlBottom.TabIndex = 3;
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightBottom.Location = new System.Drawing.Point(461, 25);
            this.pnlRightBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.Controls.Add(this.oneBFuctionItemT51);
            this.pnlRightBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRightBottom.RightBottom")));
            this.pnlRightBottom.Size = new System.Drawing.Size(616, 338);
            this.pnlRightBottom.TabIndex = 4;
            // 
            // newPnlFunList
            // 
            this.newPnlFunList.BackColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.AllColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.AllWidth = 0;
            this.newPnlFunList.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.BottomWidth = 0;
            this.newPnlFunList.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.LeftWidth = 0;
            this.newPnlFunList.Borders.RightColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.RightWidth = 0;
            this.newPnlFunList.Borders.TopColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.TopWidth = 0;
            this.newPnlFunList.Dock = System.Windows.Forms.DockStyle.Left;
            this.newPnlFunList.Location = new System.Drawing.Point(30, 25);
            this.newPnlFunList.Margin = new System.Windows.Forms.Padding(0);
            this.newPnlFunList.Name = "newPnlFunList";
            this.newPnlFunList.Size = new System.Drawing.Size(431, 338);
            this.newPnlFunList.TabIndex = 7;
            // 
            // oneBFuctionItemT51
            // 
            this.oneBFuctionItemT51.BackColor = System.Drawing.Color.Transparent;
            this.oneBFuctionItemT51.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.oneBFuctionItemT51.BitmapCache = false;
            this.oneBFuctionItemT51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oneBFuctionItemT51.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.oneBFuctionItemT51.Location = new System.Drawing.Point(0, 0);
            this.oneBFuctionItemT51.Margin = new System.Windows.Forms.Padding(0);
            this.oneBFuctionItemT51.Name = "oneBFuctionItemT51";
            this.oneBFuctionItemT51.Padding = new System.Windows.Forms.Padding(20);
            this.oneBFuctionItemT51.RightBottom = null;
            this.oneBFuctionItemT51.Size = new System.Drawing.Size(766, 388);
            this.oneBFuctionItemT51.TabIndex = 0;
            this.oneBFuctionItemT51.TBContext = null;
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLbt.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLbt.Location = new System.Drawing.Point(0, 0);
            this.pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.Padding = new System.Windows.Forms.Padding(30, 25, 30, 0);
            this.pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new System.Drawing.Size(1107, 339);
            this.pnlLbt.TabIndex = 2;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 10000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.Opacity = 0.9D;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.TipFore = System.Drawing.Color.White;
            // 
            // HomeDeskCtlT8
            // 
            this.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.Controls.Add(this.pnlLbt);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HomeDeskCtlT8";
            this.Size = new System.Drawing.Size(1107, 727);
            this.Load += new System.EventHandler(this.HomeDeskCtlT8_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtlT8_SizeChanged);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The order matters: LoadFunctionList sets curFunCount, which ResetControl needs to do any
        /// work.
        /// </summary>
        private void HomeDeskCtlT8_Load(object sender, EventArgs e)
        {
            SetControlsStyle();
            LoadLbt();
            LoadFunctionList();
            ResetControl();
        }

        #region 首页底部功能列表

        /// <summary>
        /// 设置控件样式
        /// </summary>
        private void SetControlsStyle()
        {
            //-------HScroll-----------
            newPnlFunList.DSkinHScrollBar.Fillet = true;
            newPnlFunList.DSkinHScrollBar.ShowArrow = false;
            newPnlFunList.DSkinHScrollBar.BackColor = Color.Transparent;
            newPnlFunList.DSkinHScrollBar.Width = 8;
            newPnlFunList.DSkinHScrollBar.ScrollBarNormalColor = Color.FromArgb(193, 214, 238);
            newPnlFunList.DSkinHScrollBar.ScrollBarHoverColor = Color.FromArgb(0, 91, 172);
            newPnlFunList.DSkinHScrollBar.ScrollBarPressColor = Color.FromArgb(0, 91, 172);
        }

        /// <summary>
        /// 首页-轮播图、图片
        /// </summary>
        public void LoadLbt()
        {
            picDesk = new DSkinPictureBox();
            picDesk.BackgroundImageLayout = ImageLayout.Stretch;
            // tBContext must be non-null here, since its BasicDB.ThemeType selects the image.
            picDesk.BackgroundImage = ResourceHelper.GetThemeResource("homeRollImg", tBContext.BasicDB.ThemeType);
            picDesk.Dock = DockStyle.Fill;
            picDesk.DuiBackgroundRender.Radius = 4;
            picDesk.DuiBackgroundRender.RenderBorders = true;
            picDesk.DuiBackgroundRender.BorderColor = Color.Transparent;
            this.pnlLbt.Controls.Add(picDesk);
        }

        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            // The sender is the tile's content panel, icon or label, and each carries the same
            // EpModule in its Tag.
            Control ctl = sender as Control;
            parentForm.DoItemClick(ctl.Tag as EpModule);
        }

        /// <summary>
        /// 主窗口大小改变时调整底部高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HomeDeskCtlT8_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }

        /// <summary>
        /// 共有几个功能
        /// </summary>
        private int curFunCount = 0;

        /// <summary>
        /// 重新设置控件大小
        /// </summary>
        private void ResetControl()
        {
            // SizeChanged can fire before Load has built any tiles, and an empty menu also leaves
            // the designer layout untouched.
            if (curFunCount == 0)
            {
                return;
            }
            int itemHeight = newPnlFunList.Height;
            // Keeps a 266:348 width-to-height ratio with integer division, e.g. a height of 338
            // gives 338*266/348 = 258.
            int itemWidth = itemHeight * 266 / 348;

            // Each tile reserves its width plus a 30-pixel gap, e.g. 4 tiles of 258 give
            // (258+30)*4 = 1152.
            newPnlFunList.Width = (itemWidth + 30) * curFunCount;
            // The extra 50 matches pnlBottom's top and bottom padding of 25 each.
            this.pnlBottom.Height = itemHeight + 50;

            int controlIndex = 1;
            foreach (Control controlItem in newPnlFunList.Controls)
            {

                // The exact type comparison skips any other child, and skipped children do not
                // advance controlIndex.
                if (controlItem.GetType() == typeof(OneFuctionItemT8))
                {
                    controlItem.Size = new Size(itemWidth, itemHeight);
                    // x = (index-1)*(30+width), e.g. the third tile of width 258 lands at 2*288 =
                    // 576.
                    controlItem.Location = new Point((30 * ((controlIndex - 1)) + (controlIndex - 1) * controlItem.Width), 0);
                    controlIndex++;
                }

            }
        }


        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Suppresses the browser's own window and opens the StatusText URL through ComFunction
            // instead.
            e.Cancel = true;
            string url = ((WebBrowser)sender).StatusText;
            ComFunction.CallWebBrowserRun(url, false);
        }



        /// <summary>
        /// 加载功能组列表
        /// </summary>
        public void LoadFunctionList()
        {
            // Clearing first means a repeated call replaces the tiles instead of appending
            // duplicates.
            if (newPnlFunList.Controls.Count > 0)
            {
                newPnlFunList.Controls.Clear();
            }

            XmlNodeList itemNodeList = ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
            // Counts every TbItem node, so this must match the number of tiles added below for
            // ResetControl's width to fit.
            curFunCount = itemNodeList.Count;
            int num = 1;
            foreach (XmlNode itemNode in itemNodeList)
            {
                EpModule epModule = parentForm.parseXmlNode2EpModule(itemNode);

                OneFuctionItemT8 pnlFunItem = new OneFuctionItemT8();
                DSkinPanel pnlConent = pnlFunItem.pnlContent;
                DSkinPictureBox picFontIcon = pnlFunItem.picFunIcon;
                DSkinLabel lblFunName = pnlFunItem.lblFunName;
                // The three clickable parts share one EpModule tag, so Item_MouseClick finds the
                // module whichever part is clicked.
                pnlConent.Tag = picFontIcon.Tag = lblFunName.Tag = epModule;
                pnlFunItem.FunName = epModule.ModuleName;
                pnlFunItem.TBContext = tBContext;
                dSkinToolTip1.SetToolTip(pnlFunItem.lblFunName, epModule.ModuleName);
                pnlFunItem.ToolTip = epModule.ToolTip;
                pnlFunItem.IconAssemblyName = epModule.AssemblyName_Icon;
                pnlFunItem.IconResourceName = epModule.ResourceName_Icon;
                pnlFunItem.pnlContent.MouseClick += new MouseEventHandler(Item_MouseClick);
                pnlFunItem.picFunIcon.MouseClick += new MouseEventHandler(Item_MouseClick);
                pnlFunItem.lblFunName.MouseClick += new MouseEventHandler(Item_MouseClick);

                // This first placement uses the tile's default width, and ResetControl later
                // resizes and repositions each tile.
                pnlFunItem.Location = new Point(30 * ((num - 1)) + (num - 1) * pnlFunItem.Width, 0);
                newPnlFunList.Controls.Add(pnlFunItem);

                num++;
            }
        }

        #endregion

        private DSkinNewPanel newPnlFunList;

        private OneBFuctionItemT5 oneBFuctionItemT51;

        private DSkinPictureBox picDesk;

    }

}
