namespace TorveRex.Pro.Base
{
    partial class BSCheckFileBase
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSCheckFileBase));
            this.btnDoCheck = new TalreNex.Controls.BlueButton();
            this.pnlFileZB = new DSkin.Controls.DSkinPanel();
            this.lblFileZB = new TalreNex.Controls.ContentLabel();
            this.picZB = new DSkin.Controls.DSkinPictureBox();
            this.pnlFileTB = new DSkin.Controls.DSkinPanel();
            this.lblFileTB = new TalreNex.Controls.ContentLabel();
            this.picTB = new DSkin.Controls.DSkinPictureBox();
            this.pnlFileQD = new DSkin.Controls.DSkinPanel();
            this.lblFileQD = new TalreNex.Controls.ContentLabel();
            this.picQD = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlFileZB.SuspendLayout();
            this.pnlFileTB.SuspendLayout();
            this.pnlFileQD.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDoCheck
            // 
            this.btnDoCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDoCheck.AutoSize = false;
            this.btnDoCheck.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDoCheck.ButtonBorderWidth = 1;
            this.btnDoCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDoCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDoCheck.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDoCheck.DuiBackgroundRender.Radius = 4;
            this.btnDoCheck.DuiBackgroundRender.RenderBorders = true;
            this.btnDoCheck.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDoCheck.ForeColor = System.Drawing.Color.White;
            this.btnDoCheck.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDoCheck.HoverImage = null;
            this.btnDoCheck.Location = new System.Drawing.Point(43, 212);
            this.btnDoCheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnDoCheck.Name = "btnDoCheck";
            this.btnDoCheck.NormalImage = null;
            this.btnDoCheck.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDoCheck.PressedImage = null;
            this.btnDoCheck.Radius = 4;
            this.btnDoCheck.ShowButtonBorder = true;
            this.btnDoCheck.Size = new System.Drawing.Size(286, 32);
            this.btnDoCheck.TabIndex = 0;
            this.btnDoCheck.Text = "开始检查";
            this.btnDoCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDoCheck.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDoCheck.TextPadding = 0;
            this.btnDoCheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDoCheck.Click += new System.EventHandler(this.btnDoCheck_Click);
            // 
            // pnlFileZB
            // 
            this.pnlFileZB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFileZB.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileZB.Controls.Add(this.lblFileZB);
            this.pnlFileZB.Controls.Add(this.picZB);
            this.pnlFileZB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlFileZB.Location = new System.Drawing.Point(43, 25);
            this.pnlFileZB.Name = "pnlFileZB";
            this.pnlFileZB.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileZB.RightBottom")));
            this.pnlFileZB.Size = new System.Drawing.Size(286, 50);
            this.pnlFileZB.TabIndex = 1;
            this.pnlFileZB.Text = "";
            this.pnlFileZB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileZB_MouseClick);
            // 
            // lblFileZB
            // 
            this.lblFileZB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileZB.AutoEllipsis = true;
            this.lblFileZB.AutoSize = false;
            this.lblFileZB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileZB.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileZB.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblFileZB.Location = new System.Drawing.Point(56, 6);
            this.lblFileZB.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileZB.Name = "lblFileZB";
            this.lblFileZB.Size = new System.Drawing.Size(228, 40);
            this.lblFileZB.TabIndex = 1;
            this.lblFileZB.Text = "点击选择招标文件";
            this.lblFileZB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileZB.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.lblFileZB, "点击选择招标文件");
            this.lblFileZB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileZB_MouseClick);
            // 
            // picZB
            // 
            this.picZB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picZB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picZB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picZB.Image = null;
            this.picZB.Images = null;
            this.picZB.Location = new System.Drawing.Point(8, 6);
            this.picZB.Name = "picZB";
            this.picZB.Size = new System.Drawing.Size(40, 40);
            this.picZB.TabIndex = 0;
            this.picZB.Text = "";
            this.picZB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileZB_MouseClick);
            // 
            // pnlFileTB
            // 
            this.pnlFileTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFileTB.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileTB.Controls.Add(this.lblFileTB);
            this.pnlFileTB.Controls.Add(this.picTB);
            this.pnlFileTB.Location = new System.Drawing.Point(43, 85);
            this.pnlFileTB.Name = "pnlFileTB";
            this.pnlFileTB.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileTB.RightBottom")));
            this.pnlFileTB.Size = new System.Drawing.Size(286, 50);
            this.pnlFileTB.TabIndex = 1;
            this.pnlFileTB.Text = "";
            this.pnlFileTB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileTB_MouseClick);
            // 
            // lblFileTB
            // 
            this.lblFileTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileTB.AutoEllipsis = true;
            this.lblFileTB.AutoSize = false;
            this.lblFileTB.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileTB.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblFileTB.Location = new System.Drawing.Point(56, 6);
            this.lblFileTB.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileTB.Name = "lblFileTB";
            this.lblFileTB.Size = new System.Drawing.Size(228, 40);
            this.lblFileTB.TabIndex = 1;
            this.lblFileTB.Text = "点击选择投标文件";
            this.lblFileTB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileTB.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.lblFileTB, "点击选择招标文件");
            this.lblFileTB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileTB_MouseClick);
            // 
            // picTB
            // 
            this.picTB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picTB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTB.Image = null;
            this.picTB.Images = null;
            this.picTB.Location = new System.Drawing.Point(8, 6);
            this.picTB.Name = "picTB";
            this.picTB.Size = new System.Drawing.Size(40, 40);
            this.picTB.TabIndex = 0;
            this.picTB.Text = "";
            this.picTB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileTB_MouseClick);
            // 
            // pnlFileQD
            // 
            this.pnlFileQD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFileQD.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileQD.Controls.Add(this.lblFileQD);
            this.pnlFileQD.Controls.Add(this.picQD);
            this.pnlFileQD.Location = new System.Drawing.Point(43, 145);
            this.pnlFileQD.Name = "pnlFileQD";
            this.pnlFileQD.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileQD.RightBottom")));
            this.pnlFileQD.Size = new System.Drawing.Size(286, 50);
            this.pnlFileQD.TabIndex = 1;
            this.pnlFileQD.Text = "";
            this.pnlFileQD.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileQD_MouseClick);
            // 
            // lblFileQD
            // 
            this.lblFileQD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileQD.AutoEllipsis = true;
            this.lblFileQD.AutoSize = false;
            this.lblFileQD.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileQD.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblFileQD.Location = new System.Drawing.Point(56, 6);
            this.lblFileQD.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileQD.Name = "lblFileQD";
            this.lblFileQD.Size = new System.Drawing.Size(228, 40);
            this.lblFileQD.TabIndex = 1;
            this.lblFileQD.Text = "点击选择清单文件";
            this.lblFileQD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileQD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.lblFileQD, "点击选择招标文件");
            this.lblFileQD.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileQD_MouseClick);
            // 
            // picQD
            // 
            this.picQD.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picQD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picQD.Image = null;
            this.picQD.Images = null;
            this.picQD.Location = new System.Drawing.Point(8, 6);
            this.picQD.Name = "picQD";
            this.picQD.Size = new System.Drawing.Size(40, 40);
            this.picQD.TabIndex = 0;
            this.picQD.Text = "";
            this.picQD.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblFileQD_MouseClick);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // BSCheckFileBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFileQD);
            this.Controls.Add(this.pnlFileTB);
            this.Controls.Add(this.pnlFileZB);
            this.Controls.Add(this.btnDoCheck);
            this.Name = "BSCheckFileBase";
            this.Size = new System.Drawing.Size(368, 271);
            this.Load += new System.EventHandler(this.BSCheckFileBase_Load);
            this.pnlFileZB.ResumeLayout(false);
            this.pnlFileTB.ResumeLayout(false);
            this.pnlFileQD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public TalreNex.Controls.BlueButton btnDoCheck;
        public DSkin.Controls.DSkinPanel pnlFileZB;
        public TalreNex.Controls.ContentLabel lblFileZB;
        public DSkin.Controls.DSkinPictureBox picZB;
        public DSkin.Controls.DSkinPanel pnlFileTB;
        public TalreNex.Controls.ContentLabel lblFileTB;
        public DSkin.Controls.DSkinPictureBox picTB;
        public DSkin.Controls.DSkinPanel pnlFileQD;
        public TalreNex.Controls.ContentLabel lblFileQD;
        public DSkin.Controls.DSkinPictureBox picQD;
        public DSkin.Controls.DSkinToolTip dSkinToolTip1;
    }
}
