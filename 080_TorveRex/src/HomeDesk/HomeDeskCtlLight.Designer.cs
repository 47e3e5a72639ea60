namespace TorveRex.HomeDesk
{
    partial class HomeDeskCtlLight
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlLight));
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.pnlToolTip = new DSkin.Controls.DSkinPanel();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.dSkinIcon1 = new DSkin.Controls.DSkinIcon();
            this.lblDesc = new TalreNex.Controls.ContentLabel();
            this.picInfo = new DSkin.Controls.DSkinPictureBox();
            this.btnTry = new TalreNex.Controls.BlueButton();
            this.btnBuy = new TalreNex.Controls.BlueButton();
            this.lbl1 = new TalreNex.Controls.ContentLabel();
            this.picRight = new DSkin.Controls.DSkinPictureBox();
            this.pnlLogo = new DSkin.Controls.DSkinPictureBox();
            this.pnlContent.SuspendLayout();
            this.pnlToolTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Controls.Add(this.pnlToolTip);
            this.pnlContent.Controls.Add(this.lblDesc);
            this.pnlContent.Controls.Add(this.picInfo);
            this.pnlContent.Controls.Add(this.btnTry);
            this.pnlContent.Controls.Add(this.btnBuy);
            this.pnlContent.Controls.Add(this.lbl1);
            this.pnlContent.Controls.Add(this.picRight);
            this.pnlContent.Controls.Add(this.pnlLogo);
            this.pnlContent.Location = new System.Drawing.Point(114, 146);
            this.pnlContent.MaximumSize = new System.Drawing.Size(1000, 0);
            this.pnlContent.MinimumSize = new System.Drawing.Size(700, 326);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlContent.RightBottom")));
            this.pnlContent.Size = new System.Drawing.Size(729, 326);
            this.pnlContent.TabIndex = 0;
            this.pnlContent.Text = "dSkinPanel1";
            // 
            // pnlToolTip
            // 
            this.pnlToolTip.BackColor = System.Drawing.Color.Transparent;
            this.pnlToolTip.Controls.Add(this.contentLabel2);
            this.pnlToolTip.Controls.Add(this.dSkinIcon1);
            this.pnlToolTip.Location = new System.Drawing.Point(190, 143);
            this.pnlToolTip.Name = "pnlToolTip";
            this.pnlToolTip.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlToolTip.RightBottom")));
            this.pnlToolTip.Size = new System.Drawing.Size(240, 24);
            this.pnlToolTip.TabIndex = 5;
            this.pnlToolTip.Text = "dSkinPanel1";
            this.pnlToolTip.Visible = false;
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.BackColor = System.Drawing.Color.Black;
            this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel2.DuiBackgroundRender.Radius = 5;
            this.contentLabel2.DuiBackgroundRender.RenderBorders = true;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.White;
            this.contentLabel2.Location = new System.Drawing.Point(12, 0);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(228, 24);
            this.contentLabel2.TabIndex = 1;
            this.contentLabel2.Text = "试用仅适用体验，生成投标文件需付费";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinIcon1
            // 
            this.dSkinIcon1.Icon = ((DSkin.Common.FontAwesomeChars)(61657));
            this.dSkinIcon1.Location = new System.Drawing.Point(2, 1);
            this.dSkinIcon1.Name = "dSkinIcon1";
            this.dSkinIcon1.Size = new System.Drawing.Size(12, 24);
            this.dSkinIcon1.TabIndex = 2;
            this.dSkinIcon1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoEllipsis = true;
            this.lblDesc.AutoSize = false;
            this.lblDesc.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDesc.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblDesc.Location = new System.Drawing.Point(0, 193);
            this.lblDesc.Margin = new System.Windows.Forms.Padding(0);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(431, 130);
            this.lblDesc.TabIndex = 4;
            this.lblDesc.Text = "标桥浙江省版工具，已集成嘉兴、绍兴、湖州、台州、丽水、舟山和义乌地区文件制作功能，为您提供全省一套的投标文件制作服务。同时，工具提供一键修复、一键签章、智能签章、批量文档导入等功能，让您编制投标文件更加高效便捷，点击“立即购买”开通权益。";
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDesc.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picInfo
            // 
            this.picInfo.Image = global::TorveRex.Properties.Resources.info;
            this.picInfo.Images = new System.Drawing.Image[] {
        global::TorveRex.Properties.Resources.info};
            this.picInfo.Location = new System.Drawing.Point(170, 144);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(22, 22);
            this.picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picInfo.TabIndex = 3;
            this.picInfo.Text = "dSkinPictureBox1";
            this.picInfo.MouseEnter += new System.EventHandler(this.PicInfo_MouseEnter);
            this.picInfo.MouseLeave += new System.EventHandler(this.PicInfo_MouseLeave);
            // 
            // btnTry
            // 
            this.btnTry.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnTry.ButtonBorderWidth = 1;
            this.btnTry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTry.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnTry.DuiBackgroundRender.Radius = 4;
            this.btnTry.DuiBackgroundRender.RenderBorders = true;
            this.btnTry.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnTry.ForeColor = System.Drawing.Color.White;
            this.btnTry.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnTry.HoverImage = null;
            this.btnTry.Location = new System.Drawing.Point(103, 141);
            this.btnTry.Margin = new System.Windows.Forms.Padding(0);
            this.btnTry.Name = "btnTry";
            this.btnTry.NormalImage = null;
            this.btnTry.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnTry.PressedImage = null;
            this.btnTry.Radius = 4;
            this.btnTry.ShowButtonBorder = true;
            this.btnTry.Size = new System.Drawing.Size(60, 32);
            this.btnTry.TabIndex = 0;
            this.btnTry.Text = "试用";
            this.btnTry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTry.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnTry.TextPadding = 0;
            this.btnTry.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnTry.Click += new System.EventHandler(this.BtnTry_Click);
            // 
            // btnBuy
            // 
            this.btnBuy.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBuy.ButtonBorderWidth = 1;
            this.btnBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBuy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBuy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBuy.DuiBackgroundRender.Radius = 4;
            this.btnBuy.DuiBackgroundRender.RenderBorders = true;
            this.btnBuy.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBuy.ForeColor = System.Drawing.Color.White;
            this.btnBuy.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBuy.HoverImage = null;
            this.btnBuy.Location = new System.Drawing.Point(1, 141);
            this.btnBuy.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.NormalImage = null;
            this.btnBuy.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBuy.PressedImage = null;
            this.btnBuy.Radius = 4;
            this.btnBuy.ShowButtonBorder = true;
            this.btnBuy.Size = new System.Drawing.Size(89, 32);
            this.btnBuy.TabIndex = 0;
            this.btnBuy.Text = "立即购买";
            this.btnBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBuy.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBuy.TextPadding = 0;
            this.btnBuy.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBuy.Click += new System.EventHandler(this.BtnBuy_Click);
            // 
            // lbl1
            // 
            this.lbl1.AutoEllipsis = true;
            this.lbl1.AutoSize = false;
            this.lbl1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl1.ForeColor = System.Drawing.Color.Black;
            this.lbl1.Location = new System.Drawing.Point(0, 98);
            this.lbl1.Margin = new System.Windows.Forms.Padding(0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(399, 22);
            this.lbl1.TabIndex = 2;
            this.lbl1.Text = "欢迎使用标桥（浙江省版）";
            this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picRight
            // 
            this.picRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picRight.BackgroundImage = global::TorveRex.Properties.Resources.AlvorioHomeIcon;
            this.picRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picRight.Image = null;
            this.picRight.Images = null;
            this.picRight.Location = new System.Drawing.Point(412, 20);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(311, 306);
            this.picRight.TabIndex = 1;
            this.picRight.Text = "dSkinPictureBox1";
            // 
            // pnlLogo
            // 
            this.pnlLogo.BackgroundImage = global::TorveRex.Properties.Resources.AlvorioLogo;
            this.pnlLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLogo.Image = null;
            this.pnlLogo.Images = null;
            this.pnlLogo.Location = new System.Drawing.Point(0, 17);
            this.pnlLogo.Name = "pnlLogo";
            this.pnlLogo.Size = new System.Drawing.Size(142, 50);
            this.pnlLogo.TabIndex = 0;
            this.pnlLogo.Text = "dSkinPictureBox1";
            // 
            // HomeDeskCtlLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::TorveRex.Properties.Resources.HomeBackground;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlContent);
            this.Name = "HomeDeskCtlLight";
            this.Size = new System.Drawing.Size(1000, 636);
            this.Load += new System.EventHandler(this.HomeDeskCtl_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtlLight_SizeChanged);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlToolTip.ResumeLayout(false);
            this.pnlToolTip.PerformLayout();
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinPanel pnlContent;
        private DSkin.Controls.DSkinPictureBox picInfo;
        private TalreNex.Controls.BlueButton btnTry;
        private TalreNex.Controls.BlueButton btnBuy;
        private TalreNex.Controls.ContentLabel lbl1;
        private DSkin.Controls.DSkinPictureBox picRight;
        private DSkin.Controls.DSkinPictureBox pnlLogo;
        private DSkin.Controls.DSkinPanel pnlToolTip;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.ContentLabel lblDesc;
        private DSkin.Controls.DSkinIcon dSkinIcon1;
    }
}
