namespace TorveRex.Pro.Component.QingBiao
{
    partial class CtrQBResultLabel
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrQBResultLabel));
            this.pnlLabel = new DSkin.Controls.DSkinPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pic1 = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLabel
            // 
            this.pnlLabel.AutoSize = true;
            this.pnlLabel.BackColor = System.Drawing.Color.Transparent;
            this.pnlLabel.Controls.Add(this.contentLabel1);
            this.pnlLabel.Controls.Add(this.pic1);
            this.pnlLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLabel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(188)))), ((int)(((byte)(192)))));
            this.pnlLabel.DuiBackgroundRender.RenderBorders = true;
            this.pnlLabel.Location = new System.Drawing.Point(5, 5);
            this.pnlLabel.Name = "\u5BA1\u67E5E\u9879\u4E2D\u9898\u89C6\u8868";
            this.pnlLabel.Padding = new System.Windows.Forms.Padding(5);
            this.pnlLabel.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLabel.RightBottom")));
            this.pnlLabel.Size = new System.Drawing.Size(94, 31);
            this.pnlLabel.TabIndex = 1;
            this.pnlLabel.Text = "审查";
            this.pnlLabel.Click += new System.EventHandler(this.Pic1_Click);
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel1.Location = new System.Drawing.Point(26, 5);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "当前";
            this.contentLabel1.Size = new System.Drawing.Size(63, 21);
            this.contentLabel1.TabIndex = 1;
            this.contentLabel1.Text = "contentLabel1";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.contentLabel1.Click += new System.EventHandler(this.Pic1_Click);
            // 
            // pic1
            // 
            this.pic1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pic1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pic1.Image = global::TorveRex.Pro.Properties.Resources.checkTitleRight;
            this.pic1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.checkTitleRight};
            this.pic1.Location = new System.Drawing.Point(5, 5);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(21, 21);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic1.TabIndex = 0;
            this.pic1.Text = "dSkinPictureBox1";
            this.pic1.Click += new System.EventHandler(this.Pic1_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CtrQBResultLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlLabel);
            this.Name = "CtrQBResultLabel";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(238, 41);
            this.Load += new System.EventHandler(this.CtrQBResultLabel_Load);
            this.pnlLabel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSkin.Controls.DSkinPictureBox pic1;
        private DSkin.Controls.DSkinPanel pnlLabel;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
    }
}
