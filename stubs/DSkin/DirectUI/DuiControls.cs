// Stands in for DSkin's DirectUI elements (DSkin skin library, not served): light-weight elements
// drawn and given the mouse by the DSkin control that holds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>Text drawn with alignment and optional ellipsis.</summary>
    public class DuiLabel : DuiBaseControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;

        public DuiLabel() { }

        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
        public bool AutoEllipsis { get; set; }
        public Color EffectColor { get; set; }
        public bool ShowBorder { get; set; }
        public int TabIndex { get; set; }
        /// <summary>Kept for the skin's cached drawing; drawing here is direct.</summary>
        public bool Virtualization { get; set; }
        public Padding TextInnerPadding { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderMode { get; set; }
        public bool IsDrawText { get; set; } = true;

        public override Size GetPreferredSize()
        {
            Size s = base.GetPreferredSize();
            return new Size(s.Width + TextInnerPadding.Horizontal, s.Height + TextInnerPadding.Vertical);
        }

        protected override void OnPaintContent(Graphics g)
        {
            if (!IsDrawText || string.IsNullOrEmpty(Text)) return;
            Rectangle r = new Rectangle(Padding.Left + TextInnerPadding.Left, Padding.Top + TextInnerPadding.Top,
                Width - Padding.Horizontal - TextInnerPadding.Horizontal, Height - Padding.Vertical - TextInnerPadding.Vertical);
            TextRenderer.DrawText(g, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, DuiPaint.Flags(TextAlign, AutoEllipsis || !AutoSize));
        }
    }

    /// <summary>A button: base/hover/press colour or images, image and text.</summary>
    public class DuiButton : DuiLabel
    {
        private bool pressed;

        public DuiButton()
        {
            TextAlign = ContentAlignment.MiddleCenter;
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
        public Common.RoundStyle RoundStyle { get; set; }
        public bool AdaptImage { get; set; }
        public bool IsPureColor { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;
        public Size ImageSize { get; set; }
        /// <summary>Shift of the image from its aligned place; kept for the callers.</summary>
        public Point ImageOffset { get; set; }
        /// <summary>Brush of the hovered button; kept for the callers (the stand-in paints HoverColor).</summary>
        public DSkin.Controls.DSkinLinearGradientBrush HoverBrush { get; set; }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }

        protected internal override void OnMouseDown(DuiMouseEventArgs e) { pressed = true; base.OnMouseDown(e); Invalidate(); }
        protected internal override void OnMouseUp(DuiMouseEventArgs e) { pressed = false; base.OnMouseUp(e); Invalidate(); }

        protected override void OnPaintBackground(Graphics g)
        {
            base.OnPaintBackground(g);
            Image face = pressed ? (PressedImage ?? NormalImage) : IsMouseHover ? (HoverImage ?? NormalImage) : NormalImage;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (face != null) { g.DrawImage(face, ClientRectangle); }
            else
            {
                Color c = pressed ? PressColor : IsMouseHover ? HoverColor : BaseColor;
                if (c.A > 0)
                    using (SolidBrush b = new SolidBrush(c))
                    {
                        if (Radius > 0) { SmoothingMode m = g.SmoothingMode; g.SmoothingMode = SmoothingMode.AntiAlias; using (GraphicsPath p = DuiBackgroundRender.RoundPath(r, Radius)) g.FillPath(b, p); g.SmoothingMode = m; }
                        else g.FillRectangle(b, ClientRectangle);
                    }
            }
            if (ShowButtonBorder && ButtonBorderWidth > 0 && ButtonBorderColor.A > 0)
                using (Pen p = new Pen(ButtonBorderColor, ButtonBorderWidth)) g.DrawRectangle(p, r);
        }

        protected override void OnPaintContent(Graphics g)
        {
            if (Image != null)
            {
                Size s = ImageSize.IsEmpty ? Image.Size : ImageSize;
                Rectangle r = ClientRectangle;
                int x = ((int)ImageAlign & 0x111) != 0 ? 4 : ((int)ImageAlign & 0x444) != 0 ? r.Width - s.Width - 4 : (r.Width - s.Width) / 2;
                g.DrawImage(Image, x, (r.Height - s.Height) / 2, s.Width, s.Height);
            }
            base.OnPaintContent(g);
        }
    }

    /// <summary>A picture; Images holds frames, the first of which is shown.</summary>
    public class DuiPictureBox : DuiBaseControl
    {
        private Image image;
        private Image[] images;

        public Image Image { get { return image; } set { image = value; Invalidate(); } }
        public PictureBoxSizeMode SizeMode { get; set; }

        public Image[] Images
        {
            get { return images; }
            set { images = value; if (value != null && value.Length > 0) Image = value[0]; }
        }

        protected override void OnPaintContent(Graphics g)
        {
            if (image == null) return;
            ImageLayout l = SizeMode == PictureBoxSizeMode.StretchImage ? ImageLayout.Stretch : SizeMode == PictureBoxSizeMode.Zoom ? ImageLayout.Zoom
                : SizeMode == PictureBoxSizeMode.CenterImage ? ImageLayout.Center : ImageLayout.None;
            DuiPaint.DrawImage(g, image, ClientRectangle, l);
        }
    }

    /// <summary>A check box: box with tick and text; a click toggles it.</summary>
    public class DuiCheckBox : DuiLabel
    {
        private CheckState state;

        public DuiCheckBox() { CheckRectWidth = 14; SpaceBetweenCheckMarkAndText = 3; CheckRectColor = Color.DodgerBlue; CheckFlagColor = Color.FromArgb(93, 151, 2); TextAlign = ContentAlignment.MiddleLeft; }

        public bool Checked
        {
            get { return state != CheckState.Unchecked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return state; }
            set
            {
                if (state == value) return;
                bool wasChecked = Checked;
                state = value;
                if (wasChecked != Checked) CheckedChanged?.Invoke(this, EventArgs.Empty);
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public ContentAlignment CheckAlign { get; set; }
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
        public Image CheckedPressed { get; set; }
        public Image UncheckedNormal { get; set; }
        public Image UncheckedHover { get; set; }
        public Image IndeterminateNormal { get; set; }
        public Image IndeterminateHover { get; set; }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get; set; }
        public Color TextColorDisabled { get; set; }

        protected internal override void OnMouseClick(DuiMouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left) Checked = !Checked;
            base.OnMouseClick(e);
        }

        protected override void OnPaintContent(Graphics g)
        {
            int w = CheckRectWidth;
            Rectangle box = new Rectangle(0, (Height - w) / 2, w, w);
            Image img = Checked ? CheckedNormal : UncheckedNormal;
            if (img != null) g.DrawImage(img, box);
            else
            {
                if (CheckRectBackColorNormal.A > 0) using (SolidBrush b = new SolidBrush(CheckRectBackColorNormal)) g.FillRectangle(b, box);
                using (Pen p = new Pen(Enabled ? CheckRectColor : CheckRectColorDisabled)) g.DrawRectangle(p, box.X, box.Y, box.Width - 1, box.Height - 1);
                if (Checked)
                    using (Pen p = new Pen(Enabled ? CheckFlagColor : CheckFlagColorDisabled, 2))
                        g.DrawLines(p, new[] { new Point(box.X + 3, box.Y + w / 2), new Point(box.X + w / 2 - 1, box.Bottom - 4), new Point(box.Right - 3, box.Y + 3) });
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle r = new Rectangle(w + SpaceBetweenCheckMarkAndText, 0, Width - w - SpaceBetweenCheckMarkAndText, Height);
                TextRenderer.DrawText(g, Text, Font, r, Enabled ? ForeColor : TextColorDisabled, DuiPaint.Flags(TextAlign, true));
            }
        }
    }

    /// <summary>A scroll bar's value and skin settings.</summary>
    public class DuiScrollBar : DuiBaseControl
    {
        private int value;

        public DuiScrollBar() { Maximum = 100; SmallChange = 1; LargeChange = 10; }

        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(Minimum, Math.Min(Maximum, value));
                if (v == this.value) return;
                this.value = v;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public int SmallChange { get; set; }
        public int LargeChange { get; set; }
        public Orientation Orientation { get; set; }
        public bool Fillet { get; set; }
        public bool ShowArrow { get; set; }
        public bool BitmapCache { get; set; }
        public Color ScrollBarNormalColor { get; set; }
        public Color ScrollBarHoverColor { get; set; }
        public Color ScrollBarPressColor { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public int ScrollBarPadding { get; set; }
        public int ScrollBarLenght { get; set; }
        public Color ArrowNormalColor { get; set; }
        public Color ArrowHoverColor { get; set; }
        public Color ArrowPressColor { get; set; }
        public int ArrowHeight { get; set; }
        public int ArrowScrollBarGap { get; set; }
    }

    /// <summary>A FontAwesome icon drawn as text.</summary>
    public class DuiIcon : DuiLabel
    {
        private Common.FontAwesomeChars icon;
        private float iconSize = 12f;

        public DuiIcon() { TextAlign = ContentAlignment.MiddleCenter; }

        public Common.FontAwesomeChars Icon
        {
            get { return icon; }
            set { icon = value; Text = ((char)(int)value).ToString(); }
        }

        public float IconSize { get { return iconSize; } set { iconSize = value; Font = new Font("FontAwesome", value, FontStyle.Regular, GraphicsUnit); } }
        public GraphicsUnit GraphicsUnit { get; set; } = GraphicsUnit.Point;
    }

    /// <summary>A list of elements stacked one after another, scrolled by the mouse wheel.</summary>
    public class DuiListBox : DuiBaseControl
    {
        private int offset;

        public DuiListBox() { Orientation = Orientation.Vertical; }

        /// <summary>The rows (the element's children).</summary>
        public DuiControlCollection Items { get { return Controls; } }

        public Size ItemSize { get; set; }
        public Orientation Orientation { get; set; }
        public int RollSize { get; set; } = 20;
        public int ScrollBarWidth { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowScrollBar { get; set; }
        public bool SmoothScroll { get; set; }
        public bool Ulmul { get; set; }
        public int TabIndex { get; set; }
        public double Value { get { return offset; } set { offset = (int)value; PerformLayout(); Invalidate(); } }

        public DuiBaseControl SelectedItem { get; set; }

        public override void PerformLayout()
        {
            int pos = -offset;
            foreach (DuiBaseControl c in Controls)
            {
                if (!c.Visible) continue;
                if (Orientation == Orientation.Vertical)
                {
                    c.SetBounds(new Rectangle(c.Margin.Left, pos + c.Margin.Top, c.Width, c.Height), false);
                    pos += c.Height + c.Margin.Vertical;
                }
                else
                {
                    c.SetBounds(new Rectangle(pos + c.Margin.Left, c.Margin.Top, c.Width, c.Height), false);
                    pos += c.Width + c.Margin.Horizontal;
                }
            }
        }
    }

    /// <summary>A drop-down list: shows the chosen text, a click opens the items.</summary>
    public class DuiComboBox : DuiLabel
    {
        private int selectedIndex = -1;
        private readonly DSkin.Controls.DSkinToolStripDropDown dropDown = new DSkin.Controls.DSkinToolStripDropDown();
        private readonly DuiListBox inner = new DuiListBox();

        public DuiComboBox() { TextAlign = ContentAlignment.MiddleLeft; }

        public List<object> Items { get; } = new List<object>();
        public DuiListBox InnerListBox { get { return inner; } }
        public DSkin.Controls.DSkinToolStripDropDown ToolStripDropDown { get { return dropDown; } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public Color HoverColor { get; set; }
        public Color PressColor { get; set; }
        public Color ItemHoverBackColor { get; set; }

        public event EventHandler SelectedIndexChanged;

        public void AddItem(string text) { Items.Add(text); }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Items.Count) throw new ArgumentOutOfRangeException("value");
                selectedIndex = value;
                Text = value < 0 ? "" : Convert.ToString(Items[value]);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected internal override void OnMouseClick(DuiMouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!Enabled || Items.Count == 0 || HostControl == null) return;
            dropDown.Items.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                dropDown.Items.Add(Convert.ToString(Items[i]), null, delegate { SelectedIndex = index; });
            }
            dropDown.Show(PointToScreen(new Point(0, Height)));
        }
    }
}

