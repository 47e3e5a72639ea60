using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Pro.Public;

namespace TorveRex.Pro.Base
{
    partial class CtrHomeLoginMiniBase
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
        #region 组件设计器生成的代
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrHomeLoginMiniBase));
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.timerLogout = new System.Windows.Forms.Timer(this.components);
            this.timerVip = new System.Windows.Forms.Timer(this.components);
            this.pnlInfo = new DSkin.Controls.DSkinPanel();
            this.lblCompanyName = new TalreNex.Controls.ContentLabel();
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.picUpDown = new DSkin.Controls.DSkinPictureBox();
            this.picLoginVip = new DSkin.Controls.DSkinPictureBox();
            this.lblUserName = new TalreNex.Controls.ContentLabel();
            this.pnlHead = new DSkin.Controls.DSkinPanel();
            this.picHead = new DSkin.Controls.DSkinPictureBox();
            this.pnlInfo.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlHead.SuspendLayout();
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
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 3000;
            // 
            // timerLogout
            // 
            this.timerLogout.Interval = 60000;
            this.timerLogout.Tick += new System.EventHandler(this.TimerLogout_Tick);
            // 
            // timerVip
            // 
            this.timerVip.Interval = 60000;
            this.timerVip.Tick += new System.EventHandler(this.TimerVip_Tick);
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfo.Controls.Add(this.lblCompanyName);
            this.pnlInfo.Controls.Add(this.pnlRight);
            this.pnlInfo.Controls.Add(this.picLoginVip);
            this.pnlInfo.Controls.Add(this.lblUserName);
            this.pnlInfo.Controls.Add(this.pnlHead);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(20, 5);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlInfo.RightBottom")));
            this.pnlInfo.Size = new System.Drawing.Size(438, 40);
            this.pnlInfo.TabIndex = 0;
            this.pnlInfo.Text = "pnlInfo";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoEllipsis = true;
            this.lblCompanyName.AutoSize = false;
            this.lblCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblCompanyName.Location = new System.Drawing.Point(205, 0);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(197, 40);
            this.lblCompanyName.TabIndex = 4;
            this.lblCompanyName.Text = "切换其他企业";
            this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyName.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblCompanyName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Controls.Add(this.picUpDown);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(402, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new System.Drawing.Size(36, 40);
            this.pnlRight.TabIndex = 3;
            this.pnlRight.Text = "dSkinPanel4";
            // 
            // picUpDown
            // 
            this.picUpDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picUpDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picUpDown.Image = global::TorveRex.Pro.Properties.Resources.combox_Down;
            this.picUpDown.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.combox_Down};
            this.picUpDown.Location = new System.Drawing.Point(10, 10);
            this.picUpDown.Name = "picUpDown";
            this.picUpDown.Size = new System.Drawing.Size(25, 20);
            this.picUpDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUpDown.TabIndex = 0;
            this.picUpDown.Text = "dSkinPictureBox11";
            this.picUpDown.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PicUpDown_MouseClick);
            // 
            // picLoginVip
            // 
            this.picLoginVip.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLoginVip.Image = null;
            this.picLoginVip.Images = null;
            this.picLoginVip.Location = new System.Drawing.Point(162, 0);
            this.picLoginVip.Name = "picLoginVip";
            this.picLoginVip.Size = new System.Drawing.Size(43, 40);
            this.picLoginVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoginVip.TabIndex = 2;
            this.picLoginVip.Text = "dSkinPictureBox3";
            this.picLoginVip.Click += new System.EventHandler(this.PicLoginVip_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoEllipsis = true;
            this.lblUserName.AutoSize = false;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUserName.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblUserName.Location = new System.Drawing.Point(40, 0);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserName.MaximumSize = new System.Drawing.Size(130, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(122, 40);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "登录";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUserName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.Transparent;
            this.pnlHead.Controls.Add(this.picHead);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHead.RightBottom")));
            this.pnlHead.Size = new System.Drawing.Size(40, 40);
            this.pnlHead.TabIndex = 4;
            this.pnlHead.Text = "dSkinPanel3";
            // 
            // picHead
            // 
            this.picHead.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picHead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHead.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.picHead.DuiBackgroundRender.Radius = 30;
            this.picHead.DuiBackgroundRender.RenderBorders = true;
            this.picHead.Image = null;
            this.picHead.Images = null;
            this.picHead.Location = new System.Drawing.Point(0, 5);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(30, 30);
            this.picHead.TabIndex = 0;
            this.picHead.Text = "dSkinPictureBox1";
            this.picHead.Click += new System.EventHandler(this.PicHead_Click);
            // 
            // CtrHomeLoginMiniBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlInfo);
            this.Name = "CtrHomeLoginMiniBase";
            this.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.Size = new System.Drawing.Size(478, 50);
            this.Load += new System.EventHandler(this.CtrHomeLoginMiniBase_Load);
            this.pnlInfo.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlHead.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public DSkinToolTip dSkinToolTip1;
        public System.Windows.Forms.Timer timerClose;
        public System.Windows.Forms.Timer timerLogout;
        public System.Windows.Forms.Timer timerVip;
        public DSkinPanel pnlInfo;
        public ContentLabel lblUserName;
        public ContentLabel lblCompanyName;
        public DSkinPanel pnlRight;
        public DSkinPictureBox picLoginVip;
        public DSkinPictureBox picHead;
        public DSkinPictureBox picUpDown;
        public DSkinPanel pnlHead;
        #endregion
    }
}
