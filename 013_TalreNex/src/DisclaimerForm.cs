/*
 * Shows a fixed-size dialog with a heading, a body text and two buttons, and no close, minimize or
 * maximize box. Callers set Title and Content before the form loads, and the Load handler copies
 * each non-empty value into its label. Clicking either button sets DialogResult to OK or Cancel,
 * which closes the form when it was opened with ShowDialog.
 */
using TalreNex.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex
{
    public class DisclaimerForm : EpBaseForm
    {
        private string _title;
        private string _content;
        private System.ComponentModel.IContainer components = null;
        private BlueButton bluebtUnderstand;
        private WhiteGrayButton graybtCancel;
        private DSkin.Controls.DSkinLabel content;
        private DSkin.Controls.DSkinLabel title;

        public DisclaimerForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which sets this border to light gray; swapping the
            // two lines would let the designer value win.
            this.panTop.Borders.BottomColor = Color.Transparent;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private void DisclaimerForm_Load(object sender, EventArgs e)
        {
            panTop.BackColor = Color.White;
            // Title and Content are read only here, so values set after Load leave the labels
            // unchanged; a null or empty value keeps the label's designer text.
            if (!string.IsNullOrEmpty(Title))
            {
                this.title.Text = Title;
            }
            if (!string.IsNullOrEmpty(Content))
            {
                this.content.Text = Content;
            }
        }

        private void bluebtUnderstand_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void graybtCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisclaimerForm));
            this.graybtCancel = new TalreNex.Controls.WhiteGrayButton();
            this.bluebtUnderstand = new TalreNex.Controls.BlueButton();
            this.title = new DSkin.Controls.DSkinLabel();
            this.content = new DSkin.Controls.DSkinLabel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(539, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.content);
            this.mainPanel.Controls.Add(this.title);
            this.mainPanel.Controls.Add(this.graybtCancel);
            this.mainPanel.Controls.Add(this.bluebtUnderstand);
            this.mainPanel.Size = new System.Drawing.Size(539, 237);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // graybtCancel
            // 
            this.graybtCancel.ButtonBorderWidth = 1;
            this.graybtCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.graybtCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graybtCancel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.graybtCancel.DuiBackgroundRender.Radius = 4;
            this.graybtCancel.DuiBackgroundRender.RenderBorders = true;
            this.graybtCancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.graybtCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.graybtCancel.HoverColor = System.Drawing.Color.White;
            this.graybtCancel.HoverImage = null;
            this.graybtCancel.Location = new System.Drawing.Point(276, 185);
            this.graybtCancel.Margin = new System.Windows.Forms.Padding(0);
            this.graybtCancel.Name = "graybtCancel";
            this.graybtCancel.NormalImage = null;
            this.graybtCancel.PressColor = System.Drawing.Color.White;
            this.graybtCancel.PressedImage = null;
            this.graybtCancel.Radius = 4;
            this.graybtCancel.ShowButtonBorder = true;
            this.graybtCancel.Size = new System.Drawing.Size(60, 32);
            this.graybtCancel.TabIndex = 1;
            this.graybtCancel.Text = "取消";
            this.graybtCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.graybtCancel.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.graybtCancel.TextPadding = 0;
            this.graybtCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.graybtCancel.Click += new System.EventHandler(this.graybtCancel_Click);
            // 
            // bluebtUnderstand
            // 
            this.bluebtUnderstand.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.bluebtUnderstand.ButtonBorderWidth = 1;
            this.bluebtUnderstand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bluebtUnderstand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bluebtUnderstand.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.bluebtUnderstand.DuiBackgroundRender.Radius = 4;
            this.bluebtUnderstand.DuiBackgroundRender.RenderBorders = true;
            this.bluebtUnderstand.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.bluebtUnderstand.ForeColor = System.Drawing.Color.White;
            this.bluebtUnderstand.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bluebtUnderstand.HoverImage = null;
            this.bluebtUnderstand.Location = new System.Drawing.Point(202, 185);
            this.bluebtUnderstand.Margin = new System.Windows.Forms.Padding(0);
            this.bluebtUnderstand.Name = "bluebtUnderstand";
            this.bluebtUnderstand.NormalImage = null;
            this.bluebtUnderstand.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bluebtUnderstand.PressedImage = null;
            this.bluebtUnderstand.Radius = 4;
            this.bluebtUnderstand.ShowButtonBorder = true;
            this.bluebtUnderstand.Size = new System.Drawing.Size(60, 32);
            this.bluebtUnderstand.TabIndex = 2;
            this.bluebtUnderstand.Text = "知道了";
            this.bluebtUnderstand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bluebtUnderstand.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.bluebtUnderstand.TextPadding = 0;
            this.bluebtUnderstand.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.bluebtUnderstand.Click += new System.EventHandler(this.bluebtUnderstand_Click);
            // 
            // title
            // 
            this.title.AutoSize = false;
            this.title.Font = new System.Drawing.Font("Microsoft YaHei UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(107)))), ((int)(((byte)(129)))));
            this.title.Location = new System.Drawing.Point(183, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(168, 32);
            this.title.TabIndex = 3;
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // content
            // 
            this.content.AutoEllipsis = true;
            this.content.AutoSize = false;
            this.content.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.content.ForeColor = System.Drawing.Color.Black;
            this.content.Location = new System.Drawing.Point(57, 51);
            this.content.Name = "content";
            this.content.Size = new System.Drawing.Size(424, 109);
            this.content.TabIndex = 4;
            // 
            // DisclaimerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 285);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "DisclaimerForm";
            this.ShowCloseButton = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.DisclaimerForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
