// Written from its callers: the half-transparent "busy" layer that BaseForm.ShowOpaqueLayer and 052's ucMultiQD
// lay over a panel while work runs (optionally with a loading picture).
using System.Drawing;
using System.Windows.Forms;

namespace AlvorioWinLib.Common
{
    public class OpaqueLayer : Control
    {
        private int alpha = 125;
        private bool showLoadingImage = true;

        public OpaqueLayer() : this(125, true)
        {
        }

        public OpaqueLayer(int alpha, bool showLoadingImage)
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, true);
            this.alpha = alpha;
            this.showLoadingImage = showLoadingImage;
            this.BackColor = Color.Transparent;
        }

        public int Alpha
        {
            get { return alpha; }
            set { alpha = value; Invalidate(); }
        }

        /// <summary>Draw through a cached bitmap (WebBrowserForm sets it; drawing is the same).</summary>
        public bool BitmapCache { get; set; }

        /// <summary>Picture drawn in the bottom-right corner of the layer.</summary>
        public Image RightBottom { get; set; }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20; // WS_EX_TRANSPARENT
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, Color.White)))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            if (showLoadingImage)
            {
                TextRenderer.DrawText(e.Graphics, "...", Font, ClientRectangle, Color.Gray,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (RightBottom != null)
            {
                e.Graphics.DrawImage(RightBottom, ClientRectangle.Right - RightBottom.Width, ClientRectangle.Bottom - RightBottom.Height);
            }
            base.OnPaint(e);
        }
    }
}
