/*
 * Makes a label that looks and acts like a hyperlink: blue text in a 14-pixel font with a hand
 * cursor, brightening while the pointer is over it. The constructor sets the resting colour and
 * hooks two mouse handlers that swap colours on enter and leave.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class BlueLinkLabel : DSkinLabel
    {
        public BlueLinkLabel()
        {
            // GraphicsUnit.Pixel makes the 14 a pixel size, not a point size.
            this.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ForeColor = Color.FromArgb(46, 108, 249);
            this.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.AutoSize = true;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
            this.Cursor = Cursors.Hand;
            this.MouseEnter += BlueLinkLabel_MouseEnter;
            this.MouseLeave += BlueLinkLabel_MouseLeave;
        }

        private void BlueLinkLabel_MouseEnter(object sender, EventArgs e)
        {
            this.ForeColor = Color.FromArgb(77, 144, 255);
        }

        private void BlueLinkLabel_MouseLeave(object sender, EventArgs e)
        {
            // Restores the exact colour set in the constructor; change both places together or the
            // label keeps a different colour after its first hover.
            this.ForeColor = Color.FromArgb(46, 108, 249);
        }
    }
}
