namespace RalroTec
{
    partial class GetZhuanQuInfo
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar = new Alvorio.CtlSkin.EpProgressBar(this.components);
            this.lbInfo = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.lbInfo);
            this.mainPanel.Controls.Add(this.progressBar);
            this.mainPanel.Location = new System.Drawing.Point(4, 29);
            this.mainPanel.Size = new System.Drawing.Size(543, 103);
            // 
            // progressBar
            // 
            this.progressBar.Back = null;
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BarBack = null;
            this.progressBar.BarRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.progressBar.ForeColor = System.Drawing.Color.Red;
            this.progressBar.FormatString = "";
            this.progressBar.Location = new System.Drawing.Point(18, 45);
            this.progressBar.Name = "progressBar";
            this.progressBar.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.progressBar.Size = new System.Drawing.Size(507, 13);
            this.progressBar.TabIndex = 1;
            this.progressBar.TrackBack = System.Drawing.Color.White;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("宋体", 7.5F);
            this.lbInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.lbInfo.Location = new System.Drawing.Point(241, 61);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(0, 10);
            this.lbInfo.TabIndex = 8;
            // 
            // GetZhuanQuInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 136);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetZhuanQuInfo";
            this.Text = "专区信息更新";
            this.Load += new System.EventHandler(this.GetZhuanQuInfo_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        protected Alvorio.CtlSkin.EpProgressBar progressBar;
        private System.Windows.Forms.Label lbInfo;
    }
}
