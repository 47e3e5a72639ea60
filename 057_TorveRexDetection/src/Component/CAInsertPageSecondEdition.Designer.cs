namespace TorveRex.Detection.Component
{
    partial class CAInsertPageSecondEdition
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CAInsertPageSecondEdition));
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.panBottom = new DSkin.Controls.DSkinPanel();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.panPicBackground = new DSkin.Controls.DSkinPanel();
            this.boxCAPicture = new DSkin.Controls.DSkinListBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.lblRepairTimeText = new DSkin.Controls.DSkinLabel();
            this.lblRepairTime = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel2Text = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel1Text = new DSkin.Controls.DSkinLabel();
            this.lblCheckTimeText = new DSkin.Controls.DSkinLabel();
            this.lblCheckPlatformText = new DSkin.Controls.DSkinLabel();
            this.lblSkip = new DSkin.Controls.DSkinLabel();
            this.btnInsertCA = new TalreNex.Controls.BlueButton();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.lblCheckTime = new DSkin.Controls.DSkinLabel();
            this.picStatus = new DSkin.Controls.DSkinPictureBox();
            this.lblSwitchPlatform = new DSkin.Controls.DSkinLabel();
            this.lblInsertCA = new DSkin.Controls.DSkinLabel();
            this.lblCheckPlatform = new DSkin.Controls.DSkinLabel();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.panBase.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.panContent.SuspendLayout();
            this.panPicBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boxCAPicture)).BeginInit();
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
            this.panBase.Size = new System.Drawing.Size(1202, 469);
            this.panBase.TabIndex = 0;
            this.panBase.Text = "dSkinPanel1";
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Transparent;
            this.panBottom.Controls.Add(this.panContent);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 0);
            this.panBottom.Name = "panBottom";
            this.panBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panBottom.RightBottom")));
            this.panBottom.Size = new System.Drawing.Size(1202, 469);
            this.panBottom.TabIndex = 1;
            this.panBottom.Text = "dSkinPanel1";
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.Transparent;
            this.panContent.Controls.Add(this.panPicBackground);
            this.panContent.Controls.Add(this.lblRepairTimeText);
            this.panContent.Controls.Add(this.lblRepairTime);
            this.panContent.Controls.Add(this.dSkinLabel2Text);
            this.panContent.Controls.Add(this.dSkinLabel1Text);
            this.panContent.Controls.Add(this.lblCheckTimeText);
            this.panContent.Controls.Add(this.lblCheckPlatformText);
            this.panContent.Controls.Add(this.lblSkip);
            this.panContent.Controls.Add(this.btnInsertCA);
            this.panContent.Controls.Add(this.dSkinLabel2);
            this.panContent.Controls.Add(this.dSkinLabel1);
            this.panContent.Controls.Add(this.lblCheckTime);
            this.panContent.Controls.Add(this.picStatus);
            this.panContent.Controls.Add(this.lblSwitchPlatform);
            this.panContent.Controls.Add(this.lblInsertCA);
            this.panContent.Controls.Add(this.lblCheckPlatform);
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 0);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new System.Drawing.Size(1202, 469);
            this.panContent.TabIndex = 9;
            this.panContent.SizeChanged += new System.EventHandler(this.panContent_SizeChanged);
            // 
            // panPicBackground
            // 
            this.panPicBackground.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panPicBackground.BackColor = System.Drawing.Color.Transparent;
            this.panPicBackground.Controls.Add(this.boxCAPicture);
            this.panPicBackground.Controls.Add(this.btnDown);
            this.panPicBackground.Controls.Add(this.btnUp);
            this.panPicBackground.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panPicBackground.Location = new System.Drawing.Point(406, 251);
            this.panPicBackground.Margin = new System.Windows.Forms.Padding(0);
            this.panPicBackground.Name = "panPicBackground";
            this.panPicBackground.RightBottom = ((System.Drawing.Image)(resources.GetObject("panPicBackground.RightBottom")));
            this.panPicBackground.Size = new System.Drawing.Size(769, 58);
            this.panPicBackground.TabIndex = 26;
            // 
            // boxCAPicture
            // 
            this.boxCAPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.boxCAPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.boxCAPicture.Borders.AllWidth = 0;
            this.boxCAPicture.Borders.BottomWidth = 0;
            this.boxCAPicture.Borders.LeftWidth = 0;
            this.boxCAPicture.Borders.RightWidth = 0;
            this.boxCAPicture.Borders.TopWidth = 0;
            this.boxCAPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxCAPicture.ItemSize = new System.Drawing.Size(173, 45);
            this.boxCAPicture.Location = new System.Drawing.Point(45, 0);
            this.boxCAPicture.Margin = new System.Windows.Forms.Padding(0);
            this.boxCAPicture.Name = "boxCAPicture";
            this.boxCAPicture.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.boxCAPicture.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.boxCAPicture.ScrollBarWidth = 0;
            this.boxCAPicture.ShowScrollBar = false;
            this.boxCAPicture.Size = new System.Drawing.Size(679, 58);
            this.boxCAPicture.SmoothScroll = true;
            this.boxCAPicture.TabIndex = 27;
            this.boxCAPicture.Value = 0D;
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.btnDown.BackgroundImage = global::TorveRex.Detection.Properties.Resources.btnRight;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.Location = new System.Drawing.Point(724, 0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(45, 58);
            this.btnDown.TabIndex = 28;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveRight_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMoveRight_MouseUp);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.btnUp.BackgroundImage = global::TorveRex.Detection.Properties.Resources.btnLeft;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.Location = new System.Drawing.Point(0, 0);
            this.btnUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(45, 58);
            this.btnUp.TabIndex = 27;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveLeft_MouseDown);
            this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMoveLeft_MouseUp);
            // 
            // lblRepairTimeText
            // 
            this.lblRepairTimeText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblRepairTimeText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRepairTimeText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblRepairTimeText.Location = new System.Drawing.Point(406, 96);
            this.lblRepairTimeText.Name = "lblRepairTimeText";
            this.lblRepairTimeText.Size = new System.Drawing.Size(109, 24);
            this.lblRepairTimeText.TabIndex = 25;
            this.lblRepairTimeText.Text = "证书维护时间";
            // 
            // lblRepairTime
            // 
            this.lblRepairTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRepairTime.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRepairTime.ForeColor = System.Drawing.Color.Black;
            this.lblRepairTime.Location = new System.Drawing.Point(521, 96);
            this.lblRepairTime.Name = "lblRepairTime";
            this.lblRepairTime.Size = new System.Drawing.Size(2, 22);
            this.lblRepairTime.TabIndex = 24;
            // 
            // dSkinLabel2Text
            // 
            this.dSkinLabel2Text.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinLabel2Text.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.dSkinLabel2Text.Location = new System.Drawing.Point(406, 162);
            this.dSkinLabel2Text.Name = "dSkinLabel2Text";
            this.dSkinLabel2Text.Size = new System.Drawing.Size(109, 24);
            this.dSkinLabel2Text.TabIndex = 23;
            this.dSkinLabel2Text.Text = "证书有效期至";
            // 
            // dSkinLabel1Text
            // 
            this.dSkinLabel1Text.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinLabel1Text.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.dSkinLabel1Text.Location = new System.Drawing.Point(406, 129);
            this.dSkinLabel1Text.Name = "dSkinLabel1Text";
            this.dSkinLabel1Text.Size = new System.Drawing.Size(92, 24);
            this.dSkinLabel1Text.TabIndex = 22;
            this.dSkinLabel1Text.Text = "签发CA名称";
            // 
            // lblCheckTimeText
            // 
            this.lblCheckTimeText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblCheckTimeText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckTimeText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblCheckTimeText.Location = new System.Drawing.Point(406, 63);
            this.lblCheckTimeText.Name = "lblCheckTimeText";
            this.lblCheckTimeText.Size = new System.Drawing.Size(109, 24);
            this.lblCheckTimeText.TabIndex = 21;
            this.lblCheckTimeText.Text = "证书检之时间";
            // 
            // lblCheckPlatformText
            // 
            this.lblCheckPlatformText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblCheckPlatformText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckPlatformText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblCheckPlatformText.Location = new System.Drawing.Point(406, 25);
            this.lblCheckPlatformText.Name = "lblCheckPlatformText";
            this.lblCheckPlatformText.Size = new System.Drawing.Size(76, 24);
            this.lblCheckPlatformText.TabIndex = 20;
            this.lblCheckPlatformText.Text = "检之平台";
            // 
            // lblSkip
            // 
            this.lblSkip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSkip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSkip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.lblSkip.Location = new System.Drawing.Point(722, 403);
            this.lblSkip.Name = "lblSkip";
            this.lblSkip.Size = new System.Drawing.Size(135, 21);
            this.lblSkip.TabIndex = 19;
            this.lblSkip.Text = "暂时跳过检测";
            this.lblSkip.Click += new System.EventHandler(this.lblSkip_Click_1);
            // 
            // btnInsertCA
            // 
            this.btnInsertCA.AutoSize = false;
            this.btnInsertCA.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnInsertCA.ButtonBorderWidth = 1;
            this.btnInsertCA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInsertCA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsertCA.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnInsertCA.DuiBackgroundRender.Radius = 4;
            this.btnInsertCA.DuiBackgroundRender.RenderBorders = true;
            this.btnInsertCA.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnInsertCA.ForeColor = System.Drawing.Color.White;
            this.btnInsertCA.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnInsertCA.HoverImage = null;
            this.btnInsertCA.Location = new System.Drawing.Point(555, 393);
            this.btnInsertCA.Margin = new System.Windows.Forms.Padding(0);
            this.btnInsertCA.Name = "btnInsertCA";
            this.btnInsertCA.NormalImage = null;
            this.btnInsertCA.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnInsertCA.PressedImage = null;
            this.btnInsertCA.Radius = 4;
            this.btnInsertCA.ShowButtonBorder = true;
            this.btnInsertCA.Size = new System.Drawing.Size(144, 40);
            this.btnInsertCA.TabIndex = 18;
            this.btnInsertCA.Text = "插入证书重新检测";
            this.btnInsertCA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInsertCA.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnInsertCA.TextPadding = 0;
            this.btnInsertCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnInsertCA.Click += new System.EventHandler(this.btnInsertCA_Click_1);
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.Black;
            this.dSkinLabel2.Location = new System.Drawing.Point(521, 162);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(243, 24);
            this.dSkinLabel2.TabIndex = 17;
            this.dSkinLabel2.Text = "2019-11-9  1:26:54";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.ForeColor = System.Drawing.Color.Black;
            this.dSkinLabel1.Location = new System.Drawing.Point(504, 129);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(243, 24);
            this.dSkinLabel1.TabIndex = 16;
            this.dSkinLabel1.Text = "2019-11-9  1:26:54";
            // 
            // lblCheckTime
            // 
            this.lblCheckTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCheckTime.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckTime.ForeColor = System.Drawing.Color.Black;
            this.lblCheckTime.Location = new System.Drawing.Point(521, 63);
            this.lblCheckTime.Name = "lblCheckTime";
            this.lblCheckTime.Size = new System.Drawing.Size(2, 22);
            this.lblCheckTime.TabIndex = 15;
            // 
            // picStatus
            // 
            this.picStatus.BackgroundImage = global::TorveRex.Detection.Properties.Resources.shownew;
            this.picStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picStatus.Image = null;
            this.picStatus.Images = new System.Drawing.Image[] {
        ((System.Drawing.Image)(null))};
            this.picStatus.Location = new System.Drawing.Point(25, 25);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(356, 281);
            this.picStatus.TabIndex = 10;
            // 
            // lblSwitchPlatform
            // 
            this.lblSwitchPlatform.AutoSize = false;
            this.lblSwitchPlatform.BackgroundImage = global::TorveRex.Detection.Properties.Resources.buttonBK;
            this.lblSwitchPlatform.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lblSwitchPlatform.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSwitchPlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSwitchPlatform.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.lblSwitchPlatform.Location = new System.Drawing.Point(844, 25);
            this.lblSwitchPlatform.Name = "lblSwitchPlatform";
            this.lblSwitchPlatform.Size = new System.Drawing.Size(65, 24);
            this.lblSwitchPlatform.TabIndex = 12;
            this.lblSwitchPlatform.Text = "切换平台";
            this.lblSwitchPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSwitchPlatform.Click += new System.EventHandler(this.lblSwitchPlatform_Click);
            // 
            // lblInsertCA
            // 
            this.lblInsertCA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblInsertCA.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblInsertCA.ForeColor = System.Drawing.Color.Black;
            this.lblInsertCA.Location = new System.Drawing.Point(406, 210);
            this.lblInsertCA.Name = "lblInsertCA";
            this.lblInsertCA.Size = new System.Drawing.Size(145, 24);
            this.lblInsertCA.TabIndex = 11;
            this.lblInsertCA.Text = "插入CA证书信息";
            // 
            // lblCheckPlatform
            // 
            this.lblCheckPlatform.AutoEllipsis = true;
            this.lblCheckPlatform.AutoSize = false;
            this.lblCheckPlatform.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckPlatform.Location = new System.Drawing.Point(484, 25);
            this.lblCheckPlatform.Name = "lblCheckPlatform";
            this.lblCheckPlatform.Size = new System.Drawing.Size(334, 24);
            this.lblCheckPlatform.TabIndex = 10;
            this.lblCheckPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CAInsertPageSecondEdition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panBase);
            this.Name = "CAInsertPageSecondEdition";
            this.Size = new System.Drawing.Size(1202, 469);
            this.Load += new System.EventHandler(this.CAInsertPage_Load);
            this.panBase.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.panContent.ResumeLayout(false);
            this.panContent.PerformLayout();
            this.panPicBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.boxCAPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel panBase;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        private DSkin.Controls.DSkinPanel panBottom;
        private DSkin.Controls.DSkinPanel panContent;
        private DSkin.Controls.DSkinLabel lblSkip;
        private TalreNex.Controls.BlueButton btnInsertCA;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinLabel lblCheckTime;
        private DSkin.Controls.DSkinPictureBox picStatus;
        private DSkin.Controls.DSkinPanel panPicBackground;
        private DSkin.Controls.DSkinLabel lblSwitchPlatform;
        private DSkin.Controls.DSkinLabel lblInsertCA;
        private DSkin.Controls.DSkinLabel lblCheckPlatform;
        private DSkin.Controls.DSkinLabel dSkinLabel2Text;
        private DSkin.Controls.DSkinLabel dSkinLabel1Text;
        private DSkin.Controls.DSkinLabel lblCheckTimeText;
        private DSkin.Controls.DSkinLabel lblCheckPlatformText;
        private DSkin.Controls.DSkinLabel lblRepairTimeText;
        private DSkin.Controls.DSkinLabel lblRepairTime;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private DSkin.Controls.DSkinListBox boxCAPicture;
    }
}
