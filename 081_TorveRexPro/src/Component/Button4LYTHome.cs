/*
 * A borderless, auto-sized hand-cursor button with bold 14-pixel text, drawn dark grey normally
 * and blue while the pointer rests on it. The constructor sets the look and wires both mouse
 * handlers, so the grey restored on leave must stay equal to the ForeColor set here.
 */
using System;
using System.Drawing;

namespace TorveRex.Pro.Component
{
    public class Button4LYTHome : DSkin.Controls.DSkinButton
    {
        public Button4LYTHome()
        {
            this.AutoSize = true;
            this.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.ButtonBorderWidth = 0;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.HoverColor = System.Drawing.Color.White;
            this.HoverImage = null;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 5, 3);
            this.Name = "button1";
            this.NormalImage = null;
            this.PressColor = System.Drawing.Color.White;
            this.PressedImage = null;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TextPadding = 0;
            // MouseHover fires only after the pointer pauses over the button, so the blue arrives
            // with a short delay, while MouseLeave puts back the same grey (51,51,51) as the
            // constructor.
            this.MouseHover += new System.EventHandler(this.Button4LYTHome_MouseHover);
            this.MouseLeave += new System.EventHandler(this.Button4LYTHome_MouseLeave);
        }
        private void Button4LYTHome_MouseLeave(object sender, EventArgs e)
        { this.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51); }
        private void Button4LYTHome_MouseHover(object sender, EventArgs e)
        { this.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249); }
    }
}
