namespace TalreNex.Controls
{
    partial class FloatControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dskinLabel1 = new global::DSkin.Controls.DSkinLabel();
            this.dskinPictureBox1 = new global::DSkin.Controls.DSkinPictureBox();
            this.dskinPictureBox2 = new global::DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // dskinLabel1
            // 
            this.dskinLabel1.AutoEllipsis = true;
            this.dskinLabel1.AutoSize = false;
            this.dskinLabel1.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.dskinLabel1.Font = new global::System.Drawing.Font("微软雅黑", 13F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.dskinLabel1.Location = new global::System.Drawing.Point(18, 61);
            this.dskinLabel1.Name = "dskinLabel1";
            this.dskinLabel1.Size = new global::System.Drawing.Size(63, 21);
            this.dskinLabel1.TabIndex = 0;
            this.dskinLabel1.Text = "一键签章";
            this.dskinLabel1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dskinPictureBox1
            // 
            this.dskinPictureBox1.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.dskinPictureBox1.Image = global::TalreNex.Properties.Resources.logo_sign;
            this.dskinPictureBox1.Images = new global::System.Drawing.Image[] {
        global::TalreNex.Properties.Resources.logo_sign};
            this.dskinPictureBox1.Location = new global::System.Drawing.Point(31, 22);
            this.dskinPictureBox1.Name = "dskinPictureBox1";
            this.dskinPictureBox1.Size = new global::System.Drawing.Size(44, 38);
            this.dskinPictureBox1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.dskinPictureBox1.TabIndex = 1;
            // 
            // dskinPictureBox2
            // 
            this.dskinPictureBox2.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.dskinPictureBox2.Image = global::TalreNex.Properties.Resources.vip;
            this.dskinPictureBox2.Images = new global::System.Drawing.Image[] {
        global::TalreNex.Properties.Resources.vip};
            this.dskinPictureBox2.Location = new global::System.Drawing.Point(56, 14);
            this.dskinPictureBox2.Name = "dskinPictureBox2";
            this.dskinPictureBox2.Size = new global::System.Drawing.Size(29, 15);
            this.dskinPictureBox2.TabIndex = 2;
            this.dskinPictureBox2.Text = "";
            // 
            // FloatControl
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::TalreNex.Properties.Resources.floatcontrol_back;
            this.Controls.Add(this.dskinPictureBox2);
            this.Controls.Add(this.dskinPictureBox1);
            this.Controls.Add(this.dskinLabel1);
            this.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.Name = "FloatControl";
            this.Size = new global::System.Drawing.Size(100, 102);
            this.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.FloatControl_MouseDown);
            this.MouseEnter += new global::System.EventHandler(this.FloatControl_MouseEnter);
            this.MouseLeave += new global::System.EventHandler(this.FloatControl_MouseLeave);
            this.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.FloatControl_MouseMove);
            this.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.FloatControl_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        private global::DSkin.Controls.DSkinLabel dskinLabel1;
        private global::DSkin.Controls.DSkinPictureBox dskinPictureBox1;
        private global::DSkin.Controls.DSkinPictureBox dskinPictureBox2;
    }
}
