namespace LorroLin.Error
{
    partial class TipPage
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flowPOfficeInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTipInfoImport = new System.Windows.Forms.Label();
            this.linkDetail = new System.Windows.Forms.LinkLabel();
            this.pnlMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowPOfficeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.White;
            this.pnlMiddle.Controls.Add(this.lblTip);
            this.pnlMiddle.Controls.Add(this.pictureBox1);
            this.pnlMiddle.Location = new System.Drawing.Point(233, 91);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(256, 220);
            this.pnlMiddle.TabIndex = 0;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblTip.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblTip.Location = new System.Drawing.Point(95, 191);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(93, 20);
            this.lblTip.TabIndex = 1;
            this.lblTip.Text = "暂无导入文件";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = global::TorveRex.Bizlogic.Properties.Resources.noImportFile;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(256, 185);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // flowPOfficeInfo
            // 
            this.flowPOfficeInfo.Controls.Add(this.pictureBox2);
            this.flowPOfficeInfo.Controls.Add(this.lblTipInfoImport);
            this.flowPOfficeInfo.Controls.Add(this.linkDetail);
            this.flowPOfficeInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowPOfficeInfo.Location = new System.Drawing.Point(0, 419);
            this.flowPOfficeInfo.Name = "flowPOfficeInfo";
            this.flowPOfficeInfo.Size = new System.Drawing.Size(729, 35);
            this.flowPOfficeInfo.TabIndex = 1;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::TorveRex.Bizlogic.Properties.Resources.blueTip;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox2.Location = new System.Drawing.Point(3, 8);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(23, 21);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // lblTipInfoImport
            // 
            this.lblTipInfoImport.AutoSize = true;
            this.lblTipInfoImport.Font =  new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); 
            this.lblTipInfoImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTipInfoImport.Location = new System.Drawing.Point(32, 9);
            this.lblTipInfoImport.Margin = new System.Windows.Forms.Padding(3, 9, 0, 3);
            this.lblTipInfoImport.Name = "lblTipInfoImport";
            this.lblTipInfoImport.Size = new System.Drawing.Size(188, 19);
            this.lblTipInfoImport.TabIndex = 1;
            this.lblTipInfoImport.Text = "建议导入已完成Word类型文档";
            // 
            // linkDetail
            // 
            this.linkDetail.AutoSize = true;
            this.linkDetail.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); 
            this.linkDetail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkDetail.Location = new System.Drawing.Point(220, 9);
            this.linkDetail.Margin = new System.Windows.Forms.Padding(0, 9, 0, 3);
            this.linkDetail.Name = "linkDetail";
            this.linkDetail.Size = new System.Drawing.Size(149, 19);
            this.linkDetail.TabIndex = 2;
            this.linkDetail.TabStop = true;
            this.linkDetail.Text = "Word一键转PDF工具";
            this.linkDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkDetail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDetail_LinkClicked);
            // 
            // TipPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.flowPOfficeInfo);
            this.Controls.Add(this.pnlMiddle);
            this.Name = "TipPage";
            this.Size = new System.Drawing.Size(729, 454);
            this.Load += new System.EventHandler(this.TipPage_Load);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowPOfficeInfo.ResumeLayout(false);
            this.flowPOfficeInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMiddle;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.FlowLayoutPanel flowPOfficeInfo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblTipInfoImport;
        private System.Windows.Forms.LinkLabel linkDetail;
    }
}
