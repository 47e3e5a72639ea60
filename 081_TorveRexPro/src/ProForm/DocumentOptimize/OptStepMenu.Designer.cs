namespace TorveRex.Pro.ProForm.DocumentOptimize {
    partial class OptStepMenu {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;        
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.menuListBox = new DSkin.Controls.DSkinListBox();
            ((System.ComponentModel.ISupportInitialize)(this.menuListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuListBox
            // 
            this.menuListBox.BackColor = System.Drawing.Color.Transparent;
            this.menuListBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.menuListBox.Borders.AllWidth = 0;
            this.menuListBox.Borders.BottomWidth = 0;
            this.menuListBox.Borders.LeftWidth = 0;
            this.menuListBox.Borders.RightWidth = 0;
            this.menuListBox.Borders.TopWidth = 0;
            this.menuListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuListBox.ItemSize = new System.Drawing.Size(160, 60);
            this.menuListBox.Location = new System.Drawing.Point(0, 0);
            this.menuListBox.Margin = new System.Windows.Forms.Padding(0);
            this.menuListBox.Name = "menuListBox";
            this.menuListBox.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.menuListBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.menuListBox.ScrollBarWidth = 0;
            this.menuListBox.ShowScrollBar = false;
            this.menuListBox.Size = new System.Drawing.Size(1000, 60);
            this.menuListBox.SmoothScroll = true;
            this.menuListBox.TabIndex = 0;
            this.menuListBox.Value = 0D;
            // 
            // OptStepMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.menuListBox);
            this.Name = "OptStepMenu";
            this.Size = new System.Drawing.Size(1000, 60);
            ((System.ComponentModel.ISupportInitialize)(this.menuListBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinListBox menuListBox;
    }
}
