/*
 * Shows one enterprise as a clickable card: on Load it fills the staff type and company name from
 * the enterprise field, or hides itself when that field is null. Clicks on the logo, name, spacer
 * label or control raise DoChangeDanwei with the enterprise as sender, while the edit button
 * raises DoToEdit. Hovering tints the panel border, and leaving restores the designer color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public partial class ctrCompanyChoose : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Read only in Load, so assign it before the control loads; later changes don't refresh
        /// the labels.
        /// </summary>
        public TorveRex.Bizlogic.EntityPro.EnterpriseEntity enterprise;

        public event EventHandler<EventArgs> DoChangeDanwei;

        public event EventHandler<EventArgs> DoToEdit;

        public ctrCompanyChoose()
        {
            InitializeComponent();
        }

        private void CtrCompanyChoose_Load(object sender, EventArgs e)
        {
            if (enterprise == null)
            {
                this.Visible = false;
                return;
            }

            this.lblStaffType.Text = enterprise.stafftype;
            // Lets the left-docked label grow from its designer width of 2 to fit the text,
            // pushing the fill-docked company name rightward.
            this.lblStaffType.AutoSize = true;
            this.lblCompanyName.Text = enterprise.danweiname;

            // Only this label's placeholder tooltip is replaced, showing the full name when
            // AutoEllipsis truncates it.
            this.dSkinToolTip1.SetToolTip(lblCompanyName, lblCompanyName.Text);
        }

        private void BtnToEdit_Click(object sender, EventArgs e)
        {
            if (this.DoToEdit != null)
            {
                // The sender passed is the enterprise's danweiguid, not this control.
                this.DoToEdit(enterprise.danweiguid, e);
            }
        }

        private void PicLogo_Click(object sender, EventArgs e)
        {
            if (this.DoChangeDanwei != null)
            {
                this.DoChangeDanwei(enterprise, e);
            }
        }

        private void PnlQY_MouseEnter(object sender, EventArgs e)
        {
            this.pnlQY.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(187, 210, 249);
        }

        private void PnlQY_MouseLeave(object sender, EventArgs e)
        {
            this.pnlQY.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(228, 236, 244);
        }
    }
}
