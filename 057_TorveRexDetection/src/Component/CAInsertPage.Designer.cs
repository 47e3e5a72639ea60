namespace TorveRex.Detection.Component
{
    partial class CAInsertPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CAInsertPage));
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.panBottom = new DSkin.Controls.DSkinPanel();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.picSwitch = new DSkin.Controls.DSkinLabel();
            this.panCAPicture = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lblSkip = new DSkin.Controls.DSkinLabel();
            this.lblSwitchPlatform = new DSkin.Controls.DSkinLabel();
            this.lblInsertCA = new DSkin.Controls.DSkinLabel();
            this.lblCheckPlatform = new DSkin.Controls.DSkinLabel();
            this.btnInsertCA = new TalreNex.Controls.BlueButton();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.panBase.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.panContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.White;
            this.panBase.Controls.Add(this.panBottom);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBase.RightBottom")));
            this.panBase.Size = new System.Drawing.Size(1202, 596);
            this.panBase.TabIndex = 0;
            this.panBase.Text = "";
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Transparent;
            this.panBottom.Controls.Add(this.panContent);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 0);
            this.panBottom.Name = "panBottom";
            this.panBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBottom.RightBottom")));
            this.panBottom.Size = new System.Drawing.Size(1202, 596);
            this.panBottom.TabIndex = 1;
            this.panBottom.Text = "";
            // 
            // panContent
            // 
            this.panContent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panContent.BackColor = System.Drawing.Color.Transparent;
            this.panContent.Controls.Add(this.picSwitch);
            this.panContent.Controls.Add(this.panCAPicture);
            this.panContent.Controls.Add(this.lblSkip);
            this.panContent.Controls.Add(this.lblSwitchPlatform);
            this.panContent.Controls.Add(this.lblInsertCA);
            this.panContent.Controls.Add(this.lblCheckPlatform);
            this.panContent.Controls.Add(this.btnInsertCA);
            this.panContent.Location = new System.Drawing.Point(108, 48);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new System.Drawing.Size(1012, 504);
            this.panContent.TabIndex = 9;
            this.panContent.Text = "";
            // 
            // picSwitch
            // 
            this.picSwitch.AutoSize = false;
            this.picSwitch.BackgroundImage = global::TorveRex.Detection.Properties.Resources.swtich;
            this.picSwitch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picSwitch.Cursor = System.Windows.Forms.Cursors.Default;
            this.picSwitch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.picSwitch.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.picSwitch.Location = new System.Drawing.Point(626, 14);
            this.picSwitch.Name = "picSwitch";
            this.picSwitch.Size = new System.Drawing.Size(11, 10);
            this.picSwitch.TabIndex = 15;
            this.picSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panCAPicture
            // 
            this.panCAPicture.AutoScroll = true;
            this.panCAPicture.BackColor = System.Drawing.Color.Transparent;
            this.panCAPicture.BitmapCache = false;
            this.panCAPicture.Location = new System.Drawing.Point(55, 131);
            this.panCAPicture.Name = "panCAPicture";
            this.panCAPicture.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCAPicture.RightBottom")));
            this.panCAPicture.Size = new System.Drawing.Size(897, 224);
            this.panCAPicture.TabIndex = 14;
            this.panCAPicture.Text = "";
            // 
            // lblSkip
            // 
            this.lblSkip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSkip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSkip.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblSkip.Location = new System.Drawing.Point(454, 465);
            this.lblSkip.Name = "lblSkip";
            this.lblSkip.Size = new System.Drawing.Size(106, 21);
            this.lblSkip.TabIndex = 13;
            this.lblSkip.Text = "跳过此步骤";
            this.lblSkip.Click += new System.EventHandler(this.lblSkip_Click);
            // 
            // lblSwitchPlatform
            // 
            this.lblSwitchPlatform.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lblSwitchPlatform.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSwitchPlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSwitchPlatform.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblSwitchPlatform.Location = new System.Drawing.Point(641, 9);
            this.lblSwitchPlatform.Name = "lblSwitchPlatform";
            this.lblSwitchPlatform.Size = new System.Drawing.Size(63, 21);
            this.lblSwitchPlatform.TabIndex = 12;
            this.lblSwitchPlatform.Text = "切换平台";
            this.lblSwitchPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSwitchPlatform.Click += new System.EventHandler(this.lblSwitchPlatform_Click);
            // 
            // lblInsertCA
            // 
            this.lblInsertCA.BackgroundImage = global::TorveRex.Detection.Properties.Resources.picInsertCA;
            this.lblInsertCA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblInsertCA.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInsertCA.ForeColor = System.Drawing.Color.FromArgb(204, 167, 37);
            this.lblInsertCA.Location = new System.Drawing.Point(435, 63);
            this.lblInsertCA.Name = "lblInsertCA";
            this.lblInsertCA.Size = new System.Drawing.Size(115, 32);
            this.lblInsertCA.TabIndex = 11;
            // 
            // lblCheckPlatform
            // 
            this.lblCheckPlatform.AutoEllipsis = true;
            this.lblCheckPlatform.AutoSize = false;
            this.lblCheckPlatform.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckPlatform.Location = new System.Drawing.Point(342, 7);
            this.lblCheckPlatform.Name = "lblCheckPlatform";
            this.lblCheckPlatform.Size = new System.Drawing.Size(269, 24);
            this.lblCheckPlatform.TabIndex = 10;
            this.lblCheckPlatform.Text = "您当前登录的交易系统为";
            this.lblCheckPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnInsertCA
            // 
            this.btnInsertCA.AutoSize = false;
            this.btnInsertCA.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnInsertCA.ButtonBorderWidth = 1;
            this.btnInsertCA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInsertCA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsertCA.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnInsertCA.DuiBackgroundRender.Radius = 4;
            this.btnInsertCA.DuiBackgroundRender.RenderBorders = true;
            this.btnInsertCA.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnInsertCA.ForeColor = System.Drawing.Color.White;
            this.btnInsertCA.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnInsertCA.HoverImage = null;
            this.btnInsertCA.Location = new System.Drawing.Point(408, 392);
            this.btnInsertCA.Margin = new System.Windows.Forms.Padding(0);
            this.btnInsertCA.Name = "btnInsertCA";
            this.btnInsertCA.NormalImage = null;
            this.btnInsertCA.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnInsertCA.PressedImage = null;
            this.btnInsertCA.Radius = 4;
            this.btnInsertCA.ShowButtonBorder = true;
            this.btnInsertCA.Size = new System.Drawing.Size(195, 42);
            this.btnInsertCA.TabIndex = 9;
            this.btnInsertCA.Text = "我已插入证书";
            this.btnInsertCA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInsertCA.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnInsertCA.TextPadding = 0;
            this.btnInsertCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnInsertCA.Click += new System.EventHandler(this.btnInsertCA_Click);
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CAInsertPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panBase);
            this.Name = "CAInsertPage";
            this.Size = new System.Drawing.Size(1202, 596);
            this.Load += new System.EventHandler(this.CAInsertPage_Load);
            this.panBase.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.panContent.ResumeLayout(false);
            this.panContent.PerformLayout();
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel panBase;
        private DSkin.Controls.DSkinPanel panBottom;
        private DSkin.Controls.DSkinPanel panContent;
        private DSkin.Controls.DSkinLabel lblSkip;
        private DSkin.Controls.DSkinLabel lblSwitchPlatform;
        private DSkin.Controls.DSkinLabel lblInsertCA;
        private DSkin.Controls.DSkinLabel lblCheckPlatform;
        private TalreNex.Controls.BlueButton btnInsertCA;
        private DSkin.Controls.DSkinFlowLayoutPanel panCAPicture;
        private DSkin.Controls.DSkinLabel picSwitch;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
    }
}
