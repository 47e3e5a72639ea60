// Stands in for DSkin's DirectUI hosting (DSkin skin library, not served): a DSkin control keeps
// its DirectUI elements under one root element sized to its client area, draws them after its own
// painting and passes the mouse to the element under it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>A WinForms control that holds DirectUI elements.</summary>
    public interface IDuiHost
    {
        DuiControlCollection DUIControls { get; }
        void OnAcceptTask(AcceptTaskEventArgs e);
    }

    /// <summary>The DirectUI side of a holder control; the control forwards its paint and mouse calls here.</summary>
    public sealed class DuiHost
    {
        private readonly Control control;
        private readonly DuiBaseControl root = new DuiBaseControl();
        private DuiBaseControl hover, pressed;
        private ToolTip tip;

        public DuiHost(Control control)
        {
            this.control = control;
            root.host = control;
            root.SetBounds(new Rectangle(Point.Empty, control.ClientSize), false);
            control.ClientSizeChanged += delegate { root.SetBounds(new Rectangle(Point.Empty, control.ClientSize), false); };
            control.HandleCreated += delegate { root.RaiseLoad(); };
        }

        public DuiControlCollection Controls { get { return root.Controls; } }

        public void Paint(PaintEventArgs e)
        {
            if (root.Controls.Count == 0) return;
            System.Drawing.Drawing2D.GraphicsState st = e.Graphics.Save();
            root.DrawAll(e.Graphics);
            e.Graphics.Restore(st);
        }

        private static DuiMouseEventArgs Local(DuiBaseControl c, MouseEventArgs e)
        {
            Point p = c.LocationToHost;
            return new DuiMouseEventArgs(c, e.Button, e.Clicks, e.X - p.X, e.Y - p.Y, e.Delta);
        }

        private DuiBaseControl Hit(Point p)
        {
            DuiBaseControl c = root.HitTest(p);
            return c == root ? null : c;
        }

        public void MouseMove(MouseEventArgs e)
        {
            DuiBaseControl c = Hit(e.Location);
            if (c != hover)
            {
                if (hover != null) hover.OnMouseLeave(EventArgs.Empty);
                hover = c;
                if (c != null)
                {
                    c.OnMouseEnter(e);
                    if (c.Cursor != null) control.Cursor = c.Cursor;
                    if (!string.IsNullOrEmpty(c.ToolTip))
                    {
                        if (tip == null) tip = new ToolTip();
                        tip.SetToolTip(control, c.ToolTip);
                    }
                    else if (tip != null) tip.SetToolTip(control, null);
                }
                else
                {
                    control.Cursor = Cursors.Default;
                    if (tip != null) tip.SetToolTip(control, null);
                }
            }
            if (c != null) c.OnMouseMove(Local(c, e));
        }

        public void MouseLeave()
        {
            if (hover != null) hover.OnMouseLeave(EventArgs.Empty);
            hover = null;
        }

        public void MouseDown(MouseEventArgs e)
        {
            pressed = Hit(e.Location);
            if (pressed != null && pressed.Enabled) pressed.OnMouseDown(Local(pressed, e));
        }

        public void MouseUp(MouseEventArgs e)
        {
            DuiBaseControl c = Hit(e.Location);
            if (pressed != null && pressed.Enabled) pressed.OnMouseUp(Local(pressed, e));
            if (c != null && c == pressed && c.Enabled)
            {
                // A click on an element nobody listens to goes to the nearest parent that listens.
                DuiBaseControl target = c;
                while (!target.HasMouseClick && target.MouseEventBubble && target.Parent != null && target.Parent != root) target = target.Parent;
                Point p = target.LocationToHost;
                target.OnMouseClick(new DuiMouseEventArgs(c, e.Button, e.Clicks, e.X - p.X, e.Y - p.Y, e.Delta));
            }
            pressed = null;
        }

        public void MouseDoubleClick(MouseEventArgs e)
        {
            DuiBaseControl c = Hit(e.Location);
            if (c != null && c.Enabled) c.OnMouseDoubleClick(Local(c, e));
        }
    }
}
