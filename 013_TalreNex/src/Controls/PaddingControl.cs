/*
 * A narrow solid blue button, 34 by 107, with white text set one character per line; it adds no
 * behaviour beyond its look.
 */
using DSkin.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class PaddingControl : DSkin.Controls.DSkinButton
    {
        private System.ComponentModel.IContainer components;
        public PaddingControl()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            this.BackColor = Color.FromArgb(13, 94, 250);
            this.BaseColor = Color.FromArgb(13, 94, 250);
            this.ButtonBorderColor = Color.FromArgb(13, 94, 250);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = Color.White;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(34, 107);
            this.Text = @"显 

示
更
多";
            this.TextInnerPadding = new System.Windows.Forms.Padding(-4, 0, 0, 0);
            TextPadding = 8;
            this.ResumeLayout(false);
        }
    }
}
