/*
 * Shows a rounded card whose first Info entry becomes the bold title and whose other entries are
 * joined into the body label below it. The Load handler fills both labels and sets the border from
 * IsSelected. The IsSelectedChanged handler keeps that border in step afterwards. Info is read
 * only on Load, so it must be set before the control loads.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace TalreNex.Controls
{
	public class BlockListItem : DuiBaseControl
	{
		private string title;
		private List<string> info;
		private IContainer components;
		private DuiLabel lblTitle;
		private DuiLabel lblInfo;
		private DuiBaseControl panBase;
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}
		public List<string> Info
		{
			get
			{
				return info;
			}
			set
			{
				info = value;
			}
		}
		public BlockListItem()
		{
			InitializeComponent();
		}
		private void BlockListItem_Load(object sender, EventArgs e)
		{
			// InitializeComponent draws a blue border by default, so an unselected card has its
			// border cleared to transparent here.
			panBase.BackgroundRender.BorderColor = (IsSelected ? Color.FromArgb(70, 132, 250) : Color.Transparent);
			// A null or empty Info leaves the placeholder label text from InitializeComponent in
			// place.
			if (Info != null && Info.Count > 0)
			{
				string text = "";
				for (int i = 0; i < Info.Count; i++)
				{
					if (i == 0)
					{
						// Title is overwritten by Info[0], so any Title set beforehand is lost.
						// For example, Info = {"A","B","C"} gives title "A" and body "B" and "C",
						// each followed by the same appended string.
						lblTitle.Text = (Title = Info[i]);
						lblTitle.ToolTip = Function.CutToolTip(Info[i]);
					}
					else
					{
						text += Info[i] + KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9480);
					}
				}
				// The body tooltip is the full joined text and does not go through CutToolTip,
				// unlike the title.
				lblInfo.Text = (lblInfo.ToolTip = text);
			}
		}
		private void panBase_MouseEnter(object sender, MouseEventArgs e)
		{
			panBase.BackColor = Color.FromArgb(225, 242, 249);
		}
		private void panBase_MouseLeave(object sender, EventArgs e)
		{
			panBase.BackColor = Color.FromArgb(240, 247, 249);
		}
		private void BlockListItem_IsSelectedChanged(object sender, EventArgs e)
		{
			panBase.BackgroundRender.BorderColor = (IsSelected ? Color.FromArgb(70, 132, 250) : Color.Transparent);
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
			panBase = new DuiBaseControl();
			lblTitle = new DuiLabel();
			lblInfo = new DuiLabel();
			SuspendLayout();
			panBase.AutoSize = false;
			panBase.BackColor = Color.FromArgb(240, 247, 249);
			panBase.BackgroundRender.BorderColor = Color.FromArgb(70, 132, 250);
			panBase.BackgroundRender.Radius = 7;
			panBase.BackgroundRender.RenderBorders = true;
			panBase.Controls.Add(lblTitle);
			panBase.Controls.Add(lblInfo);
			panBase.DesignModeCanMove = false;
			panBase.DesignModeCanResize = false;
			panBase.Dock = DockStyle.Fill;
			panBase.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(638), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			panBase.Location = new Point(0, 0);
			panBase.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9488);
			panBase.Size = new Size(399, 154);
			panBase.MouseEnter += new EventHandler<MouseEventArgs>(panBase_MouseEnter);
			panBase.MouseLeave += new EventHandler(panBase_MouseLeave);
			lblTitle.AutoEllipsis = true;
			lblTitle.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			lblTitle.ForeColor = Color.FromArgb(29, 31, 36);
			lblTitle.Location = new Point(21, 22);
			lblTitle.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(1048);
			lblTitle.Size = new Size(360, 24);
			lblTitle.Text = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9506);
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			lblInfo.AutoEllipsis = true;
			lblInfo.Font = new Font(KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblInfo.ForeColor = Color.FromArgb(102, 102, 102);
			lblInfo.Location = new Point(22, 55);
			lblInfo.Name = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9518);
			lblInfo.Size = new Size(360, 76);
			lblInfo.Text = KSvgTydSsEcH4xBY51.RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9538);
			BackColor = Color.Empty;
			base.Controls.Add(panBase);
			base.Size = new Size(399, 154);
			base.IsSelectedChanged += new EventHandler(BlockListItem_IsSelectedChanged);
			base.Load += new EventHandler(BlockListItem_Load);
			ResumeLayout();
		}
	}
}
