using System.ComponentModel;

namespace TorveRex.UI.SmartSign
{
    public partial class PopplerPDFSignLoading
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopplerPDFSignLoading));
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.progressBar = new DSkin.Controls.DSkinProgressBar();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.lblSuccessTip = new DSkin.Controls.DSkinLabel();
            this.btnDone = new TalreNex.Controls.BlueButton();
            this.pnlMiddle = new DSkin.Controls.DSkinPanel();
            this.YQZComplete2 = new DSkin.Controls.DSkinLabel();
            this.YQZComplete1 = new DSkin.Controls.DSkinLabel();
            this.YQZing = new DSkin.Controls.DSkinLabel();
            this.picYQZ = new DSkin.Controls.DSkinPictureBox();
            this.mainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(690, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlMiddle);
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.pnlTop);
            this.mainPanel.Size = new System.Drawing.Size(690, 402);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.progressBar);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(690, 61);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Text = "dSkinPanel1";
            // 
            // progressBar
            // 
            this.progressBar.AutoSize = false;
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.progressBar.Borders.AllWidth = 0;
            this.progressBar.Borders.BottomWidth = 0;
            this.progressBar.Borders.LeftWidth = 0;
            this.progressBar.Borders.RightWidth = 0;
            this.progressBar.Borders.TopWidth = 0;
            this.progressBar.DuiBackgroundRender.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.progressBar.DuiBackgroundRender.Radius = 24;
            this.progressBar.DuiBackgroundRender.RenderBorders = true;
            this.progressBar.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(94)))), ((int)(((byte)(251)))));
            this.progressBar.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(94)))), ((int)(((byte)(251)))))};
            this.progressBar.ForeColorsAngle = 360F;
            this.progressBar.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.Stretch;
            this.progressBar.Location = new System.Drawing.Point(132, 18);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(426, 24);
            this.progressBar.TabIndex = 33;
            this.progressBar.Text = "dSkinProgressBar1";
            this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressBar.TextEffect = DSkin.DirectUI.TextEffects.Bolder;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.lblSuccessTip);
            this.pnlBottom.Controls.Add(this.btnDone);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 295);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(690, 107);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.Text = "dSkinPanel1";
            // 
            // lblSuccessTip
            // 
            this.lblSuccessTip.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSuccessTip.ForeColor = System.Drawing.Color.LightGray;
            this.lblSuccessTip.Location = new System.Drawing.Point(163, 61);
            this.lblSuccessTip.Name = "lblSuccessTip";
            this.lblSuccessTip.Size = new System.Drawing.Size(548, 31);
            this.lblSuccessTip.TabIndex = 34;
            this.lblSuccessTip.Text = "如需取消签章文件生成，签章系统将从后台强制结束签章";
            // 
            // btnDone
            // 
            this.btnDone.AutoSize = false;
            this.btnDone.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDone.ButtonBorderWidth = 1;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDone.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDone.DuiBackgroundRender.Radius = 4;
            this.btnDone.DuiBackgroundRender.RenderBorders = true;
            this.btnDone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDone.HoverImage = null;
            this.btnDone.Location = new System.Drawing.Point(266, 24);
            this.btnDone.Margin = new System.Windows.Forms.Padding(0);
            this.btnDone.Name = "btnDone";
            this.btnDone.NormalImage = null;
            this.btnDone.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDone.PressedImage = null;
            this.btnDone.Radius = 4;
            this.btnDone.ShowButtonBorder = true;
            this.btnDone.Size = new System.Drawing.Size(128, 34);
            this.btnDone.TabIndex = 33;
            this.btnDone.Text = "完  成";
            this.btnDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDone.TextInnerPadding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnDone.TextPadding = 0;
            this.btnDone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle.Controls.Add(this.YQZComplete2);
            this.pnlMiddle.Controls.Add(this.YQZComplete1);
            this.pnlMiddle.Controls.Add(this.YQZing);
            this.pnlMiddle.Controls.Add(this.picYQZ);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 61);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMiddle.RightBottom")));
            this.pnlMiddle.Size = new System.Drawing.Size(690, 234);
            this.pnlMiddle.TabIndex = 2;
            this.pnlMiddle.Text = "dSkinPanel1";
            // 
            // YQZComplete2
            // 
            this.YQZComplete2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.YQZComplete2.Location = new System.Drawing.Point(163, 204);
            this.YQZComplete2.Name = "YQZComplete2";
            this.YQZComplete2.Size = new System.Drawing.Size(491, 35);
            this.YQZComplete2.TabIndex = 3;
            this.YQZComplete2.Text = "已生成{0}个公司签名盖章文件,{1}个法人签名盖章文件,{2}个法人手绘签名盖章文件";
            // 
            // YQZComplete1
            // 
            this.YQZComplete1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.YQZComplete1.Location = new System.Drawing.Point(219, 181);
            this.YQZComplete1.Name = "YQZComplete1";
            this.YQZComplete1.Size = new System.Drawing.Size(330, 35);
            this.YQZComplete1.TabIndex = 2;
            this.YQZComplete1.Text = "签名盖章文件已完成，共生成了";
            // 
            // YQZing
            // 
            this.YQZing.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.YQZing.Location = new System.Drawing.Point(297, 181);
            this.YQZing.Name = "YQZing";
            this.YQZing.Size = new System.Drawing.Size(125, 35);
            this.YQZing.TabIndex = 1;
            this.YQZing.Text = "签名盖章文件生成中";
            // 
            // picYQZ
            // 
            this.picYQZ.BackgroundImage = global::TorveRex.UI.Properties.Resources.Kszj_Wait;
            this.picYQZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picYQZ.Image = null;
            this.picYQZ.Images = null;
            this.picYQZ.Location = new System.Drawing.Point(219, 0);
            this.picYQZ.Name = "picYQZ";
            this.picYQZ.Size = new System.Drawing.Size(239, 175);
            this.picYQZ.TabIndex = 1;
            this.picYQZ.Text = "dSkinPictureBox1";
            // 
            // PopplerPDFSignLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopplerPDFSignLoading";
            this.ShowInTaskbar = true;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "盖章中";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.popplerPDFSign_FormClosing);
            this.Load += new System.EventHandler(this.popplerPDFSignLoading_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private DSkin.Controls.DSkinPanel pnlMiddle;
        private DSkin.Controls.DSkinPanel pnlBottom;
        private DSkin.Controls.DSkinPanel pnlTop;
        private DSkin.Controls.DSkinLabel YQZComplete2;
        private DSkin.Controls.DSkinLabel YQZComplete1;
        private DSkin.Controls.DSkinLabel YQZing;
        protected TalreNex.Controls.BlueButton btnDone;
        public DSkin.Controls.DSkinProgressBar progressBar;
        private DSkin.Controls.DSkinLabel lblSuccessTip;
        private DSkin.Controls.DSkinPictureBox picYQZ;
    }
}
