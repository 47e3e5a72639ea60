/*
 * Builds a clickable home-menu tile. Its name, icon and introduction text come from plain
 * properties, which the Load handler copies into the designer's child controls once. The
 * properties must therefore be set before the control is first shown. Changing them afterwards
 * leaves the displayed label, icon and introduction as they were.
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
    public partial class OneBFuctionItemT1 : DSkinUserControl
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

        /// <summary>
        /// 功能说明
        /// </summary>
        public string FunIntroduction { get; set; }

        #endregion


        public OneBFuctionItemT1()
        {
            InitializeComponent();
        }

        private void OneBFuctionItemT1_Load(object sender, EventArgs e)
        {
            lblFunName.Text = FunName;
            this.ToolTip = ToolTip;
            // Replaces the theme icon that InitializeComponent put on picFunIcon with the image
            // ResourceHelper returns for the given assembly and resource names.
            this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(IconAssemblyName, IconResourceName);
            this.lbIntroduction.Text = FunIntroduction;
        }
    }
}
