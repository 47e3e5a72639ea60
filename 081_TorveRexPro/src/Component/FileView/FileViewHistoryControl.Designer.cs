namespace TorveRex.Pro.Component.FileView
{
    partial class FileViewHistoryControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileViewHistoryControl));
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.panHistory = new DSkin.Controls.DSkinPanel();
            this.panNoHistory = new DSkin.Controls.DSkinPanel();
            this.lblNoHistory = new DSkin.Controls.DSkinLabel();
            this.lstHistory = new TalreNex.Controls.NormalListBox();
            this.searchPlatform = new TalreNex.Controls.SearchControl();
            this.lblLine = new DSkin.Controls.DSkinLabel();
            this.lblRecentOpen = new DSkin.Controls.DSkinLabel();
            this.panOpenFile = new DSkin.Controls.DSkinPanel();
            this.btnSelect = new TalreNex.Controls.BlueButton();
            this.lblViewTip = new DSkin.Controls.DSkinLabel();
            this.lblFileView = new DSkin.Controls.DSkinLabel();
            this.panBase.SuspendLayout();
            this.panHistory.SuspendLayout();
            this.panNoHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstHistory)).BeginInit();
            this.panOpenFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.White;
            this.panBase.Controls.Add(this.panHistory);
            this.panBase.Controls.Add(this.searchPlatform);
            this.panBase.Controls.Add(this.lblLine);
            this.panBase.Controls.Add(this.lblRecentOpen);
            this.panBase.Controls.Add(this.panOpenFile);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBase.RightBottom")));
            this.panBase.Size = new System.Drawing.Size(1073, 594);
            this.panBase.TabIndex = 0;
            this.panBase.Text = "";
            // 
            // panHistory
            // 
            this.panHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panHistory.BackColor = System.Drawing.Color.Transparent;
            this.panHistory.Controls.Add(this.panNoHistory);
            this.panHistory.Controls.Add(this.lstHistory);
            this.panHistory.Location = new System.Drawing.Point(0, 179);
            this.panHistory.Name = "panHistory";
            this.panHistory.RightBottom = ((System.Drawing.Image)(resources.GetObject("panHistory.RightBottom")));
            this.panHistory.Size = new System.Drawing.Size(1073, 415);
            this.panHistory.TabIndex = 5;
            this.panHistory.Text = "";
            // 
            // panNoHistory
            // 
            this.panNoHistory.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panNoHistory.BackColor = System.Drawing.Color.Transparent;
            this.panNoHistory.BackgroundImage = global::TorveRex.Pro.Properties.Resources.picNoHistory;
            this.panNoHistory.Controls.Add(this.lblNoHistory);
            this.panNoHistory.Location = new System.Drawing.Point(379, 9);
            this.panNoHistory.Name = "panNoHistory";
            this.panNoHistory.RightBottom = ((System.Drawing.Image)(resources.GetObject("panNoHistory.RightBottom")));
            this.panNoHistory.Size = new System.Drawing.Size(321, 319);
            this.panNoHistory.TabIndex = 2;
            this.panNoHistory.Text = "";
            // 
            // lblNoHistory
            // 
            this.lblNoHistory.AutoSize = false;
            this.lblNoHistory.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNoHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblNoHistory.Location = new System.Drawing.Point(0, 261);
            this.lblNoHistory.Name = "lblNoHistory";
            this.lblNoHistory.Size = new System.Drawing.Size(321, 21);
            this.lblNoHistory.TabIndex = 2;
            this.lblNoHistory.Text = "暂无历史记录！";
            this.lblNoHistory.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lstHistory
            // 
            this.lstHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstHistory.BackColor = System.Drawing.Color.Transparent;
            this.lstHistory.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.lstHistory.Location = new System.Drawing.Point(19, 0);
            this.lstHistory.Margin = new System.Windows.Forms.Padding(0);
            this.lstHistory.Name = "lstHistory";
            this.lstHistory.ScrollBarWidth = 5;
            this.lstHistory.Size = new System.Drawing.Size(1036, 394);
            this.lstHistory.SmoothScroll = true;
            this.lstHistory.TabIndex = 1;
            this.lstHistory.Text = "";
            this.lstHistory.Value = 0D;
            this.lstHistory.SizeChanged += new System.EventHandler(this.lstHistory_SizeChanged);
            // 
            // searchPlatform
            // 
            this.searchPlatform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchPlatform.BackColor = System.Drawing.Color.White;
            this.searchPlatform.BitmapCache = false;
            this.searchPlatform.Location = new System.Drawing.Point(810, 133);
            this.searchPlatform.Margin = new System.Windows.Forms.Padding(0);
            this.searchPlatform.Name = "searchPlatform";
            this.searchPlatform.RightBottom = ((System.Drawing.Image)(resources.GetObject("searchPlatform.RightBottom")));
            this.searchPlatform.Size = new System.Drawing.Size(245, 36);
            this.searchPlatform.TabIndex = 4;
            this.searchPlatform.WaterText = "请输入文件名称";
            this.searchPlatform.SearchClick += new System.EventHandler(this.searchPlatform_SearchClick);
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = false;
            this.lblLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.lblLine.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.lblLine.Location = new System.Drawing.Point(23, 167);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(61, 2);
            this.lblLine.TabIndex = 3;
            this.lblLine.Text = "最近打开";
            // 
            // lblRecentOpen
            // 
            this.lblRecentOpen.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRecentOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.lblRecentOpen.Location = new System.Drawing.Point(19, 131);
            this.lblRecentOpen.Name = "lblRecentOpen";
            this.lblRecentOpen.Size = new System.Drawing.Size(72, 24);
            this.lblRecentOpen.TabIndex = 2;
            this.lblRecentOpen.Text = "最近打开";
            // 
            // panOpenFile
            // 
            this.panOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panOpenFile.BackColor = System.Drawing.Color.Transparent;
            this.panOpenFile.BackgroundImage = global::TorveRex.Pro.Properties.Resources.fileviewback;
            this.panOpenFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panOpenFile.Controls.Add(this.btnSelect);
            this.panOpenFile.Controls.Add(this.lblViewTip);
            this.panOpenFile.Controls.Add(this.lblFileView);
            this.panOpenFile.Location = new System.Drawing.Point(19, 19);
            this.panOpenFile.Name = "panOpenFile";
            this.panOpenFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("panOpenFile.RightBottom")));
            this.panOpenFile.Size = new System.Drawing.Size(1036, 96);
            this.panOpenFile.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.AutoSize = false;
            this.btnSelect.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnSelect.ButtonBorderWidth = 1;
            this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnSelect.DuiBackgroundRender.Radius = 4;
            this.btnSelect.DuiBackgroundRender.RenderBorders = true;
            this.btnSelect.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnSelect.HoverImage = null;
            this.btnSelect.Image = global::TorveRex.Pro.Properties.Resources.openfile;
            this.btnSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelect.ImageOffset = new System.Drawing.Point(20, 0);
            this.btnSelect.Location = new System.Drawing.Point(901, 28);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.NormalImage = null;
            this.btnSelect.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnSelect.PressedImage = null;
            this.btnSelect.Radius = 4;
            this.btnSelect.ShowButtonBorder = true;
            this.btnSelect.Size = new System.Drawing.Size(107, 40);
            this.btnSelect.TabIndex = 8;
            this.btnSelect.Text = "打开文件";
            this.btnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelect.TextInnerPadding = new System.Windows.Forms.Padding(32, 6, 13, 5);
            this.btnSelect.TextPadding = 0;
            this.btnSelect.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lblViewTip
            // 
            this.lblViewTip.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblViewTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblViewTip.Location = new System.Drawing.Point(32, 54);
            this.lblViewTip.Name = "lblViewTip";
            this.lblViewTip.Size = new System.Drawing.Size(368, 24);
            this.lblViewTip.TabIndex = 1;
            this.lblViewTip.Text = "支持打开并浏览招投标文件";
            // 
            // lblFileView
            // 
            this.lblFileView.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileView.Location = new System.Drawing.Point(32, 20);
            this.lblFileView.Name = "lblFileView";
            this.lblFileView.Size = new System.Drawing.Size(90, 29);
            this.lblFileView.TabIndex = 0;
            this.lblFileView.Text = "文件浏览";
            // 
            // FileViewHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panBase);
            this.Name = "FileViewHistoryControl";
            this.Size = new System.Drawing.Size(1073, 594);
            this.Load += new System.EventHandler(this.FileViewControl_Load);
            this.panBase.ResumeLayout(false);
            this.panBase.PerformLayout();
            this.panHistory.ResumeLayout(false);
            this.panNoHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstHistory)).EndInit();
            this.panOpenFile.ResumeLayout(false);
            this.panOpenFile.PerformLayout();
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinPanel panBase;
        private DSkin.Controls.DSkinPanel panOpenFile;
        private DSkin.Controls.DSkinLabel lblFileView;
        private DSkin.Controls.DSkinLabel lblViewTip;
        private TalreNex.Controls.BlueButton btnSelect;
        private DSkin.Controls.DSkinLabel lblRecentOpen;
        private DSkin.Controls.DSkinLabel lblLine;
        private TalreNex.Controls.SearchControl searchPlatform;
        private DSkin.Controls.DSkinPanel panHistory;
        private TalreNex.Controls.NormalListBox lstHistory;
        private DSkin.Controls.DSkinPanel panNoHistory;
        private DSkin.Controls.DSkinLabel lblNoHistory;
    }
}
