/*
 * Defines a bold, dark grey heading label in a 15-pixel font that sizes itself to its text and
 * aligns left. It sets only appearance; this class attaches no click handling to go with the hand
 * cursor.
 */
using DSkin.Controls;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class GridTitle : DSkinLabel
    {
        public GridTitle()
        {
            this.Font = new Font("微软雅黑", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            this.ForeColor = Color.FromArgb(51, 51, 51);
            this.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.AutoSize = true;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
            this.Cursor = Cursors.Hand;
        }


    }
}
