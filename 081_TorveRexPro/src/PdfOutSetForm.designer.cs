namespace TorveRex.Pro
{
    partial class PdfOutSetForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfOutSetForm));
            this.btnSure = new TalreNex.Controls.BlueButton();
            this.txtOutPath = new TalreNex.Controls.SelectFile();
            this.lblF = new TalreNex.Controls.ContentLabel();
            this.lblPath = new DSkin.Controls.DSkinLabel();
            this.lblOutName = new DSkin.Controls.DSkinLabel();
            this.txtOutName = new TalreNex.Controls.NormalTextBox();
            this.btnCancel = new TalreNex.Controls.WhiteBlueButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(650, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Controls.Add(this.txtOutName);
            this.mainPanel.Controls.Add(this.txtOutPath);
            this.mainPanel.Controls.Add(this.lblF);
            this.mainPanel.Controls.Add(this.lblPath);
            this.mainPanel.Controls.Add(this.lblOutName);
            this.mainPanel.Controls.Add(this.btnSure);
            this.mainPanel.Size = new System.Drawing.Size(650, 232);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // btnSure
            // 
            this.btnSure.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnSure.ButtonBorderWidth = 1;
            this.btnSure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSure.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnSure.DuiBackgroundRender.Radius = 4;
            this.btnSure.DuiBackgroundRender.RenderBorders = true;
            this.btnSure.Font = new System.Drawing.Font("PingFang SC", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSure.ForeColor = System.Drawing.Color.White;
            this.btnSure.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnSure.HoverImage = null;
            this.btnSure.Location = new System.Drawing.Point(260, 171);
            this.btnSure.Margin = new System.Windows.Forms.Padding(0);
            this.btnSure.Name = "btnSure";
            this.btnSure.NormalImage = null;
            this.btnSure.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnSure.PressedImage = null;
            this.btnSure.Radius = 4;
            this.btnSure.ShowButtonBorder = true;
            this.btnSure.Size = new System.Drawing.Size(60, 32);
            this.btnSure.TabIndex = 0;
            this.btnSure.Text = "导 出";
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSure.TextPadding = 0;
            this.btnSure.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // txtOutPath
            // 
            this.txtOutPath.BackColor = System.Drawing.Color.White;
            this.txtOutPath.BitmapCache = false;
            this.txtOutPath.Location = new System.Drawing.Point(142, 112);
            this.txtOutPath.Margin = new System.Windows.Forms.Padding(0);
            this.txtOutPath.Name = "txtOutPath";
            this.txtOutPath.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtOutPath.RightBottom")));
            this.txtOutPath.Size = new System.Drawing.Size(461, 32);
            this.txtOutPath.TabIndex = 28;
            this.txtOutPath.ToolTip = "";
            this.txtOutPath.WaterText = "请选择需要导出的路径";
            this.txtOutPath.SelectFileClick += new System.EventHandler(this.txtOutPath_SelectFileClick);
            // 
            // lblF
            // 
            this.lblF.AutoEllipsis = true;
            this.lblF.AutoSize = false;
            this.lblF.Font = new System.Drawing.Font("PingFang SC", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblF.Location = new System.Drawing.Point(563, 47);
            this.lblF.Margin = new System.Windows.Forms.Padding(0);
            this.lblF.Name = "lblF";
            this.lblF.Size = new System.Drawing.Size(40, 22);
            this.lblF.TabIndex = 27;
            this.lblF.Text = ".pdf";
            this.lblF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblF.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = false;
            this.lblPath.Font = new System.Drawing.Font("PingFang SC", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(85)))), ((int)(((byte)(86)))));
            this.lblPath.Location = new System.Drawing.Point(50, 116);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(77, 22);
            this.lblPath.TabIndex = 25;
            this.lblPath.Text = "导出路径";
            this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOutName
            // 
            this.lblOutName.AutoSize = false;
            this.lblOutName.Font = new System.Drawing.Font("PingFang SC", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblOutName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(85)))), ((int)(((byte)(86)))));
            this.lblOutName.Location = new System.Drawing.Point(50, 47);
            this.lblOutName.Name = "lblOutName";
            this.lblOutName.Size = new System.Drawing.Size(77, 22);
            this.lblOutName.TabIndex = 24;
            this.lblOutName.Text = "文件名称";
            this.lblOutName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOutName
            // 
            this.txtOutName.BackColor = System.Drawing.Color.White;
            this.txtOutName.BitmapCache = false;
            this.txtOutName.Location = new System.Drawing.Point(142, 42);
            this.txtOutName.Margin = new System.Windows.Forms.Padding(0);
            this.txtOutName.Name = "txtOutName";
            this.txtOutName.PasswordChar = '\0';
            this.txtOutName.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtOutName.RightBottom")));
            this.txtOutName.Size = new System.Drawing.Size(404, 32);
            this.txtOutName.TabIndex = 29;
            this.txtOutName.WateText = "";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCancel.DuiBackgroundRender.Radius = 4;
            this.btnCancel.DuiBackgroundRender.RenderBorders = true;
            this.btnCancel.Font = new System.Drawing.Font("PingFang SC", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCancel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new System.Drawing.Point(332, 171);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new System.Drawing.Size(60, 32);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "关 闭";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCancel.TextPadding = 0;
            this.btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PdfOutSetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(650, 280);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "PdfOutSetForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "导出pdf图纸";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PdfOutSetForm_FormClosing);
            this.Load += new System.EventHandler(this.PdfOutSetForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private TalreNex.Controls.BlueButton btnSure;
        private TalreNex.Controls.NormalTextBox txtOutName;
        protected TalreNex.Controls.SelectFile txtOutPath;
        private TalreNex.Controls.ContentLabel lblF;
        private DSkin.Controls.DSkinLabel lblPath;
        private DSkin.Controls.DSkinLabel lblOutName;
        private TalreNex.Controls.WhiteBlueButton btnCancel;
    }
}
