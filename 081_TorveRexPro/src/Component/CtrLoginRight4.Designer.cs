using DSkin.Controls;
using TalreNex.Controls;

namespace TorveRex.Pro.Component
{
    partial class CtrLoginRight4
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected ContentLabel lblUserName;
        protected ContentLabel lblCompanyName;
        protected ContentLabel lblPhoneNumber;
        protected BlueLinkLabel linkToBuy;
        protected BlueLinkLabel btnChoosePlatform;
        protected BlueLinkLabel btnChooseCompany;
        protected BlueButton btnKfLine0;
        protected BlueButton btnKfLine1;
        protected ContentLabel lblKfNumber;
        protected DSkinTabControl tabKF;
        protected DSkinTabPage tabJSKF;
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrLoginRight4));
            this.pnlVipKF0 = new DSkin.Controls.DSkinPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.linkToBuy = new TalreNex.Controls.BlueLinkLabel();
            this.btnKfLine0 = new TalreNex.Controls.BlueButton();
            this.lblKfNumber = new TalreNex.Controls.ContentLabel();
            this.lblKf5 = new TalreNex.Controls.ContentLabel();
            this.lblUserName = new TalreNex.Controls.ContentLabel();
            this.lblCompanyName = new TalreNex.Controls.ContentLabel();
            this.pnlVipKF1 = new DSkin.Controls.DSkinPanel();
            this.picVipKf = new DSkin.Controls.DSkinPictureBox();
            this.btnKfLine1 = new TalreNex.Controls.BlueButton();
            this.lblPhoneNumber = new TalreNex.Controls.ContentLabel();
            this.lblKf3 = new TalreNex.Controls.ContentLabel();
            this.lblKf8 = new TalreNex.Controls.ContentLabel();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.lblKf1 = new TalreNex.Controls.ContentLabel();
            this.lblKf2 = new TalreNex.Controls.ContentLabel();
            this.lblKf0 = new TalreNex.Controls.ContentLabel();
            this.picLoginVip = new DSkin.Controls.DSkinPictureBox();
            this.lblAreaName = new TalreNex.Controls.ContentLabel();
            this.btnChoosePlatform = new TalreNex.Controls.BlueLinkLabel();
            this.btnChooseCompany = new TalreNex.Controls.BlueLinkLabel();
            this.pnlVipKF2 = new DSkin.Controls.DSkinPanel();
            this.picKfWx = new DSkin.Controls.DSkinPictureBox();
            this.pnlWx_SW = new DSkin.Controls.DSkinPanel();
            this.picWx_SW = new DSkin.Controls.DSkinPictureBox();
            this.lblWx_SW = new TalreNex.Controls.ContentLabel();
            this.pnlWx_JS = new DSkin.Controls.DSkinPanel();
            this.picWx_JS = new DSkin.Controls.DSkinPictureBox();
            this.lblWx_JS = new TalreNex.Controls.ContentLabel();
            this.tabKF = new DSkin.Controls.DSkinTabControl();
            this.tabSWKF = new DSkin.Controls.DSkinTabPage();
            this.lblSW_Phone = new TalreNex.Controls.ContentLabel();
            this.lblSW_User = new TalreNex.Controls.ContentLabel();
            this.contentLabel10 = new TalreNex.Controls.ContentLabel();
            this.contentLabel11 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox4 = new DSkin.Controls.DSkinPictureBox();
            this.dSkinPictureBox5 = new DSkin.Controls.DSkinPictureBox();
            this.tabJSKF = new DSkin.Controls.DSkinTabPage();
            this.lblJS_Phone = new TalreNex.Controls.ContentLabel();
            this.lblJS_User = new TalreNex.Controls.ContentLabel();
            this.contentLabel6 = new TalreNex.Controls.ContentLabel();
            this.contentLabel5 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox3 = new DSkin.Controls.DSkinPictureBox();
            this.dSkinPictureBox2 = new DSkin.Controls.DSkinPictureBox();
            this.tabKFRX = new DSkin.Controls.DSkinTabPage();
            this.lblKFRX = new TalreNex.Controls.ContentLabel();
            this.contentLabel13 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox6 = new DSkin.Controls.DSkinPictureBox();
            this.pnlVipKF3 = new DSkin.Controls.DSkinPanel();
            this.lblKFRX3 = new TalreNex.Controls.ContentLabel();
            this.lblKFRX2 = new TalreNex.Controls.ContentLabel();
            this.picPhone = new DSkin.Controls.DSkinPictureBox();
            this.btnToKf = new DSkin.Controls.DSkinButton();
            this.pnlLoginTop.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.pnlVIP.SuspendLayout();
            this.pnlCompany.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlVipKF0.SuspendLayout();
            this.pnlVipKF1.SuspendLayout();
            this.pnlVipKF2.SuspendLayout();
            this.pnlWx_SW.SuspendLayout();
            this.pnlWx_JS.SuspendLayout();
            this.tabKF.SuspendLayout();
            this.tabSWKF.SuspendLayout();
            this.tabJSKF.SuspendLayout();
            this.tabKFRX.SuspendLayout();
            this.pnlVipKF3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLoginTop
            // 
            this.pnlLoginTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLoginTop.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlLoginTop.DuiBackgroundRender.Radius = 5;
            this.pnlLoginTop.DuiBackgroundRender.RenderBorders = true;
            this.pnlLoginTop.Location = new System.Drawing.Point(2, 2);
            this.pnlLoginTop.RightBottom = null;
            this.pnlLoginTop.Size = new System.Drawing.Size(766, 136);
            this.pnlLoginTop.SizeChanged += new System.EventHandler(this.PnlLoginTop_SizeChanged);
            // 
            // pnlHead
            // 
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Padding = new System.Windows.Forms.Padding(5);
            this.pnlHead.RightBottom = null;
            this.pnlHead.Size = new System.Drawing.Size(107, 136);
            this.pnlHead.Visible = false;
            // 
            // pnlVIP
            // 
            this.pnlVIP.DuiBackgroundRender.BorderColor = System.Drawing.Color.Maroon;
            this.pnlVIP.Location = new System.Drawing.Point(76, 0);
            this.pnlVIP.RightBottom = null;
            this.pnlVIP.Size = new System.Drawing.Size(17, 136);
            // 
            // splitline
            // 
            this.splitline.Location = new System.Drawing.Point(768, 2);
            this.splitline.Size = new System.Drawing.Size(10, 136);
            this.splitline.Visible = false;
            // 
            // picJctVip
            // 
            this.picJctVip.Location = new System.Drawing.Point(22, 5735);
            // 
            // picBxtVip
            // 
            this.picBxtVip.Location = new System.Drawing.Point(46, -257);
            // 
            // picTbfwVip
            // 
            this.picTbfwVip.Location = new System.Drawing.Point(-2, -257);
            // 
            // picHead
            // 
            this.picHead.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.picHead.BackgroundImage = global::TorveRex.Pro.Properties.Resources.login_user_2;
            this.picHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHead.Borders.AllColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.RightColor = System.Drawing.Color.Transparent;
            this.picHead.Borders.TopColor = System.Drawing.Color.Transparent;
            this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(202, 219, 252);
            this.picHead.DuiBackgroundRender.Radius = 70;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Location = new System.Drawing.Point(20, 2098);
            this.picHead.Margin = new System.Windows.Forms.Padding(0);
            this.picHead.Size = new System.Drawing.Size(70, 70);
            this.picHead.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.picHead.MouseHover += new System.EventHandler(this.PicHeadNewVip_MouseHover);
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackgroundImage = null;
            this.pnlLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLogin.DuiBackgroundRender.Radius = 17;
            this.pnlLogin.Location = new System.Drawing.Point(93, 0);
            this.pnlLogin.RightBottom = null;
            this.pnlLogin.Size = new System.Drawing.Size(16, 136);
            this.pnlLogin.Visible = false;
            // 
            // pnlCompany
            // 
            this.pnlCompany.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlCompany.Location = new System.Drawing.Point(-77, 0);
            this.pnlCompany.RightBottom = null;
            this.pnlCompany.Size = new System.Drawing.Size(105, 30);
            this.pnlCompany.Visible = false;
            // 
            // lblCompany
            // 
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.None;
            this.lblCompany.Size = new System.Drawing.Size(1, 140);
            this.lblCompany.Visible = false;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlVipKF3);
            this.pnlRight.Controls.Add(this.btnChooseCompany);
            this.pnlRight.Controls.Add(this.pnlVipKF1);
            this.pnlRight.Controls.Add(this.pnlVipKF2);
            this.pnlRight.Controls.Add(this.btnChoosePlatform);
            this.pnlRight.Controls.Add(this.picLoginVip);
            this.pnlRight.Controls.Add(this.pnlVipKF0);
            this.pnlRight.Controls.Add(this.lblAreaName);
            this.pnlRight.Controls.Add(this.lblCompanyName);
            this.pnlRight.Controls.Add(this.lblUserName);
            this.pnlRight.Location = new System.Drawing.Point(109, 0);
            this.pnlRight.Padding = new System.Windows.Forms.Padding(0, 15, 10, 15);
            this.pnlRight.Size = new System.Drawing.Size(655, 136);
            // 
            // pnlVipKF0
            // 
            this.pnlVipKF0.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.pnlVipKF0.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipKF0.Borders.LeftWidth = 0;
            this.pnlVipKF0.Controls.Add(this.contentLabel1);
            this.pnlVipKF0.Controls.Add(this.linkToBuy);
            this.pnlVipKF0.Controls.Add(this.btnKfLine0);
            this.pnlVipKF0.Controls.Add(this.lblKfNumber);
            this.pnlVipKF0.Controls.Add(this.lblKf5);
            this.pnlVipKF0.Location = new System.Drawing.Point(410, 13);
            this.pnlVipKF0.Name = "pnlVipKF0";
            this.pnlVipKF0.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVipKF0.RightBottom")));
            this.pnlVipKF0.Size = new System.Drawing.Size(235, 110);
            this.pnlVipKF0.TabIndex = 0;
            this.pnlVipKF0.Text = "dSkinPanel4";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.contentLabel1.Location = new System.Drawing.Point(72, 10);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(164, 21);
            this.contentLabel1.TabIndex = 4;
            this.contentLabel1.Text = "4000000000";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // linkToBuy
            // 
            this.linkToBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkToBuy.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkToBuy.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.linkToBuy.Location = new System.Drawing.Point(13, 10);
            this.linkToBuy.Margin = new System.Windows.Forms.Padding(0);
            this.linkToBuy.Name = "linkToBuy";
            this.linkToBuy.Size = new System.Drawing.Size(63, 21);
            this.linkToBuy.TabIndex = 3;
            this.linkToBuy.Text = "客服热线:";
            this.linkToBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkToBuy.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkToBuy.Click += new System.EventHandler(this.LinkToBuy_Click);
            // 
            // btnKfLine0
            // 
            this.btnKfLine0.AutoSize = false;
            this.btnKfLine0.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKfLine0.ButtonBorderWidth = 1;
            this.btnKfLine0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKfLine0.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKfLine0.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKfLine0.DuiBackgroundRender.Radius = 4;
            this.btnKfLine0.DuiBackgroundRender.RenderBorders = true;
            this.btnKfLine0.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnKfLine0.ForeColor = System.Drawing.Color.White;
            this.btnKfLine0.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnKfLine0.HoverImage = null;
            this.btnKfLine0.Image = global::TorveRex.Pro.Properties.Resources.checkDefault;
            this.btnKfLine0.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKfLine0.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnKfLine0.Location = new System.Drawing.Point(13, 74);
            this.btnKfLine0.Margin = new System.Windows.Forms.Padding(0);
            this.btnKfLine0.Name = "btnKfLine0";
            this.btnKfLine0.NormalImage = null;
            this.btnKfLine0.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnKfLine0.PressedImage = null;
            this.btnKfLine0.Radius = 4;
            this.btnKfLine0.ShowButtonBorder = true;
            this.btnKfLine0.Size = new System.Drawing.Size(120, 28);
            this.btnKfLine0.TabIndex = 0;
            this.btnKfLine0.Text = "直接拨打";
            this.btnKfLine0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKfLine0.TextInnerPadding = new System.Windows.Forms.Padding(25, 6, 2, 5);
            this.btnKfLine0.TextPadding = 0;
            this.btnKfLine0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnKfLine0.Click += new System.EventHandler(this.BtnKfLine1_Click);
            // 
            // lblKfNumber
            // 
            this.lblKfNumber.AutoEllipsis = true;
            this.lblKfNumber.AutoSize = false;
            this.lblKfNumber.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKfNumber.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKfNumber.Location = new System.Drawing.Point(81, 42);
            this.lblKfNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lblKfNumber.Name = "lblKfNumber";
            this.lblKfNumber.Size = new System.Drawing.Size(163, 21);
            this.lblKfNumber.TabIndex = 1;
            this.lblKfNumber.Text = "000-00000000";
            this.lblKfNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKfNumber.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKf5
            // 
            this.lblKf5.AutoEllipsis = true;
            this.lblKf5.AutoSize = false;
            this.lblKf5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKf5.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKf5.Location = new System.Drawing.Point(13, 42);
            this.lblKf5.Margin = new System.Windows.Forms.Padding(0);
            this.lblKf5.Name = "lblKf5";
            this.lblKf5.Size = new System.Drawing.Size(77, 21);
            this.lblKf5.TabIndex = 2;
            this.lblKf5.Text = "客服经理:";
            this.lblKf5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKf5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblUserName
            // 
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblUserName.AutoEllipsis = true;
            this.lblUserName.AutoSize = false;
            this.lblUserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUserName.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(21, 42, 71);
            this.lblUserName.Location = new System.Drawing.Point(20, 26);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(55, 24);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "未登录";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUserName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblUserName.Click += new System.EventHandler(this.PicHead_Click);
            this.lblUserName.MouseEnter += new System.EventHandler(this.lblUserName_MouseEnter);
            this.lblUserName.MouseLeave += new System.EventHandler(this.lblUserName_MouseLeave);
            this.lblUserName.MouseHover += new System.EventHandler(this.PicHeadNewVip_MouseHover);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblCompanyName.AutoEllipsis = true;
            this.lblCompanyName.AutoSize = false;
            this.lblCompanyName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyName.ForeColor = System.Drawing.Color.FromArgb(102, 122, 141);
            this.lblCompanyName.Location = new System.Drawing.Point(20, 63);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(63, 21);
            this.lblCompanyName.TabIndex = 1;
            this.lblCompanyName.Text = "未选账户";
            this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlVipKF1
            // 
            this.pnlVipKF1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.pnlVipKF1.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipKF1.Borders.LeftWidth = 0;
            this.pnlVipKF1.Controls.Add(this.picVipKf);
            this.pnlVipKF1.Controls.Add(this.btnKfLine1);
            this.pnlVipKF1.Controls.Add(this.lblPhoneNumber);
            this.pnlVipKF1.Controls.Add(this.lblKf3);
            this.pnlVipKF1.Controls.Add(this.lblKf8);
            this.pnlVipKF1.Controls.Add(this.contentLabel2);
            this.pnlVipKF1.Controls.Add(this.lblKf1);
            this.pnlVipKF1.Controls.Add(this.lblKf2);
            this.pnlVipKF1.Controls.Add(this.lblKf0);
            this.pnlVipKF1.Location = new System.Drawing.Point(222, 7);
            this.pnlVipKF1.Name = "pnlVipKF1";
            this.pnlVipKF1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVipKF1.RightBottom")));
            this.pnlVipKF1.Size = new System.Drawing.Size(350, 120);
            this.pnlVipKF1.TabIndex = 2;
            this.pnlVipKF1.Text = "dSkinPanel4";
            // 
            // picVipKf
            // 
            this.picVipKf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picVipKf.Image = null;
            this.picVipKf.Images = null;
            this.picVipKf.Location = new System.Drawing.Point(242, 4);
            this.picVipKf.Name = "picVipKf";
            this.picVipKf.Padding = new System.Windows.Forms.Padding(5);
            this.picVipKf.Size = new System.Drawing.Size(90, 90);
            this.picVipKf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picVipKf.TabIndex = 1;
            this.picVipKf.Text = "dSkinPictureBox1";
            // 
            // btnKfLine1
            // 
            this.btnKfLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnKfLine1.AutoSize = false;
            this.btnKfLine1.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKfLine1.ButtonBorderWidth = 1;
            this.btnKfLine1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKfLine1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKfLine1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKfLine1.DuiBackgroundRender.Radius = 4;
            this.btnKfLine1.DuiBackgroundRender.RenderBorders = true;
            this.btnKfLine1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnKfLine1.ForeColor = System.Drawing.Color.White;
            this.btnKfLine1.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnKfLine1.HoverImage = null;
            this.btnKfLine1.Image = global::TorveRex.Pro.Properties.Resources.checkDefault;
            this.btnKfLine1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKfLine1.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnKfLine1.Location = new System.Drawing.Point(21, 89);
            this.btnKfLine1.Margin = new System.Windows.Forms.Padding(0);
            this.btnKfLine1.Name = "btnKfLine1";
            this.btnKfLine1.NormalImage = null;
            this.btnKfLine1.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnKfLine1.PressedImage = null;
            this.btnKfLine1.Radius = 4;
            this.btnKfLine1.ShowButtonBorder = true;
            this.btnKfLine1.Size = new System.Drawing.Size(120, 28);
            this.btnKfLine1.TabIndex = 0;
            this.btnKfLine1.Text = "直接拨打";
            this.btnKfLine1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKfLine1.TextInnerPadding = new System.Windows.Forms.Padding(25, 6, 2, 5);
            this.btnKfLine1.TextPadding = 0;
            this.btnKfLine1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnKfLine1.Click += new System.EventHandler(this.BtnKfLine1_Click);
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblPhoneNumber.AutoEllipsis = true;
            this.lblPhoneNumber.AutoSize = false;
            this.lblPhoneNumber.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhoneNumber.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblPhoneNumber.Location = new System.Drawing.Point(89, 61);
            this.lblPhoneNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhoneNumber.MaximumSize = new System.Drawing.Size(160, 21);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(148, 21);
            this.lblPhoneNumber.TabIndex = 0;
            this.lblPhoneNumber.Text = "000-00000000";
            this.lblPhoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhoneNumber.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKf3
            // 
            this.lblKf3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblKf3.AutoEllipsis = true;
            this.lblKf3.AutoSize = false;
            this.lblKf3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKf3.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKf3.Location = new System.Drawing.Point(115, 33);
            this.lblKf3.Margin = new System.Windows.Forms.Padding(0);
            this.lblKf3.MaximumSize = new System.Drawing.Size(160, 21);
            this.lblKf3.Name = "lblKf3";
            this.lblKf3.Size = new System.Drawing.Size(122, 21);
            this.lblKf3.TabIndex = 0;
            this.lblKf3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKf3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKf8
            // 
            this.lblKf8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKf8.AutoEllipsis = true;
            this.lblKf8.AutoSize = false;
            this.lblKf8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKf8.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKf8.Location = new System.Drawing.Point(242, 92);
            this.lblKf8.Margin = new System.Windows.Forms.Padding(0);
            this.lblKf8.MaximumSize = new System.Drawing.Size(150, 21);
            this.lblKf8.Name = "lblKf8";
            this.lblKf8.Size = new System.Drawing.Size(90, 21);
            this.lblKf8.TabIndex = 0;
            this.lblKf8.Text = "扫一扫下载";
            this.lblKf8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblKf8.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel2
            // 
            this.contentLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.contentLabel2.Location = new System.Drawing.Point(21, 61);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(77, 21);
            this.contentLabel2.TabIndex = 0;
            this.contentLabel2.Text = "客服经理:";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKf1
            // 
            this.lblKf1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblKf1.AutoEllipsis = true;
            this.lblKf1.AutoSize = false;
            this.lblKf1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblKf1.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKf1.Location = new System.Drawing.Point(89, 6);
            this.lblKf1.Margin = new System.Windows.Forms.Padding(0);
            this.lblKf1.MaximumSize = new System.Drawing.Size(160, 21);
            this.lblKf1.Name = "lblKf1";
            this.lblKf1.Size = new System.Drawing.Size(148, 21);
            this.lblKf1.TabIndex = 0;
            this.lblKf1.Text = "张三";
            this.lblKf1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKf1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKf2
            // 
            this.lblKf2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblKf2.AutoEllipsis = true;
            this.lblKf2.AutoSize = false;
            this.lblKf2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKf2.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKf2.Location = new System.Drawing.Point(21, 33);
            this.lblKf2.Margin = new System.Windows.Forms.Padding(0);
            this.lblKf2.Name = "lblKf2";
            this.lblKf2.Size = new System.Drawing.Size(108, 21);
            this.lblKf2.TabIndex = 0;
            this.lblKf2.Text = "联系方式:";
            this.lblKf2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKf2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKf0
            // 
            this.lblKf0.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblKf0.AutoEllipsis = true;
            this.lblKf0.AutoSize = false;
            this.lblKf0.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKf0.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.lblKf0.Location = new System.Drawing.Point(21, 6);
            this.lblKf0.Margin = new System.Windows.Forms.Padding(0);
            this.lblKf0.Name = "lblKf0";
            this.lblKf0.Size = new System.Drawing.Size(77, 21);
            this.lblKf0.TabIndex = 0;
            this.lblKf0.Text = "客服经理:";
            this.lblKf0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKf0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picLoginVip
            // 
            this.picLoginVip.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.picLoginVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLoginVip.Image = null;
            this.picLoginVip.Images = null;
            this.picLoginVip.Location = new System.Drawing.Point(78, 26);
            this.picLoginVip.Name = "picLoginVip";
            this.picLoginVip.Size = new System.Drawing.Size(96, 24);
            this.picLoginVip.TabIndex = 3;
            this.picLoginVip.Text = "dSkinPictureBox2";
            this.picLoginVip.Click += new System.EventHandler(this.LinkToBuy_Click);
            // 
            // lblAreaName
            // 
            this.lblAreaName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblAreaName.AutoEllipsis = true;
            this.lblAreaName.AutoSize = false;
            this.lblAreaName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAreaName.ForeColor = System.Drawing.Color.FromArgb(102, 122, 141);
            this.lblAreaName.Location = new System.Drawing.Point(20, 94);
            this.lblAreaName.Margin = new System.Windows.Forms.Padding(0);
            this.lblAreaName.Name = "lblAreaName";
            this.lblAreaName.Size = new System.Drawing.Size(63, 21);
            this.lblAreaName.TabIndex = 1;
            this.lblAreaName.Text = "示例市本级";
            this.lblAreaName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAreaName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnChoosePlatform
            // 
            this.btnChoosePlatform.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChoosePlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnChoosePlatform.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnChoosePlatform.Location = new System.Drawing.Point(180, 94);
            this.btnChoosePlatform.Margin = new System.Windows.Forms.Padding(0);
            this.btnChoosePlatform.Name = "btnChoosePlatform";
            this.btnChoosePlatform.Size = new System.Drawing.Size(34, 21);
            this.btnChoosePlatform.TabIndex = 4;
            this.btnChoosePlatform.Text = "切换";
            this.btnChoosePlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChoosePlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.btnChoosePlatform, "切换平台/单位");
            this.btnChoosePlatform.Click += new System.EventHandler(this.BtnChoosePlatform_Click);
            // 
            // btnChooseCompany
            // 
            this.btnChooseCompany.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseCompany.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnChooseCompany.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnChooseCompany.Location = new System.Drawing.Point(180, 63);
            this.btnChooseCompany.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseCompany.Name = "btnChooseCompany";
            this.btnChooseCompany.Size = new System.Drawing.Size(34, 21);
            this.btnChooseCompany.TabIndex = 5;
            this.btnChooseCompany.Text = "切换";
            this.btnChooseCompany.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChooseCompany.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.btnChooseCompany, "切换账户");
            this.btnChooseCompany.Click += new System.EventHandler(this.BlueLinkLabel1_Click);
            // 
            // pnlVipKF2
            // 
            this.pnlVipKF2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.pnlVipKF2.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipKF2.Borders.LeftWidth = 0;
            this.pnlVipKF2.Controls.Add(this.picKfWx);
            this.pnlVipKF2.Controls.Add(this.pnlWx_SW);
            this.pnlVipKF2.Controls.Add(this.pnlWx_JS);
            this.pnlVipKF2.Controls.Add(this.tabKF);
            this.pnlVipKF2.Location = new System.Drawing.Point(243, 7);
            this.pnlVipKF2.MaximumSize = new System.Drawing.Size(440, 0);
            this.pnlVipKF2.MinimumSize = new System.Drawing.Size(380, 0);
            this.pnlVipKF2.Name = "pnlVipKF2";
            this.pnlVipKF2.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVipKF2.RightBottom")));
            this.pnlVipKF2.Size = new System.Drawing.Size(380, 120);
            this.pnlVipKF2.TabIndex = 3;
            this.pnlVipKF2.Text = "dSkinPanel4";
            // 
            // picKfWx
            // 
            this.picKfWx.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picKfWx.BackgroundImage = global::TorveRex.Pro.Properties.Resources.icon_KF_Pic;
            this.picKfWx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picKfWx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picKfWx.Image = null;
            this.picKfWx.Images = null;
            this.picKfWx.Location = new System.Drawing.Point(293, 21);
            this.picKfWx.Name = "picKfWx";
            this.picKfWx.Padding = new System.Windows.Forms.Padding(5);
            this.picKfWx.Size = new System.Drawing.Size(75, 85);
            this.picKfWx.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picKfWx.TabIndex = 1;
            this.picKfWx.Text = "dSkinPictureBox1";
            this.dSkinToolTip1.SetToolTip(this.picKfWx, "直接拨打");
            this.picKfWx.Visible = false;
            this.picKfWx.Click += new System.EventHandler(this.BtnKfLine1_Click);
            // 
            // pnlWx_SW
            // 
            this.pnlWx_SW.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.pnlWx_SW.BackColor = System.Drawing.Color.Transparent;
            this.pnlWx_SW.Controls.Add(this.picWx_SW);
            this.pnlWx_SW.Controls.Add(this.lblWx_SW);
            this.pnlWx_SW.Location = new System.Drawing.Point(281, 6);
            this.pnlWx_SW.Name = "pnlWx_SW";
            this.pnlWx_SW.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlWx_SW.RightBottom")));
            this.pnlWx_SW.Size = new System.Drawing.Size(96, 111);
            this.pnlWx_SW.TabIndex = 5;
            this.pnlWx_SW.Text = "dSkinPanel4";
            // 
            // picWx_SW
            // 
            this.picWx_SW.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picWx_SW.Image = null;
            this.picWx_SW.Images = null;
            this.picWx_SW.Location = new System.Drawing.Point(5, 20);
            this.picWx_SW.Name = "picWx_SW";
            this.picWx_SW.Size = new System.Drawing.Size(88, 88);
            this.picWx_SW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWx_SW.TabIndex = 3;
            this.picWx_SW.Text = "dSkinPictureBox1";
            // 
            // lblWx_SW
            // 
            this.lblWx_SW.AutoEllipsis = true;
            this.lblWx_SW.AutoSize = false;
            this.lblWx_SW.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWx_SW.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWx_SW.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblWx_SW.Location = new System.Drawing.Point(0, 0);
            this.lblWx_SW.Margin = new System.Windows.Forms.Padding(0);
            this.lblWx_SW.Name = "lblWx_SW";
            this.lblWx_SW.Size = new System.Drawing.Size(96, 19);
            this.lblWx_SW.TabIndex = 2;
            this.lblWx_SW.Text = "李四先生";
            this.lblWx_SW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWx_SW.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlWx_JS
            // 
            this.pnlWx_JS.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.pnlWx_JS.BackColor = System.Drawing.Color.Transparent;
            this.pnlWx_JS.Controls.Add(this.picWx_JS);
            this.pnlWx_JS.Controls.Add(this.lblWx_JS);
            this.pnlWx_JS.Location = new System.Drawing.Point(281, 6);
            this.pnlWx_JS.Name = "pnlWx_JS";
            this.pnlWx_JS.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlWx_JS.RightBottom")));
            this.pnlWx_JS.Size = new System.Drawing.Size(96, 111);
            this.pnlWx_JS.TabIndex = 4;
            this.pnlWx_JS.Text = "dSkinPanel4";
            this.pnlWx_JS.Visible = false;
            // 
            // picWx_JS
            // 
            this.picWx_JS.Image = null;
            this.picWx_JS.Images = null;
            this.picWx_JS.Location = new System.Drawing.Point(3, 20);
            this.picWx_JS.Name = "picWx_JS";
            this.picWx_JS.Size = new System.Drawing.Size(88, 88);
            this.picWx_JS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWx_JS.TabIndex = 3;
            this.picWx_JS.Text = "dSkinPictureBox1";
            // 
            // lblWx_JS
            // 
            this.lblWx_JS.AutoEllipsis = true;
            this.lblWx_JS.AutoSize = false;
            this.lblWx_JS.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWx_JS.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWx_JS.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblWx_JS.Location = new System.Drawing.Point(0, 0);
            this.lblWx_JS.Margin = new System.Windows.Forms.Padding(0);
            this.lblWx_JS.Name = "lblWx_JS";
            this.lblWx_JS.Size = new System.Drawing.Size(96, 19);
            this.lblWx_JS.TabIndex = 2;
            this.lblWx_JS.Text = "李四先生";
            this.lblWx_JS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWx_JS.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // tabKF
            // 
            this.tabKF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabKF.BitmapCache = false;
            this.tabKF.Controls.Add(this.tabSWKF);
            this.tabKF.Controls.Add(this.tabJSKF);
            this.tabKF.Controls.Add(this.tabKFRX);
            this.tabKF.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.tabKF.ImgTxtSpace = 0;
            this.tabKF.ItemBackgroundImage = global::TorveRex.Pro.Properties.Resources.bkg_KfItem_Normal;
            this.tabKF.ItemBackgroundImageHover = global::TorveRex.Pro.Properties.Resources.bkg_KfItem_Hover;
            this.tabKF.ItemBackgroundImageSelected = global::TorveRex.Pro.Properties.Resources.bkg_KfItem_Hover;
            this.tabKF.ItemSize = new System.Drawing.Size(80, 35);
            this.tabKF.Location = new System.Drawing.Point(3, 6);
            this.tabKF.Name = "tabKF";
            this.tabKF.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.tabKF.PageImagePosition = DSkin.Controls.ePageImagePosition.Right;
            this.tabKF.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.tabKF.SelectedBottomLineColor = System.Drawing.Color.White;
            this.tabKF.SelectedBottomLineHeight = ((uint)(0u));
            this.tabKF.Size = new System.Drawing.Size(284, 112);
            this.tabKF.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabKF.TabIndex = 3;
            this.tabKF.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tabKF.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.tabKF.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabKF.UpdownBtnBorderColor = System.Drawing.Color.Black;
            this.tabKF.SelectedIndexChanged += new System.EventHandler(this.TabKF_SelectedIndexChanged);
            // 
            // tabSWKF
            // 
            this.tabSWKF.BackColor = System.Drawing.Color.Transparent;
            this.tabSWKF.Controls.Add(this.lblSW_Phone);
            this.tabSWKF.Controls.Add(this.lblSW_User);
            this.tabSWKF.Controls.Add(this.contentLabel10);
            this.tabSWKF.Controls.Add(this.contentLabel11);
            this.tabSWKF.Controls.Add(this.dSkinPictureBox4);
            this.tabSWKF.Controls.Add(this.dSkinPictureBox5);
            this.tabSWKF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSWKF.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabSWKF.Location = new System.Drawing.Point(0, 35);
            this.tabSWKF.Name = "tabSWKF";
            this.tabSWKF.Size = new System.Drawing.Size(284, 77);
            this.tabSWKF.TabIndex = 1;
            this.tabSWKF.TabItemImage = null;
            this.tabSWKF.Text = "商务客服";
            this.tabSWKF.Visible = false;
            // 
            // lblSW_Phone
            // 
            this.lblSW_Phone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSW_Phone.AutoEllipsis = true;
            this.lblSW_Phone.AutoSize = false;
            this.lblSW_Phone.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSW_Phone.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSW_Phone.Location = new System.Drawing.Point(162, 39);
            this.lblSW_Phone.Margin = new System.Windows.Forms.Padding(0);
            this.lblSW_Phone.Name = "lblSW_Phone";
            this.lblSW_Phone.Size = new System.Drawing.Size(122, 19);
            this.lblSW_Phone.TabIndex = 8;
            this.lblSW_Phone.Text = "13900000000";
            this.lblSW_Phone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSW_Phone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSW_User
            // 
            this.lblSW_User.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSW_User.AutoEllipsis = true;
            this.lblSW_User.AutoSize = false;
            this.lblSW_User.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSW_User.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSW_User.Location = new System.Drawing.Point(47, 39);
            this.lblSW_User.Margin = new System.Windows.Forms.Padding(0);
            this.lblSW_User.Name = "lblSW_User";
            this.lblSW_User.Size = new System.Drawing.Size(67, 19);
            this.lblSW_User.TabIndex = 9;
            this.lblSW_User.Text = "王五";
            this.lblSW_User.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSW_User.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel10
            // 
            this.contentLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.contentLabel10.AutoEllipsis = true;
            this.contentLabel10.AutoSize = false;
            this.contentLabel10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel10.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.contentLabel10.Location = new System.Drawing.Point(160, 18);
            this.contentLabel10.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel10.Name = "contentLabel10";
            this.contentLabel10.Size = new System.Drawing.Size(54, 18);
            this.contentLabel10.TabIndex = 6;
            this.contentLabel10.Text = "联系方式";
            this.contentLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel10.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel11
            // 
            this.contentLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.contentLabel11.AutoEllipsis = true;
            this.contentLabel11.AutoSize = false;
            this.contentLabel11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel11.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.contentLabel11.Location = new System.Drawing.Point(45, 18);
            this.contentLabel11.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel11.Name = "contentLabel11";
            this.contentLabel11.Size = new System.Drawing.Size(54, 18);
            this.contentLabel11.TabIndex = 7;
            this.contentLabel11.Text = "销售经理";
            this.contentLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel11.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox4
            // 
            this.dSkinPictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.dSkinPictureBox4.BackgroundImage = global::TorveRex.Pro.Properties.Resources.icon_KF_Phone;
            this.dSkinPictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox4.Image = null;
            this.dSkinPictureBox4.Images = null;
            this.dSkinPictureBox4.Location = new System.Drawing.Point(118, 16);
            this.dSkinPictureBox4.Name = "dSkinPictureBox4";
            this.dSkinPictureBox4.Size = new System.Drawing.Size(44, 44);
            this.dSkinPictureBox4.TabIndex = 4;
            this.dSkinPictureBox4.Text = "dSkinPictureBox2";
            // 
            // dSkinPictureBox5
            // 
            this.dSkinPictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.dSkinPictureBox5.BackgroundImage = global::TorveRex.Pro.Properties.Resources.icon_KF_User;
            this.dSkinPictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox5.Image = null;
            this.dSkinPictureBox5.Images = null;
            this.dSkinPictureBox5.Location = new System.Drawing.Point(3, 16);
            this.dSkinPictureBox5.Name = "dSkinPictureBox5";
            this.dSkinPictureBox5.Size = new System.Drawing.Size(44, 44);
            this.dSkinPictureBox5.TabIndex = 5;
            this.dSkinPictureBox5.Text = "dSkinPictureBox5";
            // 
            // tabJSKF
            // 
            this.tabJSKF.BackColor = System.Drawing.Color.Transparent;
            this.tabJSKF.Controls.Add(this.lblJS_Phone);
            this.tabJSKF.Controls.Add(this.lblJS_User);
            this.tabJSKF.Controls.Add(this.contentLabel6);
            this.tabJSKF.Controls.Add(this.contentLabel5);
            this.tabJSKF.Controls.Add(this.dSkinPictureBox3);
            this.tabJSKF.Controls.Add(this.dSkinPictureBox2);
            this.tabJSKF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabJSKF.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabJSKF.Location = new System.Drawing.Point(0, 35);
            this.tabJSKF.Name = "tabJSKF";
            this.tabJSKF.Size = new System.Drawing.Size(284, 77);
            this.tabJSKF.TabIndex = 0;
            this.tabJSKF.TabItemImage = null;
            this.tabJSKF.Text = "技术客服";
            this.tabJSKF.Visible = false;
            // 
            // lblJS_Phone
            // 
            this.lblJS_Phone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJS_Phone.AutoEllipsis = true;
            this.lblJS_Phone.AutoSize = false;
            this.lblJS_Phone.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblJS_Phone.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblJS_Phone.Location = new System.Drawing.Point(162, 39);
            this.lblJS_Phone.Margin = new System.Windows.Forms.Padding(0);
            this.lblJS_Phone.Name = "lblJS_Phone";
            this.lblJS_Phone.Size = new System.Drawing.Size(145, 19);
            this.lblJS_Phone.TabIndex = 3;
            this.lblJS_Phone.Text = "13900000000";
            this.lblJS_Phone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblJS_Phone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblJS_User
            // 
            this.lblJS_User.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblJS_User.AutoEllipsis = true;
            this.lblJS_User.AutoSize = false;
            this.lblJS_User.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblJS_User.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblJS_User.Location = new System.Drawing.Point(47, 39);
            this.lblJS_User.Margin = new System.Windows.Forms.Padding(0);
            this.lblJS_User.Name = "lblJS_User";
            this.lblJS_User.Size = new System.Drawing.Size(67, 19);
            this.lblJS_User.TabIndex = 3;
            this.lblJS_User.Text = "王五";
            this.lblJS_User.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblJS_User.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel6
            // 
            this.contentLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.contentLabel6.AutoEllipsis = true;
            this.contentLabel6.AutoSize = false;
            this.contentLabel6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel6.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.contentLabel6.Location = new System.Drawing.Point(160, 18);
            this.contentLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel6.Name = "contentLabel6";
            this.contentLabel6.Size = new System.Drawing.Size(54, 18);
            this.contentLabel6.TabIndex = 2;
            this.contentLabel6.Text = "联系方式";
            this.contentLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel6.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel5
            // 
            this.contentLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.contentLabel5.AutoEllipsis = true;
            this.contentLabel5.AutoSize = false;
            this.contentLabel5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel5.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.contentLabel5.Location = new System.Drawing.Point(45, 18);
            this.contentLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel5.Name = "contentLabel5";
            this.contentLabel5.Size = new System.Drawing.Size(54, 18);
            this.contentLabel5.TabIndex = 2;
            this.contentLabel5.Text = "客服经理";
            this.contentLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox3
            // 
            this.dSkinPictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.dSkinPictureBox3.BackgroundImage = global::TorveRex.Pro.Properties.Resources.icon_KF_Phone;
            this.dSkinPictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox3.Image = null;
            this.dSkinPictureBox3.Images = null;
            this.dSkinPictureBox3.Location = new System.Drawing.Point(118, 16);
            this.dSkinPictureBox3.Name = "dSkinPictureBox3";
            this.dSkinPictureBox3.Size = new System.Drawing.Size(44, 44);
            this.dSkinPictureBox3.TabIndex = 0;
            this.dSkinPictureBox3.Text = "dSkinPictureBox2";
            // 
            // dSkinPictureBox2
            // 
            this.dSkinPictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.dSkinPictureBox2.BackgroundImage = global::TorveRex.Pro.Properties.Resources.icon_KF_User;
            this.dSkinPictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox2.Image = null;
            this.dSkinPictureBox2.Images = null;
            this.dSkinPictureBox2.Location = new System.Drawing.Point(3, 16);
            this.dSkinPictureBox2.Name = "dSkinPictureBox2";
            this.dSkinPictureBox2.Size = new System.Drawing.Size(44, 44);
            this.dSkinPictureBox2.TabIndex = 0;
            this.dSkinPictureBox2.Text = "dSkinPictureBox2";
            // 
            // tabKFRX
            // 
            this.tabKFRX.BackColor = System.Drawing.Color.Transparent;
            this.tabKFRX.Controls.Add(this.lblKFRX);
            this.tabKFRX.Controls.Add(this.contentLabel13);
            this.tabKFRX.Controls.Add(this.dSkinPictureBox6);
            this.tabKFRX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabKFRX.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabKFRX.Location = new System.Drawing.Point(0, 35);
            this.tabKFRX.Name = "tabKFRX";
            this.tabKFRX.Size = new System.Drawing.Size(284, 77);
            this.tabKFRX.TabIndex = 2;
            this.tabKFRX.TabItemImage = null;
            this.tabKFRX.Text = "客服热线";
            this.tabKFRX.Visible = false;
            // 
            // lblKFRX
            // 
            this.lblKFRX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKFRX.AutoEllipsis = true;
            this.lblKFRX.AutoSize = false;
            this.lblKFRX.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblKFRX.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblKFRX.Location = new System.Drawing.Point(47, 39);
            this.lblKFRX.Margin = new System.Windows.Forms.Padding(0);
            this.lblKFRX.Name = "lblKFRX";
            this.lblKFRX.Size = new System.Drawing.Size(201, 19);
            this.lblKFRX.TabIndex = 11;
            this.lblKFRX.Text = "13900000000";
            this.lblKFRX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKFRX.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel13
            // 
            this.contentLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.contentLabel13.AutoEllipsis = true;
            this.contentLabel13.AutoSize = false;
            this.contentLabel13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel13.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.contentLabel13.Location = new System.Drawing.Point(45, 18);
            this.contentLabel13.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel13.Name = "contentLabel13";
            this.contentLabel13.Size = new System.Drawing.Size(54, 18);
            this.contentLabel13.TabIndex = 10;
            this.contentLabel13.Text = "联系方式";
            this.contentLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel13.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox6
            // 
            this.dSkinPictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.dSkinPictureBox6.BackgroundImage = global::TorveRex.Pro.Properties.Resources.icon_KF_Phone;
            this.dSkinPictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox6.Image = null;
            this.dSkinPictureBox6.Images = null;
            this.dSkinPictureBox6.Location = new System.Drawing.Point(3, 16);
            this.dSkinPictureBox6.Name = "dSkinPictureBox6";
            this.dSkinPictureBox6.Size = new System.Drawing.Size(44, 44);
            this.dSkinPictureBox6.TabIndex = 9;
            this.dSkinPictureBox6.Text = "dSkinPictureBox2";
            // 
            // pnlVipKF3
            // 
            this.pnlVipKF3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.pnlVipKF3.BackColor = System.Drawing.Color.Transparent;
            this.pnlVipKF3.Borders.LeftWidth = 0;
            this.pnlVipKF3.Controls.Add(this.lblKFRX3);
            this.pnlVipKF3.Controls.Add(this.lblKFRX2);
            this.pnlVipKF3.Controls.Add(this.picPhone);
            this.pnlVipKF3.Controls.Add(this.btnToKf);
            this.pnlVipKF3.Location = new System.Drawing.Point(279, 17);
            this.pnlVipKF3.Name = "pnlVipKF3";
            this.pnlVipKF3.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlVipKF3.RightBottom")));
            this.pnlVipKF3.Size = new System.Drawing.Size(253, 96);
            this.pnlVipKF3.TabIndex = 6;
            this.pnlVipKF3.Text = "dSkinPanel4";
            this.pnlVipKF3.Visible = false;
            // 
            // lblKFRX3
            // 
            this.lblKFRX3.AutoEllipsis = true;
            this.lblKFRX3.AutoSize = false;
            this.lblKFRX3.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKFRX3.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblKFRX3.Location = new System.Drawing.Point(122, 17);
            this.lblKFRX3.Margin = new System.Windows.Forms.Padding(0);
            this.lblKFRX3.Name = "lblKFRX3";
            this.lblKFRX3.Size = new System.Drawing.Size(122, 22);
            this.lblKFRX3.TabIndex = 3;
            this.lblKFRX3.Text = "000-00000000";
            this.lblKFRX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKFRX3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblKFRX2
            // 
            this.lblKFRX2.AutoEllipsis = true;
            this.lblKFRX2.AutoSize = false;
            this.lblKFRX2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKFRX2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblKFRX2.Location = new System.Drawing.Point(49, 17);
            this.lblKFRX2.Margin = new System.Windows.Forms.Padding(0);
            this.lblKFRX2.Name = "lblKFRX2";
            this.lblKFRX2.Size = new System.Drawing.Size(70, 22);
            this.lblKFRX2.TabIndex = 2;
            this.lblKFRX2.Text = "客服热线";
            this.lblKFRX2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKFRX2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picPhone
            // 
            this.picPhone.BackgroundImage = global::TorveRex.Pro.Properties.Resources.iconPhone;
            this.picPhone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picPhone.Image = null;
            this.picPhone.Images = null;
            this.picPhone.Location = new System.Drawing.Point(24, 16);
            this.picPhone.Name = "picPhone";
            this.picPhone.Size = new System.Drawing.Size(24, 24);
            this.picPhone.TabIndex = 1;
            this.picPhone.Text = "dSkinPictureBox1";
            // 
            // btnToKf
            // 
            this.btnToKf.BackgroundImage = global::TorveRex.Pro.Properties.Resources.btnContactCS;
            this.btnToKf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnToKf.BaseColor = System.Drawing.Color.Transparent;
            this.btnToKf.ButtonBorderWidth = 1;
            this.btnToKf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnToKf.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnToKf.HoverColor = System.Drawing.Color.Empty;
            this.btnToKf.HoverImage = null;
            this.btnToKf.Location = new System.Drawing.Point(23, 51);
            this.btnToKf.Name = "btnToKf";
            this.btnToKf.NormalImage = null;
            this.btnToKf.PressColor = System.Drawing.Color.Empty;
            this.btnToKf.PressedImage = null;
            this.btnToKf.Radius = 10;
            this.btnToKf.ShowButtonBorder = false;
            this.btnToKf.Size = new System.Drawing.Size(209, 32);
            this.btnToKf.TabIndex = 0;
            this.btnToKf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToKf.TextPadding = 0;
            this.btnToKf.Click += new System.EventHandler(this.BtnKfLine1_Click);
            // 
            // CtrLoginRight4
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.DuiBackgroundRender.Radius = 5;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Name = "CtrLoginRight4";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(780, 140);
            this.pnlLoginTop.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.pnlVIP.ResumeLayout(false);
            this.pnlCompany.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlVipKF0.ResumeLayout(false);
            this.pnlVipKF0.PerformLayout();
            this.pnlVipKF1.ResumeLayout(false);
            this.pnlVipKF2.ResumeLayout(false);
            this.pnlWx_SW.ResumeLayout(false);
            this.pnlWx_JS.ResumeLayout(false);
            this.tabKF.ResumeLayout(false);
            this.tabSWKF.ResumeLayout(false);
            this.tabJSKF.ResumeLayout(false);
            this.tabKFRX.ResumeLayout(false);
            this.pnlVipKF3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        protected DSkinLabel VipCodeLabel;
        protected DSkinPanel pnlVipKF0;
        protected DSkinPictureBox picPhone;
        protected ContentLabel contentLabel1;
        protected ContentLabel contentLabel5;
        protected ContentLabel contentLabel6;
        protected DSkinPanel pnlVipKF1;
        protected DSkinPanel pnlVipKF2;
        protected DSkinPictureBox picVipKf;
        protected ContentLabel lblKf8;
        protected ContentLabel contentLabel2;
        protected ContentLabel contentLabel10;
        protected ContentLabel contentLabel11;
        protected ContentLabel contentLabel13;
        protected DSkinPictureBox picLoginVip;
        protected DSkinPanel pnlWx_JS;
        protected DSkinPanel pnlWx_SW;
        protected DSkinPictureBox picWx_SW;
        protected DSkinPictureBox picWx_JS;
        protected DSkinTabPage tabSWKF;
        protected DSkinTabPage tabKFRX;
        protected ContentLabel lblJS_Phone;
        protected ContentLabel lblSW_Phone;
        protected ContentLabel lblSW_User;
        protected ContentLabel lblJS_User;
        protected ContentLabel lblKFRX;
        protected DSkinPictureBox dSkinPictureBox4;
        protected DSkinPictureBox dSkinPictureBox5;
        protected DSkinPictureBox dSkinPictureBox3;
        protected DSkinPictureBox dSkinPictureBox2;
        protected DSkinPictureBox dSkinPictureBox6;
        protected DSkinPanel pnlVipKF3;
        protected ContentLabel lblKFRX3;
        protected ContentLabel lblKFRX2;
        protected DSkinButton btnToKf;
        protected DSkinPictureBox picKfWx;
        protected ContentLabel lblWx_JS;
        protected ContentLabel lblAreaName;
        protected ContentLabel lblWx_SW;
        protected ContentLabel lblKf3;
        protected ContentLabel lblKf5;
        protected ContentLabel lblKf2;
        protected ContentLabel lblKf1;
        protected ContentLabel lblKf0;
    }
}
