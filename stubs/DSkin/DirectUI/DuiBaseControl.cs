// Stands in for DSkin.DirectUI.DuiBaseControl (DSkin skin library, not served): a light-weight
// element with no window of its own. The DSkin control that holds it (see DuiHost) lays it out,
// draws it and hands it the mouse.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiBaseControl : DuiControlBase, IComponent, ISupportInitialize
    {
        private Rectangle bounds = new Rectangle(0, 0, 100, 100);
        private string text = "";
        private bool visible = true;
        private Font font;
        private Color foreColor = Color.Empty;
        private Image backgroundImage;
        private Color backColor = Color.Transparent;
        private bool loaded;
        // distances kept for Anchor layout: right and bottom gaps to the parent
        private int anchorRight, anchorBottom;
        internal Control host;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(this);
            Borders = new Borders(this);
            Margin = new Padding(3);
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            BackgroundImageLayout = ImageLayout.Tile;
            Enabled = true;
        }

        public DuiControlCollection Controls { get; private set; }
        internal DuiBaseControl parent;
        /// <summary>The element holding this one; setting it moves this element into the new parent's Controls.</summary>
        public DuiBaseControl Parent
        {
            get { return parent; }
            set
            {
                if (value == parent) return;
                if (parent != null) parent.Controls.Remove(this);
                if (value != null) value.Controls.Add(this);
            }
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Control, DuiBaseControl> controlRoots = new System.Runtime.CompilerServices.ConditionalWeakTable<Control, DuiBaseControl>();

        /// <summary>A control as an element's parent: the root element of the control's DirectUI elements
        /// (a DSkin holder's own root, else one root kept for the control and sized to it).</summary>
        public static implicit operator DuiBaseControl(Control control)
        {
            if (control == null) return null;
            IDuiHost h = control as IDuiHost;
            if (h != null) return h.DUIControls.Owner;
            return controlRoots.GetValue(control, c =>
            {
                DuiBaseControl root = new DuiBaseControl { host = c };
                root.SetBounds(new Rectangle(Point.Empty, c.ClientSize), false);
                c.ClientSizeChanged += delegate { root.SetBounds(new Rectangle(Point.Empty, c.ClientSize), false); };
                return root;
            });
        }

        /// <summary>Whether a designer may select this element.</summary>
        public bool DesignModeCanSelect { get; set; } = true;

        /// <summary>Position of this element in the holder control's client area.</summary>
        public Point LocationToControl { get { return LocationToHost; } }

        /// <summary>Draws this element and its children onto g (origin at this element's top left).</summary>
        public void PaintControl(Graphics g, Rectangle clip) { DrawAll(g); }
        public Borders Borders { get; private set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; }
        public DockStyle Dock { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public virtual bool AutoSize { get; set; }
        public Cursor Cursor { get; set; }
        public string ToolTip { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public bool DesignModeCanMove { get; set; }
        public bool DesignModeCanResize { get; set; }
        public bool IsMouseHover { get; internal set; }

        internal bool IsMouseHandled;

        /// <summary>When false, mouse clicks are not handed on to the parent.</summary>
        public bool MouseEventBubble { get; set; } = true;

        private bool isSelected;

        /// <summary>Selection state, set by the list that holds the element.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { if (isSelected == value) return; isSelected = value; IsSelectedChanged?.Invoke(this, EventArgs.Empty); Invalidate(); }
        }

        public event EventHandler IsSelectedChanged;

        private DuiBackgroundRender backgroundRender;

        /// <summary>Border settings of the element.</summary>
        public DuiBackgroundRender BackgroundRender { get { return backgroundRender ?? (backgroundRender = new DuiBackgroundRender(null)); } }

        /// <summary>Position of this element in the holder control's client area.</summary>
        public Point LocationOnClient() { return LocationToHost; }

        /// <summary>The window that shows this element (the holder's, or its parent's).</summary>
        public Control HostControl
        {
            get { return host ?? (Parent == null ? null : Parent.HostControl); }
        }

        public virtual string Text
        {
            get { return text; }
            set
            {
                if (value == null) value = "";
                if (text == value) return;
                text = value;
                if (AutoSize) Size = GetPreferredSize();
                OnTextChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        public Font Font
        {
            get { return font ?? (Parent != null ? Parent.Font : (HostControl != null ? HostControl.Font : Control.DefaultFont)); }
            set { font = value; Invalidate(); }
        }

        public Color ForeColor
        {
            get { return foreColor.IsEmpty ? (Parent != null ? Parent.ForeColor : Color.Black) : foreColor; }
            set { foreColor = value; Invalidate(); }
        }

        public override Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; Invalidate(); }
        }

        /// <summary>Kept for the skin's cached drawing; drawing here is direct (052's frmHWDetail sets it).</summary>
        public bool BitmapCache { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (Parent != null) Parent.PerformLayout();
                VisibleChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { SetBounds(value, true); }
        }

        public Point Location { get { return bounds.Location; } set { Bounds = new Rectangle(value, bounds.Size); } }
        public Size Size { get { return bounds.Size; } set { Bounds = new Rectangle(bounds.Location, value); } }
        public int Left { get { return bounds.X; } set { Location = new Point(value, bounds.Y); } }
        public int Top { get { return bounds.Y; } set { Location = new Point(bounds.X, value); } }
        public int Width { get { return bounds.Width; } set { Size = new Size(value, bounds.Height); } }
        public int Height { get { return bounds.Height; } set { Size = new Size(bounds.Width, value); } }
        public Rectangle ClientRectangle { get { return new Rectangle(Point.Empty, bounds.Size); } }

        public event EventHandler Load;
        public event EventHandler SizeChanged;
        public event EventHandler LocationChanged;
        public event EventHandler TextChanged;
        public event EventHandler VisibleChanged;
        public event EventHandler<DuiMouseEventArgs> MouseClick;
        public event EventHandler<DuiMouseEventArgs> MouseDoubleClick;
        public event EventHandler<DuiMouseEventArgs> MouseDown;
        public event EventHandler<DuiMouseEventArgs> MouseUp;
        public event EventHandler<DuiMouseEventArgs> MouseMove;
        public event EventHandler<MouseEventArgs> MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler<PaintEventArgs> Paint;
        /// <summary>A key typed while the element has the focus (raised by elements that take keys, e.g. DuiTextBox).</summary>
        public event EventHandler<KeyPressEventArgs> KeyPress;
        protected void OnKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }

        internal void SetBounds(Rectangle value, bool fromUser)
        {
            Rectangle old = bounds;
            bounds = value;
            if (fromUser) RememberAnchor();
            if (old.Size != value.Size)
            {
                PerformLayout();
                OnSizeChanged(EventArgs.Empty);
            }
            if (old.Location != value.Location) LocationChanged?.Invoke(this, EventArgs.Empty);
            if (old != value)
            {
                if (fromUser && Parent != null && Parent.AutoSize == false && Dock != DockStyle.None) Parent.PerformLayout();
                Invalidate();
            }
        }

        internal void RememberAnchor()
        {
            if (Parent == null) return;
            anchorRight = Parent.Width - bounds.Right;
            anchorBottom = Parent.Height - bounds.Bottom;
        }

        /// <summary>Places the children by Dock and Anchor, as WinForms does (last child docks first).</summary>
        public virtual void PerformLayout()
        {
            Rectangle area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                DuiBaseControl c = Controls[i];
                if (!c.Visible) continue;
                switch (c.Dock)
                {
                    case DockStyle.Top: c.SetBounds(new Rectangle(area.X, area.Y, area.Width, c.Height), false); area.Y += c.Height; area.Height -= c.Height; break;
                    case DockStyle.Bottom: c.SetBounds(new Rectangle(area.X, area.Bottom - c.Height, area.Width, c.Height), false); area.Height -= c.Height; break;
                    case DockStyle.Left: c.SetBounds(new Rectangle(area.X, area.Y, c.Width, area.Height), false); area.X += c.Width; area.Width -= c.Width; break;
                    case DockStyle.Right: c.SetBounds(new Rectangle(area.Right - c.Width, area.Y, c.Width, area.Height), false); area.Width -= c.Width; break;
                    case DockStyle.Fill: c.SetBounds(area, false); break;
                    default:
                        Rectangle r = c.bounds;
                        bool l = (c.Anchor & AnchorStyles.Left) != 0, rt = (c.Anchor & AnchorStyles.Right) != 0;
                        bool t = (c.Anchor & AnchorStyles.Top) != 0, b = (c.Anchor & AnchorStyles.Bottom) != 0;
                        if (rt && l) r.Width = Width - c.anchorRight - r.X;
                        else if (rt) r.X = Width - c.anchorRight - r.Width;
                        if (b && t) r.Height = Height - c.anchorBottom - r.Y;
                        else if (b) r.Y = Height - c.anchorBottom - r.Height;
                        if (r != c.bounds) c.SetBounds(r, false);
                        break;
                }
            }
        }

        public void SuspendLayout() { }
        public void ResumeLayout() { PerformLayout(); }
        public void ResumeLayout(bool performLayout) { if (performLayout) PerformLayout(); }
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        public void Invalidate()
        {
            Control c = HostControl;
            if (c != null && !c.IsDisposed) c.Invalidate();
        }

        /// <summary>Position of this element in the holder control's client area.</summary>
        public Point LocationToHost
        {
            get
            {
                Point p = Location;
                for (DuiBaseControl c = Parent; c != null; c = c.Parent) p.Offset(c.Location);
                return p;
            }
        }

        public Point PointToScreen(Point p)
        {
            Point q = LocationToHost;
            q.Offset(p);
            Control h = HostControl;
            return h == null ? q : h.PointToScreen(q);
        }

        /// <summary>Hands a named task up to the holder control, which raises its AcceptTask event.</summary>
        public void SendTask(string taskName, object data)
        {
            IDuiHost h = HostControl as IDuiHost;
            if (h != null) h.OnAcceptTask(new AcceptTaskEventArgs(taskName, data));
        }

        public virtual Size GetPreferredSize()
        {
            Size s = TextRenderer.MeasureText(Text ?? "", Font);
            return new Size(s.Width + Padding.Horizontal, s.Height + Padding.Vertical);
        }

        internal void OnChildAdded(DuiBaseControl c)
        {
            PerformLayout();
            if (loaded) c.RaiseLoad();
            Invalidate();
        }

        internal void RaiseLoad()
        {
            if (loaded) return;
            loaded = true;
            OnLoad(EventArgs.Empty);
            foreach (DuiBaseControl c in Controls.ToArray()) c.RaiseLoad();
        }

        protected virtual void OnLoad(EventArgs e) { Load?.Invoke(this, e); }
        protected virtual void OnSizeChanged(EventArgs e) { SizeChanged?.Invoke(this, e); }
        protected virtual void OnTextChanged(EventArgs e) { TextChanged?.Invoke(this, e); }

        internal bool HasMouseClick { get { return MouseClick != null || MouseDown != null; } }
        protected internal virtual void OnMouseClick(DuiMouseEventArgs e) { MouseClick?.Invoke(this, e); }
        protected internal virtual void OnMouseDoubleClick(DuiMouseEventArgs e) { MouseDoubleClick?.Invoke(this, e); }
        protected internal virtual void OnMouseDown(DuiMouseEventArgs e) { MouseDown?.Invoke(this, e); }
        protected internal virtual void OnMouseUp(DuiMouseEventArgs e) { MouseUp?.Invoke(this, e); }
        protected internal virtual void OnMouseMove(DuiMouseEventArgs e) { MouseMove?.Invoke(this, e); }
        protected internal virtual void OnMouseEnter(MouseEventArgs e) { IsMouseHover = true; MouseEnter?.Invoke(this, e); Invalidate(); }
        protected internal virtual void OnMouseLeave(EventArgs e) { IsMouseHover = false; MouseLeave?.Invoke(this, e); Invalidate(); }

        /// <summary>The deepest visible element under the point (in this element's coordinates).</summary>
        internal DuiBaseControl HitTest(Point p)
        {
            if (!Visible || !ClientRectangle.Contains(p)) return null;
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                DuiBaseControl c = Controls[i];
                DuiBaseControl hit = c.HitTest(new Point(p.X - c.Left, p.Y - c.Top));
                if (hit != null) return hit;
            }
            return this;
        }

        /// <summary>Draws this element and its children; the graphics origin is this element's top left.</summary>
        internal void DrawAll(Graphics g)
        {
            if (!Visible || Width <= 0 || Height <= 0) return;
            OnPaintBackground(g);
            OnPaint(new PaintEventArgs(g, ClientRectangle));
            foreach (DuiBaseControl c in Controls.ToArray())
            {
                if (!c.Visible) continue;
                System.Drawing.Drawing2D.GraphicsState st = g.Save();
                g.TranslateTransform(c.Left, c.Top);
                g.IntersectClip(new Rectangle(0, 0, c.Width, c.Height));
                c.DrawAll(g);
                g.Restore(st);
            }
            Borders.Draw(g, ClientRectangle);
        }

        protected virtual void OnPaintBackground(Graphics g)
        {
            if (backColor.A > 0)
                using (SolidBrush b = new SolidBrush(backColor)) g.FillRectangle(b, ClientRectangle);
            if (backgroundImage != null) DuiPaint.DrawImage(g, backgroundImage, ClientRectangle, BackgroundImageLayout);
        }

        /// <summary>Draws the content and raises Paint.</summary>
        protected virtual void OnPaint(PaintEventArgs e)
        {
            OnPaintContent(e.Graphics);
            Paint?.Invoke(this, e);
        }

        /// <summary>Draws the element's own content (text, image...).</summary>
        protected virtual void OnPaintContent(Graphics g) { }

        public bool IsDisposed { get; private set; }

        /// <summary>The designer site (elements can be added to a component container).</summary>
        public ISite Site { get; set; }

        public event EventHandler Disposed;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed) return;
            IsDisposed = true;
            if (disposing)
            {
                foreach (DuiBaseControl c in Controls.ToArray()) c.Dispose();
                if (Parent != null) Parent.Controls.Remove(this);
            }
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The children of a DirectUI element.</summary>
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly DuiBaseControl owner;

        public DuiControlCollection(DuiBaseControl owner) { this.owner = owner; }

        public DuiBaseControl Owner { get { return owner; } }

        public void AddRange(DuiBaseControl[] controls)
        {
            foreach (DuiBaseControl c in controls) Add(c);
        }

        public DuiBaseControl[] ToArray()
        {
            DuiBaseControl[] a = new DuiBaseControl[Count];
            CopyTo(a, 0);
            return a;
        }

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            if (item.Parent != null && item.Parent != owner) item.Parent.Controls.Remove(item);
            base.InsertItem(index, item);
            item.parent = owner;
            item.RememberAnchor();
            owner.OnChildAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            DuiBaseControl item = this[index];
            base.RemoveItem(index);
            item.parent = null;
            owner.PerformLayout();
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (DuiBaseControl c in this) c.parent = null;
            base.ClearItems();
            owner.PerformLayout();
            owner.Invalidate();
        }
    }

    /// <summary>Mouse data handed to a DirectUI element, in the element's own coordinates.</summary>
    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(DuiBaseControl originalSource, MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta) { OriginalSource = originalSource; }

        /// <summary>The element the mouse was over.</summary>
        public DuiBaseControl OriginalSource { get; private set; }
    }

    /// <summary>Names the element an event is about.</summary>
    public class DuiControlEventArgs : EventArgs
    {
        public DuiControlEventArgs(DuiBaseControl control) { Control = control; }

        public DuiBaseControl Control { get; private set; }
    }

    /// <summary>A task sent up by an element with SendTask.</summary>
    public class AcceptTaskEventArgs : EventArgs
    {
        public AcceptTaskEventArgs(string taskName, object data)
        {
            TaskName = taskName;
            Data = data;
        }

        public string TaskName { get; private set; }
        public object Data { get; private set; }
    }

    /// <summary>Border lines drawn round an element.</summary>
    public class Borders
    {
        public Borders(object owner) { }

        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
        public Color LeftColor { get; set; }
        public Color RightColor { get; set; }
        public int TopWidth { get; set; }
        public int BottomWidth { get; set; }
        public int LeftWidth { get; set; }
        public int RightWidth { get; set; }

        public Color AllColor
        {
            get { return TopColor; }
            set { TopColor = BottomColor = LeftColor = RightColor = value; }
        }

        public int AllWidth
        {
            get { return TopWidth; }
            set { TopWidth = BottomWidth = LeftWidth = RightWidth = value; }
        }

        internal void Draw(Graphics g, Rectangle r)
        {
            Line(g, TopColor, TopWidth, new Rectangle(r.X, r.Y, r.Width, TopWidth));
            Line(g, BottomColor, BottomWidth, new Rectangle(r.X, r.Bottom - BottomWidth, r.Width, BottomWidth));
            Line(g, LeftColor, LeftWidth, new Rectangle(r.X, r.Y, LeftWidth, r.Height));
            Line(g, RightColor, RightWidth, new Rectangle(r.Right - RightWidth, r.Y, RightWidth, r.Height));
        }

        private static void Line(Graphics g, Color c, int w, Rectangle r)
        {
            if (w <= 0 || c.A == 0) return;
            using (SolidBrush b = new SolidBrush(c)) g.FillRectangle(b, r);
        }
    }

    internal static class DuiPaint
    {
        public static void DrawImage(Graphics g, Image img, Rectangle r, ImageLayout layout)
        {
            switch (layout)
            {
                case ImageLayout.None: g.DrawImage(img, r.X, r.Y, img.Width, img.Height); break;
                case ImageLayout.Center: g.DrawImage(img, r.X + (r.Width - img.Width) / 2, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height); break;
                case ImageLayout.Stretch: g.DrawImage(img, r); break;
                case ImageLayout.Zoom:
                    float k = Math.Min((float)r.Width / img.Width, (float)r.Height / img.Height);
                    int w = (int)(img.Width * k), h = (int)(img.Height * k);
                    g.DrawImage(img, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
                    break;
                default:
                    using (TextureBrush b = new TextureBrush(img)) g.FillRectangle(b, r);
                    break;
            }
        }

        public static TextFormatFlags Flags(ContentAlignment a, bool ellipsis)
        {
            TextFormatFlags f = TextFormatFlags.NoPrefix | (ellipsis ? TextFormatFlags.EndEllipsis : TextFormatFlags.WordBreak);
            int v = (int)a;
            if ((v & 0x007) != 0) f |= TextFormatFlags.Top;
            else if ((v & 0x070) != 0) f |= TextFormatFlags.VerticalCenter;
            else f |= TextFormatFlags.Bottom;
            if ((v & 0x111) != 0) f |= TextFormatFlags.Left;
            else if ((v & 0x222) != 0) f |= TextFormatFlags.HorizontalCenter;
            else f |= TextFormatFlags.Right;
            return f;
        }
    }

    public static class DuiExtensions
    {
        /// <summary>Runs <paramref name="action"/> once on the UI thread after <paramref name="milliseconds"/> ms, without blocking.</summary>
        public static void Sleep<T>(this T obj, int milliseconds, Action action)
        {
            Timer t = new Timer();
            t.Interval = Math.Max(1, milliseconds);
            t.Tick += delegate
            {
                t.Stop();
                t.Dispose();
                action();
            };
            t.Start();
        }

        /// <summary>Runs <paramref name="step"/> every <paramref name="interval"/> ms on the UI thread until it returns false.</summary>
        public static void DoEffect<T>(this T control, int interval, Func<bool> step)
        {
            Timer t = new Timer();
            t.Interval = Math.Max(1, interval);
            t.Tick += delegate
            {
                if (!step())
                {
                    t.Stop();
                    t.Dispose();
                }
            };
            t.Start();
        }
    }
}
