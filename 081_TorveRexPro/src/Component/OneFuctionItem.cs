/*
 * Shows one function card. Its name, flags and icon names are stored in plain properties and
 * copied into the child controls only when the control loads, so they must be set before it is
 * shown; changing them later does not refresh the card. On load the icon is fetched by assembly
 * and resource name, and the name label is recentred. The designer wires every child to the same
 * enter and leave handlers, so hovering anywhere on the card turns the panel border blue and
 * leaving restores the grey.
 */
using DSkin.Controls;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 主页列表
    /// </summary>
    public partial class OneFuctionItem : DSkinUserControl
    {
        private string funName;
        private string toolTip;
        private bool ifvip;
        private bool ifUnline;
        private bool ifintroduce;
        private string iconAssemblyName;
        private string iconResourceName;

        #region 属性

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string FunName
        {
            get { return funName; }
            set { funName = value; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        public bool ifVip
        {
            get { return ifvip; }
            set { ifvip = value; }
        }

        public bool ifUnLine
        {
            get { return ifUnline; }
            set { ifUnline = value; }
        }

        public bool ifIntroduce
        {
            get { return ifintroduce; }
            set { ifintroduce = value; }
        }

        public string IconAssemblyName
        {
            get { return iconAssemblyName; }
            set { iconAssemblyName = value; }
        }

        public string IconResourceName
        {
            get { return iconResourceName; }
            set { iconResourceName = value; }
        }

        public string Introduce
        {
            // Unlike the other properties, this reads and writes the label directly, so it takes
            // effect at once, even after load.
            get { return lblFunIntro.Text; }
            set { lblFunIntro.Text = value; }
        }

        #endregion

        public OneFuctionItem()
        {
            InitializeComponent();
        }

        private void OneFuctionItem_Load(object sender, EventArgs e)
        {
            picVip.Visible = ifVip;
            picOnLine.Visible = ifUnLine;
            lblFunName.Text = FunName;
            btnIntro.Visible = ifIntroduce;
            ToolTip = ToolTip;
            //加载功能图标
            picFunIcon.BackgroundImage = ResourceHelper.GetImage(IconAssemblyName, IconResourceName);

            // Centres the name horizontally and keeps its designer Y; with a control width of 190
            // and a label width of 90, the label lands at x 50.
            lblFunName.Location = new Point((this.Width - lblFunName.Width) / 2, lblFunName.Location.Y);
        }

        private void pnlContent_MouseEnter(object sender, EventArgs e)
        {
            pnlContent.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
        }

        private void pnlContent_MouseLeave(object sender, EventArgs e)
        {
            // Restores the grey border colour that the designer sets at start.
            pnlContent.DuiBackgroundRender.BorderColor = Color.FromArgb(234, 236, 239);
        }
    }
}
