namespace TorveRex.Pro.ProForm.DocumentOptimize {
    partial class InputCheckNode {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputCheckNode));
            this.ContentPanel = new DSkin.Controls.DSkinPanel();
            this.anbiaoText = new DSkin.Controls.DSkinTextBox();
            this.anBiaolable = new System.Windows.Forms.Label();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.ContentPanel.Controls.Add(this.anbiaoText);
            this.ContentPanel.Controls.Add(this.anBiaolable);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("ContentPanel.RightBottom")));
            this.ContentPanel.Size = new System.Drawing.Size(456, 30);
            this.ContentPanel.TabIndex = 0;
            this.ContentPanel.Text = "skinPanel1";
            // 
            // anbiaoText
            // 
            this.anbiaoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.anbiaoText.BitmapCache = false;
            this.anbiaoText.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.anbiaoText.Location = new System.Drawing.Point(182, 0);
            this.anbiaoText.Margin = new System.Windows.Forms.Padding(0);
            this.anbiaoText.Name = "anbiaoText";
            this.anbiaoText.Size = new System.Drawing.Size(274, 26);
            this.anbiaoText.TabIndex = 1;
            this.anbiaoText.TransparencyKey = System.Drawing.Color.Empty;
            this.anbiaoText.WaterFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.anbiaoText.WaterText = "请输入";
            this.anbiaoText.WaterTextOffset = new System.Drawing.Point(0, 0);
            // 
            // anBiaolable
            // 
            this.anBiaolable.Dock = System.Windows.Forms.DockStyle.Left;
            this.anBiaolable.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.anBiaolable.Location = new System.Drawing.Point(0, 0);
            this.anBiaolable.Margin = new System.Windows.Forms.Padding(0);
            this.anBiaolable.Name = "anBiaolable";
            this.anBiaolable.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.anBiaolable.Size = new System.Drawing.Size(182, 30);
            this.anBiaolable.TabIndex = 0;
            this.anBiaolable.Text = "modelsx.docx";
            // 
            // InputCheckNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ContentPanel);
            this.Name = "InputCheckNode";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.Size = new System.Drawing.Size(456, 40);
            this.Load += new System.EventHandler(this.InputCheckNode_Load);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel ContentPanel;
        private System.Windows.Forms.Label anBiaolable;
        private DSkin.Controls.DSkinTextBox anbiaoText;
    }
}
