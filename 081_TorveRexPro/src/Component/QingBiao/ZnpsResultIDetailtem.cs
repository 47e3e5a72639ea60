/*
 * Shows a title above a detail line at a width chosen by the caller. Both labels truncate with an
 * ellipsis, so each one carries a tooltip with its full text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component.QingBiao
{
    public partial class ZnpsResultIDetailtem : DSkin.Controls.DSkinUserControl
    {
        public ZnpsResultIDetailtem()
        {
            InitializeComponent();
        }

        public ZnpsResultIDetailtem(int width,string msgTitle,string msgDetail)
        {
            InitializeComponent();
            // lblInfo is anchored left and right, so it stretches with this width.
            this.Width = width;
            this.lblTitle.Text = msgTitle;
            dSkinToolTip1.SetToolTip(this.lblTitle, msgTitle);
            this.lblInfo.Text = msgDetail;
            dSkinToolTip1.SetToolTip(this.lblInfo, msgDetail);
        }

        private void ZnpsResultIDetailtem_Load(object sender, EventArgs e)
        {
           
        }

    }
}
