/*
 * Builds a home desk with a themed picture on top and, below it, a row of function tiles read from
 * the menu-bar XML next to a right-hand panel. On Load it adds the picture, styles the list's
 * horizontal scroll bar, then creates one tile per TbItem node and splits the list panel's width
 * evenly among them. Clicking any part of a tile passes the module stored in its Tag to the parent
 * form. curFunCount, set while loading, is shared with the resize handler, which spreads the tiles
 * again over 45% of the control width.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.PlugIn.BaseForm;
using TorveRex.Pro.Component;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.HomeDesk
{
    public partial class HomeDeskCtlT6 : DSkinUserControl
    {
        public HomeDeskCtlT6()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before Load fires, because LoadFunctionList uses it to parse each XML node
        /// and Item_MouseClick calls it on every click.
        /// </summary>
        public frmHomePro parentForm { get; set; }

        /// <summary>
        /// Must be set before Load fires, because LoadLbt reads its theme type; it is also handed
        /// to each tile.
        /// </summary>
        public TBContext tBContext { get; set; }
        /// <summary>
        /// Runs the setup steps on Load rather than in the constructor, so parentForm and
        /// tBContext, assigned after construction, are available.
        /// </summary>
        private void HomeDeskCtlT6_Load(object sender, EventArgs e)
        {
            LoadLbt();
            SetControlsStyle();
            LoadFunctionList();
        }
        #region 样式设置
        private void SetControlsStyle()
        {
            this.newPnlFunList.DSkinHScrollBar.Fillet = true;//水平滚动条圆角
            this.newPnlFunList.DSkinHScrollBar.ShowArrow = false;//去掉箭头 
            this.newPnlFunList.DSkinHScrollBar.BackColor = System.Drawing.Color.Transparent;//背景色
            this.newPnlFunList.DSkinHScrollBar.Width = 8;//滚动条的宽度
            this.newPnlFunList.DSkinHScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(136, 127, 117);//滚动条的颜色
            this.newPnlFunList.DSkinHScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(255, 255, 255);//滚动条的颜色
            this.newPnlFunList.DSkinHScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(255, 255, 255);//滚动条的颜色
        }
        #endregion
        #region 轮播图
        /// <summary>
        /// Each call makes a new picture box that fills pnlLbt with the theme's homeRollImg image
        /// and has 15-pixel rounded corners.
        /// </summary>
        public void LoadLbt()
        {
            picDesk = new DSkin.Controls.DSkinPictureBox();

            picDesk.BackgroundImageLayout = ImageLayout.Stretch;
            picDesk.BackgroundImage = ResourceHelper.GetThemeResource("homeRollImg", this.tBContext.BasicDB.ThemeType);
            picDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            picDesk.DuiBackgroundRender.Radius = 15;
            picDesk.DuiBackgroundRender.RenderBorders = true;            
            this.pnlLbt.Controls.Add(picDesk);
        }
        #endregion
        #region 功能点击事件

        /// <summary>
        /// The sender is whichever part of a tile was clicked; all three parts hold the same module
        /// in Tag, so any of them opens the same function.
        /// </summary>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            parentForm.DoItemClick(c.Tag as EpModule);
        }
        #endregion

        #region //大小改变时，触发的动作
        private void HomeDeskCtlT6_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }
        /// <summary>
        /// Uses the same 45/55 split as LoadFunctionList: for a 1107-pixel control, Convert.ToInt32
        /// gives 498 (498.15) and 609 (608.85 rounds up). Only controls whose exact type is
        /// OneFuctionItemT5 are moved, and until LoadFunctionList adds some the loop body never
        /// runs, so curFunCount is not used as a divisor.
        /// </summary>
        private void ResetControl()
        {
            this.newPnlFunList.Width = Convert.ToInt32(this.Width * 0.45);
            this.pnlRightBottom.Width = Convert.ToInt32(this.Width * 0.55);
            int sum = 1;
            foreach (Control i in newPnlFunList.Controls)
            {
                if (i.GetType() == typeof(OneFuctionItemT5))
                {
                    // Integer division drops the remainder: 498 / 4 gives 124-pixel tiles and
                    // leaves 2 pixels empty at the right.
                    i.Width = this.newPnlFunList.Width / curFunCount;
                    i.Height = this.newPnlFunList.Height;
                    // sum counts tiles from 1, so in that example the tiles sit at x = 0, 124, 248
                    // and 372.
                    i.Location = new Point((sum - 1) * i.Width, 0);
                    sum++;
                }
            }
        }
        #endregion

        /// <summary>
        /// 弹出IE 窗体
        /// </summary> 
        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancels the browser's own new window and sends the address in StatusText to
            // ComFunction.CallWebBrowserRun.
            e.Cancel = true;
            WebBrowser wb = sender as WebBrowser;
            ComFunction.CallWebBrowserRun(wb.StatusText, false);
        }

        #region 载入我的功能模块
        /// <summary>
        /// Number of TbItem nodes found in the last LoadFunctionList call; ResetControl divides the
        /// list width by it.
        /// </summary>
        private int curFunCount = 0;
        public void LoadFunctionList()
        {
            // Clearing first lets the list be rebuilt without duplicate tiles.
            if (this.newPnlFunList.Controls.Count > 0)
            {
                this.newPnlFunList.Controls.Clear();
            }
            this.newPnlFunList.Width = Convert.ToInt32(this.Width * 0.45);
            this.pnlRightBottom.Width = Convert.ToInt32(this.Width * 0.55);
            XmlDocument doc = ResourceHelper.ReadMenuBarXml_From_Resource();
            XmlNodeList funList = doc.SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
            int j = 1;
            curFunCount = funList.Count;
            // Every tile gets the same width, the list panel width divided by the node count.
            int width = this.newPnlFunList.Width / funList.Count;

            foreach (XmlNode node in funList)
            {
                var epmodule = parentForm.parseXmlNode2EpModule(node);
                OneFuctionItemT5 item = new OneFuctionItemT5();
                item.TBContext = tBContext;
                // The module goes into the Tag of the panel, icon and label alike, because
                // Item_MouseClick reads Tag from whichever of them was clicked.
                item.pnlContent.Tag = item.picFunIcon.Tag = item.lblFunName.Tag = epmodule;
                item.FunName = epmodule.ModuleName;
                //ToolTip
                this.dSkinToolTip1.SetToolTip(item.lblFunName, epmodule.ModuleName);
                item.ToolTip = epmodule.ToolTip;
                item.IconAssemblyName = epmodule.AssemblyName_Icon;
                item.IconResourceName = epmodule.ResourceName_Icon;
                item.pnlContent.MouseClick += new MouseEventHandler(Item_MouseClick);
                item.picFunIcon.MouseClick += new MouseEventHandler(Item_MouseClick);
                item.lblFunName.MouseClick += new MouseEventHandler(Item_MouseClick);
                item.Width = width;
                item.Height = this.newPnlFunList.Height;
                // Tiles sit edge to edge with no gap, each as tall as the list panel.
                item.Location = new Point((j - 1) * item.Width, 0);
                this.newPnlFunList.Controls.Add(item);
                j++;
            }
        }
        #endregion
    }
}
