/*
 * A draggable floating button that shows an icon, a caption and a small badge, stays inside its
 * parent's client area, and raises ItemClick when pressed and released without moving. The same
 * mouse handlers are attached to the control itself in the designer and to each child through
 * SetEvent, so dragging and hover work on any part of it. MouseDown stores the current location
 * and the grab offset, MouseMove places the control under the cursor minus that offset, and
 * MouseUp compares locations to tell a click from a drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Properties;

namespace TalreNex.Controls
{
    /// <summary>
    /// 浮动部件,默认一键签章
    /// </summary>
    public partial class FloatControl : DSkinUserControl
    {
        /// <summary>
        /// 鼠标按下时相对于当前控件左上角的位置.
        /// </summary>
        private Point ptMouseDown;
        /// <summary>
        /// 鼠标松开时相对于当前控件左上角的位置.
        /// </summary>
        private Point ptMouseUp;
        /// <summary>
        /// 点击事件
        /// </summary>
        public event EventHandler<EventArgs> ItemClick;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FloatControl(string text = "一键签章", int state = 2)
        {
            InitializeComponent();
            // Init must run after InitializeComponent because it changes the child controls that
            // the designer creates.
            this.Init(text, state);
        }

        #region 自定义方法
        /// <summary>
        /// 这个方法主要是初始化控件
        /// </summary>
        /// <param name="b"></param>
        /// <param name="c"></param>
        private void Init(string b, int c)
        {
            SetEvent(this.dskinLabel1);
            SetEvent(this.dskinPictureBox1);
            SetEvent(this.dskinPictureBox2);
            this.dskinLabel1.Text = b;//显示文字
            // The caption chooses the icon; any caption other than these two resource strings
            // keeps logo_sign from the designer.
            if (b == TalreNex.XDUI.Resources.XDResource.FrmContainer_SignBottomBar_f0De0l87Ev2n6RMF8E)
            {
                this.dskinPictureBox1.Image = Resources.logo_check;//显示图像一键校验
            }
            else if (b == TalreNex.XDUI.Resources.XDResource.FrmContainer_SignBottomBar_Pn4v8rIGSZLWFQn3Rl)
            {
                this.dskinPictureBox1.Image = Resources.logo_CustomerService;//显示图像在线客服
            }
            // State 1 hides the badge and 2 shows it. State 3 only swaps in the beta image and
            // leaves visibility as the designer set it. Any other value changes nothing.
            switch (c)
            {
                case 1: this.dskinPictureBox2.Visible = false; break;//隐藏VIP图像
                case 2: this.dskinPictureBox2.Visible = true; break;//显示VIP图像
                case 3: this.dskinPictureBox2.Image = Resources.beta; break;//显示beta图像
                default: break;
            }
        }

        /// <summary>
        /// 为传入控件设置事件
        /// </summary>
        /// <param name="ctrl"></param>
        private void SetEvent(Control ctrl)
        {
            // For these handlers the sender is the child, which MouseDown uses to convert the
            // press point.
            ctrl.MouseEnter += this.FloatControl_MouseEnter;
            ctrl.MouseLeave += this.FloatControl_MouseLeave;
            ctrl.MouseDown += this.FloatControl_MouseDown;
            ctrl.MouseMove += this.FloatControl_MouseMove;
            ctrl.MouseUp += this.FloatControl_MouseUp;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 系统事件
        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void FloatControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // This location is compared in MouseUp to decide whether the press was a click.
            this.ptMouseDown = this.Location;
            Point p = new Point(e.X, e.Y);
            Control c = sender as Control;
            // e.X and e.Y are relative to the sender, so a child's offset is added. For example, a
            // press at (5, 3) on dskinPictureBox1 at (31, 22) gives a grab offset of (36, 25).
            if (!Equals(c, this))
            {
                p.Offset(c.Location);
            }
            this.ptMouseUp.X = p.X;
            this.ptMouseUp.Y = p.Y;
        }
        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void FloatControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The screen cursor minus the grab offset is where the top-left corner should be. It
            // is then turned into parent client coordinates.
            Point p = Control.MousePosition;
            p.Offset(-this.ptMouseUp.X, -this.ptMouseUp.Y);
            Control c = this;
            Point ptLoaction = c.Parent.PointToClient(p);
            //控制不能出container
            if (ptLoaction.X < 0)
            {
                ptLoaction.X = 0;
            }
            if (ptLoaction.Y < 0)
            {
                ptLoaction.Y = 0;
            }
            if (ptLoaction.X > c.Parent.Width - this.Width)
            {
                ptLoaction.X = c.Parent.Width - this.Width;
            }
            if (ptLoaction.Y > c.Parent.Height - this.Height)
            {
                ptLoaction.Y = c.Parent.Height - this.Height;
            }
            c.Location = ptLoaction;
        }
        /// <summary>
        /// 鼠标松开
        /// </summary>
        private void FloatControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // A drag that ends exactly where it began still counts as a click. The sender passed
            // on may be a child rather than this control.
            if (this.ptMouseDown == this.Location && this.ItemClick != null)
            {
                this.ItemClick(sender, e);
            }
        }
        /// <summary>
        /// 鼠标移入
        /// </summary>
        private void FloatControl_MouseEnter(object sender, EventArgs e)
        {
            // Children forward enter and leave too, so hovering over the icon or caption also
            // swaps the background.
            this.BackgroundImage = Resources.floatcontrol_back_hover;
        }
        /// <summary>
        /// 鼠标移出
        /// </summary>
        private void FloatControl_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.floatcontrol_back;
        }
        #endregion
    }
}
