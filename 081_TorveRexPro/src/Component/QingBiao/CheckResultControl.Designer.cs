namespace TorveRex.Pro.Component.QingBiao
{
    partial class CheckResultControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckResultControl));
            this.panCheckMsg = new DSkin.Controls.DSkinPanel();
            this.picDropDown = new DSkin.Controls.DSkinPictureBox();
            this.picCheckTitle = new DSkin.Controls.DSkinPictureBox();
            this.lblCheckTitle = new DSkin.Controls.DSkinLabel();
            this.panCheckItemList = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.panCheckMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panCheckMsg
            // 
            this.panCheckMsg.BackColor = System.Drawing.Color.Transparent;
            this.panCheckMsg.Controls.Add(this.picDropDown);
            this.panCheckMsg.Controls.Add(this.picCheckTitle);
            this.panCheckMsg.Controls.Add(this.lblCheckTitle);
            this.panCheckMsg.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panCheckMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.panCheckMsg.Location = new System.Drawing.Point(0, 0);
            this.panCheckMsg.Margin = new System.Windows.Forms.Padding(0);
            this.panCheckMsg.Name = "panCheckMsg";
            this.panCheckMsg.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCheckMsg.RightBottom")));
            this.panCheckMsg.Size = new System.Drawing.Size(1070, 60);
            this.panCheckMsg.TabIndex = 0;
            // 
            // picDropDown
            // 
            this.picDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDropDown.Image = global::TorveRex.Pro.Properties.Resources.combox_Up;
            this.picDropDown.Images = new System.Drawing.Image[] {
                global::TorveRex.Pro.Properties.Resources.combox_Up};
            this.picDropDown.Location = new System.Drawing.Point(980, 12);
            this.picDropDown.Name = "picDropDown";
            this.picDropDown.Size = new System.Drawing.Size(61, 37);
            this.picDropDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picDropDown.TabIndex = 2;
            this.picDropDown.Click += new System.EventHandler(this.picDropDown_Click);
            // 
            // picCheckTitle
            // 
            this.picCheckTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picCheckTitle.Image = null;
            this.picCheckTitle.Images = null;
            this.picCheckTitle.Location = new System.Drawing.Point(50, 17);
            this.picCheckTitle.Name = "picCheckTitle";
            this.picCheckTitle.Size = new System.Drawing.Size(28, 28);
            this.picCheckTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCheckTitle.TabIndex = 1;
            // 
            // lblCheckTitle
            // 
            this.lblCheckTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCheckTitle.Location = new System.Drawing.Point(83, 18);
            this.lblCheckTitle.Name = "lblCheckTitle";
            this.lblCheckTitle.Size = new System.Drawing.Size(44, 27);
            this.lblCheckTitle.TabIndex = 0;
            this.lblCheckTitle.Text = "标题";
            this.lblCheckTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panCheckItemList
            // 
            this.panCheckItemList.BackColor = System.Drawing.Color.Transparent;
            this.panCheckItemList.BitmapCache = false;
            this.panCheckItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCheckItemList.Location = new System.Drawing.Point(0, 60);
            this.panCheckItemList.Margin = new System.Windows.Forms.Padding(0);
            this.panCheckItemList.Name = "panCheckItemList";
            this.panCheckItemList.Padding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.panCheckItemList.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCheckItemList.RightBottom")));
            this.panCheckItemList.Size = new System.Drawing.Size(1070, 200);
            this.panCheckItemList.TabIndex = 1;
            // 
            // CheckResultControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panCheckItemList);
            this.Controls.Add(this.panCheckMsg);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CheckResultControl";
            this.Size = new System.Drawing.Size(1070, 260);
            this.Load += new System.EventHandler(this.CheckResultControl_Load);
            this.panCheckMsg.ResumeLayout(false);
            this.panCheckMsg.PerformLayout();
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel panCheckMsg;
        public DSkin.Controls.DSkinLabel lblCheckTitle;
        public DSkin.Controls.DSkinPictureBox picCheckTitle;
        private DSkin.Controls.DSkinPictureBox picDropDown;
        public DSkin.Controls.DSkinFlowLayoutPanel panCheckItemList;
    }
}
