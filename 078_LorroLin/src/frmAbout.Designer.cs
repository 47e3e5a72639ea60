namespace LorroLin
{
    partial class frmAbout
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected DSkin.Controls.DSkinLabel lblCompanyUrlH;
        protected DSkin.Controls.DSkinLabel lblPubInfo;
        protected DSkin.Controls.DSkinLabel lblCompanyUrl;
        protected DSkin.Controls.DSkinLabel lblPhone;
        protected DSkin.Controls.DSkinLabel lbltechSupport;
        protected DSkin.Controls.DSkinPictureBox picLogo;
        protected DSkin.Controls.DSkinLabel lblVersion;
        protected DSkin.Controls.DSkinLabel lblAreaName;
        protected DSkin.Controls.DSkinLabel lblPrjName;
        protected DSkin.Controls.DSkinLabel lblMore;
        protected DSkin.Controls.DSkinToolTip dSkinToolTip1;
        protected DSkin.Controls.DSkinLabel lblClose;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblCompanyUrlH = new DSkin.Controls.DSkinLabel();
            this.lblPubInfo = new DSkin.Controls.DSkinLabel();
            this.lblCompanyUrl = new DSkin.Controls.DSkinLabel();
            this.lblPhone = new DSkin.Controls.DSkinLabel();
            this.lbltechSupport = new DSkin.Controls.DSkinLabel();
            this.picLogo = new DSkin.Controls.DSkinPictureBox();
            this.lblVersion = new DSkin.Controls.DSkinLabel();
            this.lblAreaName = new DSkin.Controls.DSkinLabel();
            this.lblPrjName = new DSkin.Controls.DSkinLabel();
            this.lblMore = new DSkin.Controls.DSkinLabel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // 
            // lblCompanyUrlH
            // 
            this.lblCompanyUrlH.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyUrlH.ForeColor = System.Drawing.Color.White;
            this.lblCompanyUrlH.Location = new System.Drawing.Point(221, 308);
            this.lblCompanyUrlH.Name = "lblCompanyUrlH";
            this.lblCompanyUrlH.Size = new System.Drawing.Size(106, 18);
            this.lblCompanyUrlH.TabIndex = 24;
            this.lblCompanyUrlH.Text = "技术支持网址：";
            // 
            // lblPubInfo
            // 
            this.lblPubInfo.AutoSize = false;
            this.lblPubInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPubInfo.ForeColor = System.Drawing.Color.White;
            this.lblPubInfo.Location = new System.Drawing.Point(30, 280);
            this.lblPubInfo.Name = "lblPubInfo";
            this.lblPubInfo.Size = new System.Drawing.Size(660, 20);
            this.lblPubInfo.TabIndex = 23;
            this.lblPubInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCompanyUrl
            // 
            this.lblCompanyUrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCompanyUrl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyUrl.ForeColor = System.Drawing.Color.White;
            this.lblCompanyUrl.Location = new System.Drawing.Point(339, 307);
            this.lblCompanyUrl.Name = "lblCompanyUrl";
            this.lblCompanyUrl.Size = new System.Drawing.Size(2, 18);
            this.lblCompanyUrl.TabIndex = 26;
            this.lblCompanyUrl.Click += new System.EventHandler(this.lblCompanyUrl_Click);
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = false;
            this.lblPhone.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone.ForeColor = System.Drawing.Color.White;
            this.lblPhone.Location = new System.Drawing.Point(30, 431);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(660, 21);
            this.lblPhone.TabIndex = 37;
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbltechSupport
            // 
            this.lbltechSupport.AutoSize = false;
            this.lbltechSupport.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbltechSupport.ForeColor = System.Drawing.Color.White;
            this.lbltechSupport.Location = new System.Drawing.Point(30, 410);
            this.lbltechSupport.Name = "lbltechSupport";
            this.lbltechSupport.Size = new System.Drawing.Size(660, 21);
            this.lbltechSupport.TabIndex = 36;
            this.lbltechSupport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Image = null;
            this.picLogo.Images = null;
            this.picLogo.Location = new System.Drawing.Point(10, 10);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(49, 17);
            this.picLogo.TabIndex = 38;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.FromArgb(69, 124, 252);
            this.lblVersion.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(93, 143, 255);
            this.lblVersion.DuiBackgroundRender.Radius = 1;
            this.lblVersion.DuiBackgroundRender.RenderBorders = true;
            this.lblVersion.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(285, 211);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(2, 21);
            this.lblVersion.TabIndex = 40;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVersion.TextInnerPadding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            // 
            // lblAreaName
            // 
            this.lblAreaName.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAreaName.ForeColor = System.Drawing.Color.White;
            this.lblAreaName.Location = new System.Drawing.Point(240, 211);
            this.lblAreaName.Name = "lblAreaName";
            this.lblAreaName.Size = new System.Drawing.Size(2, 20);
            this.lblAreaName.TabIndex = 39;
            this.lblAreaName.TextInnerPadding = new System.Windows.Forms.Padding(0, 2, 4, 0);
            // 
            // lblPrjName
            // 
            this.lblPrjName.AutoEllipsis = true;
            this.lblPrjName.AutoSize = false;
            this.lblPrjName.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblPrjName.ForeColor = System.Drawing.Color.White;
            this.lblPrjName.Location = new System.Drawing.Point(10, 118);
            this.lblPrjName.Name = "lblPrjName";
            this.lblPrjName.Size = new System.Drawing.Size(700, 92);
            this.lblPrjName.TabIndex = 41;
            this.lblPrjName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMore
            // 
            this.lblMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMore.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMore.ForeColor = System.Drawing.Color.White;
            this.lblMore.Location = new System.Drawing.Point(340, 336);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new System.Drawing.Size(42, 18);
            this.lblMore.TabIndex = 42;
            this.lblMore.Text = "更多";
            this.lblMore.Click += new System.EventHandler(this.lblMore_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new System.Drawing.Size(24, 24);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblClose
            // 
            this.lblClose.AutoSize = false;
            this.lblClose.BackgroundImage = global::LorroLin.Properties.Resources.close;
            this.lblClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(690, 10);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(15, 15);
            this.lblClose.TabIndex = 43;
            this.dSkinToolTip1.SetToolTip(this.lblClose, "关闭");
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            // 
            // frmAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(720, 470);
            this.CloseBox.ImageSize = new System.Drawing.Size(13, 13);
            this.CloseBox.NormalColor = System.Drawing.Color.Empty;
            this.CloseBox.Size = new System.Drawing.Size(13, 13);
            this.CloseBox.ToolTip = "关闭";
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblMore);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAreaName);
            this.Controls.Add(this.lblPrjName);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.lbltechSupport);
            this.Controls.Add(this.lblCompanyUrl);
            this.Controls.Add(this.lblCompanyUrlH);
            this.Controls.Add(this.lblPubInfo);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.NormalBox.Size = new System.Drawing.Size(15, 15);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Radius = 1;
            this.ShadowColor = System.Drawing.Color.DimGray;
            this.ShadowWidth = 12;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAbout_FormClosed);
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAbout_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
