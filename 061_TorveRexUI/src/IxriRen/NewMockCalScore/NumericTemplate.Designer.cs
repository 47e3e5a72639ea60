namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    partial class NumericTemplate
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.txtStart = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            // 
            // txtStart
            // 
            this.txtStart.AllowPasteImage = false;
            this.txtStart.AutoSize = false;
            this.txtStart.BackColor = System.Drawing.Color.Transparent;
            this.txtStart.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.txtStart.BackgroundRender.Radius = 3;
            this.txtStart.BackgroundRender.RenderBorders = true;
            this.txtStart.Borders.AllColor = System.Drawing.Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.AllWidth = 0;
            this.txtStart.Borders.BottomColor = System.Drawing.Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.BottomWidth = 0;
            this.txtStart.Borders.LeftColor = System.Drawing.Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.LeftWidth = 0;
            this.txtStart.Borders.RightColor = System.Drawing.Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.RightWidth = 0;
            this.txtStart.Borders.TopColor = System.Drawing.Color.FromArgb(213, 226, 240);
            this.txtStart.Borders.TopWidth = 0;
            this.txtStart.Controls.Add(this.txtStart.InnerScrollBar);
            this.txtStart.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStart.DesignModeCanMove = false;
            this.txtStart.DesignModeCanResize = false;
            this.txtStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStart.FocusedBorderColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.txtStart.FocusHideWaterText = true;
            this.txtStart.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtStart.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.txtStart.Location = new System.Drawing.Point(10, 5);
            this.txtStart.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(83, 29);
            this.txtStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.txtStart.WaterColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.txtStart.WaterFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtStart.WaterText = "请输入";
            this.txtStart.WaterTextOffset = new System.Drawing.Point(3, 7);
            this.txtStart.FocusedChanged += new System.EventHandler(this.txtStart_FocusedChanged);
            this.txtStart.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.txtSNum_KeyPress);
            // 
            // NumericTemplate
            // 
            this.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.BackgroundRender.RenderBorders = true;
            this.Borders.AllColor = System.Drawing.Color.Transparent;
            this.Borders.AllWidth = 0;
            this.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.Borders.LeftWidth = 0;
            this.Borders.RightColor = System.Drawing.Color.Transparent;
            this.Borders.RightWidth = 0;
            this.Borders.TopColor = System.Drawing.Color.Transparent;
            this.Borders.TopWidth = 0;
            this.CanFocus = true;
            this.Controls.Add(this.txtStart);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.Size = new System.Drawing.Size(103, 39);
            this.SizeChanged += new System.EventHandler(this.GridListTextScopeTemplate_SizeChanged);
            this.Load += new System.EventHandler(this.GridListTextScopeTemplate_Load);
            this.ResumeLayout();
        }

        private DSkin.DirectUI.DuiTextBox txtStart;
    }
}
