/*
 * Styles a DSkinLabel to look and act like a text link: small gray Arial text sized to its
 * content, a hand cursor, and a blue color while the pointer is over it.
 */
using DSkin.Controls;
using System;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class LinkLabel : DSkinLabel
    {
        public LinkLabel()
        {
            // The size is in pixels rather than points, so 12 means a 12-pixel font.
            Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            AutoSize = true;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Padding = new Padding(0);
            Margin = new Padding(0);
            Cursor = Cursors.Hand;
            // These handlers only swap ForeColor; this class attaches no click handling.
            MouseEnter += LinkLabel_MouseEnter;
            MouseLeave += LinkLabel_MouseLeave;
        }

        private void LinkLabel_MouseEnter(object sender, EventArgs e)
        {
            ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
        }

        private void LinkLabel_MouseLeave(object sender, EventArgs e)
        {
            ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
        }
    }
}
