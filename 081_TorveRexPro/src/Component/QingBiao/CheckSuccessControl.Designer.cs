namespace TorveRex.Pro.Component.QingBiao
{
    partial class CheckSuccessControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckSuccessControl));
            this.panBase = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlCBInfo = new DSkin.Controls.DSkinPanel();
            this.lstBoxCBInfo = new TalreNex.Controls.NormalListBox();
            this.picBSInfo = new DSkin.Controls.DSkinPictureBox();
            this.lblBiaoShuInfo = new DSkin.Controls.DSkinLabel();
            this.pnlTBTZ = new DSkin.Controls.DSkinPanel();
            this.picTBTZ = new DSkin.Controls.DSkinPictureBox();
            this.lblTBTZ = new DSkin.Controls.DSkinLabel();
            this.lstBoxTBTZ = new TalreNex.Controls.NormalListBox();
            this.btnCopy = new DSkin.Controls.DSkinButton();
            this.panBase.SuspendLayout();
            this.pnlCBInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxCBInfo)).BeginInit();
            this.pnlTBTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxTBTZ)).BeginInit();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.Transparent;
            this.panBase.BitmapCache = false;
            this.panBase.Controls.Add(this.pnlCBInfo);
            this.panBase.Controls.Add(this.pnlTBTZ);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Margin = new System.Windows.Forms.Padding(0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBase.RightBottom")));
            this.panBase.Size = new System.Drawing.Size(1200, 600);
            this.panBase.TabIndex = 0;
            // 
            // pnlCBInfo
            // 
            this.pnlCBInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlCBInfo.Controls.Add(this.lstBoxCBInfo);
            this.pnlCBInfo.Controls.Add(this.picBSInfo);
            this.pnlCBInfo.Controls.Add(this.lblBiaoShuInfo);
            this.pnlCBInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCBInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlCBInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCBInfo.Name = "pnlCBInfo";
            this.pnlCBInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCBInfo.RightBottom")));
            this.pnlCBInfo.Size = new System.Drawing.Size(1200, 282);
            this.pnlCBInfo.TabIndex = 29;
            // 
            // lstBoxCBInfo
            // 
            this.lstBoxCBInfo.BackColor = System.Drawing.Color.Transparent;
            this.lstBoxCBInfo.Borders.AllColor = System.Drawing.Color.Transparent;
            this.lstBoxCBInfo.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.lstBoxCBInfo.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.lstBoxCBInfo.Borders.RightColor = System.Drawing.Color.Transparent;
            this.lstBoxCBInfo.Borders.TopColor = System.Drawing.Color.Transparent;
            this.lstBoxCBInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.lstBoxCBInfo.Location = new System.Drawing.Point(40, 85);
            this.lstBoxCBInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lstBoxCBInfo.Name = "lstBoxCBInfo";
            this.lstBoxCBInfo.ScrollBarWidth = 5;
            this.lstBoxCBInfo.Size = new System.Drawing.Size(1120, 190);
            this.lstBoxCBInfo.TabIndex = 2;
            this.lstBoxCBInfo.Value = 0D;
            // 
            // picBSInfo
            // 
            this.picBSInfo.BackgroundImage = global::TorveRex.Pro.Properties.Resources.img_icon_bsxx;
            this.picBSInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBSInfo.Image = null;
            this.picBSInfo.Images = null;
            this.picBSInfo.Location = new System.Drawing.Point(50, 50);
            this.picBSInfo.Name = "picBSInfo";
            this.picBSInfo.Size = new System.Drawing.Size(24, 28);
            this.picBSInfo.TabIndex = 21;
            // 
            // lblBiaoShuInfo
            // 
            this.lblBiaoShuInfo.Font = new System.Drawing.Font("", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBiaoShuInfo.Location = new System.Drawing.Point(80, 50);
            this.lblBiaoShuInfo.Name = "lblBiaoShuInfo";
            this.lblBiaoShuInfo.Size = new System.Drawing.Size(85, 28);
            this.lblBiaoShuInfo.TabIndex = 19;
            this.lblBiaoShuInfo.Text = "";
            // 
            // pnlTBTZ
            // 
            this.pnlTBTZ.BackColor = System.Drawing.Color.Transparent;
            this.pnlTBTZ.Controls.Add(this.picTBTZ);
            this.pnlTBTZ.Controls.Add(this.lblTBTZ);
            this.pnlTBTZ.Controls.Add(this.lstBoxTBTZ);
            this.pnlTBTZ.Controls.Add(this.btnCopy);
            this.pnlTBTZ.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTBTZ.Location = new System.Drawing.Point(0, 282);
            this.pnlTBTZ.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTBTZ.Name = "pnlTBTZ";
            this.pnlTBTZ.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTBTZ.RightBottom")));
            this.pnlTBTZ.Size = new System.Drawing.Size(1200, 318);
            this.pnlTBTZ.TabIndex = 28;
            // 
            // picTBTZ
            // 
            this.picTBTZ.BackgroundImage = global::TorveRex.Pro.Properties.Resources.img_icon_bsxx;
            this.picTBTZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTBTZ.Image = null;
            this.picTBTZ.Images = null;
            this.picTBTZ.Location = new System.Drawing.Point(50, 50);
            this.picTBTZ.Name = "picTBTZ";
            this.picTBTZ.Size = new System.Drawing.Size(24, 28);
            this.picTBTZ.TabIndex = 31;
            // 
            // lblTBTZ
            // 
            this.lblTBTZ.Font = new System.Drawing.Font("", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTBTZ.Location = new System.Drawing.Point(80, 50);
            this.lblTBTZ.Name = "lblTBTZ";
            this.lblTBTZ.Size = new System.Drawing.Size(163, 28);
            this.lblTBTZ.TabIndex = 30;
            this.lblTBTZ.Text = "";
            // 
            // lstBoxTBTZ
            // 
            this.lstBoxTBTZ.BackColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.AllColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.RightColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.TopColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.lstBoxTBTZ.DuiBackgroundRender.Radius = 4;
            this.lstBoxTBTZ.DuiBackgroundRender.RenderBorders = true;
            this.lstBoxTBTZ.Location = new System.Drawing.Point(40, 85);
            this.lstBoxTBTZ.Margin = new System.Windows.Forms.Padding(0);
            this.lstBoxTBTZ.Name = "lstBoxTBTZ";
            this.lstBoxTBTZ.ScrollBarWidth = 5;
            this.lstBoxTBTZ.Size = new System.Drawing.Size(1120, 190);
            this.lstBoxTBTZ.TabIndex = 29;
            this.lstBoxTBTZ.Value = 0D;
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.btnCopy.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.btnCopy.ButtonBorderWidth = 0;
            this.btnCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCopy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.btnCopy.DuiBackgroundRender.Radius = 20;
            this.btnCopy.DuiBackgroundRender.RenderBorders = true;
            this.btnCopy.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCopy.ForeColor = System.Drawing.Color.White;
            this.btnCopy.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.btnCopy.HoverImage = null;
            this.btnCopy.Location = new System.Drawing.Point(1070, 53);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.NormalImage = null;
            this.btnCopy.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.btnCopy.PressedImage = null;
            this.btnCopy.Radius = 10;
            this.btnCopy.ShowButtonBorder = true;
            this.btnCopy.Size = new System.Drawing.Size(58, 25);
            this.btnCopy.TabIndex = 28;
            this.btnCopy.Text = "";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.TextPadding = 0;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // CheckSuccessControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panBase);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CheckSuccessControl";
            this.Size = new System.Drawing.Size(1200, 600);
            this.Load += new System.EventHandler(this.CheckSuccessControl_Load);
            this.panBase.ResumeLayout(false);
            this.pnlCBInfo.ResumeLayout(false);
            this.pnlCBInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxCBInfo)).EndInit();
            this.pnlTBTZ.ResumeLayout(false);
            this.pnlTBTZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxTBTZ)).EndInit();
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinFlowLayoutPanel panBase;
        private DSkin.Controls.DSkinPictureBox picBSInfo;
        private DSkin.Controls.DSkinLabel lblBiaoShuInfo;
        private TalreNex.Controls.NormalListBox lstBoxCBInfo;
        protected DSkin.Controls.DSkinPanel pnlTBTZ;
        private DSkin.Controls.DSkinPictureBox picTBTZ;
        private DSkin.Controls.DSkinLabel lblTBTZ;
        protected TalreNex.Controls.NormalListBox lstBoxTBTZ;
        private DSkin.Controls.DSkinButton btnCopy;
        private DSkin.Controls.DSkinPanel pnlCBInfo;
    }
}
