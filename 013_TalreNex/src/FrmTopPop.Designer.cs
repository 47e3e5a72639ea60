namespace TalreNex
{
    partial class FrmTopPop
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTopPop));
            this.panel = new DSkin.Controls.DSkinPanel();
            this.picture = new DSkin.Controls.DSkinPictureBox();
            this.lb = new DSkin.Controls.DSkinLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.Transparent;
            this.panel.Controls.Add(this.picture);
            this.panel.Controls.Add(this.lb);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(4, 4);
            this.panel.Name = "panel";
            this.panel.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel.RightBottom")));
            this.panel.Size = new System.Drawing.Size(124, 37);
            this.panel.TabIndex = 0;
            // 
            // picture
            // 
            this.picture.Image = global::TalreNex.Properties.Resources.gou;
            this.picture.Images = new System.Drawing.Image[] {
        global::TalreNex.Properties.Resources.gou};
            this.picture.Location = new System.Drawing.Point(11, 0);
            this.picture.Margin = new System.Windows.Forms.Padding(0);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(27, 37);
            this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picture.TabIndex = 1;
            // 
            // lb
            // 
            this.lb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb.AutoEllipsis = true;
            this.lb.AutoSize = false;
            this.lb.Font = new System.Drawing.Font("Microsoft YaHei", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lb.ForeColor = System.Drawing.Color.FromArgb(45, 55, 80);
            this.lb.Location = new System.Drawing.Point(40, 0);
            this.lb.Name = "lb";
            this.lb.Size = new System.Drawing.Size(84, 37);
            this.lb.TabIndex = 0;
            this.lb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmTopPop
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.White;
            this.BorderWidth = 0;
            this.CanResize = false;
            this.CaptionHeight = 4;
            this.ClientSize = new System.Drawing.Size(132, 45);
            this.ControlBox = false;
            this.Controls.Add(this.panel);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.DuiBackgroundRender.Radius = 8;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTopPop";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Radius = 8;
            this.ShadowColor = System.Drawing.Color.DarkGray;
            this.ShadowWidth = 10;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmTopPop_Load);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel panel;
        private DSkin.Controls.DSkinLabel lb;
        private System.Windows.Forms.Timer timer1;
        private DSkin.Controls.DSkinPictureBox picture;
    }
}
