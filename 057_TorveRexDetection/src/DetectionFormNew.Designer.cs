namespace TorveRex.Detection
{
    partial class DetectionFormNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetectionFormNew));
            this.panBar = new DSkin.Controls.DSkinPanel();
            this.lblLastCheckPlatform = new DSkin.Controls.DSkinLabel();
            this.lblCheckTime = new DSkin.Controls.DSkinLabel();
            this.picStatus = new DSkin.Controls.DSkinPictureBox();
            this.panBottom = new DSkin.Controls.DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.panBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1202, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panBottom);
            this.mainPanel.Controls.Add(this.panBar);
            this.mainPanel.Size = new System.Drawing.Size(1202, 681);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // panBar
            // 
            this.panBar.BackColor = System.Drawing.Color.FromArgb(57, 122, 245);
            this.panBar.BackgroundImage = global::TorveRex.Detection.Properties.Resources.statusbarbackground;
            this.panBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panBar.Controls.Add(this.lblLastCheckPlatform);
            this.panBar.Controls.Add(this.lblCheckTime);
            this.panBar.Controls.Add(this.picStatus);
            this.panBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBar.Location = new System.Drawing.Point(0, 0);
            this.panBar.Name = "panBar";
            this.panBar.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBar.RightBottom")));
            this.panBar.Size = new System.Drawing.Size(1202, 133);
            this.panBar.TabIndex = 1;
            // 
            // lblLastCheckPlatform
            // 
            this.lblLastCheckPlatform.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLastCheckPlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLastCheckPlatform.ForeColor = System.Drawing.Color.White;
            this.lblLastCheckPlatform.Location = new System.Drawing.Point(190, 43);
            this.lblLastCheckPlatform.Name = "lblLastCheckPlatform";
            this.lblLastCheckPlatform.Size = new System.Drawing.Size(106, 21);
            this.lblLastCheckPlatform.TabIndex = 15;
            this.lblLastCheckPlatform.Text = "最近检测平台：";
            // 
            // lblCheckTime
            // 
            this.lblCheckTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCheckTime.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckTime.ForeColor = System.Drawing.Color.White;
            this.lblCheckTime.Location = new System.Drawing.Point(190, 76);
            this.lblCheckTime.Name = "lblCheckTime";
            this.lblCheckTime.Size = new System.Drawing.Size(106, 21);
            this.lblCheckTime.TabIndex = 14;
            this.lblCheckTime.Text = "更新时间：";
            // 
            // picStatus
            // 
            this.picStatus.BackgroundImage = global::TorveRex.Detection.Properties.Resources.computer;
            this.picStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picStatus.Image = null;
            this.picStatus.Images = null;
            this.picStatus.Location = new System.Drawing.Point(63, 18);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(97, 97);
            this.picStatus.TabIndex = 0;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Transparent;
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 133);
            this.panBottom.Name = "panBottom";
            this.panBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBottom.RightBottom")));
            this.panBottom.Size = new System.Drawing.Size(1202, 548);
            this.panBottom.TabIndex = 2;
            this.panBottom.Text = "dSkinPanel1";
            // 
            // DetectionFormNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1202, 729);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "DetectionFormNew";
            this.Text = "DetectionFormNew";
            this.mainPanel.ResumeLayout(false);
            this.panBar.ResumeLayout(false);
            this.panBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DSkin.Controls.DSkinPanel panBar;
        private DSkin.Controls.DSkinLabel lblCheckTime;
        private DSkin.Controls.DSkinPictureBox picStatus;
        protected DSkin.Controls.DSkinPanel panBottom;
        private DSkin.Controls.DSkinLabel lblLastCheckPlatform;
    }
}
