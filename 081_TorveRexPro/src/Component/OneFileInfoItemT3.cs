/*
 * Shows one file entry as a name line above a size line and a last-open-time line. Each text
 * property writes its label and sets the same text as that label's tooltip. Hovering the control
 * or any label recolors the name, and resizing stretches the name label to the control's width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component
{
	public class OneFileInfoItemT3 : DSkinUserControl
	{
		private IContainer components;

		private DSkinToolTip dSkinToolTip1;

		public DSkinLabel lblFileName;

		public DSkinLabel lblFileSize;

		public DSkinLabel lblLastOpenTime;

		public string FileName
		{
			get
			{
				return lblFileName.Text;
			}
			set
			{
				lblFileName.Text = value;
				// Repeating the text as a tooltip lets a name that AutoEllipsis cuts short be read
				// in full on hover.
				dSkinToolTip1.SetToolTip(lblFileName, value);
			}
		}

		public string FileSize
		{
			get
			{
				return lblFileSize.Text;
			}
			set
			{
				lblFileSize.Text = value;
				dSkinToolTip1.SetToolTip(lblFileSize, value);
			}
		}

		public string LastOpenTime
		{
			get
			{
				return lblLastOpenTime.Text;
			}
			set
			{
				lblLastOpenTime.Text = value;
				dSkinToolTip1.SetToolTip(lblLastOpenTime, value);
			}
		}

		public OneFileInfoItemT3()
		{
			InitializeComponent();
		}

		private void OneFileInfoItemT3_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Each label is wired to this handler too, because moving from the control onto a label
		/// raises the control's MouseLeave first.
		/// </summary>
		private void OneFileInfoItemT3_MouseEnter(object sender, EventArgs e)
		{
			lblFileName.ForeColor = Color.FromArgb(13, 94, 250);
		}

		private void OneFileInfoItemT3_MouseLeave(object sender, EventArgs e)
		{
			lblFileName.ForeColor = Color.FromArgb(29, 31, 36);
		}

		private void OneFileInfoItemT3_SizeChanged(object sender, EventArgs e)
		{
			lblFileName.Width = base.Width;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			dSkinToolTip1 = new DSkinToolTip(components);
			lblFileName = new DSkinLabel();
			lblFileSize = new DSkinLabel();
			lblLastOpenTime = new DSkinLabel();
			SuspendLayout();
			dSkinToolTip1.AutoPopDelay = 5000;
			dSkinToolTip1.InitialDelay = 500;
			dSkinToolTip1.OwnerDraw = true;
			dSkinToolTip1.ReshowDelay = 800;
			dSkinToolTip1.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblFileName.AutoEllipsis = true;
			lblFileName.AutoSize = false;
			lblFileName.Cursor = Cursors.Hand;
			lblFileName.Font = new Font(ProtectedStrings.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileName.ForeColor = Color.FromArgb(29, 31, 36);
			lblFileName.Location = new Point(0, 0);
			lblFileName.Margin = new Padding(0);
			lblFileName.Name = "lblFileName";
			lblFileName.Size = new Size(434, 20);
			lblFileName.TabIndex = 1;
			lblFileName.TextAlign = ContentAlignment.MiddleLeft;
			lblFileName.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblFileName.MouseEnter += OneFileInfoItemT3_MouseEnter;
			lblFileName.MouseLeave += OneFileInfoItemT3_MouseLeave;
			lblFileSize.AutoEllipsis = true;
			lblFileSize.AutoSize = false;
			lblFileSize.Cursor = Cursors.Hand;
			lblFileSize.Font = new Font(ProtectedStrings.Get(488), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileSize.ForeColor = Color.FromArgb(144, 175, 195);
			lblFileSize.Location = new Point(0, 22);
			lblFileSize.Margin = new Padding(0);
			lblFileSize.Name = "lblFileSize";
			lblFileSize.Size = new Size(90, 20);
			lblFileSize.TabIndex = 7;
			lblFileSize.TextAlign = ContentAlignment.MiddleLeft;
			lblFileSize.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblFileSize.MouseEnter += OneFileInfoItemT3_MouseEnter;
			lblFileSize.MouseLeave += OneFileInfoItemT3_MouseLeave;
			lblLastOpenTime.AutoEllipsis = true;
			lblLastOpenTime.AutoSize = false;
			lblLastOpenTime.Cursor = Cursors.Hand;
			lblLastOpenTime.Font = new Font(ProtectedStrings.Get(488), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblLastOpenTime.ForeColor = Color.FromArgb(144, 175, 195);
			lblLastOpenTime.Location = new Point(90, 22);
			lblLastOpenTime.Margin = new Padding(0);
			lblLastOpenTime.Name = "lblLastOpenTime";
			lblLastOpenTime.Size = new Size(150, 20);
			lblLastOpenTime.TabIndex = 8;
			lblLastOpenTime.TextAlign = ContentAlignment.MiddleLeft;
			lblLastOpenTime.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblLastOpenTime.MouseEnter += OneFileInfoItemT3_MouseEnter;
			lblLastOpenTime.MouseLeave += OneFileInfoItemT3_MouseLeave;
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			Borders.AllWidth = 0;
			Borders.BottomWidth = 0;
			Borders.LeftWidth = 0;
			Borders.RightWidth = 0;
			Borders.TopWidth = 0;
			Controls.Add(lblLastOpenTime);
			Controls.Add(lblFileSize);
			Controls.Add(lblFileName);
			Cursor = Cursors.Hand;
			DuiBackgroundRender.BorderColor = Color.Transparent;
			Margin = new Padding(0);
			Name = "OneFileInfoItemT3";
			Size = new Size(434, 42);
			Load += OneFileInfoItemT3_Load;
			SizeChanged += OneFileInfoItemT3_SizeChanged;
			MouseEnter += OneFileInfoItemT3_MouseEnter;
			MouseLeave += OneFileInfoItemT3_MouseLeave;
			ResumeLayout(false);
		}
	}
}
