using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace AlvorioWinLib.Common.BaseForm
{
    /// <summary>
    /// Base of the advanced-edition main window (080's frmHomePro) (written
    /// from it).
    /// </summary>
    public partial class AdvfrmHomeBase : EpHomeBase
    {
        protected DSkinPanel panelTop;
        protected DSkinPanel panelTopChange;
        protected DSkinPanel panelSkin;
        protected DSkinPanel pnlProcess;
        protected DSkinPanel pnlLogin;
        protected DSkinPanel panLogin2;
        protected DSkinPanel panLogin3;
        protected DSkinPanel mainPanel;
        protected DSkinPictureBox picLogo;
        protected DSkinPictureBox picProcessInfo;
        protected DSkinLabel lblVersion;
        protected DSkinLabel lblCurBD;
        protected DSkinLabel lblSkin;
        protected DSkinLabel lblLockInfo;
        protected DSkinLabel lblProcessInfo;
        protected DSkinLabel lblTopPanMsg;
        protected DSkinListBox lstTopMenu;
        protected DSkinListBox lstLToolbar;
        protected DSkinListBox lstboxSkin;
        protected DuiLabel lblClose;
        protected DuiLabel lblMax;
        protected DuiLabel lblMin;
        protected DuiLabel lblMore;
        protected DSkinToolTip dSkinToolTip1;
        /// <summary>Whether the logo is shown left of the version text.</summary>
        protected bool ifShowLogo;

        public AdvfrmHomeBase()
        {
            InitializeBaseComponent();
            this.FormClosing += frmHome_FormClosing;
        }

        private void InitializeBaseComponent()
        {
            this.dSkinToolTip1 = new DSkinToolTip();
            this.panelTop = HomeBaseControls.Panel("panelTop", DockStyle.Top, 56);
            this.panelTopChange = HomeBaseControls.Panel("panelTopChange", DockStyle.Top, 34);
            this.panelSkin = HomeBaseControls.Panel("panelSkin", DockStyle.None, 0);
            this.panelSkin.Visible = false;
            this.pnlProcess = HomeBaseControls.Panel("pnlProcess", DockStyle.None, 40);
            this.pnlProcess.Visible = false;
            this.pnlLogin = HomeBaseControls.Panel("pnlLogin", DockStyle.Right, 56);
            this.panLogin2 = HomeBaseControls.Panel("panLogin2", DockStyle.Right, 34);
            this.panLogin3 = HomeBaseControls.Panel("panLogin3", DockStyle.Right, 34);
            this.mainPanel = HomeBaseControls.Panel("mainPanel", DockStyle.Fill, 0);
            this.picLogo = new DSkinPictureBox { Name = "picLogo", Size = new Size(40, 40) };
            this.picProcessInfo = new DSkinPictureBox { Name = "picProcessInfo", Size = new Size(24, 24) };
            this.lblVersion = HomeBaseControls.Label("lblVersion", this.panelTop);
            this.lblCurBD = HomeBaseControls.Label("lblCurBD", this.panelTop);
            this.lblSkin = HomeBaseControls.Label("lblSkin", this.panelTop);
            this.lblLockInfo = HomeBaseControls.Label("lblLockInfo", this.panelTopChange);
            this.lblLockInfo.Visible = false;
            this.lblTopPanMsg = HomeBaseControls.Label("lblTopPanMsg", this.panelTopChange);
            this.lblProcessInfo = HomeBaseControls.Label("lblProcessInfo", this.pnlProcess);
            this.lstTopMenu = HomeBaseControls.List("lstTopMenu", this.panelTop);
            this.lstLToolbar = HomeBaseControls.List("lstLToolbar", this.panelTopChange);
            this.lstboxSkin = HomeBaseControls.List("lstboxSkin", this.panelSkin);
            this.pnlProcess.Controls.Add(this.picProcessInfo);
            this.panelTop.Controls.Add(this.picLogo);
            this.panelTop.Controls.Add(this.pnlProcess);
            this.panelTop.Controls.Add(this.pnlLogin);
            this.panelTopChange.Controls.Add(this.panLogin2);
            this.panelTopChange.Controls.Add(this.panLogin3);
            this.lblClose = HomeBaseControls.WindowButton("lblClose", this.panelTop, 0);
            this.lblMax = HomeBaseControls.WindowButton("lblMax", this.panelTop, 1);
            this.lblMin = HomeBaseControls.WindowButton("lblMin", this.panelTop, 2);
            this.lblMore = HomeBaseControls.WindowButton("lblMore", this.panelTop, 3);
            HomeBaseControls.WireWindowButtons(this, this.lblClose, this.lblMax, this.lblMin);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelTopChange);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelSkin);
            InitializeAddedComponent();
        }

        protected void frmHome_Activated(object sender, EventArgs e)
        {
        }

        protected void frmHome_Leave(object sender, EventArgs e)
        {
        }

        protected void frmHome_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected virtual void frmHome_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public virtual void OneTool_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public virtual void OneTool_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>Puts the login area back to its logged-out state.</summary>
        public virtual void ResetLoginCtl()
        {
        }
    }
}
