namespace TorveRex.Pro.ProForm
{
    partial class frmChoosePlatform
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChoosePlatform));
            this.pnlAll = new DSkin.Controls.DSkinNewPanel();
            this.headerAll = new TalreNex.Controls.ContentLabel();
            this.pnlHistory = new DSkin.Controls.DSkinPanel();
            this.lblHistory = new TalreNex.Controls.ContentLabel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(962, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlAll);
            this.mainPanel.Controls.Add(this.headerAll);
            this.mainPanel.Controls.Add(this.pnlHistory);
            this.mainPanel.Controls.Add(this.lblHistory);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(20, 10, 20, 20);
            this.mainPanel.Size = new System.Drawing.Size(962, 596);
            this.mainPanel.SizeChanged += new System.EventHandler(this.PnlHistory_SizeChanged);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlAll
            // 
            this.pnlAll.BackColor = System.Drawing.Color.Transparent;
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(20, 158);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(922, 418);
            this.pnlAll.TabIndex = 7;
            this.pnlAll.Text = "";
            // 
            // headerAll
            // 
            this.headerAll.AutoEllipsis = true;
            this.headerAll.AutoSize = false;
            this.headerAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerAll.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerAll.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.headerAll.Location = new System.Drawing.Point(20, 134);
            this.headerAll.Margin = new System.Windows.Forms.Padding(0);
            this.headerAll.Name = "headerAll";
            this.headerAll.Size = new System.Drawing.Size(922, 24);
            this.headerAll.TabIndex = 6;
            this.headerAll.Text = "全部平台";
            this.headerAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerAll.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlHistory
            // 
            this.pnlHistory.BackColor = System.Drawing.Color.Transparent;
            this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHistory.Location = new System.Drawing.Point(20, 34);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHistory.RightBottom")));
            this.pnlHistory.Size = new System.Drawing.Size(922, 100);
            this.pnlHistory.TabIndex = 5;
            this.pnlHistory.Text = "";
            // 
            // lblHistory
            // 
            this.lblHistory.AutoEllipsis = true;
            this.lblHistory.AutoSize = false;
            this.lblHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHistory.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblHistory.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblHistory.Location = new System.Drawing.Point(20, 10);
            this.lblHistory.Margin = new System.Windows.Forms.Padding(0);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Size = new System.Drawing.Size(922, 24);
            this.lblHistory.TabIndex = 4;
            this.lblHistory.Text = "历史访问平台";
            this.lblHistory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHistory.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // frmChoosePlatform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 644);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmChoosePlatform";
            this.Text = "选择平台";
            this.Load += new System.EventHandler(this.FrmChoosePlatform_Load);
            this.SizeChanged += new System.EventHandler(this.PnlHistory_SizeChanged);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinNewPanel pnlAll;
        private TalreNex.Controls.ContentLabel headerAll;
        private DSkin.Controls.DSkinPanel pnlHistory;
        private TalreNex.Controls.ContentLabel lblHistory;
    }
}
