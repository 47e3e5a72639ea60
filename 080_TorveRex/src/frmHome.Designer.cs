namespace TorveRex
{
    partial class frmHome
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
            this.timerSaveTip = new System.Windows.Forms.Timer(this.components);
            this.chkTimer = new System.Windows.Forms.Timer(this.components);
            this.panTechSupport = new System.Windows.Forms.Panel();
            this.timerPic = new System.Windows.Forms.Timer(this.components);
            this.closeProcessInfoTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lstRToolbar)).BeginInit();
            this.panelCurPrj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstLToolbar)).BeginInit();
            this.pnlProcess.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(64, 8);
            this.lblVersion.SizeChanged += new System.EventHandler(this.lblVersion_SizeChanged);
            // 
            // panelTipMenu
            // 
            this.panelTipMenu.Borders.AllWidth = 0;
            this.panelTipMenu.Borders.BottomWidth = 0;
            this.panelTipMenu.Borders.LeftWidth = 0;
            this.panelTipMenu.Borders.RightWidth = 0;
            this.panelTipMenu.Borders.TopWidth = 0;
            this.panelTipMenu.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.panelTipMenu.DuiBackgroundRender.BorderWidth = 0;
            this.panelTipMenu.DuiBackgroundRender.RenderBorders = true;
            // 
            // panelCurPrj
            // 
            this.panelCurPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(192, 197, 205);
            this.panelCurPrj.DuiBackgroundRender.BorderWidth = 0;
            this.panelCurPrj.DuiBackgroundRender.RenderBorders = true;
            this.panelCurPrj.Location = new System.Drawing.Point(83, 8);
            this.panelCurPrj.VisibleChanged += new System.EventHandler(this.panelCurPrj_VisibleChanged);
            // 
            // lblCurBD
            // 
            this.lblCurBD.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.lblCurBD.Location = new System.Drawing.Point(5, 0);
            // 
            // pnlProcess
            // 
            this.pnlProcess.Location = new System.Drawing.Point(833, 4);
            // 
            // panelSkin
            // 
            this.panelSkin.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.panelSkin.DuiBackgroundRender.BorderWidth = 0;
            this.panelSkin.DuiBackgroundRender.RenderBorders = true;
            // 
            // panelTop
            // 
            this.panelTop.DuiBackgroundRender.Radius = 20;
            // 
            // btnChangeBD
            // 
            this.btnChangeBD.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 692);
            this.panelBottom.Size = new System.Drawing.Size(1280, 35);
            // 
            // lblMax
            // 
            this.lblMax.Location = new System.Drawing.Point(76, 5);
            // 
            // timerAutoSave
            // 
            this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
            // 
            // timerSaveTip
            // 
            this.timerSaveTip.Tick += new System.EventHandler(this.timerSaveTip_Tick);
            // 
            // chkTimer
            // 
            this.chkTimer.Tick += new System.EventHandler(this.chkTimer_Tick);
            // 
            // panTechSupport
            // 
            this.panTechSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panTechSupport.BackColor = System.Drawing.Color.Transparent;
            this.panTechSupport.Cursor = System.Windows.Forms.Cursors.Default;
            this.panTechSupport.Location = new System.Drawing.Point(732, 7);
            this.panTechSupport.Name = "panTechSupport";
            this.panTechSupport.Size = new System.Drawing.Size(280, 42);
            this.panTechSupport.TabIndex = 0;
            this.panTechSupport.Visible = false;
            // 
            // timerPic
            // 
            this.timerPic.Interval = 40;
            this.timerPic.Tick += new System.EventHandler(this.timerPic_Tick);
            // 
            // closeProcessInfoTimer
            // 
            this.closeProcessInfoTimer.Interval = 1000;
            this.closeProcessInfoTimer.Tick += new System.EventHandler(this.closeProcessInfoTimer_Tick);
            // 
            // frmHome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1280, 728);
            this.Icon = global::TorveRex.Properties.Resources.App;
            this.Name = "frmHome";
            this.Load += new System.EventHandler(this.frm_Load);
            this.Shown += new System.EventHandler(this.frmHome_Shown);
            this.SizeChanged += new System.EventHandler(this.frmHomeBase_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.lstRToolbar)).EndInit();
            this.panelCurPrj.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstLToolbar)).EndInit();
            this.pnlProcess.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripStatusLabel tsslblStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslblCurrentStep;
        private System.Windows.Forms.ToolStripStatusLabel tsslabelCompany;
        private System.Windows.Forms.Timer timerAutoSave;
        private System.Windows.Forms.Timer timerSaveTip;
        private System.Windows.Forms.Timer chkTimer;
        private System.Windows.Forms.Panel panTechSupport;
        private System.Windows.Forms.Timer timerPic;
        private System.Windows.Forms.Timer closeProcessInfoTimer;
    }
}
