namespace TorveRex.Pro.Component.ZiLiao
{
    partial class SelectDanWeiType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDanWeiType));
            this.panDWType = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.panTitle = new DSkin.Controls.DSkinPanel();
            this.btnSwitchPlatform = new TalreNex.Controls.BlueButton();
            this.lblPlatform = new DSkin.Controls.DSkinLabel();
            this.lblSelectDanWeiType = new DSkin.Controls.DSkinLabel();
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.panContent.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.panBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panDWType
            // 
            this.panDWType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panDWType.AutoScroll = true;
            this.panDWType.BackColor = System.Drawing.Color.Transparent;
            this.panDWType.BitmapCache = false;
            this.panDWType.Location = new System.Drawing.Point(25, 125);
            this.panDWType.Name = "panDWType";
            this.panDWType.RightBottom = ((System.Drawing.Image)(resources.GetObject("panDWType.RightBottom")));
            this.panDWType.Size = new System.Drawing.Size(1109, 500);
            this.panDWType.TabIndex = 19;
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.Transparent;
            this.panContent.Controls.Add(this.panTitle);
            this.panContent.Controls.Add(this.panDWType);
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 0);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new System.Drawing.Size(1159, 647);
            this.panContent.TabIndex = 20;
            this.panContent.Text = "";
            // 
            // panTitle
            // 
            this.panTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panTitle.BackColor = System.Drawing.Color.Transparent;
            this.panTitle.BackgroundImage = global::TorveRex.Pro.Properties.Resources.fileviewback;
            this.panTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTitle.Controls.Add(this.btnSwitchPlatform);
            this.panTitle.Controls.Add(this.lblPlatform);
            this.panTitle.Controls.Add(this.lblSelectDanWeiType);
            this.panTitle.Location = new System.Drawing.Point(25, 23);
            this.panTitle.Name = "panTitle";
            this.panTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTitle.RightBottom")));
            this.panTitle.Size = new System.Drawing.Size(1109, 96);
            this.panTitle.TabIndex = 20;
            // 
            // btnSwitchPlatform
            // 
            this.btnSwitchPlatform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchPlatform.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSwitchPlatform.ButtonBorderWidth = 1;
            this.btnSwitchPlatform.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSwitchPlatform.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSwitchPlatform.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSwitchPlatform.DuiBackgroundRender.Radius = 4;
            this.btnSwitchPlatform.DuiBackgroundRender.RenderBorders = true;
            this.btnSwitchPlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSwitchPlatform.ForeColor = System.Drawing.Color.White;
            this.btnSwitchPlatform.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSwitchPlatform.HoverImage = null;
            this.btnSwitchPlatform.Location = new System.Drawing.Point(985, 33);
            this.btnSwitchPlatform.Margin = new System.Windows.Forms.Padding(0);
            this.btnSwitchPlatform.Name = "btnSwitchPlatform";
            this.btnSwitchPlatform.NormalImage = null;
            this.btnSwitchPlatform.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSwitchPlatform.PressedImage = null;
            this.btnSwitchPlatform.Radius = 4;
            this.btnSwitchPlatform.ShowButtonBorder = true;
            this.btnSwitchPlatform.Size = new System.Drawing.Size(89, 32);
            this.btnSwitchPlatform.TabIndex = 9;
            this.btnSwitchPlatform.Text = "切换平台";
            this.btnSwitchPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSwitchPlatform.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSwitchPlatform.TextPadding = 0;
            this.btnSwitchPlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSwitchPlatform.Click += new System.EventHandler(this.btnSwitchPlatform_Click);
            // 
            // lblPlatform
            // 
            this.lblPlatform.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPlatform.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblPlatform.Location = new System.Drawing.Point(32, 54);
            this.lblPlatform.Name = "lblPlatform";
            this.lblPlatform.Size = new System.Drawing.Size(88, 24);
            this.lblPlatform.TabIndex = 1;
            this.lblPlatform.Text = "当前：";
            // 
            // lblSelectDanWeiType
            // 
            this.lblSelectDanWeiType.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectDanWeiType.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSelectDanWeiType.Location = new System.Drawing.Point(32, 20);
            this.lblSelectDanWeiType.Name = "lblSelectDanWeiType";
            this.lblSelectDanWeiType.Size = new System.Drawing.Size(193, 29);
            this.lblSelectDanWeiType.TabIndex = 0;
            this.lblSelectDanWeiType.Text = "请选择单位类型";
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.Transparent;
            this.panBase.Controls.Add(this.panContent);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBase.RightBottom")));
            this.panBase.Size = new System.Drawing.Size(1159, 647);
            this.panBase.TabIndex = 21;
            this.panBase.Text = "";
            // 
            // SelectDanWeiType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panBase);
            this.Name = "SelectDanWeiType";
            this.Size = new System.Drawing.Size(1159, 647);
            this.Load += new System.EventHandler(this.SelectDanWeiType_Load);
            this.panContent.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.panBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinFlowLayoutPanel panDWType;
        private DSkin.Controls.DSkinPanel panContent;
        private DSkin.Controls.DSkinPanel panTitle;
        private DSkin.Controls.DSkinLabel lblPlatform;
        private DSkin.Controls.DSkinLabel lblSelectDanWeiType;
        private TalreNex.Controls.BlueButton btnSwitchPlatform;
        private DSkin.Controls.DSkinPanel panBase;
    }
}
