namespace TorveRex.Pro.ProForm.TechCheck
{
    partial class TechSelectForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TechSelectForm));
            this.txtSelectTech = new TalreNex.Controls.NormalTextBox();
            this.txtSelectZB = new TalreNex.Controls.NormalTextBox();
            this.btnSelectTech = new TalreNex.Controls.BlueButton();
            this.btnSelectZB = new TalreNex.Controls.BlueButton();
            this.lblUnJMStar = new TalreNex.Controls.HeaderLabel();
            this.lblSelectTech = new TalreNex.Controls.HeaderLabel();
            this.lblStar = new TalreNex.Controls.HeaderLabel();
            this.btnCheck = new TalreNex.Controls.BlueButton();
            this.lblSelectZB = new TalreNex.Controls.HeaderLabel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(774, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.txtSelectTech);
            this.mainPanel.Controls.Add(this.txtSelectZB);
            this.mainPanel.Controls.Add(this.btnSelectTech);
            this.mainPanel.Controls.Add(this.btnSelectZB);
            this.mainPanel.Controls.Add(this.lblUnJMStar);
            this.mainPanel.Controls.Add(this.lblSelectTech);
            this.mainPanel.Controls.Add(this.lblStar);
            this.mainPanel.Controls.Add(this.btnCheck);
            this.mainPanel.Controls.Add(this.lblSelectZB);
            this.mainPanel.Size = new System.Drawing.Size(774, 282);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // txtSelectTech
            // 
            this.txtSelectTech.BackColor = System.Drawing.Color.White;
            this.txtSelectTech.BitmapCache = false;
            this.txtSelectTech.Enabled = false;
            this.txtSelectTech.Location = new System.Drawing.Point(180, 132);
            this.txtSelectTech.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelectTech.Name = "txtSelectTech";
            this.txtSelectTech.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtSelectTech.RightBottom")));
            this.txtSelectTech.Size = new System.Drawing.Size(445, 32);
            this.txtSelectTech.TabIndex = 46;
            this.txtSelectTech.WateText = "";
            // 
            // txtSelectZB
            // 
            this.txtSelectZB.BackColor = System.Drawing.Color.White;
            this.txtSelectZB.BitmapCache = false;
            this.txtSelectZB.Enabled = false;
            this.txtSelectZB.Location = new System.Drawing.Point(180, 55);
            this.txtSelectZB.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelectZB.Name = "txtSelectZB";
            this.txtSelectZB.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtSelectZB.RightBottom")));
            this.txtSelectZB.Size = new System.Drawing.Size(445, 32);
            this.txtSelectZB.TabIndex = 45;
            this.txtSelectZB.WateText = "";
            // 
            // btnSelectTech
            // 
            this.btnSelectTech.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelectTech.ButtonBorderWidth = 1;
            this.btnSelectTech.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectTech.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectTech.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelectTech.DuiBackgroundRender.Radius = 4;
            this.btnSelectTech.DuiBackgroundRender.RenderBorders = true;
            this.btnSelectTech.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelectTech.ForeColor = System.Drawing.Color.White;
            this.btnSelectTech.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSelectTech.HoverImage = null;
            this.btnSelectTech.Location = new System.Drawing.Point(636, 132);
            this.btnSelectTech.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectTech.Name = "btnSelectTech";
            this.btnSelectTech.NormalImage = null;
            this.btnSelectTech.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSelectTech.PressedImage = null;
            this.btnSelectTech.Radius = 4;
            this.btnSelectTech.ShowButtonBorder = true;
            this.btnSelectTech.Size = new System.Drawing.Size(60, 32);
            this.btnSelectTech.TabIndex = 44;
            this.btnSelectTech.Text = "";
            this.btnSelectTech.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectTech.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSelectTech.TextPadding = 0;
            this.btnSelectTech.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSelectTech.Click += new System.EventHandler(this.btnSelectTech_Click);
            // 
            // btnSelectZB
            // 
            this.btnSelectZB.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelectZB.ButtonBorderWidth = 1;
            this.btnSelectZB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectZB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectZB.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSelectZB.DuiBackgroundRender.Radius = 4;
            this.btnSelectZB.DuiBackgroundRender.RenderBorders = true;
            this.btnSelectZB.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelectZB.ForeColor = System.Drawing.Color.White;
            this.btnSelectZB.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSelectZB.HoverImage = null;
            this.btnSelectZB.Location = new System.Drawing.Point(636, 55);
            this.btnSelectZB.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectZB.Name = "btnSelectZB";
            this.btnSelectZB.NormalImage = null;
            this.btnSelectZB.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSelectZB.PressedImage = null;
            this.btnSelectZB.Radius = 4;
            this.btnSelectZB.ShowButtonBorder = true;
            this.btnSelectZB.Size = new System.Drawing.Size(60, 32);
            this.btnSelectZB.TabIndex = 43;
            this.btnSelectZB.Text = "";
            this.btnSelectZB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectZB.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSelectZB.TextPadding = 0;
            this.btnSelectZB.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSelectZB.Click += new System.EventHandler(this.btnSelectZB_Click);
            // 
            // lblUnJMStar
            // 
            this.lblUnJMStar.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUnJMStar.ForeColor = System.Drawing.Color.Red;
            this.lblUnJMStar.Location = new System.Drawing.Point(165, 140);
            this.lblUnJMStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnJMStar.Name = "lblUnJMStar";
            this.lblUnJMStar.Size = new System.Drawing.Size(12, 21);
            this.lblUnJMStar.TabIndex = 42;
            this.lblUnJMStar.Text = "";
            this.lblUnJMStar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUnJMStar.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSelectTech
            // 
            this.lblSelectTech.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectTech.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblSelectTech.Location = new System.Drawing.Point(76, 138);
            this.lblSelectTech.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectTech.Name = "lblSelectTech";
            this.lblSelectTech.Size = new System.Drawing.Size(92, 21);
            this.lblSelectTech.TabIndex = 41;
            this.lblSelectTech.Text = "";
            this.lblSelectTech.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectTech.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblStar
            // 
            this.lblStar.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblStar.ForeColor = System.Drawing.Color.Red;
            this.lblStar.Location = new System.Drawing.Point(165, 62);
            this.lblStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblStar.Name = "lblStar";
            this.lblStar.Size = new System.Drawing.Size(12, 21);
            this.lblStar.TabIndex = 40;
            this.lblStar.Text = "";
            this.lblStar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStar.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnCheck
            // 
            this.btnCheck.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCheck.ButtonBorderWidth = 1;
            this.btnCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheck.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCheck.DuiBackgroundRender.Radius = 4;
            this.btnCheck.DuiBackgroundRender.RenderBorders = true;
            this.btnCheck.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCheck.ForeColor = System.Drawing.Color.White;
            this.btnCheck.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnCheck.HoverImage = null;
            this.btnCheck.Location = new System.Drawing.Point(342, 206);
            this.btnCheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.NormalImage = null;
            this.btnCheck.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnCheck.PressedImage = null;
            this.btnCheck.Radius = 4;
            this.btnCheck.ShowButtonBorder = true;
            this.btnCheck.Size = new System.Drawing.Size(89, 32);
            this.btnCheck.TabIndex = 38;
            this.btnCheck.Text = "开始评审";
            this.btnCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheck.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCheck.TextPadding = 0;
            this.btnCheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblSelectZB
            // 
            this.lblSelectZB.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectZB.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblSelectZB.Location = new System.Drawing.Point(57, 60);
            this.lblSelectZB.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectZB.Name = "lblSelectZB";
            this.lblSelectZB.Size = new System.Drawing.Size(112, 21);
            this.lblSelectZB.TabIndex = 39;
            this.lblSelectZB.Text = "";
            this.lblSelectZB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectZB.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // TechSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 330);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "TechSelectForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "专业版";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TechSelectForm_FormClosing);
            this.Load += new System.EventHandler(this.TechSelectForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private TalreNex.Controls.NormalTextBox txtSelectTech;
        private TalreNex.Controls.NormalTextBox txtSelectZB;
        private TalreNex.Controls.BlueButton btnSelectTech;
        private TalreNex.Controls.BlueButton btnSelectZB;
        private TalreNex.Controls.HeaderLabel lblUnJMStar;
        private TalreNex.Controls.HeaderLabel lblSelectTech;
        private TalreNex.Controls.HeaderLabel lblStar;
        private TalreNex.Controls.BlueButton btnCheck;
        private TalreNex.Controls.HeaderLabel lblSelectZB;
    }
}
