// Stands in for DSkin.DirectUI.DuiBackgroundRender (DSkin skin library, not served): the border
// settings of a DSkin control, drawn by the control after its own painting.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiBackgroundRender
    {
        private readonly Control owner;

        public DuiBackgroundRender(Control owner) { this.owner = owner; BorderWidth = 1; }

        public bool RenderBorders { get; set; }
        public int Radius { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        /// <summary>Line style of the border; kept for the callers (the stand-in draws a solid line).</summary>
        public BorderTypes BorderType { get; set; }
        /// <summary>Brush of the background; kept for the callers, the stand-in controls paint their BackColor.</summary>
        public DSkin.Controls.DSkinLinearGradientBrush BackgroundBrush { get; set; }

        internal void DrawBorder(Graphics g)
        {
            if (!RenderBorders || BorderWidth <= 0 || BorderColor.A == 0) return;
            Rectangle r = new Rectangle(0, 0, owner.Width - 1, owner.Height - 1);
            using (Pen p = new Pen(BorderColor, BorderWidth))
            {
                if (Radius <= 0) { g.DrawRectangle(p, r); return; }
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath path = RoundPath(r, Radius)) g.DrawPath(p, path);
                g.SmoothingMode = old;
            }
        }

        internal static GraphicsPath RoundPath(Rectangle r, int radius)
        {
            int d = System.Math.Max(1, System.Math.Min(radius * 2, System.Math.Min(r.Width, r.Height)));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
