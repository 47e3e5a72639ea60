/*
 * Designer for DSkinTabBar that keeps the top-left corner for moving the control and lets clicks
 * elsewhere select individual tab items. It paints a move glyph and a dotted frame around the
 * selected item. On mouse-up it forwards the clicked item to the selection service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin;
using DSkin.DirectUI;
using System.ComponentModel.Design;
using System.Drawing;

namespace DSkin.Design
{
    public class DSkinTabBarDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        /// <summary>
        /// Subtracting the control's screen origin gives the offset of the point. Returning true
        /// hands the mouse to the control, which needs both offsets over 15: (20,20) gives true,
        /// while (10,40) gives false.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {            
            Point pt = this.Control.PointToScreen(new Point());
            if (point.X-pt.X>15 && point.Y-pt.Y>15)
            {
               return true;
            }            
            return false;
        }
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {                        
            pe.Graphics.DrawImage(Properties.Resources.move, 0,0);

            DSkinTabBar tbar = this.Control as DSkinTabBar;
            if (tbar.Items.Count > 0)
            {
                DuiBaseControl item = tbar.Items[tbar.SelectedIndex];
                if ( item!= null)
                {
                    using (Pen pen = new Pen(Color.Black))
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        // Subtracting one keeps the frame inside the item, since DrawRectangle
                        // covers one extra pixel; an 80x30 item gets a 79x29 rectangle.
                        pe.Graphics.DrawRectangle(pen, new Rectangle(item.Left, item.Top, item.Width -1 , item.Height -1 ));
                    }
                }
            }            
            base.OnPaintAdornments(pe);
        }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0x0202 is the left-button-up message, whose LParam packs x in the low word and y in
            // the high word, in client coordinates.
            if (m.HWnd == this.Control.Handle && m.Msg == 0x0202)
            {
                var pt = new Point(DuiControlDesigner.LoWord((int)m.LParam), DuiControlDesigner.HiWord((int)m.LParam));
                if (pt.X >= 15 || pt.Y >= 15)//hit test tab page
                {
                    var tbar = this.Control as DSkinTabBar;
                    // Searches from the last item backwards, and selects the first item that
                    // contains the point and allows design-mode selection.
                    for (var i = tbar.Items.Count - 1; i >= 0; i--)
                    {
                        var ctrl = tbar.Items[i];
                        if (ctrl.ClientRectangle.Contains(pt) && ctrl.DesignModeCanSelect)
                        {
                            var service = this.GetService(typeof(ISelectionService)) as ISelectionService;
                            if (service != null && ctrl != null)
                                service.SetSelectedComponents(new IComponent[] { ctrl }, SelectionTypes.Click);
                            break;
                        }
                    }
                }
            }
        }
    }
}
