/*
 * Wraps one stretched buy button and raises its clicks again as ShowBuy for the hosting form.
 */
using TorveRex.Pro.Component;
using System;

namespace TorveRex.Pro.ProForm.Login
{
    public partial class CtrBuyVipBtn : DSkin.Controls.DSkinUserControl
    {
        #region Field Area
        private HomeLoginBase loginTop;
        #endregion

        #region Property Area
        #endregion

        #region Event Area
        /// <summary>
        /// With no subscriber, the null-conditional call does nothing.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ShowBuy;
        #endregion

        #region Init Area
        public CtrBuyVipBtn()
        {
            InitializeComponent();
        }
        #endregion

        #region Control Event Area
        /// <summary>
        /// Passes the button's own sender on, so handlers receive BtnBuy, not this control.
        /// </summary>
        private void BtnBuy_Click(object sender, EventArgs e)
        {
            this.ShowBuy?.Invoke(sender, e);
        }
        #endregion

        #region Public Method Area
        #endregion

        #region Private Method Area
        #endregion
    }
}
