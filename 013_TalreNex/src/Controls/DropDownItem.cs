/*
 * Defines a dropdown entry for the DirectUI layer: a 26-pixel-tall label with grey text that turns
 * the blue accent while the pointer is over it. The constructor sets the grey resting colour and
 * hooks the enter and leave handlers that switch between the two.
 */
using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class DropDownItem : DuiLabel
    {
        public DropDownItem()
        {
            // AutoSize is off so the height stays at 26 and AutoEllipsis can cut long text with an
            // ellipsis.
            this.AutoSize = false;
            this.Cursor = Cursors.Hand;
            this.Height = 26;
            this.AutoEllipsis = true;
            this.ForeColor = Color.FromArgb(92, 92, 92);
            this.Font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.TextInnerPadding = new Padding(5);
            this.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.MouseEnter += DropDownItem_MouseEnter;
            this.MouseLeave += DropDownItem_MouseLeave;
        }

        private void DropDownItem_MouseEnter(object sender, System.EventArgs e)
        {
            this.ForeColor = Color.FromArgb(46, 108, 249);
        }

        private void DropDownItem_MouseLeave(object sender, System.EventArgs e)
        {
            // Must match the grey set in the constructor, or the item changes colour after its
            // first hover.
            this.ForeColor = Color.FromArgb(92, 92, 92);
        }
    }
}
