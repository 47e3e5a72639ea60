namespace TorveRex.Pro.ProForm.Platform
{
    partial class PlatformChoosePage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlatformChoosePage));
            this.pnlLatest0 = new DSkin.Controls.DSkinPanel();
            this.flowHistory = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.pnlAll0 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.searchPlatform = new TalreNex.Controls.SearchControl();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.pnlAll = new DSkin.Controls.DSkinPanel();
            this.pnlRightPlatform = new DSkin.Controls.DSkinPanel();
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.ctrNoResult1 = new LorroLin.Component.CtrNoResult();
            this.flowPlatform = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlLeftArea = new DSkin.Controls.DSkinPanel();
            this.flowArea = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlProvince = new DSkin.Controls.DSkinPanel();
            this.lblProvinceName = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.mainPanel.SuspendLayout();
            this.pnlLatest0.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.pnlAll0.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.pnlAll.SuspendLayout();
            this.pnlRightPlatform.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.pnlLeftArea.SuspendLayout();
            this.pnlProvince.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1063, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(228, 236, 244);
            this.mainPanel.Controls.Add(this.pnlAll);
            this.mainPanel.Controls.Add(this.pnlAll0);
            this.mainPanel.Controls.Add(this.pnlLatest0);
            this.mainPanel.Size = new System.Drawing.Size(1063, 629);
            this.mainPanel.SizeChanged += new System.EventHandler(this.PlatformChoosePage_SizeChanged);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlLatest0
            // 
            this.pnlLatest0.BackColor = System.Drawing.Color.White;
            this.pnlLatest0.Controls.Add(this.flowHistory);
            this.pnlLatest0.Controls.Add(this.dSkinPanel2);
            this.pnlLatest0.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLatest0.Location = new System.Drawing.Point(0, 0);
            this.pnlLatest0.Name = "pnlLatest0";
            this.pnlLatest0.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLatest0.RightBottom")));
            this.pnlLatest0.Size = new System.Drawing.Size(1063, 55);
            this.pnlLatest0.TabIndex = 0;
            this.pnlLatest0.Text = "dSkinPanel1";
            // 
            // flowHistory
            // 
            this.flowHistory.BackColor = System.Drawing.Color.Transparent;
            this.flowHistory.BitmapCache = false;
            this.flowHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowHistory.Location = new System.Drawing.Point(108, 0);
            this.flowHistory.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.flowHistory.Name = "flowHistory";
            this.flowHistory.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.flowHistory.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowHistory.RightBottom")));
            this.flowHistory.Size = new System.Drawing.Size(955, 55);
            this.flowHistory.TabIndex = 0;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.dSkinLabel1);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(108, 55);
            this.dSkinPanel2.TabIndex = 1;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.Location = new System.Drawing.Point(14, 19);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(72, 24);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "最近选择";
            // 
            // pnlAll0
            // 
            this.pnlAll0.BackColor = System.Drawing.Color.White;
            this.pnlAll0.Controls.Add(this.dSkinPanel1);
            this.pnlAll0.Controls.Add(this.dSkinLabel2);
            this.pnlAll0.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAll0.Location = new System.Drawing.Point(0, 55);
            this.pnlAll0.Name = "pnlAll0";
            this.pnlAll0.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAll0.RightBottom")));
            this.pnlAll0.Size = new System.Drawing.Size(1063, 57);
            this.pnlAll0.TabIndex = 2;
            this.pnlAll0.Text = "pnlAll0";
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.searchPlatform);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPanel1.Location = new System.Drawing.Point(354, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(709, 57);
            this.dSkinPanel1.TabIndex = 1;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // searchPlatform
            // 
            this.searchPlatform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchPlatform.BackColor = System.Drawing.Color.White;
            this.searchPlatform.BitmapCache = false;
            this.searchPlatform.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.searchPlatform.Location = new System.Drawing.Point(444, 12);
            this.searchPlatform.Margin = new System.Windows.Forms.Padding(0);
            this.searchPlatform.Name = "searchPlatform";
            this.searchPlatform.RightBottom = ((System.Drawing.Image)(resources.GetObject("searchPlatform.RightBottom")));
            this.searchPlatform.Size = new System.Drawing.Size(245, 36);
            this.searchPlatform.TabIndex = 1;
            this.searchPlatform.WaterText = "请输入平台名称";
            this.searchPlatform.SearchClick += new System.EventHandler(this.SearchPlatform_SearchClick);
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.Location = new System.Drawing.Point(14, 14);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(72, 24);
            this.dSkinLabel2.TabIndex = 0;
            this.dSkinLabel2.Text = "全部平台";
            // 
            // pnlAll
            // 
            this.pnlAll.BackColor = System.Drawing.Color.White;
            this.pnlAll.Controls.Add(this.pnlRightPlatform);
            this.pnlAll.Controls.Add(this.pnlLeftArea);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 112);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Padding = new System.Windows.Forms.Padding(15, 5, 15, 15);
            this.pnlAll.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAll.RightBottom")));
            this.pnlAll.Size = new System.Drawing.Size(1063, 517);
            this.pnlAll.TabIndex = 3;
            this.pnlAll.Text = "pnlAll";
            // 
            // pnlRightPlatform
            // 
            this.pnlRightPlatform.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightPlatform.Borders.BottomColor = System.Drawing.Color.FromArgb(190, 216, 255);
            this.pnlRightPlatform.Borders.RightColor = System.Drawing.Color.FromArgb(190, 216, 255);
            this.pnlRightPlatform.Borders.TopColor = System.Drawing.Color.FromArgb(190, 216, 255);
            this.pnlRightPlatform.Controls.Add(this.controlHost1);
            this.pnlRightPlatform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightPlatform.Location = new System.Drawing.Point(277, 5);
            this.pnlRightPlatform.Name = "pnlRightPlatform";
            this.pnlRightPlatform.Padding = new System.Windows.Forms.Padding(15, 10, 5, 5);
            this.pnlRightPlatform.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRightPlatform.RightBottom")));
            this.pnlRightPlatform.Size = new System.Drawing.Size(771, 497);
            this.pnlRightPlatform.TabIndex = 1;
            this.pnlRightPlatform.Text = "pnlRightPlatform";
            // 
            // controlHost1
            // 
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.ctrNoResult1);
            this.controlHost1.Controls.Add(this.flowPlatform);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(15, 10);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(751, 482);
            this.controlHost1.TabIndex = 0;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // ctrNoResult1
            // 
            this.ctrNoResult1.BackColor = System.Drawing.Color.White;
            this.ctrNoResult1.BitmapCache = false;
            this.ctrNoResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrNoResult1.Location = new System.Drawing.Point(0, 0);
            this.ctrNoResult1.Margin = new System.Windows.Forms.Padding(0);
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.RightBottom = ((System.Drawing.Image)(resources.GetObject("ctrNoResult1.RightBottom")));
            this.ctrNoResult1.Size = new System.Drawing.Size(751, 482);
            this.ctrNoResult1.TabIndex = 0;
            this.ctrNoResult1.Visible = false;
            // 
            // flowPlatform
            // 
            this.flowPlatform.AutoScroll = true;
            this.flowPlatform.BackColor = System.Drawing.Color.Transparent;
            this.flowPlatform.BitmapCache = false;
            this.flowPlatform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPlatform.Location = new System.Drawing.Point(0, 0);
            this.flowPlatform.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.flowPlatform.Name = "flowPlatform";
            this.flowPlatform.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPlatform.RightBottom")));
            this.flowPlatform.Size = new System.Drawing.Size(751, 482);
            this.flowPlatform.TabIndex = 0;
            // 
            // pnlLeftArea
            // 
            this.pnlLeftArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftArea.Borders.BottomColor = System.Drawing.Color.FromArgb(190, 216, 255);
            this.pnlLeftArea.Borders.LeftColor = System.Drawing.Color.FromArgb(190, 216, 255);
            this.pnlLeftArea.Borders.TopColor = System.Drawing.Color.FromArgb(190, 216, 255);
            this.pnlLeftArea.Controls.Add(this.flowArea);
            this.pnlLeftArea.Controls.Add(this.pnlProvince);
            this.pnlLeftArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftArea.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlLeftArea.DuiBackgroundRender.BorderWidth = 0;
            this.pnlLeftArea.DuiBackgroundRender.Radius = 10;
            this.pnlLeftArea.Location = new System.Drawing.Point(15, 5);
            this.pnlLeftArea.Name = "pnlLeftArea";
            this.pnlLeftArea.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlLeftArea.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeftArea.RightBottom")));
            this.pnlLeftArea.Size = new System.Drawing.Size(262, 497);
            this.pnlLeftArea.TabIndex = 0;
            this.pnlLeftArea.Text = "pnlLeftArea";
            // 
            // flowArea
            // 
            this.flowArea.AutoScroll = true;
            this.flowArea.AutoSize = true;
            this.flowArea.BackColor = System.Drawing.Color.Transparent;
            this.flowArea.BitmapCache = false;
            this.flowArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowArea.Location = new System.Drawing.Point(10, 41);
            this.flowArea.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.flowArea.Name = "flowArea";
            this.flowArea.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.flowArea.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowArea.RightBottom")));
            this.flowArea.Size = new System.Drawing.Size(252, 456);
            this.flowArea.TabIndex = 1;
            // 
            // pnlProvince
            // 
            this.pnlProvince.BackColor = System.Drawing.Color.White;
            this.pnlProvince.BackgroundImage = global::TorveRex.Pro.Properties.Resources.ProvinceBackImg;
            this.pnlProvince.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlProvince.Controls.Add(this.lblProvinceName);
            this.pnlProvince.Controls.Add(this.dSkinPictureBox1);
            this.pnlProvince.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProvince.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlProvince.Location = new System.Drawing.Point(10, 0);
            this.pnlProvince.Name = "pnlProvince";
            this.pnlProvince.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlProvince.RightBottom")));
            this.pnlProvince.Size = new System.Drawing.Size(252, 41);
            this.pnlProvince.TabIndex = 0;
            this.pnlProvince.Text = "pnlProvince";
            this.pnlProvince.Visible = false;
            // 
            // lblProvinceName
            // 
            this.lblProvinceName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProvinceName.AutoEllipsis = true;
            this.lblProvinceName.AutoSize = false;
            this.lblProvinceName.EffectColor = System.Drawing.Color.White;
            this.lblProvinceName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblProvinceName.ForeColor = System.Drawing.Color.White;
            this.lblProvinceName.Location = new System.Drawing.Point(42, 11);
            this.lblProvinceName.Margin = new System.Windows.Forms.Padding(0);
            this.lblProvinceName.Name = "lblProvinceName";
            this.lblProvinceName.Size = new System.Drawing.Size(217, 21);
            this.lblProvinceName.TabIndex = 1;
            this.lblProvinceName.Text = "省名称";
            this.lblProvinceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProvinceName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dSkinPictureBox1.Image = global::TorveRex.Pro.Properties.Resources.Vector;
            this.dSkinPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.Vector};
            this.dSkinPictureBox1.Location = new System.Drawing.Point(20, 11);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(20, 20);
            this.dSkinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox1.TabIndex = 0;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // PlatformChoosePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1063, 677);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "PlatformChoosePage";
            this.Text = "选择平台";
            this.Load += new System.EventHandler(this.PlatformChoosePage_Load);
            this.SizeChanged += new System.EventHandler(this.PlatformChoosePage_SizeChanged);
            this.mainPanel.ResumeLayout(false);
            this.pnlLatest0.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.pnlAll0.ResumeLayout(false);
            this.pnlAll0.PerformLayout();
            this.dSkinPanel1.ResumeLayout(false);
            this.pnlAll.ResumeLayout(false);
            this.pnlRightPlatform.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            this.pnlLeftArea.ResumeLayout(false);
            this.pnlLeftArea.PerformLayout();
            this.pnlProvince.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public DSkin.Controls.DSkinPanel pnlLatest0;
        private DSkin.Controls.DSkinPanel pnlAll;
        private DSkin.Controls.DSkinPanel pnlRightPlatform;
        private DSkin.Controls.DSkinPanel pnlLeftArea;
        private DSkin.Controls.DSkinPanel pnlProvince;
        private DSkin.Controls.DSkinPanel pnlAll0;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        public DSkin.Controls.DSkinFlowLayoutPanel flowPlatform;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinFlowLayoutPanel flowArea;
        private TalreNex.Controls.ContentLabel lblProvinceName;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        public DSkin.Controls.DSkinFlowLayoutPanel flowHistory;
        public TalreNex.Controls.SearchControl searchPlatform;
        private DSkin.Controls.ControlHost controlHost1;
        private LorroLin.Component.CtrNoResult ctrNoResult1;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
    }
}
