using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DSkin.Controls;

using TalreNex.Controls;

using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm.Platform;

using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;

using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;

namespace TorveRex.Pro.Base
{
    public partial class CtrHomeLoginBase
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
        public void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrHomeLoginBase));
            dSkinToolTip1 = new DSkinToolTip(this.components);
            btnChooseCompany = new BlueLinkLabel();
            btnChoosePlatform = new BlueLinkLabel();

            timerClose = new Timer(components);
            timerLogout = new Timer(components);
            timerVip = new Timer(components);
            pnlUser = new DSkinPanel();
            pnlUserInfo = new DSkinPanel();
            picLoginVip = new DSkinPictureBox();
            lblAreaName = new ContentLabel();
            lblCompanyName = new ContentLabel();
            lblUserName = new ContentLabel();
            pnlHead = new DSkinPanel();
            picHead = new DSkinPictureBox();
            pnlKF = new DSkinPanel();

            pnlUser.SuspendLayout();
            pnlUserInfo.SuspendLayout();
            pnlHead.SuspendLayout();
            SuspendLayout();
            // 
            // dSkinToolTip1
            // 
            dSkinToolTip1.AutoPopDelay = 5000;
            dSkinToolTip1.ImageSize = new Size(24, 24);
            dSkinToolTip1.InitialDelay = 500;
            dSkinToolTip1.OwnerDraw = true;
            dSkinToolTip1.ReshowDelay = 800;
            dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnChooseCompany
            // 
            btnChooseCompany.Anchor = AnchorStyles.Right;
            btnChooseCompany.Cursor = Cursors.Hand;
            btnChooseCompany.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnChooseCompany.ForeColor = Color.FromArgb(46, 108, 249);
            btnChooseCompany.Location = new Point(264, 62);
            btnChooseCompany.Margin = new Padding(0, 0, 0, 0);
            btnChooseCompany.Name = "btnChooseCompany";
            btnChooseCompany.Size = new Size(34, 21);
            btnChooseCompany.TabIndex = 11;
            btnChooseCompany.Text = "选择";
            btnChooseCompany.TextAlign = ContentAlignment.MiddleCenter;
            btnChooseCompany.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkinToolTip1.SetToolTip(btnChooseCompany, "点击选择单位");
            btnChooseCompany.Click += new EventHandler(this.btnChooseCompany_Click);
            // 
            // btnChoosePlatform
            // 
            btnChoosePlatform.Anchor = AnchorStyles.Right;
            btnChoosePlatform.Cursor = Cursors.Hand;
            btnChoosePlatform.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnChoosePlatform.ForeColor = Color.FromArgb(46, 108, 249);
            btnChoosePlatform.Location = new Point(264, 93);
            btnChoosePlatform.Margin = new Padding(0, 0, 0, 0);
            btnChoosePlatform.Name = "btnChoosePlatform";
            btnChoosePlatform.Size = new Size(34, 21);
            btnChoosePlatform.TabIndex = 10;
            btnChoosePlatform.Text = "选择";
            btnChoosePlatform.TextAlign = ContentAlignment.MiddleCenter;
            btnChoosePlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dSkinToolTip1.SetToolTip(btnChoosePlatform, "点击选择区划平台");
            btnChoosePlatform.Click += new EventHandler(this.BtnChoosePlatform_Click);
            // 
            // timerClose
            // 
            timerClose.Enabled = true;
            timerClose.Interval = 3000;
            // 
            // timerLogout
            // 
            timerLogout.Interval = 60000;
            timerLogout.Tick += new EventHandler(this.TimerLogout_Tick);
            // 
            // timerVip
            // 
            timerVip.Interval = 60000;
            timerVip.Tick += new EventHandler(this.TimerVip_Tick);
            // 
            // pnlUser
            // 
            pnlUser.BackColor = Color.Transparent;
            pnlUser.Controls.Add(pnlUserInfo);
            pnlUser.Controls.Add(pnlHead);
            pnlUser.Dock = DockStyle.Left;
            pnlUser.Location = new Point(0, 0);
            pnlUser.Name = "pnlUser";
            pnlUser.RightBottom = resources.GetObject("pnlUser.RightBottom") as Image;
            pnlUser.Size = new Size(421, 140);
            pnlUser.TabIndex = 0;
            pnlUser.Text = "dSkinPanel1";
            // 
            // pnlUserInfo
            // 
            pnlUserInfo.BackColor = Color.Transparent;
            pnlUserInfo.Controls.Add(btnChooseCompany);
            pnlUserInfo.Controls.Add(btnChoosePlatform);
            pnlUserInfo.Controls.Add(picLoginVip);
            pnlUserInfo.Controls.Add(lblAreaName);
            pnlUserInfo.Controls.Add(lblCompanyName);
            pnlUserInfo.Controls.Add(lblUserName);
            pnlUserInfo.Dock = DockStyle.Fill;
            pnlUserInfo.Location = new Point(101, 0);
            pnlUserInfo.Name = "pnlUserInfo";
            pnlUserInfo.RightBottom = resources.GetObject("pnlUserInfo.RightBottom") as Image;
            pnlUserInfo.Size = new Size(320, 140);
            pnlUserInfo.TabIndex = 1;
            pnlUserInfo.Text = "dSkinPanel1";
            // 
            // picLoginVip
            // 
            picLoginVip.Anchor = AnchorStyles.Left;
            picLoginVip.Cursor = Cursors.Hand;
            picLoginVip.Image = null;
            picLoginVip.Images = null;
            picLoginVip.Location = new Point(80, 25);
            picLoginVip.Name = "picLoginVip";
            picLoginVip.Size = new Size(96, 24);
            picLoginVip.TabIndex = 9;
            picLoginVip.Text = "dSkinPictureBox1";
            picLoginVip.Click += new EventHandler(this.LinkToBuy_Click);
            // 
            // lblAreaName
            // 
            lblAreaName.Anchor = AnchorStyles.Left;
            lblAreaName.AutoEllipsis = true;
            lblAreaName.AutoSize = false;
            lblAreaName.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblAreaName.ForeColor = Color.FromArgb(102, 122, 141);
            lblAreaName.Location = new Point(22, 93);
            lblAreaName.Margin = new Padding(0, 0, 0, 0);
            lblAreaName.Name = "lblAreaName";
            lblAreaName.Size = new Size(170, 21);
            lblAreaName.TabIndex = 6;
            lblAreaName.Text = "怀化市计量文件";
            lblAreaName.TextAlign = ContentAlignment.MiddleLeft;
            lblAreaName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblCompanyName
            // 
            lblCompanyName.Anchor = AnchorStyles.Left;
            lblCompanyName.AutoEllipsis = true;
            lblCompanyName.AutoSize = false;
            lblCompanyName.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblCompanyName.ForeColor = Color.FromArgb(102, 122, 141);
            lblCompanyName.Location = new Point(22, 62);
            lblCompanyName.Margin = new Padding(0, 0, 0, 0);
            lblCompanyName.Name = "lblCompanyName";
            lblCompanyName.Size = new Size(170, 21);
            lblCompanyName.TabIndex = 7;
            lblCompanyName.Text = "请选择企业";
            lblCompanyName.TextAlign = ContentAlignment.MiddleLeft;
            lblCompanyName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblUserName
            // 
            lblUserName.Anchor = AnchorStyles.Left;
            lblUserName.AutoEllipsis = true;
            lblUserName.AutoSize = false;
            lblUserName.Cursor = Cursors.Hand;
            lblUserName.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblUserName.ForeColor = Color.FromArgb(21, 42, 71);
            lblUserName.Location = new Point(22, 25);
            lblUserName.Margin = new Padding(0, 0, 0, 0);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new Size(55, 24);
            lblUserName.TabIndex = 8;
            lblUserName.Text = "游客";
            lblUserName.TextAlign = ContentAlignment.MiddleLeft;
            lblUserName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblUserName.Click += new EventHandler(this.PicHead_Click);
            // 
            // pnlHead
            // 
            pnlHead.BackColor = Color.Transparent;
            pnlHead.Controls.Add(picHead);
            pnlHead.Dock = DockStyle.Left;
            pnlHead.Location = new Point(0, 0);
            pnlHead.Name = "pnlHead";
            pnlHead.RightBottom = resources.GetObject("pnlHead.RightBottom") as Image;
            pnlHead.Size = new Size(101, 140);
            pnlHead.TabIndex = 0;
            pnlHead.Text = "dSkinPanel1";
            // 
            // picHead
            // 
            picHead.Anchor = AnchorStyles.None;
            picHead.BackgroundImage = Properties.Resources.userhead;
            picHead.BackgroundImageLayout = ImageLayout.Zoom;
            picHead.DuiBackgroundRender.BorderColor = Color.Transparent;
            picHead.DuiBackgroundRender.Radius = 70;
            picHead.DuiBackgroundRender.RenderBorders = true;
            picHead.Image = null;
            picHead.Images = null;
            picHead.Location = new Point(28, 37);
            picHead.Name = "picHead";
            picHead.Size = new Size(70, 70);
            picHead.TabIndex = 0;
            picHead.Text = "dSkinPictureBox1";
            picHead.Click += new EventHandler(this.PicHead_Click);
            // 
            // pnlKF
            // 
            pnlKF.BackColor = Color.Transparent;
            pnlKF.Dock = DockStyle.Fill;
            pnlKF.Location = new Point(421, 0);
            pnlKF.Name = "pnlKF";
            pnlKF.RightBottom = resources.GetObject("pnlKF.RightBottom") as Image;
            pnlKF.Size = new Size(359, 140);
            pnlKF.TabIndex = 2;
            pnlKF.Text = "dSkinPanel1";
            // 
            // CtrHomeLoginBase
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(pnlKF);
            Controls.Add(pnlUser);
            Name = "CtrHomeLoginBase";
            Size = new Size(780, 140);
            Load += new EventHandler(this.ctrHomeLoginBase_Load);
            pnlUser.ResumeLayout(false);
            pnlUserInfo.ResumeLayout(false);
            pnlUserInfo.PerformLayout();
            pnlHead.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        public DSkinToolTip dSkinToolTip1;
        public BlueLinkLabel btnChooseCompany;
        public BlueLinkLabel btnChoosePlatform;

        public Timer timerClose;
        public Timer timerLogout;
        public Timer timerVip;
        public DSkinPanel pnlUser;
        public DSkinPanel pnlUserInfo;
        public DSkinPanel pnlHead;
        public DSkinPictureBox picHead;
        public DSkinPanel pnlKF;
        public DSkinPictureBox picLoginVip;
        public ContentLabel lblAreaName;
        public ContentLabel lblCompanyName;
        public ContentLabel lblUserName;
    }
}
