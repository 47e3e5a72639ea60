/*
 * One row of a file list, showing a file's name, path, size and last-open time in ellipsis-trimmed
 * labels. Each property setter writes its label and a matching tooltip. The row gets a blue
 * rounded border while the pointer is over the control or its name or path label. Resizing
 * recomputes the path label's width so that it stays clear of the size label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component
{
    public class OneFileInfoItem : DSkin.Controls.DSkinUserControl
    {
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        public DSkin.Controls.DSkinLabel lblFilePath;
        public DSkin.Controls.DSkinLabel lblFileSize;
        public DSkin.Controls.DSkinLabel lblLastOpenTime;

        public OneFileInfoItem()
        {
            InitializeComponent();
        }
        void OneFileInfoItem_Load(object sender, EventArgs e) { }
        /// <summary>
        /// Wired to the control and to the name and path labels. The size and last-open labels do
        /// not raise it.
        /// </summary>
        void OneFileInfoItem_MouseEnter(object sender, EventArgs e) { DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249); }
        void OneFileInfoItem_MouseLeave(object sender, EventArgs e) { DuiBackgroundRender.BorderColor = Color.Transparent; }
        /// <summary>
        /// The name label is anchored left and right, so it stretches with the row, while the size
        /// label is anchored right. The path label takes the name's width minus the size label and
        /// a 35-pixel gap, for example 722 − 171 − 35 = 516.
        /// </summary>
        void OneFileInfoItem_SizeChanged(object sender, EventArgs e) { lblFilePath.Width = lblFileName.Width - lblFileSize.Width - 35; }
        public DSkin.Controls.DSkinLabel lblFileName;
        public string FileName
        {
            get { return lblFileName.Text; }
            // Setting the tooltip as well lets the full text be read when AutoEllipsis cuts it off
            // in the label.
            set { lblFileName.Text = value; dSkinToolTip1.SetToolTip(lblFileName, value); }
        }
        public string FilePath
        {
            get { return lblFilePath.Text; }
            set { lblFilePath.Text = value; dSkinToolTip1.SetToolTip(lblFilePath, value); }
        }
        public string FileSize
        {
            get { return lblFileSize.Text; }
            set { lblFileSize.Text = value; dSkinToolTip1.SetToolTip(lblFileSize, value); }
        }
        public string LastOpenTime
        {
            get { return lblLastOpenTime.Text; }
            set { lblLastOpenTime.Text = value; dSkinToolTip1.SetToolTip(lblLastOpenTime, value); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.lblFilePath = new DSkin.Controls.DSkinLabel();
            this.lblFileSize = new DSkin.Controls.DSkinLabel();
            this.lblLastOpenTime = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // dSkinToolTip1
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // lblFileName
            this.lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.AutoSize = false;
            this.lblFileName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblFileName.Location = new System.Drawing.Point(10, 9);
            this.lblFileName.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(722, 20);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileName.MouseEnter += new System.EventHandler(this.OneFileInfoItem_MouseEnter);
            this.lblFileName.MouseLeave += new System.EventHandler(this.OneFileInfoItem_MouseLeave);
            // lblFilePath
            this.lblFilePath.AutoEllipsis = true;
            this.lblFilePath.AutoSize = false;
            this.lblFilePath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFilePath.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFilePath.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblFilePath.Location = new System.Drawing.Point(10, 34);
            this.lblFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(518, 20);
            this.lblFilePath.TabIndex = 6;
            this.lblFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFilePath.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFilePath.MouseEnter += new System.EventHandler(this.OneFileInfoItem_MouseEnter);
            this.lblFilePath.MouseLeave += new System.EventHandler(this.OneFileInfoItem_MouseLeave);
            // lblFileSize
            this.lblFileSize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblFileSize.AutoEllipsis = true;
            this.lblFileSize.AutoSize = false;
            this.lblFileSize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileSize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileSize.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblFileSize.Location = new System.Drawing.Point(561, 34);
            this.lblFileSize.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(171, 20);
            this.lblFileSize.TabIndex = 7;
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileSize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // lblLastOpenTime
            this.lblLastOpenTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblLastOpenTime.AutoEllipsis = true;
            this.lblLastOpenTime.AutoSize = false;
            this.lblLastOpenTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLastOpenTime.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLastOpenTime.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblLastOpenTime.Location = new System.Drawing.Point(772, 20);
            this.lblLastOpenTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblLastOpenTime.Name = "lblLastOpenTime";
            this.lblLastOpenTime.Size = new System.Drawing.Size(150, 21);
            this.lblLastOpenTime.TabIndex = 8;
            this.lblLastOpenTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLastOpenTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // OneFileInfoItem
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblLastOpenTime);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.lblFileName);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OneFileInfoItem";
            this.Size = new System.Drawing.Size(940, 60);
            this.Load += new System.EventHandler(this.OneFileInfoItem_Load);
            this.SizeChanged += new System.EventHandler(this.OneFileInfoItem_SizeChanged);
            this.MouseEnter += new System.EventHandler(this.OneFileInfoItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.OneFileInfoItem_MouseLeave);
            this.ResumeLayout(false);
        }
    }
}
