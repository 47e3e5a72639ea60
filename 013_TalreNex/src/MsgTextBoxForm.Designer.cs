namespace TalreNex
{
    partial class MsgTextBoxForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgTextBoxForm));
            this.blueButton1 = new TalreNex.Controls.BlueButton();
            this.lbTitle = new DSkin.Controls.DSkinLabel();
            this.panContent = new DSkin.Controls.DSkinBaseControl();
            this.txtContent = new DSkin.DirectUI.DuiTextBox();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(539, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panContent);
            this.mainPanel.Controls.Add(this.lbTitle);
            this.mainPanel.Controls.Add(this.blueButton1);
            this.mainPanel.Size = new System.Drawing.Size(539, 237);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // blueButton1
            // 
            this.blueButton1.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.blueButton1.ButtonBorderWidth = 1;
            this.blueButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.blueButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.blueButton1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.blueButton1.DuiBackgroundRender.Radius = 4;
            this.blueButton1.DuiBackgroundRender.RenderBorders = true;
            this.blueButton1.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.blueButton1.ForeColor = System.Drawing.Color.White;
            this.blueButton1.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.blueButton1.HoverImage = null;
            this.blueButton1.Location = new System.Drawing.Point(239, 185);
            this.blueButton1.Margin = new System.Windows.Forms.Padding(0);
            this.blueButton1.Name = "blueButton1";
            this.blueButton1.NormalImage = null;
            this.blueButton1.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.blueButton1.PressedImage = null;
            this.blueButton1.Radius = 4;
            this.blueButton1.ShowButtonBorder = true;
            this.blueButton1.Size = new System.Drawing.Size(60, 32);
            this.blueButton1.TabIndex = 2;
            this.blueButton1.Text = "OK";
            this.blueButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.blueButton1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.blueButton1.TextPadding = 0;
            this.blueButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.blueButton1.Click += new System.EventHandler(this.blueButton1_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = false;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft YaHei", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(95, 107, 129);
            this.lbTitle.Location = new System.Drawing.Point(183, -3);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(168, 32);
            this.lbTitle.TabIndex = 3;
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.White;
            this.panContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panContent.DuiBackgroundRender.Radius = 4;
            this.panContent.DuiBackgroundRender.RenderBorders = true;
            this.panContent.DUIControls.Add(this.txtContent);
            this.panContent.Location = new System.Drawing.Point(16, 44);
            this.panContent.Margin = new System.Windows.Forms.Padding(0);
            this.panContent.Name = "panContent";
            this.panContent.Size = new System.Drawing.Size(506, 120);
            this.panContent.TabIndex = 31;
            // 
            // txtContent
            // 
            this.txtContent.AutoSize = false;
            this.txtContent.BackColor = System.Drawing.Color.Transparent;
            this.txtContent.BackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.txtContent.Controls.Add(this.txtContent.InnerScrollBar);
            this.txtContent.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtContent.DesignModeCanMove = false;
            this.txtContent.DesignModeCanResize = false;
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.FocusedBorderColor = System.Drawing.Color.Empty;
            this.txtContent.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtContent.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.txtContent.Location = new System.Drawing.Point(0, 0);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ShowBorder = false;
            this.txtContent.Size = new System.Drawing.Size(506, 120);
            this.txtContent.WaterFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtContent.WaterText = "";
            this.txtContent.WaterTextOffset = new System.Drawing.Point(0, 0);
            // 
            // MsgTextBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 285);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "MsgTextBoxForm";
            this.ShowCloseButton = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.MsgTextBoxForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private TalreNex.Controls.BlueButton blueButton1;
        private DSkin.Controls.DSkinLabel lbTitle;
        private DSkin.Controls.DSkinBaseControl panContent;
        private DSkin.DirectUI.DuiTextBox txtContent;
    }
}
