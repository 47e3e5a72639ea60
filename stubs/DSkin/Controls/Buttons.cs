// Stands in for DSkin.Controls.DSkinButton, DSkinCheckBox, DSkinRadioButton and DSkinLabel's skin
// members (DSkin skin library, not served). DSkinButton draws its own face: state colour or image,
// rounded border, image and text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public enum ControlStates { Normal, Hover, Pressed }

    public partial class DSkinButton
    {
        private ControlStates state;

        public DSkinButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            BaseColor = Color.FromArgb(46, 108, 249);
            HoverColor = Color.FromArgb(80, 135, 255);
            PressColor = Color.FromArgb(30, 90, 220);
            ButtonBorderWidth = 1;
            ShowButtonBorder = true;
        }

        public Color BaseColor { get; set; }
        public Color HoverColor { get; set; }
        public Color PressColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public bool ShowButtonBorder { get; set; }
        public int Radius { get; set; }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public bool AdaptImage { get; set; }
        public Point ImageOffset { get; set; }
        public Size ImageSize { get; set; }
        public bool IsPureColor { get; set; }
        public DSkinLinearGradientBrush NormalBrush { get; set; }
        public DSkinLinearGradientBrush HoverBrush { get; set; }
        public Padding TextInnerPadding { get; set; }
        public int TextPadding { get; set; }

        public ControlStates ControlState
        {
            get { return state; }
            set { state = value; Invalidate(); }
        }

        partial void SkinMouse(MouseEventArgs e, int kind)
        {
            if (kind == 0) ControlState = ControlStates.Hover;
            else if (kind == 3) ControlState = ControlStates.Normal;
            else if (kind == 1) { if (e.Button == MouseButtons.Left) ControlState = ControlStates.Pressed; }
            else ControlState = ClientRectangle.Contains(e.Location) ? ControlStates.Hover : ControlStates.Normal;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent != null && BackColor.A < 255)
            {
                // transparent corners show the parent's colour
                using (SolidBrush b = new SolidBrush(Parent.BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
            }
        }

        partial void PaintFace(PaintEventArgs e, ref bool painted)
        {
            painted = true;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            Image face = state == ControlStates.Pressed ? (PressedImage ?? NormalImage) : state == ControlStates.Hover ? (HoverImage ?? NormalImage) : NormalImage;
            Color c = !Enabled ? Color.LightGray : state == ControlStates.Pressed ? PressColor : state == ControlStates.Hover ? HoverColor : BaseColor;
            if (face != null && !IsPureColor)
                g.DrawImage(face, ClientRectangle);
            else if (c.A > 0)
            {
                using (SolidBrush b = new SolidBrush(c))
                {
                    if (Radius > 0) using (GraphicsPath p = DuiBackgroundRender.RoundPath(r, Radius)) g.FillPath(b, p);
                    else g.FillRectangle(b, ClientRectangle);
                }
            }
            if (ShowButtonBorder && ButtonBorderWidth > 0 && ButtonBorderColor.A > 0)
                using (Pen p = new Pen(ButtonBorderColor, ButtonBorderWidth))
                {
                    if (Radius > 0) using (GraphicsPath path = DuiBackgroundRender.RoundPath(r, Radius)) g.DrawPath(p, path);
                    else g.DrawRectangle(p, r);
                }
            Rectangle textArea = new Rectangle(TextInnerPadding.Left, TextInnerPadding.Top, Width - TextInnerPadding.Horizontal, Height - TextInnerPadding.Vertical);
            if (Image != null)
            {
                Size s = ImageSize.IsEmpty ? Image.Size : ImageSize;
                int x = string.IsNullOrEmpty(Text) ? (Width - s.Width) / 2 : 6;
                g.DrawImage(Image, x + ImageOffset.X, (Height - s.Height) / 2 + ImageOffset.Y, s.Width, s.Height);
                if (!string.IsNullOrEmpty(Text)) { textArea.X += x + s.Width; textArea.Width -= x + s.Width; }
            }
            TextRenderer.DrawText(g, Text, Font, textArea, Enabled ? ForeColor : SystemColors.GrayText, DuiPaint.Flags(TextAlign, true));
        }
    }

    /// <summary>Check-box skin colours shared by DSkinCheckBox, DSkinRadioButton and DuiCheckBox.</summary>
    public partial class DSkinCheckBox
    {
        public Color CheckFlagColor { get; set; }
        public Color CheckFlagColorDisabled { get; set; }
        public Color CheckRectBackColorDisabled { get; set; }
        public Color CheckRectBackColorHighLight { get; set; }
        public Color CheckRectBackColorNormal { get; set; }
        public Color CheckRectBackColorPressed { get; set; }
        public Color CheckRectColor { get; set; }
        public Color CheckRectColorDisabled { get; set; }
        public int CheckRectWidth { get; set; }
        public Image CheckedNormal { get; set; }
        public Image UncheckedNormal { get; set; }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get; set; }
        public Color TextColorDisabled { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
    }

    public partial class DSkinRadioButton
    {
        public Color CheckFlagColor { get; set; }
        public Color CheckFlagColorDisabled { get; set; }
        public Color CheckRectBackColorDisabled { get; set; }
        public Color CheckRectBackColorHighLight { get; set; }
        public Color CheckRectBackColorNormal { get; set; }
        public Color CheckRectBackColorPressed { get; set; }
        public Color CheckRectColor { get; set; }
        public Color CheckRectColorDisabled { get; set; }
        public int CheckRectWidth { get; set; }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get; set; }
        public Color TextColorDisabled { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }

        /// <summary>Checked as a check state (Indeterminate counts as checked).</summary>
        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value != CheckState.Unchecked; }
        }

        /// <summary>Raised when Checked changes, as a check box's CheckStateChanged is.</summary>
        public event EventHandler CheckStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            CheckStateChanged?.Invoke(this, e);
        }
    }

    public partial class DSkinLabel
    {
        public bool DrawFocusRectangle { get; set; }
        public Color EffectColor { get; set; }
        public Padding TextInnerPadding { get; set; }

        /// <summary>Draws the text itself, not only whole lines as Mono's Label does: a line a pixel taller than
        /// the label (a CJK fallback font's) still shows.</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted)
        {
            if (Image != null || string.IsNullOrEmpty(Text)) return;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical),
                Enabled ? ForeColor : SystemColors.GrayText, DuiPaint.Flags(TextAlign, AutoEllipsis));
            painted = true;
        }
    }
}
