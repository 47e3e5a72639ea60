namespace TorveRex.Detection
{
    partial class ZSQLForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理正在使用的所有资源。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZSQLForm));
            this.picBoxIndetection = new DSkin.Controls.DSkinPictureBox();
            this.lblInsertCA = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.btnStartClear = new TalreNex.Controls.BlueButton();
            this.btnClearing = new TalreNex.Controls.BlueButton();
            this.btnFinishClear = new TalreNex.Controls.BlueButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(540, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btnFinishClear);
            this.mainPanel.Controls.Add(this.btnClearing);
            this.mainPanel.Controls.Add(this.btnStartClear);
            this.mainPanel.Controls.Add(this.dSkinLabel1);
            this.mainPanel.Controls.Add(this.lblInsertCA);
            this.mainPanel.Controls.Add(this.picBoxIndetection);
            this.mainPanel.Size = new System.Drawing.Size(540, 277);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // picBoxIndetection
            // 
            this.picBoxIndetection.Image = global::TorveRex.Detection.Properties.Resources.repair;
            this.picBoxIndetection.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.repair};
            this.picBoxIndetection.Location = new System.Drawing.Point(30, 47);
            this.picBoxIndetection.Name = "picBoxIndetection";
            this.picBoxIndetection.Size = new System.Drawing.Size(119, 119);
            this.picBoxIndetection.TabIndex = 8;
            this.picBoxIndetection.TabStop = false;
            // 
            // lblInsertCA
            // 
            this.lblInsertCA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblInsertCA.Font = new System.Drawing.Font("PingFang SC Heavy", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblInsertCA.ForeColor = System.Drawing.Color.Black;
            this.lblInsertCA.Location = new System.Drawing.Point(186, 39);
            this.lblInsertCA.Name = "lblInsertCA";
            this.lblInsertCA.Size = new System.Drawing.Size(90, 29);
            this.lblInsertCA.TabIndex = 13;
            this.lblInsertCA.Text = "清理失败";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.dSkinLabel1.Font = new System.Drawing.Font("PingFang SC Heavy", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.dSkinLabel1.Location = new System.Drawing.Point(186, 81);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(327, 96);
            this.dSkinLabel1.TabIndex = 17;
            this.dSkinLabel1.Text = "操作过程中发生未知错误\r\n请联系管理员\r\n\r\n";
            // 
            // btnStartClear
            // 
            this.btnStartClear.AutoSize = false;
            this.btnStartClear.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnStartClear.ButtonBorderWidth = 1;
            this.btnStartClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStartClear.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnStartClear.DuiBackgroundRender.Radius = 4;
            this.btnStartClear.DuiBackgroundRender.RenderBorders = true;
            this.btnStartClear.Font = new System.Drawing.Font("PingFang SC Heavy", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStartClear.ForeColor = System.Drawing.Color.White;
            this.btnStartClear.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnStartClear.HoverImage = null;
            this.btnStartClear.Location = new System.Drawing.Point(186, 203);
            this.btnStartClear.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartClear.Name = "btnStartClear";
            this.btnStartClear.NormalImage = null;
            this.btnStartClear.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnStartClear.PressedImage = null;
            this.btnStartClear.Radius = 4;
            this.btnStartClear.ShowButtonBorder = true;
            this.btnStartClear.Size = new System.Drawing.Size(120, 40);
            this.btnStartClear.TabIndex = 19;
            this.btnStartClear.Text = "扫描并清理";
            this.btnStartClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartClear.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnStartClear.TextPadding = 0;
            this.btnStartClear.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStartClear.Click += new System.EventHandler(this.btnStartClear_Click);
            // 
            // btnClearing
            // 
            this.btnClearing.AutoSize = false;
            this.btnClearing.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnClearing.ButtonBorderWidth = 1;
            this.btnClearing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearing.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClearing.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnClearing.DuiBackgroundRender.Radius = 4;
            this.btnClearing.DuiBackgroundRender.RenderBorders = true;
            this.btnClearing.Font = new System.Drawing.Font("PingFang SC Heavy", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClearing.ForeColor = System.Drawing.Color.White;
            this.btnClearing.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnClearing.HoverImage = null;
            this.btnClearing.Location = new System.Drawing.Point(186, 203);
            this.btnClearing.Margin = new System.Windows.Forms.Padding(0);
            this.btnClearing.Name = "btnClearing";
            this.btnClearing.NormalImage = null;
            this.btnClearing.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnClearing.PressedImage = null;
            this.btnClearing.Radius = 4;
            this.btnClearing.ShowButtonBorder = true;
            this.btnClearing.Size = new System.Drawing.Size(120, 40);
            this.btnClearing.TabIndex = 20;
            this.btnClearing.Text = "清理中";
            this.btnClearing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClearing.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnClearing.TextPadding = 0;
            this.btnClearing.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnClearing.Visible = false;
            // 
            // btnFinishClear
            // 
            this.btnFinishClear.AutoSize = false;
            this.btnFinishClear.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnFinishClear.ButtonBorderWidth = 1;
            this.btnFinishClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinishClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFinishClear.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnFinishClear.DuiBackgroundRender.Radius = 4;
            this.btnFinishClear.DuiBackgroundRender.RenderBorders = true;
            this.btnFinishClear.Font = new System.Drawing.Font("PingFang SC Heavy", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFinishClear.ForeColor = System.Drawing.Color.White;
            this.btnFinishClear.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnFinishClear.HoverImage = null;
            this.btnFinishClear.Location = new System.Drawing.Point(186, 203);
            this.btnFinishClear.Margin = new System.Windows.Forms.Padding(0);
            this.btnFinishClear.Name = "btnFinishClear";
            this.btnFinishClear.NormalImage = null;
            this.btnFinishClear.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnFinishClear.PressedImage = null;
            this.btnFinishClear.Radius = 4;
            this.btnFinishClear.ShowButtonBorder = true;
            this.btnFinishClear.Size = new System.Drawing.Size(120, 40);
            this.btnFinishClear.TabIndex = 21;
            this.btnFinishClear.Text = "扫描成功";
            this.btnFinishClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFinishClear.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnFinishClear.TextPadding = 0;
            this.btnFinishClear.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnFinishClear.Visible = false;
            this.btnFinishClear.Click += new System.EventHandler(this.btnFinishClear_Click);
            // 
            // ZSQLForm
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(540, 325);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "ZSQLForm";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "清理失败";
            this.Load += new System.EventHandler(this.CAExistForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public DSkin.Controls.DSkinLabel lblInsertCA;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private TalreNex.Controls.BlueButton btnStartClear;
        private TalreNex.Controls.BlueButton btnClearing;
        private TalreNex.Controls.BlueButton btnFinishClear;
        private DSkin.Controls.DSkinPictureBox picBoxIndetection;
    }
}
