/*
 * Shows a small shadowed home-menu tile with an icon beside a bold name, filled in the Load
 * handler from FunName and the icon properties. Those properties only store values, so they must
 * be set before the control is first shown; later changes do not reach the label or icon.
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
    public partial class OneFuctionItemT1 : DSkinUserControl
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


        public OneFuctionItemT1()
        {
            InitializeComponent();
        }

        private void OneFuctionItemT1_Load(object sender, EventArgs e)
        {
            lblFunName.Text = FunName;
            this.ToolTip = ToolTip;
            // ResourceHelper looks the icon up by assembly and resource name; picFunIcon has no
            // designer image, so this lookup supplies the only icon.
            this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(IconAssemblyName, IconResourceName);
        }
    }
}
