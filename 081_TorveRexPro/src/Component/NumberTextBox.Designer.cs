namespace TorveRex.Pro.Component
{
    partial class NumberTextBox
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
            this.dSkinBaseControl1 = new DSkin.Controls.DSkinBaseControl();
            this.duitxt = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            // 
            // dSkinBaseControl1
            // 
            this.dSkinBaseControl1.BackColor = System.Drawing.Color.White;
            this.dSkinBaseControl1.Borders.AllColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.dSkinBaseControl1.DuiBackgroundRender.Radius = 4;
            this.dSkinBaseControl1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinBaseControl1.DUIControls.Add(this.duitxt);
            this.dSkinBaseControl1.Location = new System.Drawing.Point(0, 0);
            this.dSkinBaseControl1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinBaseControl1.Name = "dSkinBaseControl1";
            this.dSkinBaseControl1.Size = new System.Drawing.Size(550, 32);
            this.dSkinBaseControl1.TabIndex = 0;
            this.dSkinBaseControl1.Text = "dSkinBaseControl1";
            // 
            // duitxt
            // 
            this.duitxt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.duitxt.AutoSize = false;
            this.duitxt.BackColor = System.Drawing.Color.Empty;
            this.duitxt.Controls.Add(this.duitxt.InnerScrollBar);
            this.duitxt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duitxt.FocusedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.duitxt.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duitxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.duitxt.Location = new System.Drawing.Point(8, 4);
            this.duitxt.Name = "duitxt";
            this.duitxt.Size = new System.Drawing.Size(534, 22);
            this.duitxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.duitxt.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.duitxt.WaterFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duitxt.WaterText = "";
            this.duitxt.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.duitxt.TextChanged += new System.EventHandler(this.duitxt_TextChanged);
            this.duitxt.FocusedChanged += new System.EventHandler(this.duiTextBox1_FocusedChanged);
            this.duitxt.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.duiTextBox1_KeyPress);
            // 
            // NumberTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dSkinBaseControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NumberTextBox";
            this.Size = new System.Drawing.Size(550, 32);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinBaseControl dSkinBaseControl1;
        private DSkin.DirectUI.DuiTextBox duitxt;
        DSkin.DirectUI.DuiLabel wate = new DSkin.DirectUI.DuiLabel()
        {
            Dock = System.Windows.Forms.DockStyle.Fill,
            ForeColor = System.Drawing.Color.FromArgb(214, 214, 214),
            Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel),
            Text = "",
            TextAlign = System.Drawing.ContentAlignment.MiddleRight,
            TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
            Virtualization = false,
        };
    }
}
