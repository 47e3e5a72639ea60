// Stands in for CCWin.SkinControl (CSkin.dll): skinned controls, each doing its WinForms control's work.
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>A picture box (the skin adds only drawing styles).</summary>
    public class SkinPictureBox : PictureBox
    {
    }

    /// <summary>A horizontal line of LineColor, LineHeight pixels thick.</summary>
    public class SkinLine : Control
    {
        /// <summary>A line drawn over its parent's background (the designers set a transparent back colour).</summary>
        public SkinLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public System.Drawing.Color LineColor { get; set; } = System.Drawing.Color.Gray;

        public int LineHeight { get; set; } = 1;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(LineColor))
            {
                e.Graphics.FillRectangle(brush, 0, (Height - LineHeight) / 2, Width, LineHeight);
            }
        }
    }
}
