namespace TorveRex.UI.TechCheck
{
    partial class CheckResultDetail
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckResultDetail));
            this.pnlList = new DSkin.Controls.DSkinPanel();
            this.pnlResultRG = new DSkin.Controls.DSkinPanel();
            this.pnlTopRG = new DSkin.Controls.DSkinPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.lblTopRG = new TalreNex.Controls.ContentLabel();
            this.pnlResultZD = new DSkin.Controls.DSkinPanel();
            this.pnlTopZD = new DSkin.Controls.DSkinPanel();
            this.lblTopZD = new TalreNex.Controls.ContentLabel();
            this.pnlTopTitle = new DSkin.Controls.DSkinPanel();
            this.headerSitename = new TalreNex.Controls.ContentLabel();
            this.picSitename = new DSkin.Controls.DSkinPictureBox();
            this.picDropDown = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlList.SuspendLayout();
            this.pnlTopRG.SuspendLayout();
            this.pnlTopZD.SuspendLayout();
            this.pnlTopTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.AutoSize = true;
            this.pnlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.pnlList.Controls.Add(this.pnlResultRG);
            this.pnlList.Controls.Add(this.pnlTopRG);
            this.pnlList.Controls.Add(this.pnlResultZD);
            this.pnlList.Controls.Add(this.pnlTopZD);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 44);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(10, 0, 10, 5);
            this.pnlList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlList.RightBottom")));
            this.pnlList.Size = new System.Drawing.Size(1060, 290);
            this.pnlList.TabIndex = 1;
            this.pnlList.Text = "";
            // 
            // pnlResultRG
            // 
            this.pnlResultRG.BackColor = System.Drawing.Color.White;
            this.pnlResultRG.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResultRG.Location = new System.Drawing.Point(10, 164);
            this.pnlResultRG.Name = "pnlResultRG";
            this.pnlResultRG.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlResultRG.RightBottom")));
            this.pnlResultRG.Size = new System.Drawing.Size(1040, 121);
            this.pnlResultRG.TabIndex = 1;
            this.pnlResultRG.Text = "";
            // 
            // pnlTopRG
            // 
            this.pnlTopRG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.pnlTopRG.Controls.Add(this.contentLabel1);
            this.pnlTopRG.Controls.Add(this.lblTopRG);
            this.pnlTopRG.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopRG.Location = new System.Drawing.Point(10, 132);
            this.pnlTopRG.Name = "pnlTopRG";
            this.pnlTopRG.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopRG.RightBottom")));
            this.pnlTopRG.Size = new System.Drawing.Size(1040, 32);
            this.pnlTopRG.TabIndex = 2;
            this.pnlTopRG.Text = "";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.Red;
            this.contentLabel1.Location = new System.Drawing.Point(108, -1);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(795, 32);
            this.contentLabel1.TabIndex = 1;
            this.contentLabel1.Text = "（以下检查项需人工确认）";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTopRG
            // 
            this.lblTopRG.AutoEllipsis = true;
            this.lblTopRG.AutoSize = false;
            this.lblTopRG.Borders.LeftColor = System.Drawing.Color.Blue;
            this.lblTopRG.Borders.LeftWidth = 2;
            this.lblTopRG.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTopRG.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblTopRG.Location = new System.Drawing.Point(0, 5);
            this.lblTopRG.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopRG.Name = "lblTopRG";
            this.lblTopRG.Size = new System.Drawing.Size(108, 21);
            this.lblTopRG.TabIndex = 0;
            this.lblTopRG.Text = "人工检查项";
            this.lblTopRG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTopRG.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTopRG.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlResultZD
            // 
            this.pnlResultZD.BackColor = System.Drawing.Color.White;
            this.pnlResultZD.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResultZD.Location = new System.Drawing.Point(10, 32);
            this.pnlResultZD.Name = "pnlResultZD";
            this.pnlResultZD.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlResultZD.RightBottom")));
            this.pnlResultZD.Size = new System.Drawing.Size(1040, 100);
            this.pnlResultZD.TabIndex = 3;
            this.pnlResultZD.Text = "";
            // 
            // pnlTopZD
            // 
            this.pnlTopZD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.pnlTopZD.Controls.Add(this.lblTopZD);
            this.pnlTopZD.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopZD.Location = new System.Drawing.Point(10, 0);
            this.pnlTopZD.Name = "pnlTopZD";
            this.pnlTopZD.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopZD.RightBottom")));
            this.pnlTopZD.Size = new System.Drawing.Size(1040, 32);
            this.pnlTopZD.TabIndex = 0;
            this.pnlTopZD.Text = "";
            // 
            // lblTopZD
            // 
            this.lblTopZD.AutoEllipsis = true;
            this.lblTopZD.AutoSize = false;
            this.lblTopZD.Borders.LeftColor = System.Drawing.Color.Blue;
            this.lblTopZD.Borders.LeftWidth = 2;
            this.lblTopZD.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTopZD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblTopZD.Location = new System.Drawing.Point(0, 5);
            this.lblTopZD.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopZD.Name = "lblTopZD";
            this.lblTopZD.Size = new System.Drawing.Size(155, 21);
            this.lblTopZD.TabIndex = 0;
            this.lblTopZD.Text = "自动检查项";
            this.lblTopZD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTopZD.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTopZD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTopTitle
            // 
            this.pnlTopTitle.BackColor = System.Drawing.Color.White;
            this.pnlTopTitle.Controls.Add(this.headerSitename);
            this.pnlTopTitle.Controls.Add(this.picSitename);
            this.pnlTopTitle.Controls.Add(this.picDropDown);
            this.pnlTopTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTopTitle.Name = "pnlTopTitle";
            this.pnlTopTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopTitle.RightBottom")));
            this.pnlTopTitle.Size = new System.Drawing.Size(1060, 44);
            this.pnlTopTitle.TabIndex = 0;
            this.pnlTopTitle.Text = "";
            // 
            // headerSitename
            // 
            this.headerSitename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerSitename.AutoEllipsis = true;
            this.headerSitename.AutoSize = false;
            this.headerSitename.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerSitename.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.headerSitename.Location = new System.Drawing.Point(40, 12);
            this.headerSitename.Margin = new System.Windows.Forms.Padding(0);
            this.headerSitename.MinimumSize = new System.Drawing.Size(0, 24);
            this.headerSitename.Name = "headerSitename";
            this.headerSitename.Size = new System.Drawing.Size(942, 24);
            this.headerSitename.TabIndex = 5;
            this.headerSitename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerSitename.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picSitename
            // 
            this.picSitename.BackgroundImage = global::TorveRex.UI.Properties.Resources.warning_s;
            this.picSitename.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picSitename.Image = null;
            this.picSitename.Images = null;
            this.picSitename.Location = new System.Drawing.Point(6, 12);
            this.picSitename.Name = "picSitename";
            this.picSitename.Size = new System.Drawing.Size(24, 24);
            this.picSitename.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSitename.TabIndex = 4;
            this.picSitename.Text = "";
            // 
            // picDropDown
            // 
            this.picDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDropDown.Image = global::TorveRex.UI.Properties.Resources.combox_Up;
            this.picDropDown.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.combox_Up};
            this.picDropDown.Location = new System.Drawing.Point(985, 3);
            this.picDropDown.Name = "picDropDown";
            this.picDropDown.Size = new System.Drawing.Size(61, 37);
            this.picDropDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picDropDown.TabIndex = 3;
            this.picDropDown.Click += new System.EventHandler(this.PicDropDown_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CheckResultDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlTopTitle);
            this.Name = "CheckResultDetail";
            this.Size = new System.Drawing.Size(1060, 334);
            this.Load += new System.EventHandler(this.CtrQBResult2Detail_Load);
            this.pnlList.ResumeLayout(false);
            this.pnlTopRG.ResumeLayout(false);
            this.pnlTopZD.ResumeLayout(false);
            this.pnlTopTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DSkin.Controls.DSkinPanel pnlTopTitle;
        private TalreNex.Controls.ContentLabel headerSitename;
        private DSkin.Controls.DSkinPictureBox picSitename;
        private DSkin.Controls.DSkinPictureBox picDropDown;
        private DSkin.Controls.DSkinPanel pnlList;
        private DSkin.Controls.DSkinPanel pnlResultZD;
        private DSkin.Controls.DSkinPanel pnlTopRG;
        private TalreNex.Controls.ContentLabel lblTopRG;
        private DSkin.Controls.DSkinPanel pnlResultRG;
        private DSkin.Controls.DSkinPanel pnlTopZD;
        private TalreNex.Controls.ContentLabel lblTopZD;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private TalreNex.Controls.ContentLabel contentLabel1;
    }
}
