namespace TorveRex.Detection
{
    partial class OneClickSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Detection.OneClickSetting));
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
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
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
            this.panBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(122)))), ((int)(((byte)(245)))));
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
            this.panBar.TabIndex = 2;
            // 
            // lblLastCheckPlatform
            // 
            this.lblLastCheckPlatform.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLastCheckPlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLastCheckPlatform.ForeColor = System.Drawing.Color.White;
            this.lblLastCheckPlatform.Location = new System.Drawing.Point(190, 43);
            this.lblLastCheckPlatform.Name = "lblLastCheckPlatform";
            this.lblLastCheckPlatform.Size = new System.Drawing.Size(106, 21);
            this.lblLastCheckPlatform.TabIndex = 16;
            this.lblLastCheckPlatform.Text = "最近检测平台：无记录";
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
            this.lblCheckTime.Text = "最近检测时间：无记录";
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
            this.panBottom.TabIndex = 3;
            this.panBottom.Text = "panPage";
            // 
            // OneClickSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1202, 729);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "OneClickSetting";
            this.Text = "OneClickSetting";
            this.mainPanel.ResumeLayout(false);
            this.panBar.ResumeLayout(false);
            this.panBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel panBar;
        private DSkin.Controls.DSkinLabel lblCheckTime;
        private DSkin.Controls.DSkinPictureBox picStatus;
        private DSkin.Controls.DSkinPanel panBottom;

        private DSkin.Controls.DSkinLabel lblLastCheckPlatform;
    }
}
