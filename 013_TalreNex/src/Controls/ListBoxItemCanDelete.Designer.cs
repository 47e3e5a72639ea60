namespace TalreNex.Controls
{
    partial class ListBoxItemCanDelete
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFileName = new global::DSkin.DirectUI.DuiLabel();
            this.btnDelete = new global::DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.lblFileName.Location = new System.Drawing.Point(5, 14);
            this.lblFileName.Name = "IywArhS";
            this.lblFileName.Size = new System.Drawing.Size(210, 21);
            this.lblFileName.Text = "1.设备号设备号设备号设备号.zip";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.AutoEllipsis = true;
            this.btnDelete.BackgroundImage = global::TalreNex.Properties.Resources.btn_delete;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(163)))), ((int)(((byte)(163)))));
            this.btnDelete.Location = new System.Drawing.Point(218, 16);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(17, 17);
            this.btnDelete.MouseClick += new System.EventHandler<global::DSkin.DirectUI.DuiMouseEventArgs>(this.btnDelete_MouseClick);
            // 
            // ListBoxItemCanDelete
            // 
            this.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.btnDelete);
            this.DesignModeCanMove = false;
            this.DesignModeCanResize = false;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this.MouseEventBubble = false;
            this.Size = new System.Drawing.Size(244, 51);
            this.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.ListBoxItemCanDelete_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ListBoxItemCanDelete_MouseLeave);
            this.ResumeLayout();

        }

        #endregion
    }
}
