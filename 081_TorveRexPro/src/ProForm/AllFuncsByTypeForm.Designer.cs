namespace TorveRex.Pro.ProForm
{
    partial class AllFuncsByTypeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlRight;
        public TalreNex.Controls.SearchControl searchApplication;
        private DSkin.Controls.DSkinFlowLayoutPanel flowPnlFunList;
        private LorroLin.Component.CtrNoResult ctrNoResult1;
        private DSkin.Controls.DSkinPanel pnlLeftBase;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.DSkinFlowLayoutPanel fpnlApplicationType;
        private TalreNex.Controls.GridTitle lblAllTitle;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllFuncsByTypeForm));
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.searchApplication = new TalreNex.Controls.SearchControl();
            this.flowPnlFunList = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lblAllTitle = new TalreNex.Controls.GridTitle();
            this.fpnlApplicationType = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlLeftBase = new DSkin.Controls.DSkinPanel();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.ctrNoResult1 = new LorroLin.Component.CtrNoResult();
            this.mainPanel.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeftBase.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1050, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.mainPanel.Controls.Add(this.pnlRight);
            this.mainPanel.Controls.Add(this.pnlLeftBase);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(15);
            this.mainPanel.Size = new System.Drawing.Size(1050, 552);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.Controls.Add(this.ctrNoResult1);
            this.pnlRight.Controls.Add(this.searchApplication);
            this.pnlRight.Controls.Add(this.flowPnlFunList);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(248, 15);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new System.Drawing.Size(787, 522);
            this.pnlRight.TabIndex = 9;
            // 
            // searchApplication
            // 
            this.searchApplication.BackColor = System.Drawing.Color.White;
            this.searchApplication.BitmapCache = false;
            this.searchApplication.DuiBackgroundRender.Radius = 10;
            this.searchApplication.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.searchApplication.Location = new System.Drawing.Point(20, 15);
            this.searchApplication.Margin = new System.Windows.Forms.Padding(0);
            this.searchApplication.Name = "searchApplication";
            this.searchApplication.RightBottom = ((System.Drawing.Image)(resources.GetObject("searchApplication.RightBottom")));
            this.searchApplication.Size = new System.Drawing.Size(245, 36);
            this.searchApplication.TabIndex = 8;
            this.searchApplication.WaterText = "请输入应用关键词搜索";
            this.searchApplication.SearchClick += new System.EventHandler(this.searchApplication_SearchClick);
            // 
            // flowPnlFunList
            // 
            this.flowPnlFunList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowPnlFunList.AutoScroll = true;
            this.flowPnlFunList.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlFunList.BitmapCache = false;
            this.flowPnlFunList.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.flowPnlFunList.DuiBackgroundRender.Radius = 8;
            this.flowPnlFunList.DuiBackgroundRender.RenderBorders = true;
            this.flowPnlFunList.Location = new System.Drawing.Point(0, 55);
            this.flowPnlFunList.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlFunList.Name = "flowPnlFunList";
            this.flowPnlFunList.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlFunList.RightBottom")));
            this.flowPnlFunList.Size = new System.Drawing.Size(780, 460);
            this.flowPnlFunList.TabIndex = 6;
            this.flowPnlFunList.SizeChanged += new System.EventHandler(this.flowPnlFunList_SizeChanged);
            // 
            // lblAllTitle
            // 
            this.lblAllTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAllTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAllTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblAllTitle.Location = new System.Drawing.Point(20, 15);
            this.lblAllTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblAllTitle.Name = "lblAllTitle";
            this.lblAllTitle.Size = new System.Drawing.Size(81, 27);
            this.lblAllTitle.TabIndex = 4;
            this.lblAllTitle.Text = "全部应用";
            this.lblAllTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAllTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // fpnlApplicationType
            // 
            this.fpnlApplicationType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fpnlApplicationType.AutoScroll = true;
            this.fpnlApplicationType.BackColor = System.Drawing.Color.White;
            this.fpnlApplicationType.BitmapCache = false;
            this.fpnlApplicationType.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.fpnlApplicationType.DuiBackgroundRender.Radius = 8;
            this.fpnlApplicationType.DuiBackgroundRender.RenderBorders = true;
            this.fpnlApplicationType.Location = new System.Drawing.Point(10, 55);
            this.fpnlApplicationType.Margin = new System.Windows.Forms.Padding(0);
            this.fpnlApplicationType.Name = "fpnlApplicationType";
            this.fpnlApplicationType.RightBottom = ((System.Drawing.Image)(resources.GetObject("fpnlApplicationType.RightBottom")));
            this.fpnlApplicationType.Size = new System.Drawing.Size(198, 460);
            this.fpnlApplicationType.TabIndex = 7;
            // 
            // pnlLeftBase
            // 
            this.pnlLeftBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.pnlLeftBase.Controls.Add(this.pnlLeft);
            this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftBase.Location = new System.Drawing.Point(15, 15);
            this.pnlLeftBase.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeftBase.Name = "pnlLeftBase";
            this.pnlLeftBase.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlLeftBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeftBase.RightBottom")));
            this.pnlLeftBase.Size = new System.Drawing.Size(233, 522);
            this.pnlLeftBase.TabIndex = 8;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.fpnlApplicationType);
            this.pnlLeft.Controls.Add(this.lblAllTitle);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeft.RightBottom")));
            this.pnlLeft.Size = new System.Drawing.Size(218, 522);
            this.pnlLeft.TabIndex = 7;
            // 
            // ctrNoResult1
            // 
            this.ctrNoResult1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrNoResult1.BackColor = System.Drawing.Color.White;
            this.ctrNoResult1.BitmapCache = false;
            this.ctrNoResult1.Location = new System.Drawing.Point(0, 55);
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.RightBottom = ((System.Drawing.Image)(resources.GetObject("ctrNoResult1.RightBottom")));
            this.ctrNoResult1.Size = new System.Drawing.Size(780, 463);
            this.ctrNoResult1.TabIndex = 0;
            this.ctrNoResult1.Visible = false;
            // 
            // AllFuncsByTypeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1050, 600);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "AllFuncsByTypeForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "全部应用";
            this.Load += new System.EventHandler(this.AllFuncsByTypeForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlLeftBase.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
