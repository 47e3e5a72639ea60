using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace AlvorioWinLib.Common.BaseForm
{
    /// <summary>
    /// Base of the standard main window (080's frmHome) (written from it).
    /// </summary>
    public partial class frmHomeBase : EpHomeBase
    {
        protected DSkinPanel panelTop;
        protected DSkinPanel panelSkin;
        protected DSkinPanel panelCurPrj;
        protected DSkinPanel panelTipMenu;
        protected DSkinPanel pnlProcess;
        protected DSkinPanel panelBottom;
        protected DSkinLabel lblVersion;
        protected DSkinLabel lblCurBD;
        protected DSkinButton btnChangeBD;
        protected DSkinListBox lstLToolbar;
        protected DSkinListBox lstRToolbar;
        protected DuiLabel lblClose;
        protected DuiLabel lblMax;
        protected DuiLabel lblMin;
        protected DuiLabel lblMore;

        public frmHomeBase()
        {
            InitializeBaseComponent();
            this.FormClosing += frmHome_FormClosing;
            this.Shown += (s, e) =>
            {
                if (!DesignMode)
                {
                    InitApp_OnHomePage();
                }
            };
        }

        private void InitializeBaseComponent()
        {
            this.panelTop = HomeBaseControls.Panel("panelTop", DockStyle.Top, 56);
            this.panelBottom = HomeBaseControls.Panel("panelBottom", DockStyle.Bottom, 35);
            this.panelSkin = HomeBaseControls.Panel("panelSkin", DockStyle.None, 0);
            this.panelSkin.Visible = false;
            this.panelCurPrj = HomeBaseControls.Panel("panelCurPrj", DockStyle.None, 40);
            this.panelTipMenu = HomeBaseControls.Panel("panelTipMenu", DockStyle.None, 0);
            this.panelTipMenu.Visible = false;
            this.pnlProcess = HomeBaseControls.Panel("pnlProcess", DockStyle.None, 40);
            this.pnlProcess.Visible = false;
            this.lblVersion = HomeBaseControls.Label("lblVersion", this.panelTop);
            this.lblCurBD = HomeBaseControls.Label("lblCurBD", this.panelCurPrj);
            this.btnChangeBD = new DSkinButton { Name = "btnChangeBD" };
            this.panelCurPrj.Controls.Add(this.btnChangeBD);
            this.lstLToolbar = HomeBaseControls.List("lstLToolbar", this.panelTop);
            this.lstRToolbar = HomeBaseControls.List("lstRToolbar", this.panelTop);
            this.panelTop.Controls.Add(this.panelCurPrj);
            this.panelTop.Controls.Add(this.pnlProcess);
            this.lblClose = HomeBaseControls.WindowButton("lblClose", this.panelTop, 0);
            this.lblMax = HomeBaseControls.WindowButton("lblMax", this.panelTop, 1);
            this.lblMin = HomeBaseControls.WindowButton("lblMin", this.panelTop, 2);
            this.lblMore = HomeBaseControls.WindowButton("lblMore", this.panelTop, 3);
            HomeBaseControls.WireWindowButtons(this, this.lblClose, this.lblMax, this.lblMin);
            this.lblClose.MouseEnter += (s, e) => lblClose_MouseEnter(s, e);
            this.lblClose.MouseLeave += (s, e) => lblClose_MouseLeave(s, e);
            this.lblMax.MouseEnter += (s, e) => lblMax_MouseEnter(s, e);
            this.lblMax.MouseLeave += (s, e) => lblMax_MouseLeave(s, e);
            this.lblMin.MouseEnter += (s, e) => lblMin_MouseEnter(s, e);
            this.lblMin.MouseLeave += (s, e) => lblMin_MouseLeave(s, e);
            this.lblMore.MouseEnter += (s, e) => lblMore_MouseEnter(s, e);
            this.lblMore.MouseLeave += (s, e) => lblMore_MouseLeave(s, e);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelSkin);
            this.Controls.Add(this.panelTipMenu);
            InitializeAddedComponent();
        }

        /// <summary>Copies the window's picture to the clipboard (the screen-capture command).</summary>
        protected void ScreenCapture()
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height)))
            {
                this.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                Clipboard.SetImage(bitmap);
            }
        }

        /// <summary>Fills the home page once the window is shown (after its Load work).</summary>
        protected virtual void InitApp_OnHomePage()
        {
        }

        protected virtual void frmHome_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public virtual void lblClose_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public virtual void lblClose_MouseLeave(object sender, EventArgs e)
        {
        }

        public virtual void lblMax_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public virtual void lblMax_MouseLeave(object sender, EventArgs e)
        {
        }

        public virtual void lblMin_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public virtual void lblMin_MouseLeave(object sender, EventArgs e)
        {
        }

        public virtual void lblMore_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public virtual void lblMore_MouseLeave(object sender, EventArgs e)
        {
        }
    }
}
