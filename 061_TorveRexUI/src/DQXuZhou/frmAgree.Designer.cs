namespace TorveRex.UI.DQXuZhou
{
    partial class frmAgree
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgree));
            this.panelBottom = new DSkin.Controls.DSkinPanel();
            this.ckbAgree = new DSkin.Controls.DSkinCheckBox();
            this.whiteGrayButton1 = new TalreNex.Controls.WhiteGrayButton();
            this.btnAgree = new TalreNex.Controls.BlueButton();
            this.panelBrowser = new DSkin.Controls.DSkinPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mainPanel.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(800, 45);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panelBrowser);
            this.mainPanel.Controls.Add(this.panelBottom);
            this.mainPanel.Location = new System.Drawing.Point(0, 45);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(25, 10, 25, 5);
            this.mainPanel.Size = new System.Drawing.Size(800, 562);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.ckbAgree);
            this.panelBottom.Controls.Add(this.whiteGrayButton1);
            this.panelBottom.Controls.Add(this.btnAgree);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(25, 469);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBottom.RightBottom")));
            this.panelBottom.Size = new System.Drawing.Size(750, 88);
            this.panelBottom.TabIndex = 0;
            this.panelBottom.Text = "dSkinPanel1";
            // 
            // ckbAgree
            // 
            this.ckbAgree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbAgree.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ckbAgree.Checked = false;
            this.ckbAgree.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.ckbAgree.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.ckbAgree.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.ckbAgree.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.ckbAgree.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.ckbAgree.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.ckbAgree.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(173)))), ((int)(((byte)(173)))));
            this.ckbAgree.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.ckbAgree.CheckRectWidth = 14;
            this.ckbAgree.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.ckbAgree.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ckbAgree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.ckbAgree.InnerPaddingWidth = 2;
            this.ckbAgree.InnerRectInflate = 3;
            this.ckbAgree.Location = new System.Drawing.Point(189, 15);
            this.ckbAgree.Margin = new System.Windows.Forms.Padding(16, 12, 3, 3);
            this.ckbAgree.Name = "ckbAgree";
            this.ckbAgree.Size = new System.Drawing.Size(373, 27);
            this.ckbAgree.SpaceBetweenCheckMarkAndText = 3;
            this.ckbAgree.TabIndex = 17;
            this.ckbAgree.Text = "以上是我单位的承诺，我单位将严格按承诺执行";
            this.ckbAgree.TextColorDisabled = System.Drawing.Color.Gray;
            this.ckbAgree.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbAgree.CheckedChanged += new System.EventHandler(this.ckbAgree_CheckedChanged);
            // 
            // whiteGrayButton1
            // 
            this.whiteGrayButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.whiteGrayButton1.ButtonBorderWidth = 1;
            this.whiteGrayButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.whiteGrayButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.whiteGrayButton1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.whiteGrayButton1.DuiBackgroundRender.Radius = 4;
            this.whiteGrayButton1.DuiBackgroundRender.RenderBorders = true;
            this.whiteGrayButton1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.whiteGrayButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.whiteGrayButton1.HoverColor = System.Drawing.Color.White;
            this.whiteGrayButton1.HoverImage = null;
            this.whiteGrayButton1.Location = new System.Drawing.Point(291, 52);
            this.whiteGrayButton1.Margin = new System.Windows.Forms.Padding(0);
            this.whiteGrayButton1.Name = "whiteGrayButton1";
            this.whiteGrayButton1.NormalImage = null;
            this.whiteGrayButton1.PressColor = System.Drawing.Color.White;
            this.whiteGrayButton1.PressedImage = null;
            this.whiteGrayButton1.Radius = 4;
            this.whiteGrayButton1.ShowButtonBorder = true;
            this.whiteGrayButton1.Size = new System.Drawing.Size(60, 32);
            this.whiteGrayButton1.TabIndex = 0;
            this.whiteGrayButton1.Text = "取消";
            this.whiteGrayButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.whiteGrayButton1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.whiteGrayButton1.TextPadding = 0;
            this.whiteGrayButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.whiteGrayButton1.Click += new System.EventHandler(this.WhiteGrayButton1_Click);
            // 
            // btnAgree
            // 
            this.btnAgree.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAgree.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnAgree.ButtonBorderWidth = 1;
            this.btnAgree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAgree.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAgree.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnAgree.DuiBackgroundRender.Radius = 4;
            this.btnAgree.DuiBackgroundRender.RenderBorders = true;
            this.btnAgree.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAgree.ForeColor = System.Drawing.Color.White;
            this.btnAgree.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnAgree.HoverImage = null;
            this.btnAgree.Location = new System.Drawing.Point(369, 52);
            this.btnAgree.Margin = new System.Windows.Forms.Padding(0);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.NormalImage = null;
            this.btnAgree.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnAgree.PressedImage = null;
            this.btnAgree.Radius = 4;
            this.btnAgree.ShowButtonBorder = true;
            this.btnAgree.Size = new System.Drawing.Size(89, 32);
            this.btnAgree.TabIndex = 0;
            this.btnAgree.Text = "同意使用";
            this.btnAgree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAgree.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnAgree.TextPadding = 0;
            this.btnAgree.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAgree.Click += new System.EventHandler(this.BtnAgree_Click);
            // 
            // panelBrowser
            // 
            this.panelBrowser.BackColor = System.Drawing.Color.Transparent;
            this.panelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBrowser.DuiBackgroundRender.BorderColor = System.Drawing.Color.Silver;
            this.panelBrowser.DuiBackgroundRender.Radius = 10;
            this.panelBrowser.DuiBackgroundRender.RenderBorders = true;
            this.panelBrowser.Location = new System.Drawing.Point(25, 10);
            this.panelBrowser.Name = "panelBrowser";
            this.panelBrowser.Padding = new System.Windows.Forms.Padding(2);
            this.panelBrowser.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBrowser.RightBottom")));
            this.panelBrowser.Size = new System.Drawing.Size(750, 459);
            this.panelBrowser.TabIndex = 1;
            this.panelBrowser.Text = "dSkinPanel2";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // frmAgree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 607);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmAgree";
            this.ShowCloseButton = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "投标人承诺";
            this.Load += new System.EventHandler(this.FrmAgree_Load);
            this.mainPanel.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private DSkin.Controls.DSkinPanel panelBrowser;
        private DSkin.Controls.DSkinPanel panelBottom;
        private TalreNex.Controls.BlueButton btnAgree;
        private TalreNex.Controls.WhiteGrayButton whiteGrayButton1;
        private System.Windows.Forms.Timer timer1;
        protected DSkin.Controls.DSkinCheckBox ckbAgree;
    }
}
