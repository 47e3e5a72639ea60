// Stands in for CircularProgressBar.CircularProgressBar (third-party control, not served):
// a ProgressBar drawn as a ring with its text in the middle.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WinFormAnimation;

namespace CircularProgressBar
{
    public class CircularProgressBar : ProgressBar
    {
        public CircularProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public KnownAnimationFunctions AnimationFunction { get; set; }
        public int AnimationSpeed { get; set; } = 500;
        public Color InnerColor { get; set; } = Color.White;
        public int InnerMargin { get; set; }
        public int InnerWidth { get; set; } = -1;
        public Color OuterColor { get; set; } = Color.Gray;
        public int OuterMargin { get; set; }
        public int OuterWidth { get; set; } = 10;
        public Color ProgressColor { get; set; } = Color.RoyalBlue;
        public int ProgressWidth { get; set; } = 10;
        public Font SecondaryFont { get; set; }
        public int StartAngle { get; set; } = 270;
        public Color SubscriptColor { get; set; }
        public Padding SubscriptMargin { get; set; }
        public string SubscriptText { get; set; } = "";
        public Color SuperscriptColor { get; set; }
        public Padding SuperscriptMargin { get; set; }
        public string SuperscriptText { get; set; } = "";
        public Padding TextMargin { get; set; }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int w = System.Math.Max(1, OuterWidth);
            Rectangle r = new Rectangle(w / 2 - OuterMargin, w / 2 - OuterMargin, Width - w + 2 * OuterMargin - 1, Height - w + 2 * OuterMargin - 1);
            if (r.Width <= 0 || r.Height <= 0) return;
            using (Pen outer = new Pen(OuterColor, w)) g.DrawEllipse(outer, r);
            float sweep = Maximum > Minimum ? 360f * (Value - Minimum) / (Maximum - Minimum) : 0f;
            using (Pen prog = new Pen(ProgressColor, System.Math.Max(1, ProgressWidth))) g.DrawArc(prog, r, StartAngle, sweep);
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
