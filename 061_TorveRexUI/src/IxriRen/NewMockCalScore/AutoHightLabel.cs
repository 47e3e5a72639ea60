/*
 * A DSkin label that resizes its own height to fit its text wrapped at the current width. Setting
 * Text, a font change and a text change each re-measure it.
 */
using DSkin.Controls;
using System;
using System.Drawing;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    public class AutoHightLabel : DSkinLabel
    {
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                UpdateHeight();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateHeight();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateHeight();
        }

        private void UpdateHeight()
        {
            using (Graphics g = this.CreateGraphics())
            {
                SizeF size = g.MeasureString(this.Text, this.Font, this.Width);
                // Rounds up to whole lines. A measured height of 31px with a 15px font height
                // gives 3 lines, so the height becomes 45.
                int lines = (int)Math.Ceiling(size.Height / this.Font.GetHeight());
                this.Height = (int)Math.Ceiling(lines * this.Font.GetHeight());
            }
        }
    }
}
