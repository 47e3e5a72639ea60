/*
 * Shows one file-history row for a path: file name, parent directory, open time, size, an icon
 * chosen by extension, and a menu glyph. The four-argument constructor fills the labels and stores
 * the path in the Tag of the row, panBase and btnMenu, so event handlers can recover the path from
 * their sender. SetControlStyle is a virtual hook that the constructor calls last, after text and
 * width are set, so subclasses can restyle a fully populated row. Hover handlers swap the row
 * background and the menu image.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using TalreNex.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
namespace TalreNex.Controls
{
	public class FileHistoryItemV2 : DuiBaseControl
	{
		public DuiPictureBox picFile;
		public DuiLabel lblFileName;
		public DuiLabel lblFileLocation;
		public DuiLabel lblOpenTime;
		public DuiLabel btnMenu;
		public DuiBaseControl panBase;
		public DSkinToolTip dSkinToolTip1;
		private IContainer components;
		public DuiLabel lblFileSize;
		private void InitializeComponent()
		{
			components = new Container();
			picFile = new DuiPictureBox();
			lblFileName = new DuiLabel();
			lblFileLocation = new DuiLabel();
			lblOpenTime = new DuiLabel();
			lblFileSize = new DuiLabel();
			btnMenu = new DuiLabel();
			panBase = new DuiBaseControl();
			dSkinToolTip1 = new DSkinToolTip(components);
			panBase.SuspendLayout();
			SuspendLayout();
			picFile.AutoSize = false;
			picFile.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(638), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			picFile.Image = TalreNex.Properties.Resources.file_zb;
			picFile.Images = new Image[1]
			{
				TalreNex.Properties.Resources.file_zb
			};
			picFile.Location = new Point(5, 15);
			picFile.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9554);
			picFile.Size = new Size(33, 32);
			picFile.SizeMode = PictureBoxSizeMode.AutoSize;
			lblFileName.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			lblFileName.AutoEllipsis = true;
			lblFileName.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileName.ForeColor = Color.FromArgb(29, 31, 36);
			lblFileName.Location = new Point(45, 10);
			lblFileName.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9246);
			lblFileName.Size = new Size(490, 21);
			lblFileName.Text = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9272);
			lblFileName.TextAlign = ContentAlignment.MiddleLeft;
			lblFileName.TextInnerPadding = new Padding(0, 2, 0, 2);
			lblFileLocation.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			lblFileLocation.AutoEllipsis = true;
			lblFileLocation.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileLocation.ForeColor = Color.FromArgb(153, 153, 153);
			lblFileLocation.Location = new Point(45, 30);
			lblFileLocation.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9572);
			lblFileLocation.Size = new Size(490, 21);
			lblFileLocation.Text = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9606);
			lblFileLocation.TextAlign = ContentAlignment.MiddleLeft;
			lblFileLocation.TextInnerPadding = new Padding(0, 2, 0, 2);
			lblOpenTime.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			lblOpenTime.AutoEllipsis = true;
			lblOpenTime.AutoSize = true;
			lblOpenTime.DesignModeCanResize = false;
			lblOpenTime.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblOpenTime.ForeColor = Color.FromArgb(163, 163, 163);
			lblOpenTime.Location = new Point(615, 19);
			lblOpenTime.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9618);
			lblOpenTime.Size = new Size(147, 21);
			lblOpenTime.Text = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9644);
			lblOpenTime.TextAlign = ContentAlignment.MiddleRight;
			lblFileSize.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			lblFileSize.AutoEllipsis = true;
			lblFileSize.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileSize.ForeColor = Color.FromArgb(163, 163, 163);
			lblFileSize.Location = new Point(780, 19);
			lblFileSize.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9686);
			lblFileSize.Size = new Size(80, 21);
			lblFileSize.Text = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9712);
			lblFileSize.TextAlign = ContentAlignment.MiddleRight;
			btnMenu.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnMenu.AutoEllipsis = true;
			btnMenu.BackgroundImage = TalreNex.Properties.Resources.extmenu;
			btnMenu.BackgroundImageLayout = ImageLayout.Center;
			btnMenu.Cursor = Cursors.Hand;
			btnMenu.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnMenu.ForeColor = Color.FromArgb(163, 163, 163);
			btnMenu.Location = new Point(868, 10);
			btnMenu.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9720);
			btnMenu.Size = new Size(22, 40);
			btnMenu.MouseEnter += new EventHandler<MouseEventArgs>(btnMenu_MouseEnter);
			btnMenu.MouseLeave += new EventHandler(btnMenu_MouseLeave);
			btnMenu.MouseClick += new EventHandler<DuiMouseEventArgs>(btnMenu_MouseClick);
			panBase.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			panBase.AutoSize = false;
			panBase.Controls.Add(lblOpenTime);
			panBase.Controls.Add(lblFileSize);
			panBase.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(638), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			panBase.Location = new Point(1, 0);
			panBase.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9488);
			panBase.Size = new Size(870, 58);
			dSkinToolTip1.AutoPopDelay = 5000;
			dSkinToolTip1.InitialDelay = 500;
			dSkinToolTip1.OwnerDraw = true;
			dSkinToolTip1.ReshowDelay = 800;
			dSkinToolTip1.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			BackColor = Color.White;
			base.Controls.Add(picFile);
			base.Controls.Add(lblFileName);
			base.Controls.Add(lblFileLocation);
			base.Controls.Add(btnMenu);
			base.Controls.Add(panBase);
			base.DesignModeCanMove = false;
			base.DesignModeCanResize = false;
			base.Dock = DockStyle.Top;
			base.MouseEventBubble = false;
			base.Size = new Size(900, 58);
			base.MouseEnter += new EventHandler<MouseEventArgs>(FileHistoryItemV2_MouseEnter);
			base.MouseLeave += new EventHandler(FileHistoryItemV2_MouseLeave);
			base.Load += new EventHandler(FileHistoryItemV2_Load);
			panBase.ResumeLayout();
			ResumeLayout();
		}
		public FileHistoryItemV2()
		{
			InitializeComponent();
		}
		public FileHistoryItemV2(string filePath, string openTime, string fileSize, int width)
		{
			InitializeComponent();
			string fileName = Path.GetFileName(filePath);
			// The row's own Text also holds the file name.
			lblFileName.Text = (Text = fileName);
			lblFileName.ToolTip = Function.CutToolTip(fileName);
			string directoryName = Path.GetDirectoryName(filePath);
			lblFileLocation.Text = directoryName;
			lblFileLocation.ToolTip = Function.CutToolTip(directoryName);
			lblOpenTime.Text = openTime;
			lblOpenTime.ToolTip = openTime;
			lblFileSize.Text = fileSize;
			lblFileSize.ToolTip = fileSize;
			// The path is stored on three controls, so whichever one raises an event can supply it
			// through its Tag.
			btnMenu.Tag = filePath;
			panBase.Tag = filePath;
			Tag = filePath;
			// These later assignments replace the CutToolTip values set above, so the final
			// tooltips show the full name and directory.
			lblFileName.ToolTip = fileName;
			lblFileLocation.ToolTip = directoryName;
			// The designer width is 900. Changing it stretches the labels anchored Left|Right and
			// moves the Right-anchored time, size and menu controls.
			base.Width = width;
			SetFileIcon(filePath);
			SetControlStyle();
		}
		public virtual void SetControlStyle()
		{
		}
		private void SetFileIcon(string filePath)
		{
			// The extension is lowercased so the EndsWith checks match any casing. A path with no
			// extension yields "", which falls through to the generic icon. Directory.Exists is
			// tested first, so a folder whose name contains a dot still gets the folder icon.
			string text = Path.GetExtension(filePath).ToLower();
			if (Directory.Exists(filePath))
			{
				picFile.Image = TalreNex.Properties.Resources.file_Folder;
			}
			else if (text.EndsWith(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9738)) || text.EndsWith(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9746)))
			{
				picFile.Image = TalreNex.Properties.Resources.file_tb;
			}
			else if (text.EndsWith(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9754)) || text.EndsWith(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9762)))
			{
				picFile.Image = TalreNex.Properties.Resources.file_dy;
			}
			else if (text.EndsWith(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9770)))
			{
				picFile.Image = TalreNex.Properties.Resources.file_bd;
			}
			else if (text.EndsWith(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9778)))
			{
				picFile.Image = TalreNex.Properties.Resources.file_txt;
			}
			else
			{
				picFile.Image = TalreNex.Properties.Resources.file_other;
			}
		}
		private void FileHistoryItemV2_Load(object sender, EventArgs e)
		{
		}
		private void btnMenu_MouseClick(object sender, DuiMouseEventArgs e)
		{
		}
		private void FileHistoryItemV2_MouseEnter(object sender, MouseEventArgs e)
		{
			BackColor = Color.FromArgb(243, 247, 255);
		}
		private void FileHistoryItemV2_MouseLeave(object sender, EventArgs e)
		{
			BackColor = Color.White;
		}
		private void btnMenu_MouseEnter(object sender, MouseEventArgs e)
		{
			btnMenu.BackgroundImage = TalreNex.Properties.Resources.extmenu_hover;
		}
		private void btnMenu_MouseLeave(object sender, EventArgs e)
		{
			btnMenu.BackgroundImage = TalreNex.Properties.Resources.extmenu;
		}
	}
}
