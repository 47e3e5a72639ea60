/*
 * Shows one VIP product as an icon, name, expiry line and buy link, filled once from a
 * VipProductInfo in the constructor; clicking the link raises ShowBuy with the link as sender.
 */
using TorveRex.Bizlogic.Entities;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.Login
{
    public partial class CtrAreaVip : DSkin.Controls.DSkinUserControl
    {
        public CtrAreaVip()
        {
        }

        public CtrAreaVip(VipProductInfo area)
        {
            InitializeComponent();
            lblVipName.Text = area.ProductName;
            // The name label truncates with an ellipsis, so the tooltip shows the full name.
            this.dSkinToolTip1.SetToolTip(this.lblVipName, this.lblVipName.Text);
            // Handlers of ShowBuy can read the product code from the sender's Tag.
            this.lblBuyVip.Tag = area.ProductCode;
            // Convert.ToDateTime(null) gives DateTime.MinValue, so a missing or default date both
            // count as having no subscription.
            if (area.ExpireDate == null || area.ExpireDate == Convert.ToDateTime(null))
            {
                this.picVip.Image = global::TorveRex.Pro.Properties.Resources.vip0;
                this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                this.lblExpireDate.Visible = false;
                this.lblBuyVip.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74882);
            }
            else
            {
                this.lblExpireDate.Text = Convert.ToDateTime(area.ExpireDate).ToString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31296)) + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(44502);
            }
        }

        public event System.EventHandler<System.EventArgs> ShowBuy;

        private void LblBuyVip_Click(object sender, System.EventArgs e)
        {
            this.ShowBuy?.Invoke(sender, e);
        }
    }
}
