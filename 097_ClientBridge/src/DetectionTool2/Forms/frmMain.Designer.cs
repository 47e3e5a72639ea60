// frmMain's designer part (missing): the plainest layout holding the controls frmMain.cs names
// (named by their use; obfuscated names stay where the use does not show the meaning or a test reaches them by name), wired to the handlers whose control the names make clear.
namespace DetectionTool2.Forms
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.regionTimer = new System.Windows.Forms.Timer(this.components);
            this.rMfUOLOrR4 = new System.Windows.Forms.Label();
            this.picRegion = new System.Windows.Forms.PictureBox();
            this.picRegion1 = new System.Windows.Forms.PictureBox();
            this.MSFUPaob1x = new System.Windows.Forms.PictureBox();
            this.w8qU1Agd87 = new System.Windows.Forms.PictureBox();
            this.lvCheckResult = new System.Windows.Forms.ListView();
            this.qEnBWSiW0E = new System.Windows.Forms.Label();
            this.lblKeyStateCaption = new System.Windows.Forms.Label();
            this.lblKeyState = new System.Windows.Forms.Label();
            this.lblPinEntry = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // rMfUOLOrR4: title of the region shown
            this.rMfUOLOrR4.AutoSize = true;
            this.rMfUOLOrR4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.rMfUOLOrR4.Location = new System.Drawing.Point(20, 20);
            this.rMfUOLOrR4.Name = "rMfUOLOrR4";
            // picRegion: the region's picture
            this.picRegion.Location = new System.Drawing.Point(20, 60);
            this.picRegion.Name = "picRegion";
            this.picRegion.Size = new System.Drawing.Size(240, 230);
            this.picRegion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // picRegion1, MSFUPaob1x, w8qU1Agd87: the three region switches below it
            this.picRegion1.Location = new System.Drawing.Point(174, 302);
            this.picRegion1.Name = "picRegion1";
            this.picRegion1.Size = new System.Drawing.Size(12, 12);
            this.picRegion1.Click += new System.EventHandler(this.picRegion1_Click);
            this.picRegion1.MouseEnter += new System.EventHandler(this.picRegion1_MouseEnter);
            this.picRegion1.MouseLeave += new System.EventHandler(this.picRegion1_MouseLeave);
            this.MSFUPaob1x.Location = new System.Drawing.Point(188, 302);
            this.MSFUPaob1x.Name = "MSFUPaob1x";
            this.MSFUPaob1x.Size = new System.Drawing.Size(12, 12);
            this.MSFUPaob1x.Click += new System.EventHandler(this.picRegion2_Click);
            this.w8qU1Agd87.Location = new System.Drawing.Point(228, 302);
            this.w8qU1Agd87.Name = "w8qU1Agd87";
            this.w8qU1Agd87.Size = new System.Drawing.Size(12, 12);
            this.w8qU1Agd87.Click += new System.EventHandler(this.picRegion3_Click);
            // regionTimer: steps the region display while the pointer rests on it
            this.regionTimer.Interval = 3000;
            this.regionTimer.Tick += new System.EventHandler(this.label24_Click);
            // lvCheckResult: the check results
            this.lvCheckResult.Location = new System.Drawing.Point(280, 60);
            this.lvCheckResult.Name = "lvCheckResult";
            this.lvCheckResult.Size = new System.Drawing.Size(480, 300);
            this.lvCheckResult.View = System.Windows.Forms.View.List;
            this.lvCheckResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.skinListViewANDPnl1_MouseDoubleClick);
            // qEnBWSiW0E: the rotating help article / notice
            this.qEnBWSiW0E.AutoEllipsis = true;
            this.qEnBWSiW0E.Location = new System.Drawing.Point(280, 380);
            this.qEnBWSiW0E.Name = "qEnBWSiW0E";
            this.qEnBWSiW0E.Size = new System.Drawing.Size(480, 20);
            this.qEnBWSiW0E.Click += new System.EventHandler(this.PnlFAQTips_Click);
            this.qEnBWSiW0E.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PnlFAQAndGongGao_MouseMove);
            // lblKeyStateCaption, lblKeyState: the key-state caption and value; lblPinEntry: enter by PIN
            this.lblKeyStateCaption.AutoSize = true;
            this.lblKeyStateCaption.Location = new System.Drawing.Point(20, 330);
            this.lblKeyStateCaption.Name = "lblKeyStateCaption";
            this.lblKeyStateCaption.Text = "证书状态：";
            this.lblKeyStateCaption.Visible = false;
            this.lblKeyState.AutoSize = true;
            this.lblKeyState.Location = new System.Drawing.Point(90, 330);
            this.lblKeyState.Name = "lblKeyState";
            this.lblKeyState.Visible = false;
            this.lblPinEntry.AutoSize = true;
            this.lblPinEntry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPinEntry.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline);
            this.lblPinEntry.Location = new System.Drawing.Point(20, 355);
            this.lblPinEntry.Name = "lblPinEntry";
            this.lblPinEntry.Text = "以PIN码方式进入检测";
            this.lblPinEntry.Visible = false;
            this.lblPinEntry.Click += new System.EventHandler(this.Dygm_Click);
            this.lblPinEntry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dygm_MouseDown);
            this.lblPinEntry.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Dygm_MouseUp);
            // frmMain
            this.ClientSize = new System.Drawing.Size(780, 420);
            this.Controls.Add(this.rMfUOLOrR4);
            this.Controls.Add(this.picRegion);
            this.Controls.Add(this.picRegion1);
            this.Controls.Add(this.MSFUPaob1x);
            this.Controls.Add(this.w8qU1Agd87);
            this.Controls.Add(this.lvCheckResult);
            this.Controls.Add(this.qEnBWSiW0E);
            this.Controls.Add(this.lblKeyStateCaption);
            this.Controls.Add(this.lblKeyState);
            this.Controls.Add(this.lblPinEntry);
            this.Name = "frmMain";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer regionTimer;
        private System.Windows.Forms.Label rMfUOLOrR4;
        private System.Windows.Forms.PictureBox picRegion;
        private System.Windows.Forms.PictureBox picRegion1;
        private System.Windows.Forms.PictureBox MSFUPaob1x;
        private System.Windows.Forms.PictureBox w8qU1Agd87;
        private System.Windows.Forms.ListView lvCheckResult;
        private System.Windows.Forms.Label qEnBWSiW0E;
        private System.Windows.Forms.Label lblKeyStateCaption;
        private System.Windows.Forms.Label lblKeyState;
        private System.Windows.Forms.Label lblPinEntry;
    }
}
