namespace TorveRex.Pro
{
    partial class frmLoginPro
    {
        // components and Dispose(bool): built from frmLoginPro.cs and frmLoginPro.CaReadAndClose.cs (each stands there too).

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoginPro));
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.LinkBZT = new TalreNex.Controls.ContentLabel();
            this.mainPanel = new DSkin.Controls.DSkinPanel();
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.pnlCA = new DSkin.Controls.DSkinPanel();
            this.lblTipCA = new TalreNex.Controls.ContentLabel();
            this.picClose_CA = new DSkin.Controls.DSkinPictureBox();
            this.picCA = new DSkin.Controls.DSkinPictureBox();
            this.btnCALogin = new TalreNex.Controls.BlueButton();
            this.lineCA = new DSkin.Controls.DSkinLabel();
            this.tabCA = new DSkin.Controls.DSkinLabel();
            this.pnlLogin = new DSkin.Controls.DSkinPanel();
            this.picClose = new DSkin.Controls.DSkinPictureBox();
            this.Chk_Jzmm = new DSkin.Controls.DSkinCheckBox();
            this.pnlSms = new DSkin.Controls.DSkinPanel();
            this.linkGetSms = new TalreNex.Controls.BlueLinkLabel();
            this.txtSms = new DSkin.Controls.DSkinTextBox();
            this.picSms = new DSkin.Controls.DSkinPictureBox();
            this.baseSms = new DSkin.Controls.DSkinBaseControl();
            this.txtPhone = new DSkin.Controls.DSkinTextBox();
            this.picPhone = new DSkin.Controls.DSkinPictureBox();
            this.basePhone = new DSkin.Controls.DSkinBaseControl();
            this.tabPwd1 = new DSkin.Controls.DSkinLabel();
            this.tabSms1 = new DSkin.Controls.DSkinLabel();
            this.LineSms = new DSkin.Controls.DSkinLabel();
            this.pnlPwd = new DSkin.Controls.DSkinPanel();
            this.txtPwd = new DSkin.Controls.DSkinTextBox();
            this.picPwd = new DSkin.Controls.DSkinPictureBox();
            this.basePwd = new DSkin.Controls.DSkinBaseControl();
            this.txtUser = new DSkin.Controls.DSkinTextBox();
            this.picUser = new DSkin.Controls.DSkinPictureBox();
            this.baseUser = new DSkin.Controls.DSkinBaseControl();
            this.tabPwd = new DSkin.Controls.DSkinLabel();
            this.tabSms = new DSkin.Controls.DSkinLabel();
            this.LinePwd = new DSkin.Controls.DSkinLabel();
            this.linkToRegister = new TalreNex.Controls.BlueLinkLabel();
            this.iconWX = new DSkin.Controls.DSkinIcon();
            this.btnLogin = new TalreNex.Controls.BlueButton();
            this.lblWX = new TalreNex.Controls.ContentLabel();
            this.lbltoLogin = new TalreNex.Controls.ContentLabel();
            this.lblRegister = new TalreNex.Controls.ContentLabel();
            this.linkPwd = new TalreNex.Controls.ContentLabel();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.chkRead = new DSkin.Controls.DSkinCheckBox();
            this.linkBottom1 = new TalreNex.Controls.BlueLinkLabel();
            this.linkBottom2 = new TalreNex.Controls.BlueLinkLabel();
            this.lblBottom2 = new TalreNex.Controls.ContentLabel();
            this.pnlQRCodeLogin = new DSkin.Controls.DSkinPanel();
            this.lblTipQR = new TalreNex.Controls.ContentLabel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.picQR = new DSkin.Controls.DSkinPictureBox();
            this.picClose_QR = new DSkin.Controls.DSkinPictureBox();
            this.lblBottom3 = new TalreNex.Controls.ContentLabel();
            this.tabQR = new DSkin.Controls.DSkinLabel();
            this.pnlNoNet = new TalreNex.Controls.NoNetControl();
            this.loginFomrShowTime = new System.Windows.Forms.Timer(this.components);
            this.timerSms = new System.Windows.Forms.Timer(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.picTime = new System.Windows.Forms.Timer(this.components);
            this.timerCA = new System.Windows.Forms.Timer(this.components);
            this.Chk_RecordUserPwd = new DSkin.Controls.DSkinCheckBox();
            this.lblDisclaimer = new TalreNex.Controls.BlueLinkLabel();
            this.pnlContent.SuspendLayout();
            this.pnlCA.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.pnlSms.SuspendLayout();
            this.pnlPwd.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlQRCodeLogin.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.ImageSize = new System.Drawing.Size(24, 24);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // LinkBZT
            // 
            this.LinkBZT.AutoEllipsis = true;
            this.LinkBZT.AutoSize = false;
            this.LinkBZT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkBZT.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.LinkBZT.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LinkBZT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.LinkBZT.Location = new System.Drawing.Point(60, 295);
            this.LinkBZT.Margin = new System.Windows.Forms.Padding(0);
            this.LinkBZT.Name = "LinkBZT";
            this.LinkBZT.Size = new System.Drawing.Size(77, 21);
            this.LinkBZT.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.LinkBZT.TabIndex = 15;
            this.LinkBZT.Text = "办事通APP";
            this.LinkBZT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LinkBZT.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.LinkBZT, "一次认证全平台通行");
            this.LinkBZT.Click += new System.EventHandler(this.LinkBZT_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.AllowDrop = true;
            this.mainPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("mainPanel.RightBottom")));
            this.mainPanel.Size = new System.Drawing.Size(985, 380);
            this.mainPanel.TabIndex = 71;
            this.mainPanel.Text = "dSkinPanel1";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Controls.Add(this.pnlCA);
            this.pnlContent.Controls.Add(this.pnlLogin);
            this.pnlContent.Controls.Add(this.pnlQRCodeLogin);
            this.pnlContent.Controls.Add(this.pnlNoNet);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlContent.RightBottom")));
            this.pnlContent.Size = new System.Drawing.Size(985, 380);
            this.pnlContent.TabIndex = 71;
            // 
            // pnlCA
            // 
            this.pnlCA.BackColor = System.Drawing.Color.White;
            this.pnlCA.Controls.Add(this.lblTipCA);
            this.pnlCA.Controls.Add(this.picClose_CA);
            this.pnlCA.Controls.Add(this.picCA);
            this.pnlCA.Controls.Add(this.btnCALogin);
            this.pnlCA.Controls.Add(this.lineCA);
            this.pnlCA.Controls.Add(this.tabCA);
            this.pnlCA.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCA.Location = new System.Drawing.Point(244, 0);
            this.pnlCA.Name = "pnlCA";
            this.pnlCA.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCA.RightBottom")));
            this.pnlCA.Size = new System.Drawing.Size(341, 380);
            this.pnlCA.TabIndex = 99;
            this.pnlCA.Text = "dSkinPanel1";
            // 
            // lblTipCA
            // 
            this.lblTipCA.AutoEllipsis = true;
            this.lblTipCA.AutoSize = false;
            this.lblTipCA.EffectColor = System.Drawing.Color.White;
            this.lblTipCA.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTipCA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblTipCA.Location = new System.Drawing.Point(36, 337);
            this.lblTipCA.Margin = new System.Windows.Forms.Padding(0);
            this.lblTipCA.Name = "lblTipCA";
            this.lblTipCA.Size = new System.Drawing.Size(276, 21);
            this.lblTipCA.TabIndex = 15;
            this.lblTipCA.Text = "请连接移动公安机关认证U盾/CA锁";
            this.lblTipCA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTipCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picClose_CA
            // 
            this.picClose_CA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picClose_CA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose_CA.Image = global::TorveRex.Pro.Properties.Resources.close;
            this.picClose_CA.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.close};
            this.picClose_CA.Location = new System.Drawing.Point(311, 12);
            this.picClose_CA.Name = "picClose_CA";
            this.picClose_CA.Size = new System.Drawing.Size(10, 10);
            this.picClose_CA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose_CA.TabIndex = 2;
            this.picClose_CA.Text = "dSkinPictureBox1";
            this.picClose_CA.Click += new System.EventHandler(this.PicClose_Click);
            // 
            // picCA
            // 
            this.picCA.Image = global::TorveRex.Pro.Properties.Resources.CAKey;
            this.picCA.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.CAKey};
            this.picCA.Location = new System.Drawing.Point(36, 79);
            this.picCA.Name = "picCA";
            this.picCA.Size = new System.Drawing.Size(276, 208);
            this.picCA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picCA.TabIndex = 8;
            this.picCA.Text = "dSkinPictureBox2";
            // 
            // btnCALogin
            // 
            this.btnCALogin.AutoSize = false;
            this.btnCALogin.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCALogin.ButtonBorderWidth = 1;
            this.btnCALogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCALogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCALogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnCALogin.DuiBackgroundRender.Radius = 6;
            this.btnCALogin.DuiBackgroundRender.RenderBorders = true;
            this.btnCALogin.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCALogin.ForeColor = System.Drawing.Color.White;
            this.btnCALogin.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCALogin.HoverImage = null;
            this.btnCALogin.Location = new System.Drawing.Point(36, 290);
            this.btnCALogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnCALogin.Name = "btnCALogin";
            this.btnCALogin.NormalImage = null;
            this.btnCALogin.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnCALogin.PressedImage = null;
            this.btnCALogin.Radius = 4;
            this.btnCALogin.ShowButtonBorder = true;
            this.btnCALogin.Size = new System.Drawing.Size(276, 32);
            this.btnCALogin.TabIndex = 7;
            this.btnCALogin.Text = "登录";
            this.btnCALogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCALogin.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCALogin.TextPadding = 0;
            this.btnCALogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCALogin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnCALogin_Click);
            // 
            // lineCA
            // 
            this.lineCA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lineCA.Location = new System.Drawing.Point(151, 74);
            this.lineCA.Name = "lineCA";
            this.lineCA.Size = new System.Drawing.Size(30, 2);
            this.lineCA.TabIndex = 6;
            // 
            // tabCA
            // 
            this.tabCA.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabCA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tabCA.Location = new System.Drawing.Point(132, 46);
            this.tabCA.Name = "tabCA";
            this.tabCA.Size = new System.Drawing.Size(70, 27);
            this.tabCA.TabIndex = 5;
            this.tabCA.Text = "CA登录";
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.White;
            this.pnlLogin.Controls.Add(this.Chk_RecordUserPwd);
            this.pnlLogin.Controls.Add(this.picClose);
            this.pnlLogin.Controls.Add(this.Chk_Jzmm);
            this.pnlLogin.Controls.Add(this.pnlSms);
            this.pnlLogin.Controls.Add(this.pnlPwd);
            this.pnlLogin.Controls.Add(this.linkToRegister);
            this.pnlLogin.Controls.Add(this.iconWX);
            this.pnlLogin.Controls.Add(this.btnLogin);
            this.pnlLogin.Controls.Add(this.lblWX);
            this.pnlLogin.Controls.Add(this.lbltoLogin);
            this.pnlLogin.Controls.Add(this.lblRegister);
            this.pnlLogin.Controls.Add(this.linkPwd);
            this.pnlLogin.Controls.Add(this.pnlBottom);
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlLogin.DuiBackgroundRender.RenderBorders = true;
            this.pnlLogin.Location = new System.Drawing.Point(585, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogin.RightBottom")));
            this.pnlLogin.Size = new System.Drawing.Size(400, 380);
            this.pnlLogin.TabIndex = 2;
            this.pnlLogin.Text = "dSkinPanel1";
            // 
            // picClose
            // 
            this.picClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Image = global::TorveRex.Pro.Properties.Resources.close;
            this.picClose.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.close};
            this.picClose.Location = new System.Drawing.Point(378, 12);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(10, 10);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 2;
            this.picClose.Text = "dSkinPictureBox1";
            this.picClose.Click += new System.EventHandler(this.PicClose_Click);
            // 
            // Chk_Jzmm
            // 
            this.Chk_Jzmm.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Chk_Jzmm.Checked = false;
            this.Chk_Jzmm.CheckFlagColor = System.Drawing.Color.White;
            this.Chk_Jzmm.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.Chk_Jzmm.CheckRectBackColorDisabled = System.Drawing.Color.White;
            this.Chk_Jzmm.CheckRectBackColorHighLight = System.Drawing.Color.Empty;
            this.Chk_Jzmm.CheckRectBackColorNormal = System.Drawing.Color.Empty;
            this.Chk_Jzmm.CheckRectBackColorPressed = System.Drawing.Color.Empty;
            this.Chk_Jzmm.CheckRectColor = System.Drawing.Color.Silver;
            this.Chk_Jzmm.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.Chk_Jzmm.CheckRectWidth = 14;
            this.Chk_Jzmm.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.Chk_Jzmm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chk_Jzmm.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Chk_Jzmm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Chk_Jzmm.InnerPaddingWidth = 2;
            this.Chk_Jzmm.InnerRectInflate = 3;
            this.Chk_Jzmm.Location = new System.Drawing.Point(55, 225);
            this.Chk_Jzmm.Name = "Chk_Jzmm";
            this.Chk_Jzmm.Size = new System.Drawing.Size(84, 24);
            this.Chk_Jzmm.SpaceBetweenCheckMarkAndText = 3;
            this.Chk_Jzmm.TabIndex = 96;
            this.Chk_Jzmm.Text = "记住密码";
            this.Chk_Jzmm.TextColorDisabled = System.Drawing.Color.Gray;
            this.Chk_Jzmm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.Chk_Jzmm.CheckedChanged += new System.EventHandler(this.Chk_Jzmm_CheckedChanged);
            // 
            // pnlSms
            // 
            this.pnlSms.BackColor = System.Drawing.Color.Transparent;
            this.pnlSms.Controls.Add(this.linkGetSms);
            this.pnlSms.Controls.Add(this.txtSms);
            this.pnlSms.Controls.Add(this.picSms);
            this.pnlSms.Controls.Add(this.baseSms);
            this.pnlSms.Controls.Add(this.txtPhone);
            this.pnlSms.Controls.Add(this.picPhone);
            this.pnlSms.Controls.Add(this.basePhone);
            this.pnlSms.Controls.Add(this.tabPwd1);
            this.pnlSms.Controls.Add(this.tabSms1);
            this.pnlSms.Controls.Add(this.LineSms);
            this.pnlSms.Location = new System.Drawing.Point(41, 42);
            this.pnlSms.Name = "pnlSms";
            this.pnlSms.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSms.RightBottom")));
            this.pnlSms.Size = new System.Drawing.Size(312, 170);
            this.pnlSms.TabIndex = 97;
            this.pnlSms.Text = "dSkinPanel1";
            // 
            // linkGetSms
            // 
            this.linkGetSms.AutoSize = false;
            this.linkGetSms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkGetSms.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkGetSms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkGetSms.Location = new System.Drawing.Point(194, 133);
            this.linkGetSms.Margin = new System.Windows.Forms.Padding(0);
            this.linkGetSms.Name = "linkGetSms";
            this.linkGetSms.Size = new System.Drawing.Size(92, 21);
            this.linkGetSms.TabIndex = 67;
            this.linkGetSms.Text = "获取短信验证码";
            this.linkGetSms.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkGetSms.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkGetSms.Click += new System.EventHandler(this.LinkGetSms_Click);
            // 
            // txtSms
            // 
            this.txtSms.BitmapCache = false;
            this.txtSms.BorderColor = System.Drawing.Color.Transparent;
            this.txtSms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSms.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.txtSms.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSms.ForeColor = System.Drawing.Color.Gray;
            this.txtSms.HoverBorderColor = System.Drawing.Color.Transparent;
            this.txtSms.Location = new System.Drawing.Point(59, 133);
            this.txtSms.Name = "txtSms";
            this.txtSms.Size = new System.Drawing.Size(132, 19);
            this.txtSms.TabIndex = 66;
            this.txtSms.TransparencyKey = System.Drawing.Color.Empty;
            this.txtSms.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtSms.WaterFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSms.WaterText = "请输入短信验证码";
            this.txtSms.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.txtSms.GotFocus += new System.EventHandler(this.baseSms_GotFocus);
            this.txtSms.LostFocus += new System.EventHandler(this.baseSms_LostFocus);
            // 
            // picSms
            // 
            this.picSms.BackColor = System.Drawing.Color.White;
            this.picSms.Image = global::TorveRex.Pro.Properties.Resources.mSms;
            this.picSms.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.mSms};
            this.picSms.Location = new System.Drawing.Point(30, 135);
            this.picSms.Name = "picSms";
            this.picSms.Size = new System.Drawing.Size(16, 16);
            this.picSms.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSms.TabIndex = 65;
            this.picSms.Text = "farPictureBox1";
            // 
            // baseSms
            // 
            this.baseSms.BackColor = System.Drawing.Color.White;
            this.baseSms.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseSms.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseSms.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseSms.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseSms.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseSms.DuiBackgroundRender.Radius = 3;
            this.baseSms.Location = new System.Drawing.Point(14, 124);
            this.baseSms.Name = "baseSms";
            this.baseSms.Size = new System.Drawing.Size(281, 38);
            this.baseSms.TabIndex = 64;
            this.baseSms.Text = "farControlBase1";
            // 
            // txtPhone
            // 
            this.txtPhone.BitmapCache = false;
            this.txtPhone.BorderColor = System.Drawing.Color.Transparent;
            this.txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPhone.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.txtPhone.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPhone.ForeColor = System.Drawing.Color.Gray;
            this.txtPhone.HoverBorderColor = System.Drawing.Color.Transparent;
            this.txtPhone.Location = new System.Drawing.Point(59, 75);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(222, 19);
            this.txtPhone.TabIndex = 58;
            this.txtPhone.TransparencyKey = System.Drawing.Color.Empty;
            this.txtPhone.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtPhone.WaterFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPhone.WaterText = "请输入手机号";
            this.txtPhone.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.txtPhone.GotFocus += new System.EventHandler(this.basePhone_GotFocus);
            this.txtPhone.LostFocus += new System.EventHandler(this.basePhone_LostFocus);
            // 
            // picPhone
            // 
            this.picPhone.BackColor = System.Drawing.Color.White;
            this.picPhone.Image = global::TorveRex.Pro.Properties.Resources.mPhone;
            this.picPhone.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.mPhone};
            this.picPhone.Location = new System.Drawing.Point(30, 78);
            this.picPhone.Name = "picPhone";
            this.picPhone.Size = new System.Drawing.Size(16, 16);
            this.picPhone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPhone.TabIndex = 57;
            this.picPhone.Text = "farPictureBox1";
            // 
            // basePhone
            // 
            this.basePhone.BackColor = System.Drawing.Color.White;
            this.basePhone.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePhone.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePhone.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePhone.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePhone.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePhone.DuiBackgroundRender.Radius = 3;
            this.basePhone.Location = new System.Drawing.Point(14, 66);
            this.basePhone.Name = "basePhone";
            this.basePhone.Size = new System.Drawing.Size(281, 38);
            this.basePhone.TabIndex = 56;
            this.basePhone.Text = "farControlBase1";
            // 
            // tabPwd1
            // 
            this.tabPwd1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabPwd1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabPwd1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.tabPwd1.Location = new System.Drawing.Point(170, 3);
            this.tabPwd1.Name = "tabPwd1";
            this.tabPwd1.Size = new System.Drawing.Size(81, 27);
            this.tabPwd1.TabIndex = 4;
            this.tabPwd1.Text = "密码登录";
            this.tabPwd1.Click += new System.EventHandler(this.TabPwd1_Click);
            // 
            // tabSms1
            // 
            this.tabSms1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabSms1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tabSms1.Location = new System.Drawing.Point(60, 3);
            this.tabSms1.Name = "tabSms1";
            this.tabSms1.Size = new System.Drawing.Size(81, 27);
            this.tabSms1.TabIndex = 4;
            this.tabSms1.Text = "短信登录";
            // 
            // LineSms
            // 
            this.LineSms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.LineSms.Location = new System.Drawing.Point(85, 32);
            this.LineSms.Name = "LineSms";
            this.LineSms.Size = new System.Drawing.Size(30, 2);
            this.LineSms.TabIndex = 5;
            // 
            // pnlPwd
            // 
            this.pnlPwd.BackColor = System.Drawing.Color.Transparent;
            this.pnlPwd.Controls.Add(this.txtPwd);
            this.pnlPwd.Controls.Add(this.picPwd);
            this.pnlPwd.Controls.Add(this.basePwd);
            this.pnlPwd.Controls.Add(this.txtUser);
            this.pnlPwd.Controls.Add(this.picUser);
            this.pnlPwd.Controls.Add(this.baseUser);
            this.pnlPwd.Controls.Add(this.tabPwd);
            this.pnlPwd.Controls.Add(this.tabSms);
            this.pnlPwd.Controls.Add(this.LinePwd);
            this.pnlPwd.Location = new System.Drawing.Point(41, 42);
            this.pnlPwd.Name = "pnlPwd";
            this.pnlPwd.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPwd.RightBottom")));
            this.pnlPwd.Size = new System.Drawing.Size(312, 170);
            this.pnlPwd.TabIndex = 7;
            this.pnlPwd.Text = "dSkinPanel1";
            this.pnlPwd.Visible = false;
            // 
            // txtPwd
            // 
            this.txtPwd.BitmapCache = false;
            this.txtPwd.BorderColor = System.Drawing.Color.Transparent;
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPwd.ForeColor = System.Drawing.Color.Gray;
            this.txtPwd.HoverBorderColor = System.Drawing.Color.Transparent;
            this.txtPwd.Location = new System.Drawing.Point(59, 133);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(222, 19);
            this.txtPwd.TabIndex = 66;
            this.txtPwd.TransparencyKey = System.Drawing.Color.Empty;
            this.txtPwd.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtPwd.WaterFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPwd.WaterText = "请输入密码";
            this.txtPwd.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.txtPwd.GotFocus += new System.EventHandler(this.basePwd_GotFocus);
            this.txtPwd.LostFocus += new System.EventHandler(this.basePwd_LostFocus);
            // 
            // picPwd
            // 
            this.picPwd.BackColor = System.Drawing.Color.White;
            this.picPwd.Image = global::TorveRex.Pro.Properties.Resources.mPwd;
            this.picPwd.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.mPwd};
            this.picPwd.Location = new System.Drawing.Point(30, 135);
            this.picPwd.Name = "picPwd";
            this.picPwd.Size = new System.Drawing.Size(16, 16);
            this.picPwd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPwd.TabIndex = 65;
            this.picPwd.Text = "farPictureBox1";
            // 
            // basePwd
            // 
            this.basePwd.BackColor = System.Drawing.Color.White;
            this.basePwd.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePwd.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePwd.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePwd.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePwd.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.basePwd.DuiBackgroundRender.Radius = 3;
            this.basePwd.Location = new System.Drawing.Point(14, 124);
            this.basePwd.Name = "basePwd";
            this.basePwd.Size = new System.Drawing.Size(281, 38);
            this.basePwd.TabIndex = 64;
            this.basePwd.Text = "farControlBase1";
            // 
            // txtUser
            // 
            this.txtUser.BitmapCache = false;
            this.txtUser.BorderColor = System.Drawing.Color.Transparent;
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.txtUser.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtUser.ForeColor = System.Drawing.Color.Gray;
            this.txtUser.HoverBorderColor = System.Drawing.Color.Transparent;
            this.txtUser.Location = new System.Drawing.Point(59, 75);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(222, 19);
            this.txtUser.TabIndex = 58;
            this.txtUser.TransparencyKey = System.Drawing.Color.Empty;
            this.txtUser.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtUser.WaterFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtUser.WaterText = "请输入办事通账号";
            this.txtUser.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.txtUser.GotFocus += new System.EventHandler(this.baseUser_GotFocus);
            this.txtUser.LostFocus += new System.EventHandler(this.baseUser_LostFocus);
            // 
            // picUser
            // 
            this.picUser.BackColor = System.Drawing.Color.White;
            this.picUser.Image = global::TorveRex.Pro.Properties.Resources.mUser;
            this.picUser.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.mUser};
            this.picUser.Location = new System.Drawing.Point(30, 78);
            this.picUser.Name = "picUser";
            this.picUser.Size = new System.Drawing.Size(16, 16);
            this.picUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUser.TabIndex = 57;
            this.picUser.Text = "farPictureBox1";
            // 
            // baseUser
            // 
            this.baseUser.BackColor = System.Drawing.Color.White;
            this.baseUser.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseUser.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseUser.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseUser.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseUser.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.baseUser.DuiBackgroundRender.Radius = 3;
            this.baseUser.Location = new System.Drawing.Point(14, 66);
            this.baseUser.Name = "baseUser";
            this.baseUser.Size = new System.Drawing.Size(281, 38);
            this.baseUser.TabIndex = 56;
            this.baseUser.Text = "farControlBase1";
            // 
            // tabPwd
            // 
            this.tabPwd.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tabPwd.Location = new System.Drawing.Point(170, 4);
            this.tabPwd.Name = "tabPwd";
            this.tabPwd.Size = new System.Drawing.Size(81, 27);
            this.tabPwd.TabIndex = 4;
            this.tabPwd.Text = "密码登录";
            // 
            // tabSms
            // 
            this.tabSms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabSms.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabSms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.tabSms.Location = new System.Drawing.Point(62, 4);
            this.tabSms.Name = "tabSms";
            this.tabSms.Size = new System.Drawing.Size(81, 27);
            this.tabSms.TabIndex = 4;
            this.tabSms.Text = "短信登录";
            this.tabSms.Click += new System.EventHandler(this.TabSms_Click);
            // 
            // LinePwd
            // 
            this.LinePwd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.LinePwd.Location = new System.Drawing.Point(195, 33);
            this.LinePwd.Name = "LinePwd";
            this.LinePwd.Size = new System.Drawing.Size(30, 2);
            this.LinePwd.TabIndex = 5;
            // 
            // linkToRegister
            // 
            this.linkToRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkToRegister.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkToRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkToRegister.Location = new System.Drawing.Point(284, 308);
            this.linkToRegister.Margin = new System.Windows.Forms.Padding(0);
            this.linkToRegister.Name = "linkToRegister";
            this.linkToRegister.Size = new System.Drawing.Size(63, 21);
            this.linkToRegister.TabIndex = 11;
            this.linkToRegister.Text = "免费注册";
            this.linkToRegister.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkToRegister.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkToRegister.Click += new System.EventHandler(this.LinkToRegister_Click);
            // 
            // iconWX
            // 
            this.iconWX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.iconWX.ForeColor = System.Drawing.Color.LimeGreen;
            this.iconWX.Icon = DSkin.Common.FontAwesomeChars.fa_weixinG;
            this.iconWX.IconSize = 14F;
            this.iconWX.Location = new System.Drawing.Point(50, 308);
            this.iconWX.Name = "iconWX";
            this.iconWX.Size = new System.Drawing.Size(29, 21);
            this.iconWX.TabIndex = 10;
            this.iconWX.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.AutoSize = false;
            this.btnLogin.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnLogin.ButtonBorderWidth = 1;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnLogin.DuiBackgroundRender.Radius = 6;
            this.btnLogin.DuiBackgroundRender.RenderBorders = true;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnLogin.HoverImage = null;
            this.btnLogin.Location = new System.Drawing.Point(52, 260);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalImage = null;
            this.btnLogin.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnLogin.PressedImage = null;
            this.btnLogin.Radius = 4;
            this.btnLogin.ShowButtonBorder = true;
            this.btnLogin.Size = new System.Drawing.Size(294, 32);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "登录";
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnLogin.TextPadding = 0;
            this.btnLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnLogin.Click += new System.EventHandler(this.BtnLogin_Click);
            // 
            // lblWX
            // 
            this.lblWX.AutoEllipsis = true;
            this.lblWX.AutoSize = false;
            this.lblWX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWX.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWX.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblWX.Location = new System.Drawing.Point(77, 308);
            this.lblWX.Margin = new System.Windows.Forms.Padding(0);
            this.lblWX.Name = "lblWX";
            this.lblWX.Size = new System.Drawing.Size(63, 21);
            this.lblWX.TabIndex = 9;
            this.lblWX.Text = "微信登录";
            this.lblWX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWX.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblWX.Visible = false;
            // 
            // lbltoLogin
            // 
            this.lbltoLogin.AutoEllipsis = true;
            this.lbltoLogin.AutoSize = false;
            this.lbltoLogin.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbltoLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lbltoLogin.Location = new System.Drawing.Point(211, 308);
            this.lbltoLogin.Margin = new System.Windows.Forms.Padding(0);
            this.lbltoLogin.Name = "lbltoLogin";
            this.lbltoLogin.Size = new System.Drawing.Size(135, 21);
            this.lbltoLogin.TabIndex = 9;
            this.lbltoLogin.Text = "立即登录，查看办事记录";
            this.lbltoLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbltoLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lbltoLogin.Visible = false;
            // 
            // lblRegister
            // 
            this.lblRegister.AutoEllipsis = true;
            this.lblRegister.AutoSize = false;
            this.lblRegister.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblRegister.Location = new System.Drawing.Point(213, 308);
            this.lblRegister.Margin = new System.Windows.Forms.Padding(0);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new System.Drawing.Size(77, 21);
            this.lblRegister.TabIndex = 9;
            this.lblRegister.Text = "暂未办事通";
            this.lblRegister.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRegister.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // linkPwd
            // 
            this.linkPwd.AutoEllipsis = true;
            this.linkPwd.AutoSize = false;
            this.linkPwd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkPwd.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.linkPwd.Location = new System.Drawing.Point(271, 224);
            this.linkPwd.Margin = new System.Windows.Forms.Padding(0);
            this.linkPwd.Name = "linkPwd";
            this.linkPwd.Size = new System.Drawing.Size(77, 21);
            this.linkPwd.TabIndex = 9;
            this.linkPwd.Text = "忘记密码？";
            this.linkPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkPwd.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkPwd.Click += new System.EventHandler(this.LinkPwd_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.lblDisclaimer);
            this.pnlBottom.Controls.Add(this.chkRead);
            this.pnlBottom.Controls.Add(this.linkBottom1);
            this.pnlBottom.Controls.Add(this.linkBottom2);
            this.pnlBottom.Controls.Add(this.lblBottom2);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 346);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(400, 34);
            this.pnlBottom.TabIndex = 3;
            // 
            // chkRead
            // 
            this.chkRead.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkRead.Checked = false;
            this.chkRead.CheckFlagColor = System.Drawing.Color.White;
            this.chkRead.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.chkRead.CheckRectBackColorDisabled = System.Drawing.Color.White;
            this.chkRead.CheckRectBackColorHighLight = System.Drawing.Color.Empty;
            this.chkRead.CheckRectBackColorNormal = System.Drawing.Color.Empty;
            this.chkRead.CheckRectBackColorPressed = System.Drawing.Color.Empty;
            this.chkRead.CheckRectColor = System.Drawing.Color.Silver;
            this.chkRead.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.chkRead.CheckRectWidth = 14;
            this.chkRead.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkRead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkRead.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkRead.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.chkRead.InnerPaddingWidth = 2;
            this.chkRead.InnerRectInflate = 3;
            this.chkRead.Location = new System.Drawing.Point(52, 3);
            this.chkRead.Name = "chkRead";
            this.chkRead.Size = new System.Drawing.Size(55, 24);
            this.chkRead.SpaceBetweenCheckMarkAndText = 3;
            this.chkRead.TabIndex = 96;
            this.chkRead.Text = "已阅读";
            this.chkRead.TextColorDisabled = System.Drawing.Color.Gray;
            this.chkRead.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkRead.CheckedChanged += new System.EventHandler(this.ChkRead_CheckedChanged);
            // 
            // linkBottom1
            // 
            this.linkBottom1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkBottom1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkBottom1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkBottom1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkBottom1.Location = new System.Drawing.Point(98, 5);
            this.linkBottom1.Margin = new System.Windows.Forms.Padding(0);
            this.linkBottom1.Name = "linkBottom1";
            this.linkBottom1.Size = new System.Drawing.Size(92, 21);
            this.linkBottom1.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.linkBottom1.TabIndex = 11;
            this.linkBottom1.Text = "用户服务协议";
            this.linkBottom1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkBottom1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkBottom1.Click += new System.EventHandler(this.LinkBottom1_Click);
            // 
            // linkBottom2
            // 
            this.linkBottom2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkBottom2.AutoSize = false;
            this.linkBottom2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkBottom2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkBottom2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkBottom2.Location = new System.Drawing.Point(191, 5);
            this.linkBottom2.Margin = new System.Windows.Forms.Padding(0);
            this.linkBottom2.Name = "linkBottom2";
            this.linkBottom2.Size = new System.Drawing.Size(98, 21);
            this.linkBottom2.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.linkBottom2.TabIndex = 11;
            this.linkBottom2.Text = "个人隐私条款";
            this.linkBottom2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkBottom2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkBottom2.Click += new System.EventHandler(this.LinkBottom2_Click);
            // 
            // lblBottom2
            // 
            this.lblBottom2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBottom2.AutoEllipsis = true;
            this.lblBottom2.AutoSize = false;
            this.lblBottom2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBottom2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblBottom2.Location = new System.Drawing.Point(182, 5);
            this.lblBottom2.Margin = new System.Windows.Forms.Padding(0);
            this.lblBottom2.Name = "lblBottom2";
            this.lblBottom2.Size = new System.Drawing.Size(16, 21);
            this.lblBottom2.TabIndex = 13;
            this.lblBottom2.Text = "＆";
            this.lblBottom2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBottom2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlQRCodeLogin
            // 
            this.pnlQRCodeLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlQRCodeLogin.BackgroundImage = global::TorveRex.Pro.Properties.Resources.caloginback;
            this.pnlQRCodeLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlQRCodeLogin.Controls.Add(this.lblTipQR);
            this.pnlQRCodeLogin.Controls.Add(this.dSkinPanel1);
            this.pnlQRCodeLogin.Controls.Add(this.picClose_QR);
            this.pnlQRCodeLogin.Controls.Add(this.LinkBZT);
            this.pnlQRCodeLogin.Controls.Add(this.lblBottom3);
            this.pnlQRCodeLogin.Controls.Add(this.tabQR);
            this.pnlQRCodeLogin.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlQRCodeLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlQRCodeLogin.DuiBackgroundRender.BorderWidth = 0;
            this.pnlQRCodeLogin.DuiBackgroundRender.Radius = 5;
            this.pnlQRCodeLogin.Location = new System.Drawing.Point(0, 0);
            this.pnlQRCodeLogin.Name = "pnlQRCodeLogin";
            this.pnlQRCodeLogin.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlQRCodeLogin.RightBottom")));
            this.pnlQRCodeLogin.Size = new System.Drawing.Size(244, 380);
            this.pnlQRCodeLogin.TabIndex = 1;
            this.pnlQRCodeLogin.Text = "dSkinPanel1";
            this.pnlQRCodeLogin.Visible = false;
            // 
            // lblTipQR
            // 
            this.lblTipQR.AutoEllipsis = true;
            this.lblTipQR.AutoSize = false;
            this.lblTipQR.EffectColor = System.Drawing.Color.White;
            this.lblTipQR.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTipQR.ForeColor = System.Drawing.Color.White;
            this.lblTipQR.Location = new System.Drawing.Point(32, 335);
            this.lblTipQR.Margin = new System.Windows.Forms.Padding(0);
            this.lblTipQR.Name = "lblTipQR";
            this.lblTipQR.Size = new System.Drawing.Size(185, 21);
            this.lblTipQR.TabIndex = 15;
            this.lblTipQR.Text = "二维码刷新中，请稍后再试";
            this.lblTipQR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTipQR.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.White;
            this.dSkinPanel1.Controls.Add(this.picQR);
            this.dSkinPanel1.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.dSkinPanel1.DuiBackgroundRender.Radius = 10;
            this.dSkinPanel1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel1.Location = new System.Drawing.Point(32, 92);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(185, 183);
            this.dSkinPanel1.TabIndex = 17;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // picQR
            // 
            this.picQR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picQR.Image = global::TorveRex.Pro.Properties.Resources.hasnonetwork;
            this.picQR.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.hasnonetwork};
            this.picQR.Location = new System.Drawing.Point(10, 10);
            this.picQR.Name = "picQR";
            this.picQR.Size = new System.Drawing.Size(165, 163);
            this.picQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picQR.TabIndex = 16;
            this.picQR.Text = "dSkinPictureBox2";
            this.picQR.Click += new System.EventHandler(this.PicQR_Click);
            // 
            // picClose_QR
            // 
            this.picClose_QR.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picClose_QR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose_QR.Image = global::TorveRex.Pro.Properties.Resources.close;
            this.picClose_QR.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.close};
            this.picClose_QR.Location = new System.Drawing.Point(218, 12);
            this.picClose_QR.Name = "picClose_QR";
            this.picClose_QR.Size = new System.Drawing.Size(10, 10);
            this.picClose_QR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose_QR.TabIndex = 2;
            this.picClose_QR.Text = "dSkinPictureBox1";
            this.picClose_QR.Click += new System.EventHandler(this.PicClose_Click);
            // 
            // lblBottom3
            // 
            this.lblBottom3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBottom3.AutoEllipsis = true;
            this.lblBottom3.AutoSize = false;
            this.lblBottom3.EffectColor = System.Drawing.Color.White;
            this.lblBottom3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBottom3.ForeColor = System.Drawing.Color.White;
            this.lblBottom3.Location = new System.Drawing.Point(32, 295);
            this.lblBottom3.Margin = new System.Windows.Forms.Padding(0);
            this.lblBottom3.Name = "lblBottom3";
            this.lblBottom3.Size = new System.Drawing.Size(187, 21);
            this.lblBottom3.TabIndex = 8;
            this.lblBottom3.Text = "办事通APP扫一扫，安全登录";
            this.lblBottom3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBottom3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // tabQR
            // 
            this.tabQR.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabQR.ForeColor = System.Drawing.Color.White;
            this.tabQR.Location = new System.Drawing.Point(86, 50);
            this.tabQR.Name = "tabQR";
            this.tabQR.Size = new System.Drawing.Size(81, 27);
            this.tabQR.TabIndex = 6;
            this.tabQR.Text = "扫码登录";
            this.tabQR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlNoNet
            // 
            this.pnlNoNet.BackColor = System.Drawing.Color.White;
            this.pnlNoNet.BitmapCache = false;
            this.pnlNoNet.Location = new System.Drawing.Point(0, 0);
            this.pnlNoNet.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNoNet.Name = "pnlNoNet";
            this.pnlNoNet.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlNoNet.RightBottom")));
            this.pnlNoNet.Size = new System.Drawing.Size(817, 380);
            this.pnlNoNet.TabIndex = 100;
            this.pnlNoNet.Visible = false;
            // 
            // loginFomrShowTime
            // 
            this.loginFomrShowTime.Tick += new System.EventHandler(this.loginFomrShowTime_Tick);
            // 
            // timerSms
            // 
            this.timerSms.Interval = 1000;
            this.timerSms.Tick += new System.EventHandler(this.TimerSms_Tick);
            // 
            // timerCA
            // 
            this.timerCA.Interval = 500;
            this.timerCA.Tick += new System.EventHandler(this.TimerCA_Tick);
            // 
            // Chk_RecordUserPwd
            // 
            this.Chk_RecordUserPwd.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Chk_RecordUserPwd.Checked = false;
            this.Chk_RecordUserPwd.CheckFlagColor = System.Drawing.Color.White;
            this.Chk_RecordUserPwd.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.Chk_RecordUserPwd.CheckRectBackColorDisabled = System.Drawing.Color.White;
            this.Chk_RecordUserPwd.CheckRectBackColorHighLight = System.Drawing.Color.Empty;
            this.Chk_RecordUserPwd.CheckRectBackColorNormal = System.Drawing.Color.Empty;
            this.Chk_RecordUserPwd.CheckRectBackColorPressed = System.Drawing.Color.Empty;
            this.Chk_RecordUserPwd.CheckRectColor = System.Drawing.Color.Silver;
            this.Chk_RecordUserPwd.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.Chk_RecordUserPwd.CheckRectWidth = 14;
            this.Chk_RecordUserPwd.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.Chk_RecordUserPwd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Chk_RecordUserPwd.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Chk_RecordUserPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Chk_RecordUserPwd.InnerPaddingWidth = 2;
            this.Chk_RecordUserPwd.InnerRectInflate = 3;
            this.Chk_RecordUserPwd.Location = new System.Drawing.Point(146, 225);
            this.Chk_RecordUserPwd.Name = "Chk_RecordUserPwd";
            this.Chk_RecordUserPwd.Size = new System.Drawing.Size(84, 24);
            this.Chk_RecordUserPwd.SpaceBetweenCheckMarkAndText = 3;
            this.Chk_RecordUserPwd.TabIndex = 98;
            this.Chk_RecordUserPwd.Text = "记录账号";
            this.Chk_RecordUserPwd.TextColorDisabled = System.Drawing.Color.Gray;
            this.Chk_RecordUserPwd.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.Chk_RecordUserPwd.CheckedChanged += new System.EventHandler(this.Chk_RecordUserPwd_CheckedChanged);
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisclaimer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDisclaimer.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDisclaimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.lblDisclaimer.Location = new System.Drawing.Point(278, 5);
            this.lblDisclaimer.Margin = new System.Windows.Forms.Padding(0);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Size = new System.Drawing.Size(106, 21);
            this.lblDisclaimer.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.lblDisclaimer.TabIndex = 97;
            this.lblDisclaimer.Text = "权威声明与免责条款";
            this.lblDisclaimer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDisclaimer.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblDisclaimer.Visible = false;
            this.lblDisclaimer.Click += new System.EventHandler(this.lblDisclaimer_Click);
            // 
            // frmLoginPro
            // 
            this.AllowDrop = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CanResize = false;
            this.CaptionHeight = 4;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(985, 380);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.mainPanel);
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.Name = "frmLoginPro";
            this.Padding = new System.Windows.Forms.Padding(-4);
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLoginPro_FormClosing);
            this.Load += new System.EventHandler(this.frmLoginPro_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlCA.ResumeLayout(false);
            this.pnlCA.PerformLayout();
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlSms.ResumeLayout(false);
            this.pnlSms.PerformLayout();
            this.pnlPwd.ResumeLayout(false);
            this.pnlPwd.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlQRCodeLogin.ResumeLayout(false);
            this.pnlQRCodeLogin.PerformLayout();
            this.dSkinPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
