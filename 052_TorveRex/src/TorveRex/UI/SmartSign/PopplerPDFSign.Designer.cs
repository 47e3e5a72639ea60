namespace TorveRex.UI.SmartSign
{
    partial class PopplerPDFSign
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopplerPDFSign));
            this.tabMain = new DSkin.Controls.DSkinTabControl();
            this.tabWaiting = new DSkin.Controls.DSkinTabPage();
            this.pnlWait = new DSkin.Controls.DSkinPanel();
            this.lblWaiting = new DSkin.Controls.DSkinLabel();
            this.PicWaiting = new DSkin.Controls.DSkinPictureBox();
            this.loadingProgress1 = new TalreNex.Controls.LoadingProgress();
            this.mainPanel.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabWaiting.SuspendLayout();
            this.pnlWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(690, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tabMain);
            this.mainPanel.Size = new System.Drawing.Size(690, 402);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // tabMain
            // 
            this.tabMain.BitmapCache = false;
            this.tabMain.Controls.Add(this.tabWaiting);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(224, 224, 224)};
            this.tabMain.ItemBackgroundImage = null;
            this.tabMain.ItemBackgroundImageHover = null;
            this.tabMain.ItemBackgroundImageSelected = null;
            this.tabMain.ItemSize = new System.Drawing.Size(1, 1);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(100, 128, 128, 128)};
            this.tabMain.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tabMain.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tabMain.SelectedBottomLineColor = System.Drawing.Color.FromArgb(64, 158, 255);
            this.tabMain.SelectedBottomLineHeight = 2U;
            this.tabMain.Size = new System.Drawing.Size(690, 402);
            this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabMain.TabIndex = 9;
            this.tabMain.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tabMain.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.tabMain.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabMain.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // tabWaiting
            // 
            this.tabWaiting.BackColor = System.Drawing.Color.Transparent;
            this.tabWaiting.Controls.Add(this.pnlWait);
            this.tabWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabWaiting.Location = new System.Drawing.Point(0, 1);
            this.tabWaiting.Name = "tabWaiting";
            this.tabWaiting.Size = new System.Drawing.Size(690, 401);
            this.tabWaiting.TabIndex = 2;
            this.tabWaiting.TabItemImage = null;
            this.tabWaiting.Visible = false;
            // 
            // pnlWait
            // 
            this.pnlWait.BackColor = System.Drawing.Color.Transparent;
            this.pnlWait.Controls.Add(this.loadingProgress1);
            this.pnlWait.Controls.Add(this.lblWaiting);
            this.pnlWait.Controls.Add(this.PicWaiting);
            this.pnlWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWait.Location = new System.Drawing.Point(0, 0);
            this.pnlWait.Name = "pnlWait";
            this.pnlWait.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlWait.RightBottom")));
            this.pnlWait.Size = new System.Drawing.Size(690, 401);
            this.pnlWait.TabIndex = 0;
            this.pnlWait.Text = "dSkinPanel1";
            // 
            // lblWaiting
            // 
            this.lblWaiting.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWaiting.Location = new System.Drawing.Point(228, 259);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(237, 24);
            this.lblWaiting.TabIndex = 3;
            this.lblWaiting.Text = "正在智能签署……";
            // 
            // PicWaiting
            // 
            this.PicWaiting.BackgroundImage = global::TorveRex.UI.Properties.Resources.Kszj_Wait;
            this.PicWaiting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PicWaiting.Image = null;
            this.PicWaiting.Images = null;
            this.PicWaiting.Location = new System.Drawing.Point(228, 66);
            this.PicWaiting.Name = "PicWaiting";
            this.PicWaiting.Size = new System.Drawing.Size(239, 175);
            this.PicWaiting.TabIndex = 2;
            this.PicWaiting.Text = "dSkinPictureBox1";
            // 
            // loadingProgress1
            // 
            this.loadingProgress1.BackColor = System.Drawing.Color.White;
            this.loadingProgress1.BitmapCache = false;
            this.loadingProgress1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.loadingProgress1.Location = new System.Drawing.Point(161, 54);
            this.loadingProgress1.Name = "loadingProgress1";
            this.loadingProgress1.ProcessInfo = "正在加载……";
            this.loadingProgress1.RightBottom = ((System.Drawing.Image)(resources.GetObject("loadingProgress1.RightBottom")));
            this.loadingProgress1.Size = new System.Drawing.Size(381, 255);
            this.loadingProgress1.TabIndex = 4;
            // 
            // PopplerPDFSign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopplerPDFSign";
            this.ShowInTaskbar = true;
            this.ShowMinButton = false;
            this.Text = "智能签署";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.popplerPDFSign_FormClosing);
            this.Load += new System.EventHandler(this.popplerPDFSign_Load);
            this.SizeChanged += new System.EventHandler(this.popplerPDFSign_SizeChanged);
            this.mainPanel.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabWaiting.ResumeLayout(false);
            this.pnlWait.ResumeLayout(false);
            this.pnlWait.PerformLayout();
            this.ResumeLayout(false);

        }

        protected DSkin.Controls.DSkinTabControl tabMain;
        protected DSkin.Controls.DSkinTabPage tabWaiting;
        protected DSkin.Controls.DSkinPanel pnlWait;
        protected DSkin.Controls.DSkinLabel lblWaiting;
        protected DSkin.Controls.DSkinPictureBox PicWaiting;
        protected TalreNex.Controls.LoadingProgress loadingProgress1;
    }
}
