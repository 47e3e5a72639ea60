using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component
{
    public class OneFileInfoItemT1 : DSkinUserControl
    {
        private IContainer components = null;

        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        public DSkin.Controls.DSkinLabel lblFileName;
        public DSkin.Controls.DSkinLabel lblFileSize;
        public DSkin.Controls.DSkinLabel lblLastOpenTime;
        public DSkin.Controls.DSkinPictureBox picIcon;

        public OneFileInfoItemT1()
        {
            InitializeComponent();
        }

        private void OneFileInfoItemT1_Load(object sender, EventArgs e)
        {
        }

        private void OneFileInfoItemT1_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(13, 126, 229);
        }

        private void OneFileInfoItemT1_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
        }

        private void OneFileInfoItemT1_SizeChanged(object sender, EventArgs e)
        {
            this.lblFileName.Width = this.Width - this.lblFileSize.Width - this.lblLastOpenTime.Width - 60 - this.lblFileName.Location.X;
        }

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
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblFileName = new DSkin.Controls.DSkinLabel();
            this.lblFileSize = new DSkin.Controls.DSkinLabel();
            this.lblLastOpenTime = new DSkin.Controls.DSkinLabel();
            this.picIcon = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.AutoSize = false;
            this.lblFileName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileName.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblFileName.Location = new System.Drawing.Point(50, 12);
            this.lblFileName.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(575, 20);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileName.MouseEnter += new System.EventHandler(this.OneFileInfoItemT1_MouseEnter);
            this.lblFileName.MouseLeave += new System.EventHandler(this.OneFileInfoItemT1_MouseLeave);
            // 
            // lblFileSize
            // 
            this.lblFileSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileSize.AutoEllipsis = true;
            this.lblFileSize.AutoSize = false;
            this.lblFileSize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileSize.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.lblFileSize.Location = new System.Drawing.Point(645, 12);
            this.lblFileSize.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(100, 20);
            this.lblFileSize.TabIndex = 7;
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFileSize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileSize.MouseEnter += new System.EventHandler(this.OneFileInfoItemT1_MouseEnter);
            this.lblFileSize.MouseLeave += new System.EventHandler(this.OneFileInfoItemT1_MouseLeave);
            // 
            // lblLastOpenTime
            // 
            this.lblLastOpenTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastOpenTime.AutoEllipsis = true;
            this.lblLastOpenTime.AutoSize = false;
            this.lblLastOpenTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLastOpenTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLastOpenTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.lblLastOpenTime.Location = new System.Drawing.Point(762, 12);
            this.lblLastOpenTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblLastOpenTime.Name = "lblLastOpenTime";
            this.lblLastOpenTime.Size = new System.Drawing.Size(160, 20);
            this.lblLastOpenTime.TabIndex = 8;
            this.lblLastOpenTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLastOpenTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblLastOpenTime.MouseEnter += new System.EventHandler(this.OneFileInfoItemT1_MouseEnter);
            this.lblLastOpenTime.MouseLeave += new System.EventHandler(this.OneFileInfoItemT1_MouseLeave);
            // 
            // picIcon
            // 
            this.picIcon.BackgroundImage = global::TorveRex.Pro.Properties.Resources.oneFileIconT1;
            this.picIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIcon.Image = null;
            this.picIcon.Images = null;
            this.picIcon.Location = new System.Drawing.Point(23, 13);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(16, 18);
            this.picIcon.TabIndex = 9;
            this.picIcon.MouseEnter += new System.EventHandler(this.OneFileInfoItemT1_MouseEnter);
            this.picIcon.MouseLeave += new System.EventHandler(this.OneFileInfoItemT1_MouseLeave);
            // 
            // OneFileInfoItemT1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblLastOpenTime);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.lblFileName);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OneFileInfoItemT1";
            this.Size = new System.Drawing.Size(940, 44);
            this.Load += new System.EventHandler(this.OneFileInfoItemT1_Load);
            this.SizeChanged += new System.EventHandler(this.OneFileInfoItemT1_SizeChanged);
            this.MouseEnter += new System.EventHandler(this.OneFileInfoItemT1_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.OneFileInfoItemT1_MouseLeave);
            this.ResumeLayout(false);

        }

        #region 属性
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            get { return this.lblFileName.Text; }
            set
            {
                this.lblFileName.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblFileName, value);
            }
        }

        /// <summary>
        /// 文件大小文本
        /// </summary>
        public string FileSize
        {
            get { return this.lblFileSize.Text; }
            set
            {
                this.lblFileSize.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblFileSize, value);
            }
        }

        /// <summary>
        /// 文件最后打开时间文本
        /// </summary>
        public string LastOpenTime
        {
            get { return this.lblLastOpenTime.Text; }
            set
            {
                this.lblLastOpenTime.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblLastOpenTime, value);
            }
        }
        #endregion
    }

}
