/*
 * Button used to pick one platform, carrying its PlatformInfo. IsSelect switches between a solid
 * blue selected look and the designer's transparent look. Clicking raises SelectHandler without
 * changing the selection itself.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI.Transform;
using TorveRex.Bizlogic.Entities;
using TorveRex.Detection.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    public partial class PlatformSelectControl : DSkinButton
    {
        #region 属性和字段

        private bool m_IsSelect = false;
        private PlatformInfo _platformInfo;

        #endregion

        #region 公开方法和属性
        /// <summary>
        /// 构造方法
        /// </summary>
        public PlatformSelectControl()
        {
            InitializeComponent();

        }
        public bool IsSelect
        {
            get
            {
                return m_IsSelect;
            }
            set
            {
                m_IsSelect = value;
                if (value)
                {
                    // HoverColor is set to the same blue as BaseColor, which also matches the
                    // designer PressColor, so a selected button keeps its look under the mouse.
                    this.BaseColor = this.HoverColor = Color.FromArgb(13, 94, 250);
                    this.ForeColor = Color.White;
                }
                else
                {
                    // These values match the designer's BaseColor, HoverColor and ForeColor, so
                    // deselecting returns the button to its constructed look.
                    this.BaseColor = Color.Transparent;
                    this.HoverColor = Color.FromArgb(212, 227, 252);
                    this.ForeColor = Color.Black;
                }
            }
        }
        public PlatformInfo platformInfo
        {
            get
            {
                return _platformInfo;
            }

            set
            {
                _platformInfo = value;
            }
        }
        /// <summary>
        /// 平台选择的事件
        /// </summary>
        public event EventHandler SelectHandler;
        #endregion

        #region 控件事件
        private void PlatformSelectControl_Click(object sender, EventArgs e)
        {
            // sender is this control, since only its own Click is wired; the subscriber sets
            // IsSelect.
            this.SelectHandler?.Invoke(sender, e);
        }
        #endregion
    }
}
