/*
 * Shows a white, rounded home-menu tile with a centred 90×90 icon and a name label, filled from
 * properties when Load fires, so they must be set before the control is first shown. The panel,
 * icon and label share the two mouse handlers, so hovering over any of them changes the tile's
 * border colour.
 */
using DSkin.Controls;
using System;
using System.Windows.Forms;
using TorveRex.UI;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 首页功能菜单组件
    /// </summary>
    public partial class OneFuctionItemLYT : DSkinUserControl
    {
        #region 属性

        /// <summary>
        /// 功能名称
        /// </summary>
        public string FunName {
            get {
                return _FunName;
            }
            set
            {
                _FunName = value;
            }
        }
        private string _FunName;


        /// <summary>
        /// 鼠标浮动提示
        /// </summary>
        public string ToolTip
        {
            get
            {
                return _ToolTip;
            }
            set
            {
                _ToolTip = value;
            }
        }
        private string _ToolTip;

        /// <summary>
        /// 图标
        /// </summary>
        public string IconAssemblyName { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public string IconResourceName { get; set; }

        #endregion


        public OneFuctionItemLYT()
        {
            InitializeComponent();
        }

        private void OneFuctionItemLYT_Load(object sender, EventArgs e)
        {
            lblFunName.Text = FunName;
            this.ToolTip = ToolTip;
            // ResourceHelper picks the image by assembly and resource name together; the designer
            // gives picFunIcon no image of its own, so this lookup is its only icon.
            this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(IconAssemblyName, IconResourceName);
        }

        private void pnlContent_MouseEnter(object sender, EventArgs e)
        {
            pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
        }

        private void pnlContent_MouseLeave(object sender, EventArgs e)
        {
            // The resting colour set here, (234,236,239), differs from the designer's initial
            // (241,243,247), so the border shade changes slightly after the first hover.
            pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(234, 236, 239);
        }
    }
}
