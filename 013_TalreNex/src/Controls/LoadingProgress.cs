/*
 * Loading panel that shows a circular progress bar over a status label, both hosted in a full-size
 * ControlHost. The bar starts in marquee style, and the first DoProcess(int, string) call switches
 * it to a continuous percentage display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
	public class LoadingProgress : DSkin.Controls.DSkinUserControl
	{
		private string _process;

		private IContainer components;

		private CircularProgressBar.CircularProgressBar circularProgressBar1;

		private DSkin.Controls.DSkinLabel dskinLabel1;

		private DSkin.Controls.ControlHost controlHost1;

		public LoadingProgress()
		{
			this.InitializeComponent();
		}

		public string ProcessInfo
		{
			get
			{
				return this._process;
			}
			set
			{
				this._process = value;
			}
		}

		/// <summary>
		/// ProcessInfo is read only here, so it must be set before Load to replace the default
		/// label text.
		/// </summary>
		private void LoadingProgress_Load(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this.ProcessInfo))
			{
				this.dskinLabel1.Text = this.ProcessInfo;
			}
		}

		public void DoProcess(int value, string text = "")
		{
			this.circularProgressBar1.Style = ProgressBarStyle.Continuous;
			this.circularProgressBar1.Value = value;
			this.circularProgressBar1.Refresh();
			this.circularProgressBar1.Invalidate();
			// Pumps pending messages so the bar repaints while the caller keeps the UI thread
			// busy.
			Application.DoEvents();
			this.circularProgressBar1.Text = value.ToString() + "%";
			// The default empty text clears the label; for example, DoProcess(45) shows 45% with a
			// blank label.
			this.dskinLabel1.Text = text;
		}

		public void DoProcess(string text)
		{
			this.dskinLabel1.Text = text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.dskinLabel1 = new DSkin.Controls.DSkinLabel();
			this.controlHost1 = new DSkin.Controls.ControlHost();
			this.circularProgressBar1 = new CircularProgressBar.CircularProgressBar();
			this.controlHost1.SuspendLayout();
			base.SuspendLayout();
			this.dskinLabel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.dskinLabel1.AutoEllipsis = true;
			this.dskinLabel1.AutoSize = false;
			this.dskinLabel1.Font = new Font("微软雅黑", 15f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.dskinLabel1.Location = new Point(32, 292);
			this.dskinLabel1.Name = "dskinLabel1";
			this.dskinLabel1.Size = new Size(827, 45);
			this.dskinLabel1.TabIndex = 2;
			this.dskinLabel1.Text = "Loading...";
			this.dskinLabel1.TextAlign = ContentAlignment.MiddleCenter;
			this.controlHost1.Controls.Add(this.dskinLabel1);
			this.controlHost1.Controls.Add(this.circularProgressBar1);
			this.controlHost1.Dock = DockStyle.Fill;
			this.controlHost1.Location = new Point(0, 0);
			this.controlHost1.Name = "controlHost1";
			this.controlHost1.Size = new Size(882, 425);
			this.controlHost1.TabIndex = 3;
			this.controlHost1.TransparencyKey = Color.Empty;
			this.circularProgressBar1.Anchor = AnchorStyles.None;
			this.circularProgressBar1.AnimationFunction = WinFormAnimation.KnownAnimationFunctions.Linear;
			this.circularProgressBar1.AnimationSpeed = 500;
			this.circularProgressBar1.BackColor = Color.Transparent;
			this.circularProgressBar1.Font = new Font("微软雅黑", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.circularProgressBar1.ForeColor = Color.Black;
			this.circularProgressBar1.InnerColor = Color.White;
			this.circularProgressBar1.InnerMargin = 2;
			this.circularProgressBar1.InnerWidth = -1;
			this.circularProgressBar1.Location = new Point(360, 109);
			this.circularProgressBar1.MarqueeAnimationSpeed = 2000;
			this.circularProgressBar1.Name = "circularProgressBar1";
			this.circularProgressBar1.OuterColor = Color.FromArgb(233, 241, 254);
			this.circularProgressBar1.OuterMargin = -12;
			this.circularProgressBar1.OuterWidth = 10;
			this.circularProgressBar1.ProgressColor = Color.FromArgb(56, 121, 247);
			this.circularProgressBar1.ProgressWidth = 10;
			this.circularProgressBar1.SecondaryFont = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.circularProgressBar1.Size = new Size(160, 160);
			this.circularProgressBar1.StartAngle = 270;
			this.circularProgressBar1.Style = ProgressBarStyle.Marquee;
			this.circularProgressBar1.SubscriptColor = Color.Transparent;
			this.circularProgressBar1.SubscriptMargin = new Padding(10, -35, 0, 0);
			this.circularProgressBar1.SubscriptText = "";
			this.circularProgressBar1.SuperscriptColor = Color.Transparent;
			this.circularProgressBar1.SuperscriptMargin = new Padding(10, 35, 0, 0);
			this.circularProgressBar1.SuperscriptText = "";
			this.circularProgressBar1.TabIndex = 1;
			this.circularProgressBar1.TextMargin = new Padding(1, 1, 0, 0);
			this.circularProgressBar1.Value = 30;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			base.Controls.Add(this.controlHost1);
			base.Name = "LoadingProgress";
			base.Size = new Size(882, 425);
			this.Load += new EventHandler(this.LoadingProgress_Load);
			this.controlHost1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
