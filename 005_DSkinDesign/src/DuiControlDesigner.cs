/*
 * Designer for WinForms controls that host Dui controls through IDuiDesigner, letting the child
 * Dui controls be clicked, dragged and resized on the form. WndProc reads raw mouse messages,
 * hit-tests the inner Dui tree with FindControl, pushes the hit into the selection service, and
 * moves or sizes it as the mouse moves. On button release the change is replayed through the
 * component change service so it is recorded, and OnPaintAdornments draws dotted frames and a
 * resize grip for the selection. A smart-tag list exposes the hosted Dui control collection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DSkin.Controls;
using DSkin.DirectUI;

namespace DSkin.Design
{
    public class DuiControlDesigner : ControlDesigner
    {
        /// <summary>
        /// Picked Dui child of this control, or null; it is never the inner root, since a click on
        /// the root clears it.
        /// </summary>
        private DuiBaseControl selectedControl;
        private DuiBaseControl innerDuiControl;
        private Point oldPoint;
        private Point oldLocation;
        private Size oldSize;
        private MouseOperation mouseOperation;
        private IComponentChangeService componentChangeService;
        private ISelectionService selectionService;
        /// <summary>
        /// Last computed grip rectangle, rebuilt on every button-down and mouse move before use.
        /// </summary>
        private Rectangle rect;

        /// <summary>
        /// Setting a new value pushes it into the selection service and repaints; setting the
        /// current value does nothing.
        /// </summary>
        public DuiBaseControl SelectedControl
        {
            get
            {
                return selectedControl;
            }
            set
            {
                if (selectedControl != value)
                {
                    selectedControl = value;
                    SetSelecedElement(value);
                    Control.Invalidate();
                }
            }
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The designed control must implement IDuiDesigner, otherwise this cast throws.
            innerDuiControl = ((IDuiDesigner)Control).InnerDuiControl;
            componentChangeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            selectionService.SelectionChanged += selectionService_SelectionChanged;
            componentChangeService.ComponentRemoved += componentChangeService_ComponentRemoved;
            componentChangeService.ComponentAdded += new ComponentEventHandler(componentChangeService_ComponentAdded);
        }

        /// <summary>
        /// New Dui components go to (0,0) inside the selected child, or inside the inner root when
        /// this control itself is the primary selection; otherwise they are left alone.
        /// </summary>
        private void componentChangeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            DuiBaseControl componet = e.Component as DuiBaseControl;
            if (selectedControl != null && componet != null)
            {
                componet.Location = new Point(0, 0);
                componet.Parent = selectedControl;
            }
            else if (selectionService.PrimarySelection == Control && componet != null)
            {
                componet.Location = new Point(0, 0);
                componet.Parent = innerDuiControl;
            }
        }

        /// <summary>
        /// Cleared on any removal, so a removed child cannot stay as the drag target.
        /// </summary>
        private void componentChangeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            selectedControl = null;
        }

        private void selectionService_SelectionChanged(object sender, EventArgs e)
        {
            DuiBaseControl control = selectionService.PrimarySelection as DuiBaseControl;
            // Only Dui controls hosted by this control count; any other selection clears
            // selectedControl so no adornments are drawn.
            if (control != null && control.HostControl == Control)
            {
                selectedControl = control;
            }
            else
            {
                selectedControl = null;
            }
            Control.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (selectionService != null)
                {
                    selectionService.SelectionChanged -= selectionService_SelectionChanged;
                }
                if (componentChangeService != null)
                {
                    componentChangeService.ComponentAdded -= componentChangeService_ComponentAdded;
                    componentChangeService.ComponentRemoved -= componentChangeService_ComponentRemoved;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lParam of a mouse message carries x in the low 16 bits and y in the high 16 bits;
        /// 0x00320014 gives x 20 and y 50.
        /// </summary>
        public static Int32 LoWord(Int32 dwValue)
        {
            return (dwValue & 0xFFFF);
        }

        public static Int32 HiWord(Int32 dwValue)
        {
            return ((dwValue >> 16) & 0xFFFF);
        }

        protected override void WndProc(ref Message m)
        {
            // Messages for other windows go straight to the base designer.
            if (m.HWnd == Control.Handle)
            {
                switch (m.Msg)
                {
                    case 513:  //WM_LBUTTONDOWN
                    case 516:  //WM_RBUTTONDOWN
                        {
                            Point point = new Point(LoWord((int)m.LParam), HiWord((int)m.LParam));
                            oldPoint = point;
                            // Hit-testing starts at the inner root, so a click on empty space
                            // returns the root itself.
                            SelectedControl = FindControl(innerDuiControl, point);
                            if (selectedControl == innerDuiControl)
                            {
                                // A click on the root clears the selection and breaks out, so the
                                // base designer handles the click and selects the host control as
                                // usual.
                                SelectedControl = null;
                                break;
                            }
                            // The right button only selects; only the left button starts a move or
                            // resize.
                            if (m.Msg == 513 && selectedControl != null)
                            {
                                oldLocation = selectedControl.Location;
                                oldSize = selectedControl.Size;
                                rect = new Rectangle(selectedControl.LocationToControl.X + selectedControl.Width - 6, selectedControl.LocationToControl.Y + selectedControl.Height - 6, 5, 5);
                                if (!rect.Contains(point) && selectedControl.DesignModeCanMove)
                                {
                                    mouseOperation = MouseOperation.Move;
                                }
                                else if (rect.Contains(point) && selectedControl.DesignModeCanResize)
                                {
                                    mouseOperation = MouseOperation.Size;
                                }
                                else
                                {
                                    mouseOperation = MouseOperation.None;
                                }
                            }
                        }
                        // Returning skips base.WndProc, so the base designer does not start
                        // dragging the host control for a click on a child.
                        return;
                    // These are the left and right button-up messages matching the two button-down
                    // cases above.
                    case 514:
                    case 517:
                        {
                            mouseOperation = MouseOperation.None;
                            // Only direct children of the inner root are tested; a release
                            // elsewhere breaks out to the base handler without recording a change.
                            foreach (DuiBaseControl child in innerDuiControl.Controls)
                            {
                                if (child.ClientRectangle.Contains(LoWord((int)m.LParam), HiWord((int)m.LParam)))
                                {
                                    if (m.Msg == 517)
                                    {
                                        // A right-button release over a child is swallowed so no
                                        // context action reaches the base designer.
                                        return;
                                    }
                                    else
                                    {
                                        if (selectedControl != null && oldLocation != selectedControl.Location)
                                        {
                                            Point newLocation = selectedControl.Location;
                                            // The value is set back to its start, then
                                            // OnComponentChanging, the new value and
                                            // OnComponentChanged follow, so undo and code
                                            // serialization see the full old-to-new change.
                                            selectedControl.Location = oldLocation;
                                            componentChangeService.OnComponentChanging(selectedControl, TypeDescriptor.GetProperties(selectedControl)["Location"]);
                                            selectedControl.Location = newLocation;
                                            componentChangeService.OnComponentChanged(selectedControl, TypeDescriptor.GetProperties(selectedControl)["Location"], oldLocation, selectedControl.Location);
                                        }
                                        if (selectedControl != null && oldSize != selectedControl.Size)
                                        {
                                            Size newSize = selectedControl.Size;
                                            selectedControl.Size = oldSize;
                                            componentChangeService.OnComponentChanging(selectedControl, TypeDescriptor.GetProperties(selectedControl)["Size"]);
                                            selectedControl.Size = newSize;
                                            componentChangeService.OnComponentChanged(selectedControl, TypeDescriptor.GetProperties(selectedControl)["Size"], oldSize, selectedControl.Size);
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                        break;
                    case 512:  //WM_MOUSEMOVE
                        // Mouse moves always reach base.WndProc afterwards; this case only adds
                        // cursor, move and size handling.
                        var newloc = new Point(LoWord((int)m.LParam), HiWord((int)m.LParam));
                        if (selectedControl != null && selectedControl.DesignModeCanResize)
                        {
                            rect = new Rectangle(selectedControl.LocationToControl.X + selectedControl.Width - 6, selectedControl.LocationToControl.Y + selectedControl.Height - 6, 5, 5);
                            if (rect.Contains(newloc))
                            {
                                Cursor.Current = Cursors.SizeNWSE;
                            }
                        }
                        if (selectedControl != null)
                        {
                            switch (mouseOperation)
                            {
                                case MouseOperation.Move:
                                    // Applies the delta since the last message; e.g. from (40,40)
                                    // to (45,42) the control moves 5 right and 2 down.
                                    selectedControl.Location = new Point(selectedControl.Left + newloc.X - oldPoint.X, selectedControl.Top + newloc.Y - oldPoint.Y);
                                    break;
                                case MouseOperation.Size:
                                    selectedControl.Size = new Size(selectedControl.Width + newloc.X - oldPoint.X, selectedControl.Height + newloc.Y - oldPoint.Y);
                                    break;
                            }
                        }
                        // Updated on every move so the next delta is incremental.
                        oldPoint = newloc;
                        break;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns the deepest selectable, sited child under the point, or the starting control if
        /// none; children are scanned from the last index down and the point is shifted into each
        /// child's coordinates before descending.
        /// </summary>
        private DuiBaseControl FindControl(DuiBaseControl control, Point point)
        {
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                DuiBaseControl itself = control.Controls[i];
                if (itself.ClientRectangle.Contains(point) && itself.DesignModeCanSelect && itself.Site != null)
                {
                    point.Offset(-itself.Left, -itself.Top);
                    return FindControl(itself, point);
                }
            }
            return control;
        }

        /// <summary>
        /// The inner root is never pushed into the selection service, so clicks on empty space
        /// select the host control instead.
        /// </summary>
        private void SetSelecedElement(DuiBaseControl control)
        {
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null && control != null && control != innerDuiControl)
            {
                selectionService.SetSelectedComponents(new IComponent[] { control }, SelectionTypes.Click);
            }
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);
            if (selectedControl != null)
            {
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dot;

                    // Every selected Dui control hosted here gets a dotted frame; only the primary
                    // one gets the grip.
                    foreach (Object item in selectionService.GetSelectedComponents())
                    {
                        DuiBaseControl control = item as DuiBaseControl;
                        if (control != null && control.HostControl == Control)
                        {
                            pe.Graphics.DrawRectangle(pen, new Rectangle(control.LocationToControl, new Size(control.Width - 1, control.Height - 1)));
                        }
                    }
                }

                if (selectedControl.DesignModeCanResize)
                {
                    // The grip matches the hit rectangle used in WndProc: a 5x5 square ending one
                    // pixel inside the bottom-right corner.
                    Rectangle rect = new Rectangle(selectedControl.LocationToControl.X + selectedControl.Width - 6, selectedControl.LocationToControl.Y + selectedControl.Height - 6, 5, 5);
                    pe.Graphics.FillRectangle(Brushes.White, rect);
                    pe.Graphics.DrawRectangle(Pens.Black, rect);
                }
            }
        }


        private DesignerActionListCollection actionLists;
        /// <summary>
        /// Built on first request and cached, holding a single smart-tag list for this component.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new Dui_SmartTagSupportActionList(Component));
                }
                return actionLists;
            }
        }
    }

    /// <summary>
    /// Smart-tag panel for a control implementing IDuiDesigner, showing its Dui control collection
    /// plus its current position and size.
    /// </summary>
    class Dui_SmartTagSupportActionList : DesignerActionList
    {
        private IDuiDesigner control;
        private DesignerActionUIService designerActionUISvc;

        public Dui_SmartTagSupportActionList(IComponent component)
            : base(component)
        {
            control = component as IDuiDesigner;
            designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        private PropertyDescriptor GetPropertyByName(String propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(control)[propName];
            // Throws ArgumentException naming the property when the component has no property of
            // that name.
            if (null == prop)
                throw new ArgumentException("property not found!", propName);
            else
                return prop;
        }

        [Description("DirectUI控件集合"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiControlCollection Items
        {
            // Returns the hosted control's DUIControls, so editing Items in the panel edits the
            // live collection.
            get { return control.DUIControls; }
        }

        /// <summary>
        /// Builds a header, the Items property entry in the Skin category, and two information
        /// lines with the control's Location and Size as they were when the panel was built.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();
            items.Add(new DesignerActionHeaderItem("DirectUI控件集合"));
            items.Add(new DesignerActionPropertyItem("Items", "列表中的项", "Skin", "列表中的项，DirectUI控件集合"));
            System.Text.StringBuilder collection = new System.Text.StringBuilder("位置: ");
            collection.Append((this.Component as Control).Location);
            System.Text.StringBuilder strInitiation = new System.Text.StringBuilder("大小: ");
            strInitiation.Append((this.Component as Control).Size);
            items.Add(new DesignerActionTextItem(collection.ToString(), "Information"));
            items.Add(new DesignerActionTextItem(strInitiation.ToString(), "Information"));
            return items;
        }
    }
}
