/*
 * Builds a home desk whose themed picture fills the top, with function tiles in a left-docked list
 * beside a panel that fills the rest of the bottom. On Load it adds the picture, styles the
 * horizontal scroll bar and creates one OneFuctionItemT9 tile per TbItem node of the menu-bar XML.
 * Tiles keep their own width and are separated by 25-pixel gaps, and the list panel is then sized
 * to hold them all. A click on a tile's icon or label passes the module stored in its Tag to the
 * parent form.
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
    public partial class HomeDeskCtlT9 : DSkinUserControl
    {
        public HomeDeskCtlT9()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before Load, since it parses each XML node into a module and receives every
        /// tile click.
        /// </summary>
        public frmHomePro parentForm { get; set; }

        /// <summary>
        /// Must be set before Load, since LoadLbt reads its theme type; each tile also receives it.
        /// </summary>
        public TBContext tBContext { get; set; }
        private void HomeDeskCtlT9_Load(object sender, EventArgs e)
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
        /// Adds a new stretched picture box with the theme's homeRollImg image, filling pnlLbt and
        /// without rounded corners.
        /// </summary>
        public void LoadLbt()
        {
            picDesk = new DSkin.Controls.DSkinPictureBox();

            picDesk.BackgroundImageLayout = ImageLayout.Stretch;
            picDesk.BackgroundImage = ResourceHelper.GetThemeResource("homeRollImg", this.tBContext.BasicDB.ThemeType);
            picDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLbt.Controls.Add(picDesk);
        }
        #endregion
        #region 功能点击事件

        /// <summary>
        /// Only the icon and the label are wired to this handler, and both hold the module in Tag.
        /// </summary>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            parentForm.DoItemClick(c.Tag as EpModule);
        }
        #endregion

        #region //大小改变时，触发的动作
        private void HomeDeskCtlT9_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }
        /// <summary>
        /// Left empty, so a resize changes nothing beyond what docking does; the list width is set
        /// only by LoadFunctionList.
        /// </summary>
        private void ResetControl()
        {
        }
        #endregion

        /// <summary>
        /// 弹出IE 窗体
        /// </summary> 
        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancels the browser's own new window and passes the StatusText address to
            // ComFunction.CallWebBrowserRun.
            e.Cancel = true;
            WebBrowser wb = sender as WebBrowser;
            ComFunction.CallWebBrowserRun(wb.StatusText, false);
        }

        #region 载入我的功能模块
        public void LoadFunctionList()
        {
            if (this.newPnlFunList.Controls.Count > 0)
            {
                this.newPnlFunList.Controls.Clear();
            }
            XmlDocument doc = ResourceHelper.ReadMenuBarXml_From_Resource();
            XmlNodeList funList = doc.SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
            int j = 1;
            // Running total of tile width plus gap, later used as the list panel width; it stays 0
            // when no nodes are found.
            int width = 0;
            foreach (XmlNode node in funList)
            {
                var epmodule = parentForm.parseXmlNode2EpModule(node);
                OneFuctionItemT9 item = new OneFuctionItemT9();
                item.TBContext = tBContext;
                // Tag carries the module so that Item_MouseClick can hand it to the parent form.
                item.picFunIcon.Tag = item.lblFunName.Tag = epmodule;
                item.FunName = epmodule.ModuleName;
                //ToolTip
                this.dSkinToolTip1.SetToolTip(item.lblFunName, epmodule.ModuleName);
                item.ToolTip = epmodule.ToolTip;
                item.IconAssemblyName = epmodule.AssemblyName_Icon;
                item.IconResourceName = epmodule.ResourceName_Icon;
                item.picFunIcon.MouseClick += new MouseEventHandler(Item_MouseClick);
                item.lblFunName.MouseClick += new MouseEventHandler(Item_MouseClick);
                // Each tile is preceded by a 25-pixel gap and placed 25 pixels down: with
                // 150-pixel tiles, x is 25, 200 and 375.
                item.Location = new Point(j * 25+(j-1)*item.Width, 25);
                this.newPnlFunList.Controls.Add(item);
                j++;
                width = width+ item.Width+25;
            }
            // The width ends as the node count times (tile width + 25), which is the right edge of
            // the last tile: 3 tiles of 150 give 525 = 375 + 150.
            this.newPnlFunList.Size = new Size(width, this.newPnlFunList.Height);
            
        }
        #endregion
    }
}
