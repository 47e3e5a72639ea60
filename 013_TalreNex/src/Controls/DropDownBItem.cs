/*
 * Defines a fixed-height dropdown entry for the DirectUI layer that starts in the blue accent
 * colour and has no hover handlers of its own.
 */
using DSkin.DirectUI;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class DropDownBItem : DuiLabel
    {
        public DropDownBItem()
        {
            // With AutoSize off, the height stays at 26 and AutoEllipsis trims long text instead
            // of widening the item.
            this.AutoSize = false;
            this.Cursor = Cursors.Hand;
            this.Height = 26;
            this.AutoEllipsis = true;
            this.ForeColor = Color.FromArgb(46, 108, 249);
            this.Font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.TextInnerPadding = new Padding(5);
            this.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
        }
    }
}
