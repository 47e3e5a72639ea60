// frmMain's designer part (missing): the plainest layout holding the controls frmMain.cs names
// (their obfuscated names kept), wired to the handlers whose control the names make clear.
namespace DetectionTool2.Forms
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer eEyNN0eP6x = null;

        private void InitializeComponent()
        {
            this.eEyNN0eP6x = new System.ComponentModel.Container();
            this.SigBIY00Qy = new System.Windows.Forms.ToolTip(this.eEyNN0eP6x);
            this.Su0B085QHd = new System.Windows.Forms.Timer(this.eEyNN0eP6x);
            this.rMfUOLOrR4 = new System.Windows.Forms.Label();
            this.SyTUt8YXrW = new System.Windows.Forms.PictureBox();
            this.B15UHZyKvN = new System.Windows.Forms.PictureBox();
            this.MSFUPaob1x = new System.Windows.Forms.PictureBox();
            this.w8qU1Agd87 = new System.Windows.Forms.PictureBox();
            this.sQBUYkFevp = new System.Windows.Forms.ListView();
            this.qEnBWSiW0E = new System.Windows.Forms.Label();
            this.thMByHuTgy = new System.Windows.Forms.Label();
            this.oCiB2TGZL5 = new System.Windows.Forms.Label();
            this.JsWBTM9aWJ = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // rMfUOLOrR4: title of the region shown
            this.rMfUOLOrR4.AutoSize = true;
            this.rMfUOLOrR4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.rMfUOLOrR4.Location = new System.Drawing.Point(20, 20);
            this.rMfUOLOrR4.Name = "rMfUOLOrR4";
            // SyTUt8YXrW: the region's picture
            this.SyTUt8YXrW.Location = new System.Drawing.Point(20, 60);
            this.SyTUt8YXrW.Name = "SyTUt8YXrW";
            this.SyTUt8YXrW.Size = new System.Drawing.Size(240, 230);
            this.SyTUt8YXrW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // B15UHZyKvN, MSFUPaob1x, w8qU1Agd87: the three region switches below it
            this.B15UHZyKvN.Location = new System.Drawing.Point(174, 302);
            this.B15UHZyKvN.Name = "B15UHZyKvN";
            this.B15UHZyKvN.Size = new System.Drawing.Size(12, 12);
            this.B15UHZyKvN.Click += new System.EventHandler(this.picRegion1_Click);
            this.B15UHZyKvN.MouseEnter += new System.EventHandler(this.picRegion1_MouseEnter);
            this.B15UHZyKvN.MouseLeave += new System.EventHandler(this.picRegion1_MouseLeave);
            this.MSFUPaob1x.Location = new System.Drawing.Point(188, 302);
            this.MSFUPaob1x.Name = "MSFUPaob1x";
            this.MSFUPaob1x.Size = new System.Drawing.Size(12, 12);
            this.MSFUPaob1x.Click += new System.EventHandler(this.picRegion2_Click);
            this.w8qU1Agd87.Location = new System.Drawing.Point(228, 302);
            this.w8qU1Agd87.Name = "w8qU1Agd87";
            this.w8qU1Agd87.Size = new System.Drawing.Size(12, 12);
            this.w8qU1Agd87.Click += new System.EventHandler(this.picRegion3_Click);
            // Su0B085QHd: steps the region display while the pointer rests on it
            this.Su0B085QHd.Interval = 3000;
            this.Su0B085QHd.Tick += new System.EventHandler(this.label24_Click);
            // sQBUYkFevp: the check results
            this.sQBUYkFevp.Location = new System.Drawing.Point(280, 60);
            this.sQBUYkFevp.Name = "sQBUYkFevp";
            this.sQBUYkFevp.Size = new System.Drawing.Size(480, 300);
            this.sQBUYkFevp.View = System.Windows.Forms.View.List;
            this.sQBUYkFevp.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.skinListViewANDPnl1_MouseDoubleClick);
            // qEnBWSiW0E: the rotating help article / notice
            this.qEnBWSiW0E.AutoEllipsis = true;
            this.qEnBWSiW0E.Location = new System.Drawing.Point(280, 380);
            this.qEnBWSiW0E.Name = "qEnBWSiW0E";
            this.qEnBWSiW0E.Size = new System.Drawing.Size(480, 20);
            this.qEnBWSiW0E.Click += new System.EventHandler(this.PnlFAQTips_Click);
            this.qEnBWSiW0E.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PnlFAQAndGongGao_MouseMove);
            // thMByHuTgy, oCiB2TGZL5: the key-state caption and value; JsWBTM9aWJ: enter by PIN
            this.thMByHuTgy.AutoSize = true;
            this.thMByHuTgy.Location = new System.Drawing.Point(20, 330);
            this.thMByHuTgy.Name = "thMByHuTgy";
            this.thMByHuTgy.Text = "证书状态：";
            this.thMByHuTgy.Visible = false;
            this.oCiB2TGZL5.AutoSize = true;
            this.oCiB2TGZL5.Location = new System.Drawing.Point(90, 330);
            this.oCiB2TGZL5.Name = "oCiB2TGZL5";
            this.oCiB2TGZL5.Visible = false;
            this.JsWBTM9aWJ.AutoSize = true;
            this.JsWBTM9aWJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.JsWBTM9aWJ.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline);
            this.JsWBTM9aWJ.Location = new System.Drawing.Point(20, 355);
            this.JsWBTM9aWJ.Name = "JsWBTM9aWJ";
            this.JsWBTM9aWJ.Text = "以PIN码方式进入检测";
            this.JsWBTM9aWJ.Visible = false;
            this.JsWBTM9aWJ.Click += new System.EventHandler(this.Dygm_Click);
            this.JsWBTM9aWJ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dygm_MouseDown);
            this.JsWBTM9aWJ.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Dygm_MouseUp);
            // frmMain
            this.ClientSize = new System.Drawing.Size(780, 420);
            this.Controls.Add(this.rMfUOLOrR4);
            this.Controls.Add(this.SyTUt8YXrW);
            this.Controls.Add(this.B15UHZyKvN);
            this.Controls.Add(this.MSFUPaob1x);
            this.Controls.Add(this.w8qU1Agd87);
            this.Controls.Add(this.sQBUYkFevp);
            this.Controls.Add(this.qEnBWSiW0E);
            this.Controls.Add(this.thMByHuTgy);
            this.Controls.Add(this.oCiB2TGZL5);
            this.Controls.Add(this.JsWBTM9aWJ);
            this.Name = "frmMain";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip SigBIY00Qy;
        private System.Windows.Forms.Timer Su0B085QHd;
        private System.Windows.Forms.Label rMfUOLOrR4;
        private System.Windows.Forms.PictureBox SyTUt8YXrW;
        private System.Windows.Forms.PictureBox B15UHZyKvN;
        private System.Windows.Forms.PictureBox MSFUPaob1x;
        private System.Windows.Forms.PictureBox w8qU1Agd87;
        private System.Windows.Forms.ListView sQBUYkFevp;
        private System.Windows.Forms.Label qEnBWSiW0E;
        private System.Windows.Forms.Label thMByHuTgy;
        private System.Windows.Forms.Label oCiB2TGZL5;
        private System.Windows.Forms.Label JsWBTM9aWJ;
    }
}
