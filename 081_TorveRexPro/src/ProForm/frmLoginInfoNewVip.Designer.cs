using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    partial class frmLoginInfoNewVip
    {
        /// <summary>
        /// 设计器变量。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoginInfoNewVip));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlLogout = new DSkin.Controls.DSkinPanel();
            this.lblLogout = new DSkin.Controls.DSkinLabel();
            this.picLogout = new DSkin.Controls.DSkinPictureBox();
            this.PanelPayPerView = new DSkin.Controls.DSkinPanel();
            this.LblPayPerNum = new DSkin.Controls.DSkinLabel();
            this.PicPayPerView2 = new DSkin.Controls.DSkinPictureBox();
            this.LblPayPerView = new DSkin.Controls.DSkinLabel();
            this.picPayPerView11 = new DSkin.Controls.DSkinPictureBox();
            this.PanelUserInfo = new DSkin.Controls.DSkinPanel();
            this.PicUserInfo2 = new DSkin.Controls.DSkinPictureBox();
            this.LblUserInfo = new DSkin.Controls.DSkinLabel();
            this.PicUserInfo1 = new DSkin.Controls.DSkinPictureBox();
            this.PanelBuyNewVip = new DSkin.Controls.DSkinPanel();
            this.pnlLoginInfo = new DSkin.Controls.DSkinPanel();
            this.PanelIntegral = new DSkin.Controls.DSkinPanel();
            this.PicIntegral2 = new DSkin.Controls.DSkinPictureBox();
            this.LblIntegral = new DSkin.Controls.DSkinLabel();
            this.PicIntegral1 = new DSkin.Controls.DSkinPictureBox();
            this.pnlHead = new DSkin.Controls.DSkinPanel();
            this.picVip = new DSkin.Controls.DSkinPictureBox();
            this.lblName = new TalreNex.Controls.HeaderLabel();
            this.picJct = new DSkin.Controls.DSkinPictureBox();
            this.picBxt = new DSkin.Controls.DSkinPictureBox();
            this.pnlLogout.SuspendLayout();
            this.PanelPayPerView.SuspendLayout();
            this.PanelUserInfo.SuspendLayout();
            this.pnlLoginInfo.SuspendLayout();
            this.PanelIntegral.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 3000;
            this.timerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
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
            // pnlLogout
            // 
            this.pnlLogout.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogout.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlLogout.Borders.LeftWidth = 0;
            this.pnlLogout.Borders.RightWidth = 0;
            this.pnlLogout.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlLogout.Controls.Add(this.lblLogout);
            this.pnlLogout.Controls.Add(this.picLogout);
            this.pnlLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlLogout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogout.Location = new System.Drawing.Point(16, 311);
            this.pnlLogout.Name = "pnlLogout";
            this.pnlLogout.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogout.RightBottom")));
            this.pnlLogout.Size = new System.Drawing.Size(330, 42);
            this.pnlLogout.TabIndex = 2;
            this.pnlLogout.Text = "dSkinPanel1";
            this.dSkinToolTip1.SetToolTip(this.pnlLogout, "退出登录");
            this.pnlLogout.Click += new System.EventHandler(this.LblLogout_Click);
            this.pnlLogout.MouseEnter += new System.EventHandler(this.pnlLogout_MouseEnter);
            this.pnlLogout.MouseLeave += new System.EventHandler(this.pnlLogout_MouseLeave);
            // 
            // lblLogout
            // 
            this.lblLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogout.EffectColor = System.Drawing.Color.Transparent;
            this.lblLogout.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblLogout.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLogout.Location = new System.Drawing.Point(25, 13);
            this.lblLogout.Name = "lblLogout";
            this.lblLogout.Size = new System.Drawing.Size(63, 21);
            this.lblLogout.TabIndex = 3;
            this.lblLogout.Text = "退出登录";
            this.lblLogout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLogout.Click += new System.EventHandler(this.LblLogout_Click);
            // 
            // picLogout
            // 
            this.picLogout.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogout.Image = global::TorveRex.Pro.Properties.Resources.NewVipExit;
            this.picLogout.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipExit};
            this.picLogout.Location = new System.Drawing.Point(3, 14);
            this.picLogout.Name = "picLogout";
            this.picLogout.Padding = new System.Windows.Forms.Padding(10);
            this.picLogout.Size = new System.Drawing.Size(16, 16);
            this.picLogout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogout.TabIndex = 1;
            this.picLogout.Text = "dSkinPictureBox1";
            this.picLogout.Click += new System.EventHandler(this.LblLogout_Click);
            // 
            // PanelPayPerView
            // 
            this.PanelPayPerView.BackColor = System.Drawing.Color.Transparent;
            this.PanelPayPerView.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.PanelPayPerView.Controls.Add(this.LblPayPerNum);
            this.PanelPayPerView.Controls.Add(this.PicPayPerView2);
            this.PanelPayPerView.Controls.Add(this.LblPayPerView);
            this.PanelPayPerView.Controls.Add(this.picPayPerView11);
            this.PanelPayPerView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PanelPayPerView.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelPayPerView.Location = new System.Drawing.Point(16, 259);
            this.PanelPayPerView.Name = "PanelPayPerView";
            this.PanelPayPerView.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelPayPerView.RightBottom")));
            this.PanelPayPerView.Size = new System.Drawing.Size(330, 52);
            this.PanelPayPerView.TabIndex = 5;
            this.PanelPayPerView.Text = "dSkinPanel1";
            this.dSkinToolTip1.SetToolTip(this.PanelPayPerView, "标书查看次数");
            this.PanelPayPerView.Click += new System.EventHandler(this.PanelPayPerView_Click);
            this.PanelPayPerView.MouseEnter += new System.EventHandler(this.PanelPayPerView_MouseEnter);
            this.PanelPayPerView.MouseLeave += new System.EventHandler(this.PanelPayPerView_MouseLeave);
            // 
            // LblPayPerNum
            // 
            this.LblPayPerNum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblPayPerNum.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LblPayPerNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.LblPayPerNum.Location = new System.Drawing.Point(209, 17);
            this.LblPayPerNum.Name = "LblPayPerNum";
            this.LblPayPerNum.Size = new System.Drawing.Size(80, 21);
            this.LblPayPerNum.TabIndex = 5;
            this.LblPayPerNum.Text = "20/100次";
            this.LblPayPerNum.Click += new System.EventHandler(this.PanelPayPerView_Click);
            this.LblPayPerNum.MouseEnter += new System.EventHandler(this.PanelPayPerView_MouseEnter);
            this.LblPayPerNum.MouseLeave += new System.EventHandler(this.PanelPayPerView_MouseLeave);
            // 
            // PicPayPerView2
            // 
            this.PicPayPerView2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicPayPerView2.Image = global::TorveRex.Pro.Properties.Resources.NewVipArrows;
            this.PicPayPerView2.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipArrows};
            this.PicPayPerView2.Location = new System.Drawing.Point(298, 19);
            this.PicPayPerView2.Name = "PicPayPerView2";
            this.PicPayPerView2.Size = new System.Drawing.Size(14, 15);
            this.PicPayPerView2.TabIndex = 4;
            this.PicPayPerView2.Text = "dSkinPictureBox4";
            this.PicPayPerView2.Click += new System.EventHandler(this.PanelPayPerView_Click);
            this.PicPayPerView2.MouseEnter += new System.EventHandler(this.PanelPayPerView_MouseEnter);
            this.PicPayPerView2.MouseLeave += new System.EventHandler(this.PanelPayPerView_MouseLeave);
            // 
            // LblPayPerView
            // 
            this.LblPayPerView.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LblPayPerView.Location = new System.Drawing.Point(24, 17);
            this.LblPayPerView.Name = "LblPayPerView";
            this.LblPayPerView.Size = new System.Drawing.Size(63, 21);
            this.LblPayPerView.TabIndex = 3;
            this.LblPayPerView.Text = "标书次数";
            // 
            // picPayPerView11
            // 
            this.picPayPerView11.Image = global::TorveRex.Pro.Properties.Resources.NewVipPayPerView;
            this.picPayPerView11.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipPayPerView};
            this.picPayPerView11.Location = new System.Drawing.Point(2, 18);
            this.picPayPerView11.Name = "picPayPerView11";
            this.picPayPerView11.Size = new System.Drawing.Size(16, 16);
            this.picPayPerView11.TabIndex = 2;
            this.picPayPerView11.Text = "dSkinPictureBox3";
            // 
            // PanelUserInfo
            // 
            this.PanelUserInfo.BackColor = System.Drawing.Color.Transparent;
            this.PanelUserInfo.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.PanelUserInfo.Controls.Add(this.PicUserInfo2);
            this.PanelUserInfo.Controls.Add(this.LblUserInfo);
            this.PanelUserInfo.Controls.Add(this.PicUserInfo1);
            this.PanelUserInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PanelUserInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelUserInfo.Location = new System.Drawing.Point(16, 178);
            this.PanelUserInfo.Name = "PanelUserInfo";
            this.PanelUserInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelUserInfo.RightBottom")));
            this.PanelUserInfo.Size = new System.Drawing.Size(330, 45);
            this.PanelUserInfo.TabIndex = 3;
            this.PanelUserInfo.Text = "dSkinPanel1";
            this.dSkinToolTip1.SetToolTip(this.PanelUserInfo, "个人中心");
            this.PanelUserInfo.Click += new System.EventHandler(this.PanelUserInfo_Click);
            this.PanelUserInfo.MouseEnter += new System.EventHandler(this.PanelUserInfo_MouseEnter);
            this.PanelUserInfo.MouseLeave += new System.EventHandler(this.PanelUserInfo_MouseLeave);
            // 
            // PicUserInfo2
            // 
            this.PicUserInfo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicUserInfo2.Image = global::TorveRex.Pro.Properties.Resources.NewVipArrows;
            this.PicUserInfo2.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipArrows};
            this.PicUserInfo2.Location = new System.Drawing.Point(298, 17);
            this.PicUserInfo2.Name = "PicUserInfo2";
            this.PicUserInfo2.Size = new System.Drawing.Size(14, 15);
            this.PicUserInfo2.TabIndex = 2;
            this.PicUserInfo2.Text = "dSkinPictureBox2";
            this.PicUserInfo2.Click += new System.EventHandler(this.PanelUserInfo_Click);
            this.PicUserInfo2.MouseEnter += new System.EventHandler(this.PanelUserInfo_MouseEnter);
            this.PicUserInfo2.MouseLeave += new System.EventHandler(this.PanelUserInfo_MouseLeave);
            // 
            // LblUserInfo
            // 
            this.LblUserInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LblUserInfo.Location = new System.Drawing.Point(23, 13);
            this.LblUserInfo.Name = "LblUserInfo";
            this.LblUserInfo.Size = new System.Drawing.Size(63, 21);
            this.LblUserInfo.TabIndex = 1;
            this.LblUserInfo.Text = "个人中心";
            // 
            // PicUserInfo1
            // 
            this.PicUserInfo1.Image = global::TorveRex.Pro.Properties.Resources.NewVipUserInfo;
            this.PicUserInfo1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipUserInfo};
            this.PicUserInfo1.Location = new System.Drawing.Point(1, 14);
            this.PicUserInfo1.Name = "PicUserInfo1";
            this.PicUserInfo1.Size = new System.Drawing.Size(16, 16);
            this.PicUserInfo1.TabIndex = 0;
            this.PicUserInfo1.Text = "dSkinPictureBox1";
            // 
            // PanelBuyNewVip
            // 
            this.PanelBuyNewVip.BackColor = System.Drawing.Color.Transparent;
            this.PanelBuyNewVip.BackgroundImage = global::TorveRex.Pro.Properties.Resources.NewVipBtnBG;
            this.PanelBuyNewVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PanelBuyNewVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PanelBuyNewVip.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelBuyNewVip.DuiBackgroundRender.Radius = 10;
            this.PanelBuyNewVip.Location = new System.Drawing.Point(16, 51);
            this.PanelBuyNewVip.Margin = new System.Windows.Forms.Padding(0);
            this.PanelBuyNewVip.Name = "PanelBuyNewVip";
            this.PanelBuyNewVip.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelBuyNewVip.RightBottom")));
            this.PanelBuyNewVip.Size = new System.Drawing.Size(330, 127);
            this.PanelBuyNewVip.TabIndex = 0;
            this.PanelBuyNewVip.Text = "dSkinPanel1";
            this.dSkinToolTip1.SetToolTip(this.PanelBuyNewVip, "开通/续费会员");
            this.PanelBuyNewVip.Click += new System.EventHandler(this.PanelBuyNewVip_Click);
            this.PanelBuyNewVip.MouseEnter += new System.EventHandler(this.PanelBuyNewVip_MouseEnter);
            this.PanelBuyNewVip.MouseLeave += new System.EventHandler(this.PanelBuyNewVip_MouseLeave);
            // 
            // pnlLoginInfo
            // 
            this.pnlLoginInfo.BackColor = System.Drawing.Color.White;
            this.pnlLoginInfo.Controls.Add(this.pnlLogout);
            this.pnlLoginInfo.Controls.Add(this.PanelPayPerView);
            this.pnlLoginInfo.Controls.Add(this.PanelIntegral);
            this.pnlLoginInfo.Controls.Add(this.PanelUserInfo);
            this.pnlLoginInfo.Controls.Add(this.PanelBuyNewVip);
            this.pnlLoginInfo.Controls.Add(this.pnlHead);
            this.pnlLoginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoginInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(251)))));
            this.pnlLoginInfo.DuiBackgroundRender.Radius = 5;
            this.pnlLoginInfo.DuiBackgroundRender.RenderBorders = true;
            this.pnlLoginInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlLoginInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLoginInfo.Name = "pnlLoginInfo";
            this.pnlLoginInfo.Padding = new System.Windows.Forms.Padding(16, 0, 16, 10);
            this.pnlLoginInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLoginInfo.RightBottom")));
            this.pnlLoginInfo.Size = new System.Drawing.Size(362, 363);
            this.pnlLoginInfo.TabIndex = 0;
            this.pnlLoginInfo.Text = "dSkinPanel1";
            // 
            // PanelIntegral
            // 
            this.PanelIntegral.BackColor = System.Drawing.Color.Transparent;
            this.PanelIntegral.Controls.Add(this.PicIntegral2);
            this.PanelIntegral.Controls.Add(this.LblIntegral);
            this.PanelIntegral.Controls.Add(this.PicIntegral1);
            this.PanelIntegral.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelIntegral.Location = new System.Drawing.Point(16, 223);
            this.PanelIntegral.Name = "PanelIntegral";
            this.PanelIntegral.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelIntegral.RightBottom")));
            this.PanelIntegral.Size = new System.Drawing.Size(330, 36);
            this.PanelIntegral.TabIndex = 4;
            this.PanelIntegral.Text = "dSkinPanel1";
            // 
            // PicIntegral2
            // 
            this.PicIntegral2.Image = global::TorveRex.Pro.Properties.Resources.NewVipArrows;
            this.PicIntegral2.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipArrows};
            this.PicIntegral2.Location = new System.Drawing.Point(298, 13);
            this.PicIntegral2.Name = "PicIntegral2";
            this.PicIntegral2.Size = new System.Drawing.Size(14, 15);
            this.PicIntegral2.TabIndex = 4;
            this.PicIntegral2.Text = "dSkinPictureBox7";
            // 
            // LblIntegral
            // 
            this.LblIntegral.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LblIntegral.Location = new System.Drawing.Point(24, 8);
            this.LblIntegral.Name = "LblIntegral";
            this.LblIntegral.Size = new System.Drawing.Size(63, 21);
            this.LblIntegral.TabIndex = 3;
            this.LblIntegral.Text = "签名积分";
            // 
            // PicIntegral1
            // 
            this.PicIntegral1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PicIntegral1.Image = global::TorveRex.Pro.Properties.Resources.NewVipIntegral;
            this.PicIntegral1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.NewVipIntegral};
            this.PicIntegral1.Location = new System.Drawing.Point(2, 9);
            this.PicIntegral1.Name = "PicIntegral1";
            this.PicIntegral1.Size = new System.Drawing.Size(16, 16);
            this.PicIntegral1.TabIndex = 2;
            this.PicIntegral1.Text = "dSkinPictureBox6";
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.White;
            this.pnlHead.Controls.Add(this.picVip);
            this.pnlHead.Controls.Add(this.lblName);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(251)))));
            this.pnlHead.DuiBackgroundRender.Radius = 15;
            this.pnlHead.Location = new System.Drawing.Point(16, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHead.RightBottom")));
            this.pnlHead.Size = new System.Drawing.Size(330, 51);
            this.pnlHead.TabIndex = 1;
            this.pnlHead.Text = "dSkinPanel1";
            // 
            // picVip
            // 
            this.picVip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picVip.Image = global::TorveRex.Pro.Properties.Resources.vip3;
            this.picVip.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip3};
            this.picVip.Location = new System.Drawing.Point(60, 20);
            this.picVip.Name = "picVip";
            this.picVip.Size = new System.Drawing.Size(33, 21);
            this.picVip.TabIndex = 4;
            this.picVip.Text = "dSkinPictureBox1";
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblName.Location = new System.Drawing.Point(5, 15);
            this.lblName.Margin = new System.Windows.Forms.Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(44, 27);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "备案";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picJct
            // 
            this.picJct.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picJct.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picJct.Image = global::TorveRex.Pro.Properties.Resources.vip_gray;
            this.picJct.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip_gray};
            this.picJct.Location = new System.Drawing.Point(64, 10);
            this.picJct.Name = "picJct";
            this.picJct.Size = new System.Drawing.Size(36, 36);
            this.picJct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picJct.TabIndex = 0;
            this.picJct.Tag = "JCT";
            this.picJct.Text = "dSkinPictureBox1";
            // 
            // picBxt
            // 
            this.picBxt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picBxt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBxt.Image = global::TorveRex.Pro.Properties.Resources.vip_gray;
            this.picBxt.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.vip_gray};
            this.picBxt.Location = new System.Drawing.Point(120, 10);
            this.picBxt.Name = "picBxt";
            this.picBxt.Size = new System.Drawing.Size(36, 36);
            this.picBxt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBxt.TabIndex = 0;
            this.picBxt.Tag = "BXT";
            this.picBxt.Text = "dSkinPictureBox1";
            // 
            // frmLoginInfoNewVip
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(362, 363);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLoginInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLoginInfoNewVip";
            this.Opacity = 0.98;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmLoginInfoNewVip";
            this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.Load += new System.EventHandler(this.frmLoginInfoNewVip_Load);
            this.pnlLogout.ResumeLayout(false);
            this.pnlLogout.PerformLayout();
            this.PanelPayPerView.ResumeLayout(false);
            this.PanelPayPerView.PerformLayout();
            this.PanelUserInfo.ResumeLayout(false);
            this.PanelUserInfo.PerformLayout();
            this.pnlLoginInfo.ResumeLayout(false);
            this.PanelIntegral.ResumeLayout(false);
            this.PanelIntegral.PerformLayout();
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public TorveRex.Bizlogic.EntityPro.TBTool_User user;

        public System.Windows.Forms.Control ctrLoginTop;

        public TorveRex.Bizlogic.global.TBContext TBContext;

        /// <summary>
        /// 窗体高度
        /// </summary>
        private int frmHeight;

        [System.Runtime.InteropServices.DllImport("Gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-坐标左上角的 
            int nTopRect,      // y-坐标左上角的 
            int nRightRect,    // x-坐标右下角的 
            int nBottomRect,   // y-坐标右下角的 
            int nWidthEllipse, // 椭圆宽度 
            int nHeightEllipse // height of ellipse
        );

        #region 辅助核心代码 拖动窗体时，特效
        public struct MARGINS
        {
            public int leftWidth;
            public int rightWidth;
            public int topHeight;
            public int bottomHeight;
        }
        [System.Runtime.InteropServices.DllImport("dwmapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int DwmExtendFrameIntoClientArea(
            IntPtr hWnd,
           ref MARGINS pMarInset);

        [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd,
            int attr, ref int attrValue, int attrSize);
        [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        public static extern int SetWindowRgn(
        IntPtr hwnd,
        IntPtr hRgn,
        Boolean bRedraw
        );

        [System.Runtime.InteropServices.DllImport("Gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern int DeleteObject(IntPtr hObject);

        //检查是否启动Aero
        private bool m_aeroEnabled = false;
        public System.Windows.Forms.Timer timerClose;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        public DSkin.Controls.DSkinPanel pnlLoginInfo;

        private bool CheckAeroEnabled()          // 用来检查Aero是否已经进入启动状态
        {
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int enabled = 0; DwmIsCompositionEnabled(ref enabled);
                return (enabled == 1) ? true : false;
            }
            return false;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                m_aeroEnabled = CheckAeroEnabled();

                CreateParams cp = base.CreateParams;
                if (!m_aeroEnabled)
                    cp.ClassStyle |= 0x00020000;// 未启用Aero时为窗口添加阴影

                return cp;
            }
        }

        protected override void WndProc(ref Message m) //如果不考虑窗口不规则形状的情况需要重载WndProc方法以拖动窗口
        {

            switch (m.Msg)
            {
                case 0x85:
                    if (m_aeroEnabled)
                    {
                        var v = 2; DwmSetWindowAttribute(this.Handle,
2, ref v, 4); MARGINS margins = new MARGINS() { bottomHeight = 1, leftWidth = 1, rightWidth = 1, topHeight = 1 }; DwmExtendFrameIntoClientArea(this.Handle, ref margins);
                    }
                    break;
                case 0x84:                          // 命中测试，用于窗体边缘调整大小
                    base.WndProc(ref m);
                    Point vPoint = new Point(unchecked((short)(long)m.LParam), unchecked((short)((long)m.LParam >> 16)));
                    vPoint = PointToClient(vPoint);

                    if (vPoint.X <= 5)
                    {
                        if (vPoint.Y <= 5)
                            m.Result = (System.IntPtr)(13);
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (System.IntPtr)(0x10);
                        else m.Result = (System.IntPtr)(10);
                    }
                    else if (vPoint.X >= ClientSize.Width - 5)
                    {
                        if (vPoint.Y <= 5)
                            m.Result = (System.IntPtr)(14);
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (System.IntPtr)(0x11);
                        else m.Result = (System.IntPtr)(11);
                    }
                    else if (vPoint.Y <= 5)
                    {
                        m.Result = (System.IntPtr)(12);
                    }
                    else if (vPoint.Y >= ClientSize.Height - 5)
                    {
                          m.Result = (System.IntPtr)(15);
                    }
                    break;

                case 0x201: //鼠标左键按下时，按标题栏处理以拖动窗体
                            m.Msg = 0x00A1;
                            m.LParam = IntPtr.Zero;
                            m.WParam = new IntPtr(2);
                            base.WndProc(ref m); return;

                default: base.WndProc(ref m); break;
            }
        }

        private void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            {
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                FormPath = GetRoundedRectPath(rect, pnlLoginInfo.DuiBackgroundRender.Radius);

                this.Region = new Region(FormPath);
            }
        }

        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            path.CloseFigure();

            return path;

        }

        public void SetFormRoundRectRgn(Form form, int rgnRadius)
        {
            IntPtr hRgn = CreateRoundRectRgn(0, 0, form.Width + 1, form.Height + 1, rgnRadius, rgnRadius);
            SetWindowRgn(form.Handle, hRgn, true);
            DeleteObject(hRgn);

        }

        #endregion

        public DSkin.Controls.DSkinPanel pnlLogout;
        private DSkin.Controls.DSkinLabel lblLogout;
        public DSkin.Controls.DSkinPanel pnlHead;
        private TalreNex.Controls.HeaderLabel lblName;
        private DSkin.Controls.DSkinPictureBox picJct;
        private DSkin.Controls.DSkinPictureBox picBxt;
        private DSkin.Controls.DSkinPictureBox picVip;
        private DSkin.Controls.DSkinPictureBox picLogout;
        private DSkin.Controls.DSkinPanel PanelBuyNewVip;
        private DSkin.Controls.DSkinPanel PanelPayPerView;
        private DSkin.Controls.DSkinPanel PanelIntegral;
        private DSkin.Controls.DSkinPanel PanelUserInfo;
        private DSkin.Controls.DSkinPictureBox PicUserInfo1;
        private DSkin.Controls.DSkinLabel LblPayPerView;
        private DSkin.Controls.DSkinPictureBox picPayPerView11;
        private DSkin.Controls.DSkinLabel LblIntegral;
        private DSkin.Controls.DSkinPictureBox PicIntegral1;
        private DSkin.Controls.DSkinPictureBox PicUserInfo2;
        private DSkin.Controls.DSkinLabel LblUserInfo;
        private DSkin.Controls.DSkinPictureBox PicPayPerView2;
        private DSkin.Controls.DSkinPictureBox PicIntegral2;
        private DSkin.Controls.DSkinLabel LblPayPerNum;
    }
}
