// Stands in for DSkin's DSkinDragBar (DSkin skin library, not served): a small grip that resizes
// the control holding it when dragged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>The edge or corner of its parent that a drag bar sits on and resizes.</summary>
    public enum DragBarPositions { Right, Bottom, RightTop, LeftBottom, RightBottom }

    public class DSkinDragBar : Control
    {
        private Point start;
        private Size startSize;

        public DragBarPositions DragBarPosition { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            start = Control.MousePosition;
            if (Parent != null) startSize = Parent.Size;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || Parent == null) return;
            Point p = Control.MousePosition;
            int dx = p.X - start.X, dy = p.Y - start.Y;
            bool right = DragBarPosition == DragBarPositions.Right || DragBarPosition == DragBarPositions.RightTop || DragBarPosition == DragBarPositions.RightBottom;
            bool bottom = DragBarPosition == DragBarPositions.Bottom || DragBarPosition == DragBarPositions.LeftBottom || DragBarPosition == DragBarPositions.RightBottom;
            Parent.Size = new Size(right ? startSize.Width + dx : startSize.Width, bottom ? startSize.Height + dy : startSize.Height);
            if (right) Left = Parent.ClientSize.Width - Width;
            if (bottom) Top = Parent.ClientSize.Height - Height;
        }
    }
}
