/*
 * A small borderless, always-on-top floating button window that the user can drag by its panel,
 * label or picture, and that raises ItemClick when a press ends without the window having moved.
 * On load it moves to the point stored through `location`, fixes its size and wires the same mouse
 * handlers onto its three child controls. A mouse down records the window position and the cursor
 * offset, then attaches SetPosition to MouseMove. The following mouse up detaches SetPosition and
 * compares positions to tell a click from a drag. Hovering switches the background shade.
 */
using DSkin;
using DSkin.Controls;
using DSkin.Forms;
using TalreNex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TalreNex
{
	public class FloatForm : DSkinForm
	{
		/// <summary>
		/// Start position applied in FloatForm_OnLoad, so it has to be set before the form is first
		/// shown.
		/// </summary>
		private Point formLocation;

		/// <summary>
		/// Window position at the last mouse down, compared in Panelx_MouseUp.
		/// </summary>
		private Point mouseLocation;

		private EventHandler<EventArgs> OnItemClick;

		/// <summary>
		/// Cursor X inside the pressed control at mouse down, in that control's coordinates.
		/// </summary>
		private int offsetX;

		private int offsetY;

		private IContainer components;

		private DSkinPanel dsPanel;

		private DSkinLabel lb;

		private DSkinPictureBox pbPanel;

		public Point location
		{
			get
			{
				return this.formLocation;
			}
			set
			{
				this.formLocation = value;
			}
		}

		private Point DownLocation
		{
			get
			{
				return this.mouseLocation;
			}
			set
			{
				this.mouseLocation = value;
			}
		}
         
        public event EventHandler<EventArgs> ItemClick
        {
            add
            {
                // Retries Combine until CompareExchange finds the field unchanged, so a
                // subscription made between the read and the swap triggers a retry instead of
                // being overwritten.
                EventHandler<EventArgs> eventHandler = this.OnItemClick;
                EventHandler<EventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.OnItemClick, value2, eventHandler2);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            remove
            {
                EventHandler<EventArgs> eventHandler = this.OnItemClick;
                EventHandler<EventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.OnItemClick, value2, eventHandler2);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }

        public FloatForm()
		{
			this.InitializeComponent();
		}

		private void Panelx_MouseUp(object sender, MouseEventArgs e)
		{
			this.dsPanel.MouseMove -= new MouseEventHandler(this.SetPosition);
			this.lb.MouseMove -= new MouseEventHandler(this.SetPosition);
			this.pbPanel.MouseMove -= new MouseEventHandler(this.SetPosition);
			// Any movement since mouse down makes this a drag rather than a click. A right-button
			// press also records DownLocation, so a right click without movement raises ItemClick
			// as well.
			if (this.DownLocation == base.Location && this.OnItemClick != null)
			{
				this.OnItemClick(sender, e);
			}
		}

		private void SetPosition(object sender, MouseEventArgs e)
		{
			// The control moves with the form, so e.X - offsetX is the cursor's drift since the
			// last move. For example, a press at x=10 followed by the cursor at 15 moves the form
			// right by 5, which puts the cursor back at 10.
			base.Location = new Point(base.Location.X + e.X - this.offsetX, base.Location.Y + e.Y - this.offsetY);
		}

		private void FloatForm_OnLoad(object sender, EventArgs e)
		{
			base.Location = this.location;
			base.Size = new Size(104, 98);
			this.Add_Click_Event(this.dsPanel);
			this.Add_Click_Event(this.lb);
			this.Add_Click_Event(this.pbPanel);
			base.ImageAttribute = ImageEffects.ChangeOpacity(0.8f);
		}

		private void Add_Click_Event(Control src)
		{
			src.MouseDown += new MouseEventHandler(this.Panelx_MouseDown);
			src.MouseUp += new MouseEventHandler(this.Panelx_MouseUp);
			src.MouseEnter += new EventHandler(this.Panelx_MouseEnter);
			src.MouseLeave += new EventHandler(this.Panelx_MouseLeave);
		}

		private void Panelx_MouseDown(object sender, MouseEventArgs e)
		{
			// Recorded before the button check, so every button press resets the click comparison.
			this.DownLocation = base.Location;
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			this.offsetX = e.X;
			this.offsetY = e.Y;
			this.dsPanel.MouseMove += new MouseEventHandler(this.SetPosition);
			this.lb.MouseMove += new MouseEventHandler(this.SetPosition);
			this.pbPanel.MouseMove += new MouseEventHandler(this.SetPosition);
		}

		private void Panelx_MouseEnter(object sender, EventArgs e)
		{
			this.BackColor = Color.FromArgb(244, 245, 247);
		}

		private void Panelx_MouseLeave(object sender, EventArgs e)
		{
			this.BackColor = Color.White;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Builds the child controls and the window chrome, and hooks Load so that FloatForm_OnLoad
		/// runs on first show.
		/// </summary>
		private void InitializeComponent()
		{
			this.dsPanel = new DSkinPanel();
			this.pbPanel = new DSkinPictureBox();
			this.lb = new DSkinLabel();
			this.dsPanel.SuspendLayout();
			base.SuspendLayout();
			this.dsPanel.BackColor = Color.Transparent;
			this.dsPanel.Controls.Add(this.pbPanel);
			this.dsPanel.Controls.Add(this.lb);
			this.dsPanel.Cursor = Cursors.Hand;
			this.dsPanel.Dock = DockStyle.Fill;
			this.dsPanel.Location = new Point(4, 4);
			this.dsPanel.Name = "dsPanel";
			this.dsPanel.RightBottom = (Image)Resources.pic_rightBottomHover;
			this.dsPanel.Size = new Size(96, 90);
			this.dsPanel.TabIndex = 0;
			this.pbPanel.Cursor = Cursors.Hand;
			this.pbPanel.Image = Resources.pic_float;
			this.pbPanel.Images = new Image[1]
			{
				Resources.pic_float
			};
			this.pbPanel.Location = new Point(26, 11);
			this.pbPanel.Name = "pbPanel";
			this.pbPanel.Size = new Size(44, 44);
			this.pbPanel.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbPanel.TabIndex = 1;
			this.pbPanel.Text = "pbPanel";
			this.lb.Cursor = Cursors.Hand;
			this.lb.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lb.Location = new Point(18, 63);
			this.lb.Name = "dSkinLabel2";
			this.lb.Size = new Size(63, 21);
			this.lb.TabIndex = 0;
			this.lb.Text = "问题上报";
			base.AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
			base.BorderColor = Color.FromArgb(224, 224, 224);
			base.CanResize = false;
			base.CaptionHeight = 4;
			base.ClientSize = new Size(104, 98);
			base.ControlBox = false;
			base.Controls.Add(this.dsPanel);
			base.DoubleClickMaximized = false;
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "FloatForm";
			base.Padding = new Padding(0);
			base.Radius = 4;
			base.ShadowColor = Color.LightGray;
			base.ShadowWidth = 6;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.ShowShadow = true;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "";
			base.TopMost = true;
            Load += new EventHandler(this.FloatForm_OnLoad);
            dsPanel.ResumeLayout(false);
            dsPanel.PerformLayout();
            ResumeLayout(false);
		}
	}
}
