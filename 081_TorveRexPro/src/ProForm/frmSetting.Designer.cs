namespace TorveRex.Pro.ProForm
{
    partial class frmSetting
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
            DSkin.Controls.BlendColor blendColor1 = new DSkin.Controls.BlendColor();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetting));
            this.hoverBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.dSkinNewPanel1 = new DSkin.Controls.DSkinPanel();
            this.tabSetting = new DSkin.Controls.DSkinTabBar();
            this.tabUserInfo = new DSkin.Controls.DSkinTabItem();
            this.dSkinTabItem2 = new DSkin.Controls.DSkinTabItem();
            this.tabAutoBak = new DSkin.Controls.DSkinTabItem();
            this.tabFormat = new DSkin.Controls.DSkinTabItem();
            this.dSkinTabItem4 = new DSkin.Controls.DSkinTabItem();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.pnlSetting = new DSkin.Controls.DSkinPanel();
            this.pnlAboutUs = new DSkin.Controls.DSkinPanel();
            this.pnlSoftwareInfo = new DSkin.Controls.DSkinPanel();
            this.pnlCheckUpdate = new DSkin.Controls.DSkinPanel();
            this.pnlUpdate4 = new DSkin.Controls.DSkinPanel();
            this.lblDownload = new TalreNex.Controls.ContentLabel();
            this.btnDownload = new TalreNex.Controls.BlueButton();
            this.pnlUpdate3 = new DSkin.Controls.DSkinPanel();
            this.lblUpdateInfo = new TalreNex.Controls.ContentLabel();
            this.pnlUpdate2 = new DSkin.Controls.DSkinPanel();
            this.picChecking = new DSkin.Controls.DSkinPictureBox();
            this.lblChecking = new TalreNex.Controls.ContentLabel();
            this.pnlUpdate1 = new DSkin.Controls.DSkinPanel();
            this.btnCheckUpdate = new TalreNex.Controls.BlueButton();
            this.lblInfo_Zcdh = new TalreNex.Controls.ContentLabel();
            this.lblInfo_Bqsy = new TalreNex.Controls.ContentLabel();
            this.lblInfo_Gswz = new TalreNex.Controls.ContentLabel();
            this.lblInfo_Fxrq = new TalreNex.Controls.ContentLabel();
            this.linkMore = new TalreNex.Controls.BlueLinkLabel();
            this.lblVersion = new TalreNex.Controls.ContentLabel();
            this.lblSoftwareName = new TalreNex.Controls.ContentLabel();
            this.picLogo = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel4 = new TalreNex.Controls.ContentLabel();
            this.lblAboutUs = new TalreNex.Controls.ContentLabel();
            this.panFormat = new DSkin.Controls.DSkinPanel();
            this.panFormatSetting = new DSkin.Controls.DSkinPanel();
            this.cbxBQ = new DSkin.Controls.DSkinCheckBox();
            this.cbxEtbp = new DSkin.Controls.DSkinCheckBox();
            this.contentLabel8 = new TalreNex.Controls.ContentLabel();
            this.lblFormatTitle = new TalreNex.Controls.ContentLabel();
            this.pnlAutoBak = new DSkin.Controls.DSkinPanel();
            this.pnlBak = new DSkin.Controls.DSkinPanel();
            this.ckbNotice = new DSkin.Controls.DSkinCheckBox();
            this.btnEditPath = new TalreNex.Controls.BlueButton();
            this.txtDefaultPath = new TalreNex.Controls.NormalTextBox();
            this.txtTime = new TalreNex.Controls.NormalTextBox();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.lblDefaultPath = new TalreNex.Controls.ContentLabel();
            this.lblBakTime = new TalreNex.Controls.ContentLabel();
            this.contentLabel3 = new TalreNex.Controls.ContentLabel();
            this.lblBakTip = new TalreNex.Controls.ContentLabel();
            this.titleBak = new TalreNex.Controls.ContentLabel();
            this.pnlTheme = new DSkin.Controls.DSkinPanel();
            this.pnlThemeList = new DSkin.Controls.DSkinPanel();
            this.splitTheme = new TalreNex.Controls.ContentLabel();
            this.lblTheme = new TalreNex.Controls.ContentLabel();
            this.pnlUser = new DSkin.Controls.DSkinPanel();
            this.pnlUserControl = new DSkin.Controls.DSkinPanel();
            this.splitUser = new TalreNex.Controls.ContentLabel();
            this.titleUser = new TalreNex.Controls.ContentLabel();
            this.mainPanel.SuspendLayout();
            this.dSkinNewPanel1.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            this.pnlAboutUs.SuspendLayout();
            this.pnlSoftwareInfo.SuspendLayout();
            this.pnlCheckUpdate.SuspendLayout();
            this.pnlUpdate4.SuspendLayout();
            this.pnlUpdate3.SuspendLayout();
            this.pnlUpdate2.SuspendLayout();
            this.pnlUpdate1.SuspendLayout();
            this.panFormat.SuspendLayout();
            this.panFormatSetting.SuspendLayout();
            this.pnlAutoBak.SuspendLayout();
            this.pnlBak.SuspendLayout();
            this.pnlTheme.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1280, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.mainPanel.Controls.Add(this.pnlSetting);
            this.mainPanel.Controls.Add(this.dSkinPanel1);
            this.mainPanel.Controls.Add(this.dSkinNewPanel1);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(15);
            this.mainPanel.Size = new System.Drawing.Size(1280, 869);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // hoverBrush
            // 
            blendColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(156)))), ((int)(((byte)(246)))));
            blendColor1.Position = 1F;
            this.hoverBrush.Colors.AddRange(new DSkin.Controls.BlendColor[] {
            blendColor1});
            this.hoverBrush.GammaCorrection = false;
            this.hoverBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            // 
            // dSkinNewPanel1
            // 
            this.dSkinNewPanel1.BackColor = System.Drawing.Color.White;
            this.dSkinNewPanel1.Controls.Add(this.tabSetting);
            this.dSkinNewPanel1.Controls.Add(this.contentLabel1);
            this.dSkinNewPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dSkinNewPanel1.Location = new System.Drawing.Point(15, 15);
            this.dSkinNewPanel1.Name = "dSkinNewPanel1";
            this.dSkinNewPanel1.Padding = new System.Windows.Forms.Padding(16);
            this.dSkinNewPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinNewPanel1.RightBottom")));
            this.dSkinNewPanel1.Size = new System.Drawing.Size(200, 839);
            this.dSkinNewPanel1.TabIndex = 0;
            this.dSkinNewPanel1.Text = "dSkinNewPanel1";
            // 
            // tabSetting
            // 
            this.tabSetting.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSetting.EnabledLayoutContent = true;
            this.tabSetting.Items.AddRange(new DSkin.DirectUI.DuiBaseControl[] {
            this.tabUserInfo,
            this.dSkinTabItem2,
            this.tabAutoBak,
            this.tabFormat,
            this.dSkinTabItem4});
            this.tabSetting.Location = new System.Drawing.Point(16, 47);
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tabSetting.Size = new System.Drawing.Size(168, 776);
            this.tabSetting.TabIndex = 3;
            this.tabSetting.Text = "dSkinTabBar1";
            this.tabSetting.TabControlSelectedIndexChanged += new System.EventHandler<DSkin.Controls.DSkinTabBarEventArgs>(this.DSkinTabBar1_TabControlSelectedIndexChanged);
            // 
            // tabUserInfo
            // 
            this.tabUserInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabUserInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabUserInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).HoverBrush = this.hoverBrush;
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).HoverImage = global::TorveRex.Pro.Properties.Resources.icon_User_blue;
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).Image = global::TorveRex.Pro.Properties.Resources.icon_User;
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).ImageOffset = new System.Drawing.Point(25, 0);
            this.tabUserInfo.Location = new System.Drawing.Point(0, 0);
            this.tabUserInfo.Name = "tabUserInfo";
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.tabUserInfo)).PressedImage = global::TorveRex.Pro.Properties.Resources.icon_Theme_blue;
            this.tabUserInfo.Size = new System.Drawing.Size(180, 50);
            this.tabUserInfo.TabIndex = 1;
            this.tabUserInfo.TabPage = null;
            this.tabUserInfo.Tag = "userInfo";
            this.tabUserInfo.Text = "个人信息";
            this.tabUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabUserInfo.TextInnerPadding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.tabUserInfo.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.DSkinTabItem_MouseClick);
            // 
            // dSkinTabItem2
            // 
            this.dSkinTabItem2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinTabItem2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dSkinTabItem2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).HoverBrush = this.hoverBrush;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).HoverImage = global::TorveRex.Pro.Properties.Resources.icon_Theme_blue;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).Image = global::TorveRex.Pro.Properties.Resources.icon_Theme;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).ImageOffset = new System.Drawing.Point(25, 0);
            this.dSkinTabItem2.Location = new System.Drawing.Point(0, 50);
            this.dSkinTabItem2.Name = "dSkinTabItem2";
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem2)).PressedImage = global::TorveRex.Pro.Properties.Resources.icon_Theme_blue;
            this.dSkinTabItem2.Size = new System.Drawing.Size(180, 50);
            this.dSkinTabItem2.TabIndex = 2;
            this.dSkinTabItem2.TabPage = null;
            this.dSkinTabItem2.Tag = "theme";
            this.dSkinTabItem2.Text = "界面风格";
            this.dSkinTabItem2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinTabItem2.TextInnerPadding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.dSkinTabItem2.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.DSkinTabItem_MouseClick);
            // 
            // tabAutoBak
            // 
            this.tabAutoBak.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabAutoBak.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabAutoBak.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).HoverBrush = this.hoverBrush;
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).HoverImage = global::TorveRex.Pro.Properties.Resources.icon_File_blue;
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).Image = global::TorveRex.Pro.Properties.Resources.icon_File;
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).ImageOffset = new System.Drawing.Point(25, 0);
            this.tabAutoBak.Location = new System.Drawing.Point(0, 100);
            this.tabAutoBak.Name = "tabAutoBak";
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.tabAutoBak)).PressedImage = global::TorveRex.Pro.Properties.Resources.icon_File_blue;
            this.tabAutoBak.Size = new System.Drawing.Size(180, 50);
            this.tabAutoBak.TabIndex = 3;
            this.tabAutoBak.TabPage = null;
            this.tabAutoBak.Tag = "autoBak";
            this.tabAutoBak.Text = "项目备份设置";
            this.tabAutoBak.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabAutoBak.TextInnerPadding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.tabAutoBak.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.DSkinTabItem_MouseClick);
            // 
            // tabFormat
            // 
            this.tabFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabFormat.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).HoverBrush = this.hoverBrush;
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).HoverImage = global::TorveRex.Pro.Properties.Resources.icon_File_blue;
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).Image = global::TorveRex.Pro.Properties.Resources.icon_File;
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).ImageOffset = new System.Drawing.Point(25, 0);
            this.tabFormat.Location = new System.Drawing.Point(0, 150);
            this.tabFormat.Name = "tabFormat";
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.tabFormat)).PressedImage = global::TorveRex.Pro.Properties.Resources.icon_File_blue;
            this.tabFormat.Size = new System.Drawing.Size(180, 50);
            this.tabFormat.TabIndex = 3;
            this.tabFormat.TabPage = null;
            this.tabFormat.Tag = "format";
            this.tabFormat.Text = "格式化设置";
            this.tabFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabFormat.TextInnerPadding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.tabFormat.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.DSkinTabItem_MouseClick);
            // 
            // dSkinTabItem4
            // 
            this.dSkinTabItem4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dSkinTabItem4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dSkinTabItem4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).HoverBrush = this.hoverBrush;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).HoverImage = global::TorveRex.Pro.Properties.Resources.icon_Info_blue;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).Image = global::TorveRex.Pro.Properties.Resources.icon_Info;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).ImageOffset = new System.Drawing.Point(25, 0);
            this.dSkinTabItem4.Location = new System.Drawing.Point(0, 200);
            this.dSkinTabItem4.Name = "dSkinTabItem4";
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(246)))));
            ((DSkin.DirectUI.DuiButton)(this.dSkinTabItem4)).PressedImage = global::TorveRex.Pro.Properties.Resources.icon_Info_blue;
            this.dSkinTabItem4.Size = new System.Drawing.Size(180, 50);
            this.dSkinTabItem4.TabIndex = 4;
            this.dSkinTabItem4.TabPage = null;
            this.dSkinTabItem4.Tag = "aboutUs";
            this.dSkinTabItem4.Text = "关于我们";
            this.dSkinTabItem4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dSkinTabItem4.TextInnerPadding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.dSkinTabItem4.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.DSkinTabItem_MouseClick);
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.Black;
            this.contentLabel1.Location = new System.Drawing.Point(16, 16);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(168, 31);
            this.contentLabel1.TabIndex = 4;
            this.contentLabel1.Text = "设置列表";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dSkinPanel1.Location = new System.Drawing.Point(215, 15);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(15, 839);
            this.dSkinPanel1.TabIndex = 1;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // pnlSetting
            // 
            this.pnlSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlSetting.AutoScroll = true;
            this.pnlSetting.BackColor = System.Drawing.Color.White;
            this.pnlSetting.Controls.Add(this.pnlAboutUs);
            this.pnlSetting.Controls.Add(this.panFormat);
            this.pnlSetting.Controls.Add(this.pnlAutoBak);
            this.pnlSetting.Controls.Add(this.pnlTheme);
            this.pnlSetting.Controls.Add(this.pnlUser);
            this.pnlSetting.Location = new System.Drawing.Point(230, 15);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSetting.RightBottom")));
            this.pnlSetting.Size = new System.Drawing.Size(1035, 839);
            this.pnlSetting.TabIndex = 2;
            this.pnlSetting.Text = "dSkinPanel2";
            // 
            // pnlAboutUs
            // 
            this.pnlAboutUs.BackColor = System.Drawing.Color.Transparent;
            this.pnlAboutUs.Controls.Add(this.pnlSoftwareInfo);
            this.pnlAboutUs.Controls.Add(this.contentLabel4);
            this.pnlAboutUs.Controls.Add(this.lblAboutUs);
            this.pnlAboutUs.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAboutUs.Location = new System.Drawing.Point(0, 911);
            this.pnlAboutUs.Name = "aboutUs";
            this.pnlAboutUs.Padding = new System.Windows.Forms.Padding(20, 28, 20, 0);
            this.pnlAboutUs.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAboutUs.RightBottom")));
            this.pnlAboutUs.Size = new System.Drawing.Size(1018, 330);
            this.pnlAboutUs.TabIndex = 4;
            this.pnlAboutUs.Text = "pnlAboutUs";
            // 
            // pnlSoftwareInfo
            // 
            this.pnlSoftwareInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlSoftwareInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSoftwareInfo.Controls.Add(this.pnlCheckUpdate);
            this.pnlSoftwareInfo.Controls.Add(this.lblInfo_Zcdh);
            this.pnlSoftwareInfo.Controls.Add(this.lblInfo_Bqsy);
            this.pnlSoftwareInfo.Controls.Add(this.lblInfo_Gswz);
            this.pnlSoftwareInfo.Controls.Add(this.lblInfo_Fxrq);
            this.pnlSoftwareInfo.Controls.Add(this.linkMore);
            this.pnlSoftwareInfo.Controls.Add(this.lblVersion);
            this.pnlSoftwareInfo.Controls.Add(this.lblSoftwareName);
            this.pnlSoftwareInfo.Controls.Add(this.picLogo);
            this.pnlSoftwareInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSoftwareInfo.Location = new System.Drawing.Point(20, 60);
            this.pnlSoftwareInfo.Name = "pnlSoftwareInfo";
            this.pnlSoftwareInfo.Padding = new System.Windows.Forms.Padding(10);
            this.pnlSoftwareInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSoftwareInfo.RightBottom")));
            this.pnlSoftwareInfo.Size = new System.Drawing.Size(978, 270);
            this.pnlSoftwareInfo.TabIndex = 6;
            this.pnlSoftwareInfo.Text = "dSkinPanel5";
            // 
            // pnlCheckUpdate
            // 
            this.pnlCheckUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCheckUpdate.BackColor = System.Drawing.Color.Transparent;
            this.pnlCheckUpdate.Controls.Add(this.pnlUpdate4);
            this.pnlCheckUpdate.Controls.Add(this.pnlUpdate3);
            this.pnlCheckUpdate.Controls.Add(this.pnlUpdate2);
            this.pnlCheckUpdate.Controls.Add(this.pnlUpdate1);
            this.pnlCheckUpdate.Location = new System.Drawing.Point(729, 31);
            this.pnlCheckUpdate.Name = "pnlCheckUpdate";
            this.pnlCheckUpdate.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCheckUpdate.RightBottom")));
            this.pnlCheckUpdate.Size = new System.Drawing.Size(219, 137);
            this.pnlCheckUpdate.TabIndex = 6;
            this.pnlCheckUpdate.Text = "dSkinPanel5";
            // 
            // pnlUpdate4
            // 
            this.pnlUpdate4.BackColor = System.Drawing.Color.Transparent;
            this.pnlUpdate4.Controls.Add(this.lblDownload);
            this.pnlUpdate4.Controls.Add(this.btnDownload);
            this.pnlUpdate4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpdate4.Location = new System.Drawing.Point(0, 93);
            this.pnlUpdate4.Name = "pnlUpdate4";
            this.pnlUpdate4.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUpdate4.RightBottom")));
            this.pnlUpdate4.Size = new System.Drawing.Size(219, 32);
            this.pnlUpdate4.TabIndex = 3;
            this.pnlUpdate4.Text = "dSkinPanel5";
            this.pnlUpdate4.Visible = false;
            // 
            // lblDownload
            // 
            this.lblDownload.AutoEllipsis = true;
            this.lblDownload.AutoSize = false;
            this.lblDownload.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDownload.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.lblDownload.Location = new System.Drawing.Point(10, 0);
            this.lblDownload.Margin = new System.Windows.Forms.Padding(0);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(120, 32);
            this.lblDownload.TabIndex = 2;
            this.lblDownload.Text = "最新版本下载:";
            this.lblDownload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownload.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnDownload
            // 
            this.btnDownload.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDownload.ButtonBorderWidth = 1;
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDownload.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDownload.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDownload.DuiBackgroundRender.Radius = 4;
            this.btnDownload.DuiBackgroundRender.RenderBorders = true;
            this.btnDownload.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDownload.ForeColor = System.Drawing.Color.White;
            this.btnDownload.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDownload.HoverImage = null;
            this.btnDownload.Location = new System.Drawing.Point(130, 0);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(0);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.NormalImage = null;
            this.btnDownload.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDownload.PressedImage = null;
            this.btnDownload.Radius = 4;
            this.btnDownload.ShowButtonBorder = true;
            this.btnDownload.Size = new System.Drawing.Size(89, 32);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "立即下载";
            this.btnDownload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDownload.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDownload.TextPadding = 0;
            this.btnDownload.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlUpdate3
            // 
            this.pnlUpdate3.BackColor = System.Drawing.Color.Transparent;
            this.pnlUpdate3.Controls.Add(this.lblUpdateInfo);
            this.pnlUpdate3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpdate3.Location = new System.Drawing.Point(0, 65);
            this.pnlUpdate3.Name = "pnlUpdate3";
            this.pnlUpdate3.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUpdate3.RightBottom")));
            this.pnlUpdate3.Size = new System.Drawing.Size(219, 28);
            this.pnlUpdate3.TabIndex = 2;
            this.pnlUpdate3.Text = "dSkinPanel5";
            this.pnlUpdate3.Visible = false;
            // 
            // lblUpdateInfo
            // 
            this.lblUpdateInfo.AutoEllipsis = true;
            this.lblUpdateInfo.AutoSize = false;
            this.lblUpdateInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUpdateInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUpdateInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.lblUpdateInfo.Location = new System.Drawing.Point(156, 0);
            this.lblUpdateInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblUpdateInfo.Name = "lblUpdateInfo";
            this.lblUpdateInfo.Size = new System.Drawing.Size(63, 28);
            this.lblUpdateInfo.TabIndex = 0;
            this.lblUpdateInfo.Text = "检测成功";
            this.lblUpdateInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUpdateInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlUpdate2
            // 
            this.pnlUpdate2.BackColor = System.Drawing.Color.Transparent;
            this.pnlUpdate2.Controls.Add(this.picChecking);
            this.pnlUpdate2.Controls.Add(this.lblChecking);
            this.pnlUpdate2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpdate2.Location = new System.Drawing.Point(0, 37);
            this.pnlUpdate2.Name = "pnlUpdate2";
            this.pnlUpdate2.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUpdate2.RightBottom")));
            this.pnlUpdate2.Size = new System.Drawing.Size(219, 28);
            this.pnlUpdate2.TabIndex = 1;
            this.pnlUpdate2.Text = "dSkinPanel5";
            this.pnlUpdate2.Visible = false;
            // 
            // picChecking
            // 
            this.picChecking.Dock = System.Windows.Forms.DockStyle.Right;
            this.picChecking.Image = global::TorveRex.Pro.Properties.Resources.loading;
            this.picChecking.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.loading};
            this.picChecking.Location = new System.Drawing.Point(91, 0);
            this.picChecking.Name = "picChecking";
            this.picChecking.Size = new System.Drawing.Size(22, 28);
            this.picChecking.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picChecking.TabIndex = 1;
            this.picChecking.Text = "dSkinPictureBox2";
            // 
            // lblChecking
            // 
            this.lblChecking.AutoEllipsis = true;
            this.lblChecking.AutoSize = false;
            this.lblChecking.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblChecking.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblChecking.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.lblChecking.Location = new System.Drawing.Point(113, 0);
            this.lblChecking.Margin = new System.Windows.Forms.Padding(0);
            this.lblChecking.Name = "lblChecking";
            this.lblChecking.Size = new System.Drawing.Size(106, 28);
            this.lblChecking.TabIndex = 0;
            this.lblChecking.Text = "检测更新中……";
            this.lblChecking.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChecking.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlUpdate1
            // 
            this.pnlUpdate1.BackColor = System.Drawing.Color.Transparent;
            this.pnlUpdate1.Controls.Add(this.btnCheckUpdate);
            this.pnlUpdate1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpdate1.Location = new System.Drawing.Point(0, 0);
            this.pnlUpdate1.Name = "pnlUpdate1";
            this.pnlUpdate1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUpdate1.RightBottom")));
            this.pnlUpdate1.Size = new System.Drawing.Size(219, 37);
            this.pnlUpdate1.TabIndex = 0;
            this.pnlUpdate1.Text = "dSkinPanel5";
            // 
            // btnCheckUpdate
            // 
            this.btnCheckUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckUpdate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCheckUpdate.ButtonBorderWidth = 1;
            this.btnCheckUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheckUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheckUpdate.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCheckUpdate.DuiBackgroundRender.Radius = 4;
            this.btnCheckUpdate.DuiBackgroundRender.RenderBorders = true;
            this.btnCheckUpdate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCheckUpdate.ForeColor = System.Drawing.Color.White;
            this.btnCheckUpdate.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCheckUpdate.HoverImage = null;
            this.btnCheckUpdate.Location = new System.Drawing.Point(128, 0);
            this.btnCheckUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckUpdate.Name = "btnCheckUpdate";
            this.btnCheckUpdate.NormalImage = null;
            this.btnCheckUpdate.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCheckUpdate.PressedImage = null;
            this.btnCheckUpdate.Radius = 4;
            this.btnCheckUpdate.ShowButtonBorder = true;
            this.btnCheckUpdate.Size = new System.Drawing.Size(89, 32);
            this.btnCheckUpdate.TabIndex = 0;
            this.btnCheckUpdate.Text = "检查更新";
            this.btnCheckUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheckUpdate.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCheckUpdate.TextPadding = 0;
            this.btnCheckUpdate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCheckUpdate.Click += new System.EventHandler(this.BtnCheckUpdate_Click);
            // 
            // lblInfo_Zcdh
            // 
            this.lblInfo_Zcdh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_Zcdh.AutoEllipsis = true;
            this.lblInfo_Zcdh.AutoSize = false;
            this.lblInfo_Zcdh.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo_Zcdh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblInfo_Zcdh.Location = new System.Drawing.Point(27, 165);
            this.lblInfo_Zcdh.Margin = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.lblInfo_Zcdh.Name = "lblInfo_Zcdh";
            this.lblInfo_Zcdh.Size = new System.Drawing.Size(972, 22);
            this.lblInfo_Zcdh.TabIndex = 5;
            this.lblInfo_Zcdh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo_Zcdh.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblInfo_Bqsy
            // 
            this.lblInfo_Bqsy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_Bqsy.AutoEllipsis = true;
            this.lblInfo_Bqsy.AutoSize = false;
            this.lblInfo_Bqsy.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo_Bqsy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblInfo_Bqsy.Location = new System.Drawing.Point(27, 137);
            this.lblInfo_Bqsy.Margin = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.lblInfo_Bqsy.Name = "lblInfo_Bqsy";
            this.lblInfo_Bqsy.Size = new System.Drawing.Size(972, 22);
            this.lblInfo_Bqsy.TabIndex = 5;
            this.lblInfo_Bqsy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo_Bqsy.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblInfo_Gswz
            // 
            this.lblInfo_Gswz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_Gswz.AutoEllipsis = true;
            this.lblInfo_Gswz.AutoSize = false;
            this.lblInfo_Gswz.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo_Gswz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblInfo_Gswz.Location = new System.Drawing.Point(27, 109);
            this.lblInfo_Gswz.Margin = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.lblInfo_Gswz.Name = "lblInfo_Gswz";
            this.lblInfo_Gswz.Size = new System.Drawing.Size(972, 22);
            this.lblInfo_Gswz.TabIndex = 5;
            this.lblInfo_Gswz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo_Gswz.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblInfo_Fxrq
            // 
            this.lblInfo_Fxrq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo_Fxrq.AutoEllipsis = true;
            this.lblInfo_Fxrq.AutoSize = false;
            this.lblInfo_Fxrq.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo_Fxrq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblInfo_Fxrq.Location = new System.Drawing.Point(27, 81);
            this.lblInfo_Fxrq.Margin = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.lblInfo_Fxrq.Name = "lblInfo_Fxrq";
            this.lblInfo_Fxrq.Size = new System.Drawing.Size(972, 22);
            this.lblInfo_Fxrq.TabIndex = 5;
            this.lblInfo_Fxrq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo_Fxrq.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // linkMore
            // 
            this.linkMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkMore.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkMore.Location = new System.Drawing.Point(27, 207);
            this.linkMore.Margin = new System.Windows.Forms.Padding(0);
            this.linkMore.Name = "linkMore";
            this.linkMore.Size = new System.Drawing.Size(45, 21);
            this.linkMore.TabIndex = 3;
            this.linkMore.Text = "了解更多";
            this.linkMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkMore.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkMore.Click += new System.EventHandler(this.LinkMore_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.AutoEllipsis = true;
            this.lblVersion.AutoSize = false;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.lblVersion.Location = new System.Drawing.Point(79, 49);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(972, 22);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "v3.1.0第二版（20190517）";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVersion.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSoftwareName
            // 
            this.lblSoftwareName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSoftwareName.AutoEllipsis = true;
            this.lblSoftwareName.AutoSize = false;
            this.lblSoftwareName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSoftwareName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.lblSoftwareName.Location = new System.Drawing.Point(79, 25);
            this.lblSoftwareName.Margin = new System.Windows.Forms.Padding(0);
            this.lblSoftwareName.Name = "lblSoftwareName";
            this.lblSoftwareName.Size = new System.Drawing.Size(972, 25);
            this.lblSoftwareName.TabIndex = 1;
            this.lblSoftwareName.Text = "电子评标工具";
            this.lblSoftwareName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSoftwareName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
            this.picLogo.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.picLogo.DuiBackgroundRender.Radius = 40;
            this.picLogo.DuiBackgroundRender.RenderBorders = true;
            this.picLogo.Image = null;
            this.picLogo.Images = null;
            this.picLogo.Location = new System.Drawing.Point(27, 27);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(40, 40);
            this.picLogo.TabIndex = 0;
            this.picLogo.Text = "dSkinPictureBox2";
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.Black;
            this.contentLabel4.Location = new System.Drawing.Point(20, 56);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(978, 4);
            this.contentLabel4.TabIndex = 7;
            this.contentLabel4.Text = "nm";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblAboutUs
            // 
            this.lblAboutUs.AutoEllipsis = true;
            this.lblAboutUs.AutoSize = false;
            this.lblAboutUs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAboutUs.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAboutUs.ForeColor = System.Drawing.Color.Black;
            this.lblAboutUs.Location = new System.Drawing.Point(20, 28);
            this.lblAboutUs.Margin = new System.Windows.Forms.Padding(0);
            this.lblAboutUs.Name = "lblAboutUs";
            this.lblAboutUs.Size = new System.Drawing.Size(978, 28);
            this.lblAboutUs.TabIndex = 5;
            this.lblAboutUs.Text = "关于我们";
            this.lblAboutUs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAboutUs.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblAboutUs.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // panFormat
            // 
            this.panFormat.BackColor = System.Drawing.Color.Transparent;
            this.panFormat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panFormat.Controls.Add(this.panFormatSetting);
            this.panFormat.Controls.Add(this.contentLabel8);
            this.panFormat.Controls.Add(this.lblFormatTitle);
            this.panFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFormat.Location = new System.Drawing.Point(0, 758);
            this.panFormat.Name = "format";
            this.panFormat.Padding = new System.Windows.Forms.Padding(20, 28, 20, 0);
            this.panFormat.RightBottom = ((System.Drawing.Image)(resources.GetObject("panFormat.RightBottom")));
            this.panFormat.Size = new System.Drawing.Size(1018, 153);
            this.panFormat.TabIndex = 7;
            this.panFormat.Text = "panFormat";
            // 
            // panFormatSetting
            // 
            this.panFormatSetting.BackColor = System.Drawing.Color.Transparent;
            this.panFormatSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panFormatSetting.Controls.Add(this.cbxBQ);
            this.panFormatSetting.Controls.Add(this.cbxEtbp);
            this.panFormatSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFormatSetting.Location = new System.Drawing.Point(20, 60);
            this.panFormatSetting.Name = "panFormatSetting";
            this.panFormatSetting.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panFormatSetting.RightBottom = ((System.Drawing.Image)(resources.GetObject("panFormatSetting.RightBottom")));
            this.panFormatSetting.Size = new System.Drawing.Size(978, 93);
            this.panFormatSetting.TabIndex = 4;
            this.panFormatSetting.Text = "dSkinPanel5";
            // 
            // cbxBQ
            // 
            this.cbxBQ.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbxBQ.Checked = true;
            this.cbxBQ.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.cbxBQ.CheckFlagColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.cbxBQ.CheckRectBackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.cbxBQ.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.cbxBQ.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.cbxBQ.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.cbxBQ.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.cbxBQ.CheckRectColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.cbxBQ.CheckRectWidth = 14;
            this.cbxBQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxBQ.Enabled = false;
            this.cbxBQ.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbxBQ.ForeColor = System.Drawing.Color.Black;
            this.cbxBQ.InnerPaddingWidth = 2;
            this.cbxBQ.InnerRectInflate = 3;
            this.cbxBQ.Location = new System.Drawing.Point(27, 52);
            this.cbxBQ.Name = "cbxBQ";
            this.cbxBQ.Size = new System.Drawing.Size(170, 24);
            this.cbxBQ.SpaceBetweenCheckMarkAndText = 3;
            this.cbxBQ.TabIndex = 8;
            this.cbxBQ.Text = "是否开启标清文件";
            this.cbxBQ.TextColorDisabled = System.Drawing.Color.Black;
            this.cbxBQ.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // cbxEtbp
            // 
            this.cbxEtbp.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbxEtbp.Checked = false;
            this.cbxEtbp.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.cbxEtbp.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.cbxEtbp.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.cbxEtbp.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.cbxEtbp.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.cbxEtbp.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.cbxEtbp.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.cbxEtbp.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.cbxEtbp.CheckRectWidth = 14;
            this.cbxEtbp.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.cbxEtbp.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbxEtbp.ForeColor = System.Drawing.Color.Black;
            this.cbxEtbp.InnerPaddingWidth = 2;
            this.cbxEtbp.InnerRectInflate = 3;
            this.cbxEtbp.Location = new System.Drawing.Point(27, 18);
            this.cbxEtbp.Name = "cbxEtbp";
            this.cbxEtbp.Size = new System.Drawing.Size(184, 24);
            this.cbxEtbp.SpaceBetweenCheckMarkAndText = 3;
            this.cbxEtbp.TabIndex = 7;
            this.cbxEtbp.Text = "设置默认程序为电标工具";
            this.cbxEtbp.TextColorDisabled = System.Drawing.Color.Gray;
            this.cbxEtbp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // contentLabel8
            // 
            this.contentLabel8.AutoEllipsis = true;
            this.contentLabel8.AutoSize = false;
            this.contentLabel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel8.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel8.ForeColor = System.Drawing.Color.Black;
            this.contentLabel8.Location = new System.Drawing.Point(20, 56);
            this.contentLabel8.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel8.Name = "contentLabel8";
            this.contentLabel8.Size = new System.Drawing.Size(978, 4);
            this.contentLabel8.TabIndex = 6;
            this.contentLabel8.Text = "nm";
            this.contentLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel8.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.contentLabel8.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFormatTitle
            // 
            this.lblFormatTitle.AutoEllipsis = true;
            this.lblFormatTitle.AutoSize = false;
            this.lblFormatTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFormatTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFormatTitle.ForeColor = System.Drawing.Color.Black;
            this.lblFormatTitle.Location = new System.Drawing.Point(20, 28);
            this.lblFormatTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblFormatTitle.Name = "lblFormatTitle";
            this.lblFormatTitle.Size = new System.Drawing.Size(978, 28);
            this.lblFormatTitle.TabIndex = 3;
            this.lblFormatTitle.Text = "格式化设置";
            this.lblFormatTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormatTitle.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblFormatTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlAutoBak
            // 
            this.pnlAutoBak.BackColor = System.Drawing.Color.Transparent;
            this.pnlAutoBak.Controls.Add(this.pnlBak);
            this.pnlAutoBak.Controls.Add(this.contentLabel3);
            this.pnlAutoBak.Controls.Add(this.lblBakTip);
            this.pnlAutoBak.Controls.Add(this.titleBak);
            this.pnlAutoBak.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAutoBak.Location = new System.Drawing.Point(0, 511);
            this.pnlAutoBak.Name = "autoBak";
            this.pnlAutoBak.Padding = new System.Windows.Forms.Padding(20, 28, 20, 0);
            this.pnlAutoBak.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAutoBak.RightBottom")));
            this.pnlAutoBak.Size = new System.Drawing.Size(1018, 247);
            this.pnlAutoBak.TabIndex = 4;
            this.pnlAutoBak.Text = "dSkinPanel5";
            // 
            // pnlBak
            // 
            this.pnlBak.BackColor = System.Drawing.Color.Transparent;
            this.pnlBak.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBak.Controls.Add(this.ckbNotice);
            this.pnlBak.Controls.Add(this.btnEditPath);
            this.pnlBak.Controls.Add(this.txtDefaultPath);
            this.pnlBak.Controls.Add(this.txtTime);
            this.pnlBak.Controls.Add(this.contentLabel2);
            this.pnlBak.Controls.Add(this.lblDefaultPath);
            this.pnlBak.Controls.Add(this.lblBakTime);
            this.pnlBak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBak.Location = new System.Drawing.Point(20, 60);
            this.pnlBak.Name = "pnlBak";
            this.pnlBak.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.pnlBak.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBak.RightBottom")));
            this.pnlBak.Size = new System.Drawing.Size(978, 187);
            this.pnlBak.TabIndex = 4;
            this.pnlBak.Text = "dSkinPanel5";
            // 
            // ckbNotice
            // 
            this.ckbNotice.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ckbNotice.Checked = false;
            this.ckbNotice.CheckFlagColor = System.Drawing.Color.White;
            this.ckbNotice.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.ckbNotice.CheckRectBackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.ckbNotice.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.ckbNotice.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.ckbNotice.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.ckbNotice.CheckRectColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.ckbNotice.CheckRectColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(223)))), ((int)(((byte)(227)))));
            this.ckbNotice.CheckRectWidth = 14;
            this.ckbNotice.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.ckbNotice.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckbNotice.ForeColor = System.Drawing.Color.Black;
            this.ckbNotice.InnerPaddingWidth = 2;
            this.ckbNotice.InnerRectInflate = 3;
            this.ckbNotice.Location = new System.Drawing.Point(27, 125);
            this.ckbNotice.Name = "ckbNotice";
            this.ckbNotice.Size = new System.Drawing.Size(127, 24);
            this.ckbNotice.SpaceBetweenCheckMarkAndText = 3;
            this.ckbNotice.TabIndex = 7;
            this.ckbNotice.Text = "保存时消息提示";
            this.ckbNotice.TextColorDisabled = System.Drawing.Color.Gray;
            this.ckbNotice.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbNotice.CheckedChanged += new System.EventHandler(this.CkbNotice_CheckedChanged);
            // 
            // btnEditPath
            // 
            this.btnEditPath.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnEditPath.ButtonBorderWidth = 1;
            this.btnEditPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditPath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEditPath.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnEditPath.DuiBackgroundRender.Radius = 4;
            this.btnEditPath.DuiBackgroundRender.RenderBorders = true;
            this.btnEditPath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEditPath.ForeColor = System.Drawing.Color.White;
            this.btnEditPath.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnEditPath.HoverImage = null;
            this.btnEditPath.Location = new System.Drawing.Point(649, 74);
            this.btnEditPath.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditPath.Name = "btnEditPath";
            this.btnEditPath.NormalImage = null;
            this.btnEditPath.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnEditPath.PressedImage = null;
            this.btnEditPath.Radius = 4;
            this.btnEditPath.ShowButtonBorder = true;
            this.btnEditPath.Size = new System.Drawing.Size(89, 32);
            this.btnEditPath.TabIndex = 0;
            this.btnEditPath.Text = "修改目录";
            this.btnEditPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditPath.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnEditPath.TextPadding = 0;
            this.btnEditPath.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEditPath.Click += new System.EventHandler(this.BtnEditPath_Click);
            // 
            // txtDefaultPath
            // 
            this.txtDefaultPath.BackColor = System.Drawing.Color.White;
            this.txtDefaultPath.BitmapCache = false;
            this.txtDefaultPath.Enabled = false;
            this.txtDefaultPath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtDefaultPath.Location = new System.Drawing.Point(136, 74);
            this.txtDefaultPath.Margin = new System.Windows.Forms.Padding(0);
            this.txtDefaultPath.Name = "txtDefaultPath";
            this.txtDefaultPath.PasswordChar = '\0';
            this.txtDefaultPath.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtDefaultPath.RightBottom")));
            this.txtDefaultPath.Size = new System.Drawing.Size(500, 32);
            this.txtDefaultPath.TabIndex = 1;
            this.txtDefaultPath.ToolTip = "";
            this.txtDefaultPath.WateText = "";
            // 
            // txtTime
            // 
            this.txtTime.BackColor = System.Drawing.Color.White;
            this.txtTime.BitmapCache = false;
            this.txtTime.Location = new System.Drawing.Point(136, 26);
            this.txtTime.Margin = new System.Windows.Forms.Padding(0);
            this.txtTime.Name = "txtTime";
            this.txtTime.PasswordChar = '\0';
            this.txtTime.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtTime.RightBottom")));
            this.txtTime.Size = new System.Drawing.Size(85, 30);
            this.txtTime.TabIndex = 1;
            this.txtTime.ToolTip = "";
            this.txtTime.WateText = "";
            this.txtTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtTime_KeyPress);
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.Black;
            this.contentLabel2.Location = new System.Drawing.Point(222, 30);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.contentLabel2.Size = new System.Drawing.Size(34, 22);
            this.contentLabel2.TabIndex = 0;
            this.contentLabel2.Text = "分钟";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblDefaultPath
            // 
            this.lblDefaultPath.AutoEllipsis = true;
            this.lblDefaultPath.AutoSize = false;
            this.lblDefaultPath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDefaultPath.ForeColor = System.Drawing.Color.Black;
            this.lblDefaultPath.Location = new System.Drawing.Point(27, 79);
            this.lblDefaultPath.Margin = new System.Windows.Forms.Padding(0);
            this.lblDefaultPath.Name = "lblDefaultPath";
            this.lblDefaultPath.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDefaultPath.Size = new System.Drawing.Size(92, 22);
            this.lblDefaultPath.TabIndex = 0;
            this.lblDefaultPath.Text = "默认目录：";
            this.lblDefaultPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDefaultPath.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblBakTime
            // 
            this.lblBakTime.AutoEllipsis = true;
            this.lblBakTime.AutoSize = false;
            this.lblBakTime.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBakTime.ForeColor = System.Drawing.Color.Black;
            this.lblBakTime.Location = new System.Drawing.Point(27, 30);
            this.lblBakTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblBakTime.Name = "lblBakTime";
            this.lblBakTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblBakTime.Size = new System.Drawing.Size(92, 22);
            this.lblBakTime.SudokuDrawBackImage = true;
            this.lblBakTime.TabIndex = 0;
            this.lblBakTime.Text = "备份时间差：";
            this.lblBakTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBakTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.Black;
            this.contentLabel3.Location = new System.Drawing.Point(20, 56);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(978, 4);
            this.contentLabel3.TabIndex = 6;
            this.contentLabel3.Text = "nm";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblBakTip
            // 
            this.lblBakTip.AutoEllipsis = true;
            this.lblBakTip.AutoSize = false;
            this.lblBakTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBakTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblBakTip.Location = new System.Drawing.Point(110, 32);
            this.lblBakTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblBakTip.Name = "lblBakTip";
            this.lblBakTip.Size = new System.Drawing.Size(282, 24);
            this.lblBakTip.TabIndex = 5;
            this.lblBakTip.Text = "(建议备份时间差设置大于10分钟。)";
            this.lblBakTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBakTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // titleBak
            // 
            this.titleBak.AutoEllipsis = true;
            this.titleBak.AutoSize = false;
            this.titleBak.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBak.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleBak.ForeColor = System.Drawing.Color.Black;
            this.titleBak.Location = new System.Drawing.Point(20, 28);
            this.titleBak.Margin = new System.Windows.Forms.Padding(0);
            this.titleBak.Name = "titleBak";
            this.titleBak.Size = new System.Drawing.Size(978, 28);
            this.titleBak.TabIndex = 3;
            this.titleBak.Text = "项目备份设置";
            this.titleBak.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.titleBak.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.titleBak.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTheme
            // 
            this.pnlTheme.BackColor = System.Drawing.Color.Transparent;
            this.pnlTheme.Controls.Add(this.pnlThemeList);
            this.pnlTheme.Controls.Add(this.splitTheme);
            this.pnlTheme.Controls.Add(this.lblTheme);
            this.pnlTheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTheme.Location = new System.Drawing.Point(0, 273);
            this.pnlTheme.Name = "theme";
            this.pnlTheme.Padding = new System.Windows.Forms.Padding(20, 28, 20, 0);
            this.pnlTheme.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTheme.RightBottom")));
            this.pnlTheme.Size = new System.Drawing.Size(1018, 238);
            this.pnlTheme.TabIndex = 4;
            this.pnlTheme.Text = "pnlTheme";
            // 
            // pnlThemeList
            // 
            this.pnlThemeList.BackColor = System.Drawing.Color.Transparent;
            this.pnlThemeList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlThemeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlThemeList.Location = new System.Drawing.Point(20, 60);
            this.pnlThemeList.Name = "pnlThemeList";
            this.pnlThemeList.Padding = new System.Windows.Forms.Padding(24, 29, 24, 29);
            this.pnlThemeList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlThemeList.RightBottom")));
            this.pnlThemeList.Size = new System.Drawing.Size(978, 178);
            this.pnlThemeList.TabIndex = 3;
            this.pnlThemeList.Text = "dSkinPanel5";
            // 
            // splitTheme
            // 
            this.splitTheme.AutoEllipsis = true;
            this.splitTheme.AutoSize = false;
            this.splitTheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitTheme.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.splitTheme.ForeColor = System.Drawing.Color.Black;
            this.splitTheme.Location = new System.Drawing.Point(20, 56);
            this.splitTheme.Margin = new System.Windows.Forms.Padding(0);
            this.splitTheme.Name = "splitTheme";
            this.splitTheme.Size = new System.Drawing.Size(978, 4);
            this.splitTheme.TabIndex = 4;
            this.splitTheme.Text = "nm";
            this.splitTheme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.splitTheme.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.splitTheme.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTheme
            // 
            this.lblTheme.AutoEllipsis = true;
            this.lblTheme.AutoSize = false;
            this.lblTheme.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTheme.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTheme.ForeColor = System.Drawing.Color.Black;
            this.lblTheme.Location = new System.Drawing.Point(20, 28);
            this.lblTheme.Margin = new System.Windows.Forms.Padding(0);
            this.lblTheme.Name = "lblTheme";
            this.lblTheme.Size = new System.Drawing.Size(978, 28);
            this.lblTheme.TabIndex = 2;
            this.lblTheme.Text = "界面风格";
            this.lblTheme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTheme.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblTheme.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlUser
            // 
            this.pnlUser.BackColor = System.Drawing.Color.Transparent;
            this.pnlUser.Controls.Add(this.pnlUserControl);
            this.pnlUser.Controls.Add(this.splitUser);
            this.pnlUser.Controls.Add(this.titleUser);
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUser.Location = new System.Drawing.Point(0, 0);
            this.pnlUser.Name = "userInfo";
            this.pnlUser.Padding = new System.Windows.Forms.Padding(20, 21, 20, 0);
            this.pnlUser.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUser.RightBottom")));
            this.pnlUser.Size = new System.Drawing.Size(1018, 273);
            this.pnlUser.TabIndex = 3;
            this.pnlUser.Text = "dSkinPanel5";
            // 
            // pnlUserControl
            // 
            this.pnlUserControl.BackColor = System.Drawing.Color.Transparent;
            this.pnlUserControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserControl.Location = new System.Drawing.Point(20, 53);
            this.pnlUserControl.Name = "pnlUserControl";
            this.pnlUserControl.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.pnlUserControl.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUserControl.RightBottom")));
            this.pnlUserControl.Size = new System.Drawing.Size(978, 220);
            this.pnlUserControl.TabIndex = 2;
            this.pnlUserControl.Text = "dSkinPanel5";
            // 
            // splitUser
            // 
            this.splitUser.AutoEllipsis = true;
            this.splitUser.AutoSize = false;
            this.splitUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitUser.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.splitUser.ForeColor = System.Drawing.Color.Black;
            this.splitUser.Location = new System.Drawing.Point(20, 49);
            this.splitUser.Margin = new System.Windows.Forms.Padding(0);
            this.splitUser.Name = "splitUser";
            this.splitUser.Size = new System.Drawing.Size(978, 4);
            this.splitUser.TabIndex = 3;
            this.splitUser.Text = "nm";
            this.splitUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.splitUser.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.splitUser.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // titleUser
            // 
            this.titleUser.AutoEllipsis = true;
            this.titleUser.AutoSize = false;
            this.titleUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleUser.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.titleUser.ForeColor = System.Drawing.Color.Black;
            this.titleUser.Location = new System.Drawing.Point(20, 21);
            this.titleUser.Margin = new System.Windows.Forms.Padding(0);
            this.titleUser.Name = "titleUser";
            this.titleUser.Size = new System.Drawing.Size(978, 28);
            this.titleUser.TabIndex = 1;
            this.titleUser.Text = "个人信息";
            this.titleUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.titleUser.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.titleUser.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 917);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmSetting";
            this.Text = "frmSetting";
            this.mainPanel.ResumeLayout(false);
            this.dSkinNewPanel1.ResumeLayout(false);
            this.pnlSetting.ResumeLayout(false);
            this.pnlAboutUs.ResumeLayout(false);
            this.pnlSoftwareInfo.ResumeLayout(false);
            this.pnlSoftwareInfo.PerformLayout();
            this.pnlCheckUpdate.ResumeLayout(false);
            this.pnlUpdate4.ResumeLayout(false);
            this.pnlUpdate4.PerformLayout();
            this.pnlUpdate3.ResumeLayout(false);
            this.pnlUpdate2.ResumeLayout(false);
            this.pnlUpdate1.ResumeLayout(false);
            this.pnlUpdate1.PerformLayout();
            this.panFormat.ResumeLayout(false);
            this.panFormatSetting.ResumeLayout(false);
            this.panFormatSetting.PerformLayout();
            this.pnlAutoBak.ResumeLayout(false);
            this.pnlBak.ResumeLayout(false);
            this.pnlBak.PerformLayout();
            this.pnlTheme.ResumeLayout(false);
            this.pnlUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected DSkin.Controls.DSkinPanel pnlSetting;
        protected DSkin.Controls.DSkinPanel dSkinNewPanel1;
        protected DSkin.Controls.DSkinTabBar tabSetting;
        protected DSkin.Controls.DSkinTabItem tabUserInfo;
        protected DSkin.Controls.DSkinTabItem dSkinTabItem2;
        protected DSkin.Controls.DSkinTabItem tabAutoBak;
        protected DSkin.Controls.DSkinTabItem dSkinTabItem4;
        protected TalreNex.Controls.ContentLabel contentLabel1;
        protected DSkin.Controls.DSkinPanel dSkinPanel1;
        protected DSkin.Controls.DSkinPanel pnlAboutUs;
        protected DSkin.Controls.DSkinPanel pnlAutoBak;
        protected DSkin.Controls.DSkinPanel pnlTheme;
        protected DSkin.Controls.DSkinPanel pnlUser;
        private DSkin.Controls.DSkinLinearGradientBrush hoverBrush;
        protected TalreNex.Controls.ContentLabel titleUser;
        protected DSkin.Controls.DSkinPanel pnlUserControl;
        protected DSkin.Controls.DSkinPanel pnlBak;
        protected TalreNex.Controls.ContentLabel titleBak;
        protected TalreNex.Controls.NormalTextBox txtTime;
        protected TalreNex.Controls.ContentLabel contentLabel2;
        protected TalreNex.Controls.ContentLabel lblBakTime;
        protected TalreNex.Controls.BlueButton btnEditPath;
        protected TalreNex.Controls.NormalTextBox txtDefaultPath;
        protected TalreNex.Controls.ContentLabel lblDefaultPath;
        protected DSkin.Controls.DSkinPanel pnlSoftwareInfo;
        protected TalreNex.Controls.ContentLabel lblAboutUs;
        protected TalreNex.Controls.ContentLabel lblVersion;
        protected TalreNex.Controls.ContentLabel lblSoftwareName;
        protected DSkin.Controls.DSkinPictureBox picLogo;
        protected TalreNex.Controls.BlueLinkLabel linkMore;
        protected DSkin.Controls.DSkinCheckBox ckbNotice;
        protected DSkin.Controls.DSkinPanel pnlCheckUpdate;
        protected DSkin.Controls.DSkinPanel pnlUpdate4;
        protected TalreNex.Controls.ContentLabel lblDownload;
        protected TalreNex.Controls.BlueButton btnDownload;
        protected DSkin.Controls.DSkinPanel pnlUpdate3;
        protected TalreNex.Controls.ContentLabel lblUpdateInfo;
        protected DSkin.Controls.DSkinPanel pnlUpdate2;
        protected DSkin.Controls.DSkinPictureBox picChecking;
        protected TalreNex.Controls.ContentLabel lblChecking;
        protected DSkin.Controls.DSkinPanel pnlUpdate1;
        protected TalreNex.Controls.BlueButton btnCheckUpdate;
        protected TalreNex.Controls.ContentLabel lblTheme;
        protected DSkin.Controls.DSkinPanel pnlThemeList;
        protected TalreNex.Controls.ContentLabel lblBakTip;
        protected TalreNex.Controls.ContentLabel splitUser;
        protected TalreNex.Controls.ContentLabel splitTheme;
        protected TalreNex.Controls.ContentLabel contentLabel4;
        protected TalreNex.Controls.ContentLabel contentLabel3;
        protected TalreNex.Controls.ContentLabel lblInfo_Zcdh;
        protected TalreNex.Controls.ContentLabel lblInfo_Bqsy;
        protected TalreNex.Controls.ContentLabel lblInfo_Gswz;
        protected TalreNex.Controls.ContentLabel lblInfo_Fxrq;
        protected DSkin.Controls.DSkinPanel panFormat;
        protected DSkin.Controls.DSkinPanel panFormatSetting;
        protected DSkin.Controls.DSkinCheckBox cbxEtbp;
        protected TalreNex.Controls.ContentLabel contentLabel8;
        protected TalreNex.Controls.ContentLabel lblFormatTitle;
        protected DSkin.Controls.DSkinCheckBox cbxBQ;
        protected DSkin.Controls.DSkinTabItem tabFormat;
    }
}
