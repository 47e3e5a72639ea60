/*
 * A transparent image button that the user can drag within its parent and that still reports plain
 * clicks. MouseDown records the start, MouseMove moves it while the left button is held, and
 * MouseUp raises ItemClick only if it ended where it began.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class FloatButton : DSkin.Controls.DSkinButton
    {
        Point dragOffset = Point.Empty;
        Point downPoint = Point.Empty;
        public FloatButton()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BaseColor = System.Drawing.Color.Transparent;
            this.Borders.AllColor = System.Drawing.Color.Transparent;
            this.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.Borders.RightColor = System.Drawing.Color.Transparent;
            this.Borders.TopColor = System.Drawing.Color.Transparent;
            this.ButtonBorderColor = System.Drawing.Color.LightGray;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.Black;
            this.HoverColor = System.Drawing.Color.Transparent;
            this.HoverImage = global::TalreNex.Properties.Resources.float_back_hover;
            this.ImageOffset = new System.Drawing.Point(0, 14);
            this.ImageSize = new System.Drawing.Size(44, 44);
            this.NormalImage = global::TalreNex.Properties.Resources.float_back;
            this.Radius = 4;
            this.ShowButtonBorder = false;
            this.Size = new System.Drawing.Size(100, 102);
            this.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.MouseDown += FloatingButton_MouseDown;
            this.MouseMove += FloatingButton_MouseMove;
            this.MouseUp += FloatingButton_MouseUp;
            this.ResumeLayout(false);
        }
        public event EventHandler<EventArgs> ItemClick;
        void FloatingButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            downPoint = this.Location;
            // The grab point is kept in the button's own coordinates so the same spot stays under
            // the cursor while dragging.
            dragOffset.X = e.X;
            dragOffset.Y = e.Y;
        }
        void FloatingButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Point mousePosition = Control.MousePosition;
            // Screen cursor minus grab offset is the new top-left corner, then mapped into the
            // parent, which must not be null.
            mousePosition.Offset(-dragOffset.X, -dragOffset.Y);
            Control control = sender as Control;

            Point pos = control.Parent.PointToClient(mousePosition);
            //不能在父容器外，也不能被边界遮挡部分
            if (pos.X < 0)
            {
                pos.X = 0;
            }
            if (pos.Y < 0)
            {
                pos.Y = 0;
            }
            // With a parent 500 wide and the button 100 wide, X = 450 is clamped to 400.
            if (pos.X > control.Parent.Width - this.Width)
            {
                pos.X = control.Parent.Width - this.Width;
            }
            if (pos.Y > control.Parent.Height - this.Height)
            {
                pos.Y = control.Parent.Height - this.Height;
            }

            //使用left和top设置时有的窗口会晃一下（因不同窗口而异），可能是因为分别设置窗口两个边。
            control.Location = pos;
        }
        void FloatingButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Any movement between press and release counts as a drag, so no ItemClick is raised.
            if (downPoint == this.Location)
            {
                if (ItemClick != null)
                    ItemClick(sender, e);
            }
        }
    }
}
