namespace TorveRex.Pro.ProForm
{
    partial class AllFuncsByTypeForm_CY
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllFuncsByTypeForm_CY));
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.flowPnlFunList = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.ctrNoResult1 = new LorroLin.Component.CtrNoResult();
            this.pnlSplit1 = new DSkin.Controls.DSkinPanel();
            this.pnlSettingExpand = new DSkin.Controls.DSkinPanel();
            this.pnlSettingMini = new DSkin.Controls.DSkinPanel();
            this.lblExpand = new TalreNex.Controls.ContentLabel();
            this.duiPictureBox1 = new DSkin.DirectUI.DuiPictureBox();
            this.btnSet = new TalreNex.Controls.WhiteBlueButton();
            this.pnlMini = new DSkin.Controls.DSkinPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pnlSplit0 = new DSkin.Controls.DSkinPanel();
            this.pnlSearch = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.btnSearch = new TalreNex.Controls.BlueButton();
            this.lblAllTitle = new TalreNex.Controls.GridTitle();
            this.fpnlApplicationType = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlLeftBase = new DSkin.Controls.DSkinPanel();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.txtSearch = new TalreNex.Controls.UserSearch();
            this.mainPanel.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlSettingMini.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.pnlLeftBase.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1050, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(228, 237, 244);
            this.mainPanel.Controls.Add(this.pnlRight);
            this.mainPanel.Controls.Add(this.pnlLeftBase);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(15, 15, 0, 15);
            this.mainPanel.Size = new System.Drawing.Size(1050, 552);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlRight
            // 
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Controls.Add(this.flowPnlFunList);
            this.pnlRight.Controls.Add(this.ctrNoResult1);
            this.pnlRight.Controls.Add(this.pnlSplit1);
            this.pnlRight.Controls.Add(this.pnlSettingExpand);
            this.pnlRight.Controls.Add(this.pnlSettingMini);
            this.pnlRight.Controls.Add(this.pnlSplit0);
            this.pnlRight.Controls.Add(this.pnlSearch);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(248, 15);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(0, 0, 16, 0);
            this.pnlRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new System.Drawing.Size(802, 522);
            this.pnlRight.TabIndex = 9;
            this.pnlRight.SizeChanged += new System.EventHandler(this.PnlRight_SizeChanged);
            this.pnlRight.Click += new System.EventHandler(this.pnlRight_Click);
            // 
            // flowPnlFunList
            // 
            this.flowPnlFunList.AutoSize = true;
            this.flowPnlFunList.BackColor = System.Drawing.Color.Transparent;
            this.flowPnlFunList.BitmapCache = false;
            this.flowPnlFunList.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowPnlFunList.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.flowPnlFunList.DuiBackgroundRender.Radius = 8;
            this.flowPnlFunList.Location = new System.Drawing.Point(0, 356);
            this.flowPnlFunList.Margin = new System.Windows.Forms.Padding(0);
            this.flowPnlFunList.Name = "flowPnlFunList";
            this.flowPnlFunList.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPnlFunList.RightBottom")));
            this.flowPnlFunList.Size = new System.Drawing.Size(786, 0);
            this.flowPnlFunList.TabIndex = 6;
            // 
            // ctrNoResult1
            // 
            this.ctrNoResult1.BackColor = System.Drawing.Color.White;
            this.ctrNoResult1.BitmapCache = false;
            this.ctrNoResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrNoResult1.Location = new System.Drawing.Point(0, 356);
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.RightBottom = ((System.Drawing.Image)(resources.GetObject("ctrNoResult1.RightBottom")));
            this.ctrNoResult1.Size = new System.Drawing.Size(786, 166);
            this.ctrNoResult1.TabIndex = 0;
            this.ctrNoResult1.Visible = false;
            // 
            // pnlSplit1
            // 
            this.pnlSplit1.BackColor = System.Drawing.Color.Transparent;
            this.pnlSplit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplit1.Location = new System.Drawing.Point(0, 336);
            this.pnlSplit1.Name = "pnlSplit1";
            this.pnlSplit1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSplit1.RightBottom")));
            this.pnlSplit1.Size = new System.Drawing.Size(786, 20);
            this.pnlSplit1.TabIndex = 9;
            this.pnlSplit1.Text = "";
            // 
            // pnlSettingExpand
            // 
            this.pnlSettingExpand.BackColor = System.Drawing.Color.White;
            this.pnlSettingExpand.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSettingExpand.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlSettingExpand.DuiBackgroundRender.Radius = 4;
            this.pnlSettingExpand.DuiBackgroundRender.RenderBorders = true;
            this.pnlSettingExpand.Location = new System.Drawing.Point(0, 236);
            this.pnlSettingExpand.Name = "pnlSettingExpand";
            this.pnlSettingExpand.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSettingExpand.RightBottom")));
            this.pnlSettingExpand.Size = new System.Drawing.Size(786, 100);
            this.pnlSettingExpand.TabIndex = 9;
            this.pnlSettingExpand.Text = "";
            // 
            // pnlSettingMini
            // 
            this.pnlSettingMini.BackColor = System.Drawing.Color.White;
            this.pnlSettingMini.Controls.Add(this.lblExpand);
            this.pnlSettingMini.Controls.Add(this.btnSet);
            this.pnlSettingMini.Controls.Add(this.pnlMini);
            this.pnlSettingMini.Controls.Add(this.contentLabel1);
            this.pnlSettingMini.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSettingMini.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlSettingMini.DuiBackgroundRender.Radius = 4;
            this.pnlSettingMini.DuiBackgroundRender.RenderBorders = true;
            this.pnlSettingMini.Location = new System.Drawing.Point(0, 136);
            this.pnlSettingMini.Name = "pnlSettingMini";
            this.pnlSettingMini.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSettingMini.RightBottom")));
            this.pnlSettingMini.Size = new System.Drawing.Size(786, 100);
            this.pnlSettingMini.TabIndex = 8;
            this.pnlSettingMini.Text = "";
            // 
            // lblExpand
            // 
            this.lblExpand.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblExpand.AutoEllipsis = true;
            this.lblExpand.AutoSize = false;
            this.lblExpand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExpand.DUIControls.Add(this.duiPictureBox1);
            this.lblExpand.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblExpand.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblExpand.Location = new System.Drawing.Point(653, 38);
            this.lblExpand.Margin = new System.Windows.Forms.Padding(0);
            this.lblExpand.Name = "lblExpand";
            this.lblExpand.Size = new System.Drawing.Size(55, 24);
            this.lblExpand.TabIndex = 3;
            this.lblExpand.Text = "展开";
            this.lblExpand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpand.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblExpand.Click += new System.EventHandler(this.LblExpand_Click);
            // 
            // duiPictureBox1
            // 
            this.duiPictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiPictureBox1.Image = global::TorveRex.Pro.Properties.Resources.down2;
            this.duiPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.down2};
            this.duiPictureBox1.Location = new System.Drawing.Point(35, 3);
            this.duiPictureBox1.Name = "duiPictureBox1";
            this.duiPictureBox1.Size = new System.Drawing.Size(20, 20);
            this.duiPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSet.AutoSize = false;
            this.btnSet.ButtonBorderWidth = 1;
            this.btnSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSet.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSet.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSet.DuiBackgroundRender.Radius = 4;
            this.btnSet.DuiBackgroundRender.RenderBorders = true;
            this.btnSet.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSet.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSet.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnSet.HoverImage = null;
            this.btnSet.Location = new System.Drawing.Point(724, 38);
            this.btnSet.Margin = new System.Windows.Forms.Padding(0);
            this.btnSet.Name = "btnSet";
            this.btnSet.NormalImage = null;
            this.btnSet.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnSet.PressedImage = null;
            this.btnSet.Radius = 4;
            this.btnSet.ShowButtonBorder = true;
            this.btnSet.Size = new System.Drawing.Size(46, 24);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "设置";
            this.btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSet.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 2, 5);
            this.btnSet.TextPadding = 0;
            this.btnSet.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSet.Click += new System.EventHandler(this.BtnSet_Click);
            // 
            // pnlMini
            // 
            this.pnlMini.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMini.BackColor = System.Drawing.Color.Transparent;
            this.pnlMini.Location = new System.Drawing.Point(94, 15);
            this.pnlMini.Name = "pnlMini";
            this.pnlMini.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMini.RightBottom")));
            this.pnlMini.Size = new System.Drawing.Size(552, 70);
            this.pnlMini.TabIndex = 1;
            this.pnlMini.Text = "";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.contentLabel1.Location = new System.Drawing.Point(18, 43);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(70, 19);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = "全部";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlSplit0
            // 
            this.pnlSplit0.BackColor = System.Drawing.Color.Transparent;
            this.pnlSplit0.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplit0.Location = new System.Drawing.Point(0, 116);
            this.pnlSplit0.Name = "pnlSplit0";
            this.pnlSplit0.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSplit0.RightBottom")));
            this.pnlSplit0.Size = new System.Drawing.Size(786, 20);
            this.pnlSplit0.TabIndex = 1;
            this.pnlSplit0.Text = "";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.White;
            this.pnlSearch.Controls.Add(this.dSkinPanel2);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlSearch.DuiBackgroundRender.Radius = 4;
            this.pnlSearch.DuiBackgroundRender.RenderBorders = true;
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(16);
            this.pnlSearch.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSearch.RightBottom")));
            this.pnlSearch.Size = new System.Drawing.Size(786, 116);
            this.pnlSearch.TabIndex = 7;
            this.pnlSearch.Text = "";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.BackgroundImage = global::TorveRex.Pro.Properties.Resources.topBack;
            this.dSkinPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dSkinPanel2.Controls.Add(this.btnSearch);
            this.dSkinPanel2.Controls.Add(this.txtSearch);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel2.Location = new System.Drawing.Point(16, 16);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(754, 84);
            this.dSkinPanel2.TabIndex = 0;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSearch.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSearch.ButtonBorderWidth = 1;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSearch.DuiBackgroundRender.Radius = 4;
            this.btnSearch.DuiBackgroundRender.RenderBorders = true;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSearch.HoverImage = null;
            this.btnSearch.Location = new System.Drawing.Point(444, 25);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.NormalImage = null;
            this.btnSearch.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSearch.PressedImage = null;
            this.btnSearch.Radius = 4;
            this.btnSearch.ShowButtonBorder = true;
            this.btnSearch.Size = new System.Drawing.Size(60, 32);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "搜索";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSearch.TextPadding = 0;
            this.btnSearch.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // lblAllTitle
            // 
            this.lblAllTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAllTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAllTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblAllTitle.Location = new System.Drawing.Point(20, 15);
            this.lblAllTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblAllTitle.Name = "lblAllTitle";
            this.lblAllTitle.Size = new System.Drawing.Size(81, 27);
            this.lblAllTitle.TabIndex = 4;
            this.lblAllTitle.Text = "功能体验";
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
            this.pnlLeftBase.BackColor = System.Drawing.Color.FromArgb(228, 237, 244);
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
            // txtSearch
            // 
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.BitmapCache = false;
            this.txtSearch.Location = new System.Drawing.Point(233, 25);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtSearch.RightBottom")));
            this.txtSearch.Size = new System.Drawing.Size(247, 32);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.WaterText = "请输入功能名称";
            this.txtSearch.SearchClick += new System.EventHandler(this.BtnSearch_Click);
            // 
            // AllFuncsByTypeForm_CY
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1050, 600);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.KeyPreview = true;
            this.Name = "AllFuncsByTypeForm_CY";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "全部功能";
            this.Load += new System.EventHandler(this.AllFuncsByTypeFormNew_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlSettingMini.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.pnlLeftBase.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinPanel pnlRight;
        private DSkin.Controls.DSkinFlowLayoutPanel flowPnlFunList;
        private LorroLin.Component.CtrNoResult ctrNoResult1;
        private DSkin.Controls.DSkinPanel pnlLeftBase;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.DSkinFlowLayoutPanel fpnlApplicationType;
        private TalreNex.Controls.GridTitle lblAllTitle;
        private DSkin.Controls.DSkinPanel pnlSearch;
        private DSkin.Controls.DSkinPanel pnlSplit1;
        private DSkin.Controls.DSkinPanel pnlSettingMini;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private DSkin.Controls.DSkinPanel pnlSplit0;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private TalreNex.Controls.BlueButton btnSearch;
        private DSkin.Controls.DSkinPanel pnlMini;
        private TalreNex.Controls.ContentLabel lblExpand;
        private TalreNex.Controls.WhiteBlueButton btnSet;
        private DSkin.Controls.DSkinPanel pnlSettingExpand;
        private DSkin.DirectUI.DuiPictureBox duiPictureBox1;
        private TalreNex.Controls.UserSearch txtSearch;
    }
}
