/*
 * Shows one selectable certificate card: a label shows the certificate name, and the background
 * and text colour show whether the card is selected or hovered. CAName is copied into the label
 * when the control loads. The IfSelect setter and the two mouse handlers swap the same pair of
 * images and colours. Clicks on the card or its label raise SelectHandler.
 */
using System;
using DSkin.Controls;
using TorveRex.Bizlogic.Entities;
using TorveRex.Detection.Properties;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    /// <summary>
    /// 数字证书选择的界面
    /// </summary>
    public partial class CASelectControl : DSkinUserControl
    {
        #region 定义方法委托

        /// <summary>
        /// Both the card and lblCAInfo route their Click here, so sender is whichever of the two
        /// was clicked; a handler should not assume it is the card.
        /// </summary>
        public event EventHandler SelectHandler;

        #endregion

        #region private

        private string _CAName;//证书名称
        private PrefectureCert _caInfo;

        #endregion

        #region public

        [Description("选择状态"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        private bool m_IfSelect;

        /// <summary>
        /// 证书名称
        /// </summary>
        public string CAName
        {
            get { return _CAName; }
            set { _CAName = value; }
        }
        public PrefectureCert caInfo
        {
            get
            {
                return _caInfo;
            }

            set
            {
                _caInfo = value;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public CASelectControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IfSelect
        {
            get { return m_IfSelect; }
            set
            {
                // The look is applied on every set, even when the value is unchanged: true uses
                // the same hover background and white text as MouseEnter, and false restores the
                // designer defaults.
                m_IfSelect = value;
                if (value)
                {
                    this.BackgroundImage = Resources.selectCaBg_hover;
                    this.lblCAInfo.ForeColor = Color.White;
                }
                else
                {
                    this.BackgroundImage = Resources.selectCaBg;
                    this.lblCAInfo.ForeColor = Color.FromArgb(36, 37, 38);
                }
            }
        }
        #endregion

        #region 控件事件


        private void CASelectControl_Load(object sender, EventArgs e)
        {
            // The label is filled from CAName only once, on Load, so changing CAName after the
            // card is shown does not update the label.
            this.lblCAInfo.Text = CAName;
        }

        private void CASelectControl_MouseEnter(object sender, EventArgs e)
        {
            // A selected card already shows the highlight, so hover is ignored for it; without
            // this check MouseLeave would clear the highlight from a selected card.
            if (!IfSelect)
            {
                this.BackgroundImage = Resources.selectCaBg_hover;
                this.lblCAInfo.ForeColor = Color.White;
            }
        }

        private void CASelectControl_MouseLeave(object sender, EventArgs e)
        {
            if (!IfSelect)
            {
                this.BackgroundImage = Resources.selectCaBg;
                this.lblCAInfo.ForeColor = Color.FromArgb(36, 37, 38);
            }
        }

        private void CASelectControl_Click(object sender, EventArgs e)
        {
            // Clicking does not change IfSelect; the subscriber decides which card becomes
            // selected.
            this.SelectHandler?.Invoke(sender, e);
        }

        #endregion
    }
}
