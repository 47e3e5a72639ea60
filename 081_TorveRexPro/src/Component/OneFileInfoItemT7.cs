/*
 * Shows one file entry as an icon beside a name line, a size and last-open-time line, and a path
 * line. Each text property writes its label and sets the same text as its tooltip. The icon image
 * is loaded from theme resources on Load. Hovering the control, the icon, or the name, size or
 * time labels recolors the name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Controls;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.Component
{
	public class OneFileInfoItemT7 : DSkinUserControl
	{
		private IContainer components;

		private DSkinToolTip dSkinToolTip1;

		public DSkinLabel lblFileName;

		public DSkinLabel lblFileSize;

		public DSkinLabel lblLastOpenTime;

		public DSkinPictureBox picIcon;

		public DSkinLabel lblFilePath;

		public string FileName
		{
			get
			{
				return lblFileName.Text;
			}
			set
			{
				lblFileName.Text = value;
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

		public string FilePath
		{
			get
			{
				return lblFilePath.Text;
			}
			set
			{
				lblFilePath.Text = value;
				dSkinToolTip1.SetToolTip(lblFilePath, value);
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

		public OneFileInfoItemT7()
		{
			InitializeComponent();
		}

		private void OneFileInfoItemT7_Load(object sender, EventArgs e)
		{
			// Set on Load, after InitializeComponent has created picIcon; the designer leaves both
			// Image and Images null.
			picIcon.BackgroundImage = ResourceHelper.GetThemeResource(ProtectedStrings.Get(97810), ProtectedStrings.Get(83746));
		}

		private void OneFileInfoItemT7_MouseEnter(object sender, EventArgs e)
		{
			lblFileName.ForeColor = Color.FromArgb(13, 126, 229);
		}

		/// <summary>
		/// The path label has no hover handlers, so moving onto it raises this handler on the
		/// control and the name returns to its normal color.
		/// </summary>
		private void OneFileInfoItemT7_MouseLeave(object sender, EventArgs e)
		{
			lblFileName.ForeColor = Color.FromArgb(34, 34, 34);
		}

		private void OneFileInfoItemT7_SizeChanged(object sender, EventArgs e)
		{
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
			picIcon = new DSkinPictureBox();
			lblFilePath = new DSkinLabel();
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
			lblFileName.ForeColor = Color.FromArgb(34, 34, 34);
			lblFileName.Location = new Point(28, 0);
			lblFileName.Margin = new Padding(0);
			lblFileName.Name = "lblFileName";
			lblFileName.Size = new Size(335, 20);
			lblFileName.TabIndex = 1;
			lblFileName.Text = ProtectedStrings.Get(97852);
			lblFileName.TextAlign = ContentAlignment.MiddleLeft;
			lblFileName.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblFileName.MouseEnter += OneFileInfoItemT7_MouseEnter;
			lblFileName.MouseLeave += OneFileInfoItemT7_MouseLeave;
			lblFileSize.AutoEllipsis = true;
			lblFileSize.AutoSize = false;
			lblFileSize.Cursor = Cursors.Hand;
			lblFileSize.Font = new Font(ProtectedStrings.Get(488), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileSize.ForeColor = Color.FromArgb(136, 136, 136);
			lblFileSize.Location = new Point(28, 23);
			lblFileSize.Margin = new Padding(0);
			lblFileSize.Name = "lblFileSize";
			lblFileSize.Size = new Size(59, 20);
			lblFileSize.TabIndex = 7;
			lblFileSize.TextAlign = ContentAlignment.MiddleLeft;
			lblFileSize.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblFileSize.MouseEnter += OneFileInfoItemT7_MouseEnter;
			lblFileSize.MouseLeave += OneFileInfoItemT7_MouseLeave;
			lblLastOpenTime.AutoEllipsis = true;
			lblLastOpenTime.AutoSize = false;
			lblLastOpenTime.Cursor = Cursors.Hand;
			lblLastOpenTime.Font = new Font(ProtectedStrings.Get(488), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblLastOpenTime.ForeColor = Color.FromArgb(136, 136, 136);
			lblLastOpenTime.Location = new Point(101, 23);
			lblLastOpenTime.Margin = new Padding(0);
			lblLastOpenTime.Name = "lblLastOpenTime";
			lblLastOpenTime.Size = new Size(135, 20);
			lblLastOpenTime.TabIndex = 8;
			lblLastOpenTime.TextAlign = ContentAlignment.MiddleRight;
			lblLastOpenTime.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblLastOpenTime.MouseEnter += OneFileInfoItemT7_MouseEnter;
			lblLastOpenTime.MouseLeave += OneFileInfoItemT7_MouseLeave;
			picIcon.BackgroundImageLayout = ImageLayout.Center;
			picIcon.Cursor = Cursors.Hand;
			picIcon.Image = null;
			picIcon.Images = null;
			picIcon.Location = new Point(0, 0);
			picIcon.Name = "picIcon";
			picIcon.Size = new Size(24, 24);
			picIcon.TabIndex = 9;
			picIcon.MouseEnter += OneFileInfoItemT7_MouseEnter;
			picIcon.MouseLeave += OneFileInfoItemT7_MouseLeave;
			lblFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblFilePath.AutoEllipsis = true;
			lblFilePath.AutoSize = false;
			lblFilePath.Cursor = Cursors.Hand;
			lblFilePath.Font = new Font(ProtectedStrings.Get(488), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFilePath.ForeColor = Color.FromArgb(136, 136, 136);
			lblFilePath.Location = new Point(28, 46);
			lblFilePath.Margin = new Padding(0);
			lblFilePath.Name = "lblFilePath";
			lblFilePath.Size = new Size(335, 20);
			lblFilePath.TabIndex = 10;
			lblFilePath.TextAlign = ContentAlignment.MiddleLeft;
			lblFilePath.TextInnerPadding = new Padding(0, 3, 0, 3);
			lblFilePath.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.White;
			Borders.AllWidth = 0;
			Borders.BottomColor = Color.FromArgb(234, 235, 235);
			Borders.BottomWidth = 2;
			Borders.LeftWidth = 0;
			Borders.RightWidth = 0;
			Borders.TopWidth = 0;
			Controls.Add(lblFilePath);
			Controls.Add(picIcon);
			Controls.Add(lblLastOpenTime);
			Controls.Add(lblFileSize);
			Controls.Add(lblFileName);
			Cursor = Cursors.Hand;
			DuiBackgroundRender.BorderColor = Color.Empty;
			Margin = new Padding(0);
			Name = "OneFileInfoItemT7";
			Size = new Size(400, 82);
			Load += OneFileInfoItemT7_Load;
			SizeChanged += OneFileInfoItemT7_SizeChanged;
			MouseEnter += OneFileInfoItemT7_MouseEnter;
			MouseLeave += OneFileInfoItemT7_MouseLeave;
			ResumeLayout(false);
		}
	}
}
