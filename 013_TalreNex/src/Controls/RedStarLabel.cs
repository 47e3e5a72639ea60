/*
 * Sets up a DSkinLabel as an auto-sized red marker, with 14-pixel Arial text aligned bottom-center
 * and no padding or margin.
 */
using DSkin.Controls;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class RedStarLabel : DSkinLabel
    {
        public RedStarLabel()
        {
            Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            ForeColor = System.Drawing.Color.FromArgb(255, 11, 11);
            AutoSize = true;
            Padding = new Padding(0);
            Margin = new Padding(0);
            TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        }
    }
}
