/*
 * Lets a DuiBaseControl be designed as its own document by wrapping it in a WinForms HostControl
 * placed on the designer's surface, so its child Dui controls can be picked, dragged and resized
 * with the mouse. The designer's Initialize builds the host and wires arrow-key nudging; from then
 * on the host reacts to selection-service and component-change events and to its own mouse events.
 * The host keeps the inner control inside a 2-pixel margin, so it is always 4 pixels larger in
 * each dimension. Drag results are committed through property descriptors so the designer records
 * each move or resize as a component change.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace DSkin.Design
{
    /// <summary>
    /// Designer whose Component is a DuiBaseControl; the cast in Initialize fails for any other
    /// component type.
    /// </summary>
    public class DuiBaseControlDocumentDesigner : ComponentDocumentDesigner, IToolboxUser
    {
        /// <summary>
        /// Root Dui control being designed, cached from Component in Initialize and read by
        /// PostFilterProperties, which guards against it still being null.
        /// </summary>
        private DuiBaseControl duiControl;

        /// <summary>
        /// Filled lazily by the BehaviorService property on first read.
        /// </summary>
        private BehaviorService behaviorService;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The cast must come before the host is built, because the host constructor reparents
            // this control into itself.
            duiControl = (DuiBaseControl)Component;
            // Size 104x104 becomes a 100x100 inner control through HostControl.OnSizeChanged,
            // which subtracts the 2-pixel margin on each side.
            Control host = new HostControl(duiControl, this)
            {
                Location = new Point(5, 5),
                Size = new Size(104, 104)
            };
            Control.Controls.Add(host);

            // Whenever the designer surface is reparented, its first child is hidden and its
            // second is brought to the front; this relies on the surface holding at least two
            // children by then.
            Control.ParentChanged += delegate
            {
                Control.Controls[0].Visible = false;
                Control.Controls[1].BringToFront();
            };

            // Arrow keys nudge the selected Dui controls by one pixel; any other key leaves both
            // offsets at 0, so the loop only re-sets unchanged locations.
            Control.PreviewKeyDown += delegate (object s, PreviewKeyDownEventArgs e)
            {
                int MoveX = 0;
                if (e.KeyCode == Keys.Left)
                {
                    MoveX -= 1;
                }
                else if (e.KeyCode == Keys.Right)
                {
                    MoveX += 1;
                }
                int MoveY = 0;
                if (e.KeyCode == Keys.Up)
                {
                    MoveY -= 1;
                }
                else if (e.KeyCode == Keys.Down)
                {
                    MoveY += 1;
                }

                // Moves only selected Dui controls that live in this host and are not the root, so
                // the root stays fixed at its margin position.
                foreach (Object item in (GetService(typeof(ISelectionService)) as ISelectionService).GetSelectedComponents())
                {
                    DuiBaseControl control = item as DuiBaseControl;
                    if (control != null && control.HostControl == host && control != Component)
                    {
                        control.Location = new Point(control.Left + MoveX, control.Top + MoveY);
                        // Writing Location back through its property descriptor sends change
                        // notifications, so the nudge is recorded by the designer rather than only
                        // being changed on screen.
                        TypeDescriptor.GetProperties(control)["Location"].SetValue(control, control.Location);
                    }
                    // Runs once per selected item, keeping keyboard focus on the surface so the
                    // next arrow key reaches this handler again.
                    Control.Focus();
                }
            };
        }

        /// <summary>
        /// Looked up once on first use and then served from the cached field.
        /// </summary>
        protected BehaviorService BehaviorService
        {
            get
            {
                if (behaviorService == null)
                {
                    behaviorService = GetService(typeof(BehaviorService)) as BehaviorService;
                }
                return behaviorService;
            }
        }

        protected override void PostFilterProperties(IDictionary properties)
        {
            base.PostFilterProperties(properties);
            // Only applies once the Dui control sits in a WinForms parent, which the HostControl
            // constructor arranges during Initialize.
            if (duiControl != null && duiControl.Parent is Control)
            {
                PropertyDescriptor oldPropertyDescriptor = (PropertyDescriptor)properties["Parent"];
                if (oldPropertyDescriptor != null)
                {
                    // The Parent property is rebuilt with Browsable(false), so it disappears from
                    // the property grid while keeping its other attributes.
                    properties["Parent"] = TypeDescriptor.CreateProperty(oldPropertyDescriptor.ComponentType, oldPropertyDescriptor, new Attribute[]
                        {
                            BrowsableAttribute.No
                        });
                }
                oldPropertyDescriptor = (PropertyDescriptor)properties["Location"];
                if (oldPropertyDescriptor != null)
                {
                    // Location is marked Hidden for serialization, so the root's position inside
                    // the host is not written into generated code.
                    properties["Location"] = TypeDescriptor.CreateProperty(oldPropertyDescriptor.ComponentType, oldPropertyDescriptor, new Attribute[]
                        {
                            DesignerSerializationVisibilityAttribute.Hidden
                        });
                }
            }
        }

        /// <summary>
        /// WinForms control that paints the root Dui control at offset (2,2), hit-tests its
        /// children on mouse input, and keeps a dotted frame and a resize grip on the selection.
        /// </summary>
        class HostControl : Control, IDuiContainer
        {
            /// <summary>
            /// Current drag mode: set on left mouse down, applied on every mouse move, reset to
            /// None on mouse up.
            /// </summary>
            private MouseOperation mouseOperation;
            /// <summary>
            /// Either a child picked by clicking, the root, or null; a selection from a different
            /// host is replaced by the root.
            /// </summary>
            private DuiBaseControl selectedControl;
            /// <summary>
            /// Last mouse position, updated on every move so each move applies only the delta since
            /// the previous event.
            /// </summary>
            private Point oldPoint;
            /// <summary>
            /// Location and size of the picked control at mouse down; mouse up compares against
            /// them to decide whether to record a change.
            /// </summary>
            private Point oldLocation;
            private Size oldSize;
            private DuiBaseControl duiControl;
            private DuiBaseControlDocumentDesigner designer;
            private IComponentChangeService componentChangeService;
            private ISelectionService selectionService;

            public HostControl(DuiBaseControl dui, DuiBaseControlDocumentDesigner designer)
            {
                // The four styles make the control paint itself in double-buffered OnPaint only,
                // which the whole-surface Dui painting in OnPaint depends on.
                this.AllowDrop = true;
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                componentChangeService = designer.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                // New components are reparented into the selected child as they are added; Dispose
                // removes this handler and the selection one.
                componentChangeService.ComponentAdded += new ComponentEventHandler(componentChangeService_ComponentAdded);
                selectionService = designer.GetService(typeof(ISelectionService)) as ISelectionService;
                selectionService.SelectionChanged += selectionService_SelectionChanged;
                duiControl = dui;
                this.designer = designer;
                // The root becomes a child of this host at the margin offset, which is why
                // hit-tests subtract 2 and painting translates by 2.
                dui.Parent = this;
                dui.Location = new Point(2, 2);
                dui.SizeChanged += new EventHandler(dui_SizeChanged);
                // Setting the minimum grows the control to at least 5x5 right away, so the drag
                // bar computed below starts at (0,0) and its Right|Bottom anchor keeps it in the
                // corner as the host grows.
                this.MinimumSize = new Size(5, 5);
                DSkinDragBar resizeButton = new DSkinDragBar()
                {
                    Size = new Size(5, 5),
                    Location = new Point(this.Width - 5, this.Height - 5),
                    DragBarPosition = DragBarPositions.RightBottom,
                    Anchor = AnchorStyles.Right | AnchorStyles.Bottom
                };
                // Pushing the current Size through its property descriptor at the start of a
                // corner drag marks the root as changed in the designer.
                resizeButton.MouseDown += delegate
                {
                    TypeDescriptor.GetProperties(duiControl)["Size"].SetValue(duiControl, duiControl.Size);
                };
                this.Controls.Add(resizeButton);
            }

            /// <summary>
            /// Runs for every component added to the design container, including ones from the
            /// collection editor.
            /// </summary>
            private void componentChangeService_ComponentAdded(object sender, ComponentEventArgs e)
            {
                ComponentTray tray = designer.Control as ComponentTray;
                DuiBaseControl control = e.Component as DuiBaseControl;
                // A Dui control added while a child is selected is put at (0,0) inside that child;
                // otherwise the host is sent behind its siblings.
                if (selectedControl != null && control != null)
                {
                    control.Location = new Point(0, 0);
                    control.Parent = selectedControl;
                }
                else
                {
                    SendToBack();
                }
                // Any sibling whose Text equals the new component's site name sets the component's
                // tray position: same Left as that sibling, 20 pixels below this host's height.
                foreach (Control c in this.Parent.Controls)
                {
                    if (c.Text == e.Component.Site.Name)
                    {
                        tray.SetLocation(e.Component, new Point(c.Left, this.Height + 20));
                    }
                }
            }

            protected override void Dispose(bool disposing)
            {
                selectionService.SelectionChanged -= selectionService_SelectionChanged;
                componentChangeService.ComponentAdded -= componentChangeService_ComponentAdded;
                base.Dispose(disposing);
            }

            /// <summary>
            /// Keeps selectedControl in step with the selection service so painting and mouse
            /// handling use the same control.
            /// </summary>
            private void selectionService_SelectionChanged(object sender, EventArgs e)
            {
                selectedControl = selectionService.PrimarySelection as DuiBaseControl;
                // A Dui control from another host is swapped for this host's root, which OnPaint
                // treats like no selection and frames the whole host.
                if (selectedControl != null && selectedControl.HostControl != this)
                {
                    selectedControl = duiControl;
                }
                Invalidate();
            }

            /// <summary>
            /// Together with OnSizeChanged this keeps host = inner + 4 in both directions; e.g. an
            /// inner 200x80 gives a 204x84 host.
            /// </summary>
            private void dui_SizeChanged(object sender, EventArgs e)
            {
                Size = new Size(duiControl.Width + 4, duiControl.Height + 4);
            }

            /// <summary>
            /// Runs for resizes from the drag bar or the initializer, shrinking the inner control
            /// by the 4-pixel margin.
            /// </summary>
            protected override void OnSizeChanged(EventArgs e)
            {
                duiControl.Size = new Size(Width - 4, Height - 4);
                base.OnSizeChanged(e);
            }

            protected override void OnDragEnter(DragEventArgs drgevent)
            {
                base.OnDragEnter(drgevent);
            }
            protected override void OnDragDrop(DragEventArgs drgevent)
            {
                base.OnDragDrop(drgevent);
            }

            /// <summary>
            /// Ends any drag; for a child control, each changed value is set back to its start
            /// value and then to the new value through its property descriptor, so the change
            /// notification carries the value from before the drag as the old one.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (selectedControl != duiControl && selectedControl != null)
                {
                    if (oldLocation != selectedControl.Location)
                    {
                        Point newLocation = selectedControl.Location;
                        selectedControl.Location = oldLocation;
                        TypeDescriptor.GetProperties(selectedControl)["Location"].SetValue(selectedControl, newLocation);
                    }
                    if (oldSize != selectedControl.Size)
                    {
                        Size newSize = selectedControl.Size;
                        selectedControl.Size = oldSize;
                        TypeDescriptor.GetProperties(selectedControl)["Size"].SetValue(selectedControl, newSize);
                    }
                }
                mouseOperation = MouseOperation.None;
            }

            /// <summary>
            /// Only the left button selects and starts a drag; right clicks fall through to the
            /// base handler only.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                oldPoint = e.Location;
                base.OnMouseDown(e);
                if (e.Button == MouseButtons.Left)
                {
                    // Mouse coordinates are shifted by the 2-pixel margin before hit-testing,
                    // since the root is placed at (2,2).
                    DuiBaseControl control = FindControl(duiControl, new Point(e.X - 2, e.Y - 2));
                    ISelectionService selectionService = designer.GetService(typeof(ISelectionService)) as ISelectionService;
                    if (selectionService != null && control != null)
                    {
                        selectionService.SetSelectedComponents(new IComponent[] { control }, SelectionTypes.Click);
                        selectedControl = control;
                        if (selectedControl != duiControl)
                        {
                            oldLocation = selectedControl.Location;
                            oldSize = selectedControl.Size;
                            // Grip rectangle is the 5x5 square ending one pixel inside the
                            // control's bottom-right corner; a control at LocationToControl
                            // (10,20) sized 100x50 gives a grip at (104,64).
                            Rectangle rect = new Rectangle(selectedControl.LocationToControl.X + selectedControl.Width - 6, selectedControl.LocationToControl.Y + selectedControl.Height - 6, 5, 5);
                            // Clicking outside the grip moves the control, clicking on it resizes
                            // it, and either only if the control allows it; otherwise the click
                            // just selects.
                            if (!rect.Contains(e.Location) && selectedControl.DesignModeCanMove)
                            {
                                mouseOperation = MouseOperation.Move;
                            }
                            else if (rect.Contains(e.Location) && selectedControl.DesignModeCanResize)
                            {
                                mouseOperation = MouseOperation.Size;
                            }
                            else
                            {
                                mouseOperation = MouseOperation.None;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Applies the mouse delta since the last event to the picked child; the root is never
            /// moved or resized here.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (mouseOperation == MouseOperation.Move && selectedControl != null && selectedControl != duiControl)
                {
                    // With oldPoint (50,50) and the mouse at (53,48), the control shifts by
                    // (+3,-2).
                    selectedControl.Location = new Point(selectedControl.Left + e.X - oldPoint.X, selectedControl.Top + e.Y - oldPoint.Y);
                }
                else if (mouseOperation == MouseOperation.Size && selectedControl != null && selectedControl != duiControl)
                {
                    selectedControl.Size = new Size(selectedControl.Width + e.X - oldPoint.X, selectedControl.Height + e.Y - oldPoint.Y);
                }
                // The resize cursor appears over the grip of a resizable child whether or not a
                // drag is active.
                if (selectedControl != null && selectedControl != duiControl && selectedControl.DesignModeCanResize)
                {
                    Rectangle rect = new Rectangle(selectedControl.LocationToControl.X + selectedControl.Width - 6, selectedControl.LocationToControl.Y + selectedControl.Height - 6, 5, 5);
                    if (rect.Contains(e.Location))
                    {
                        Cursor.Current = Cursors.SizeNWSE;
                    }
                }
                // Stored after every move, including when nothing is dragged, so a drag never
                // jumps by the distance covered before it began.
                oldPoint = e.Location;
            }

            /// <summary>
            /// Returns the deepest selectable, sited child under the point, or the starting control
            /// when no child matches.
            /// </summary>
            private DuiBaseControl FindControl(DuiBaseControl control, Point point)
            {
                // Children are scanned from the last index down, and the first match wins.
                for (int i = control.Controls.Count - 1; i >= 0; i--)
                {
                    DuiBaseControl itself = control.Controls[i];
                    if (itself.ClientRectangle.Contains(point) && itself.DesignModeCanSelect && itself.Site != null)
                    {
                        // The point is turned into the child's coordinates before descending; e.g.
                        // (30,40) over a child at (10,10) becomes (20,30).
                        point.Offset(-itself.Left, -itself.Top);
                        return FindControl(itself, point);
                    }
                }
                return control;
            }

            /// <summary>
            /// The root is painted through its own PaintControl; selection marks are drawn on top
            /// afterwards in untranslated coordinates.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics graphics = e.Graphics;
                GraphicsState gs = graphics.Save();
                graphics.TranslateTransform(2, 2);
                // The clip rectangle is moved by the same 2 pixels as the transform so the root
                // repaints the matching region.
                duiControl.PaintControl(e.Graphics, new Rectangle(e.ClipRectangle.Left - 2, e.ClipRectangle.Top - 2, e.ClipRectangle.Width, e.ClipRectangle.Height));
                graphics.Restore(gs);
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dot;
                    // With no child selected, the dotted frame goes around the whole host instead.
                    if (selectedControl == null || selectedControl == duiControl)
                    {
                        graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
                        return;
                    }

                    // Every selected Dui control in this host gets a dotted frame, but only the
                    // primary one gets the grip.
                    foreach (Object item in selectionService.GetSelectedComponents())
                    {
                        DuiBaseControl control = item as DuiBaseControl;
                        if (control != null && control.HostControl == this)
                        {
                            graphics.DrawRectangle(pen, new Rectangle(control.LocationToControl.X, control.LocationToControl.Y, control.Width - 1, control.Height - 1));
                        }
                    }

                    if (selectedControl.DesignModeCanResize)
                    {
                        Rectangle rect = new Rectangle(selectedControl.LocationToControl.X + selectedControl.Width - 6, selectedControl.LocationToControl.Y + selectedControl.Height - 6, 5, 5);
                        graphics.FillRectangle(Brushes.White, rect);
                        graphics.DrawRectangle(Pens.Black, rect);
                    }
                }
            }
            /// <summary>
            /// Public getter for the root Dui control this host wraps and paints.
            /// </summary>
            public DuiBaseControl InnerDuiControl
            {
                get
                {
                    return duiControl;
                }
            }
        }
    }
}
