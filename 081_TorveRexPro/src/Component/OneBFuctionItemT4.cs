/*
 * Builds a tile with an icon, a bold title, an optional line of extension text and a content area
 * that holds an embedded Chromium browser. The constructor lays out the controls and fills the
 * extension text from BasicDB. The Load handler then picks a local page file and adds a browser
 * for it to controlHost1.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using CO5sEPhCP6SpH4XhV2;
using static l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

namespace TorveRex.Pro.Component;

public class OneBFuctionItemT4 : DSkinUserControl
{
	private IContainer components;

	public DSkinPanel pnlContent;

	public DSkinLabel lblFunName;

	public DSkinPictureBox picFunIcon;

	private ControlHost controlHost1;

	private ContentLabel lblHomeExInfo;

	public OneBFuctionItemT4()
	{
		NJOADhoFiIhdt67r9V.MmPSHKlzh9MnQ();
		InitializeComponent();
		// The label keeps the text set in InitializeComponent unless BasicDB supplies non-empty
		// extension text.
		if (!string.IsNullOrEmpty(BasicDB.Instance.HomeDeskExtInfo))
		{
			((Control)lblHomeExInfo).Text = BasicDB.Instance.HomeDeskExtInfo;
		}
	}

	private void OneBFuctionItemT4_Load(object sender, EventArgs e)
	{
		picFunIcon.Image = ResourceHelper.GetThemeResource(qZdWvqGMnV(97460), qZdWvqGMnV(44372));
		// Looks first for the page inside the subfolder named by BasicDB.Instance.SoftWareArea,
		// then for the same file directly under the startup path.
		string text = Application.StartupPath + qZdWvqGMnV(568) + BasicDB.Instance.SoftWareArea + qZdWvqGMnV(97590);
		if (!File.Exists(text))
		{
			text = Application.StartupPath + qZdWvqGMnV(97590);
		}
		if (!File.Exists(text))
		{
			DSkinPictureBox dSkinPictureBox = new DSkinPictureBox();
			((Control)dSkinPictureBox).Dock = DockStyle.Fill;
			dSkinPictureBox.Image = ResourceHelper.GetThemeResource(qZdWvqGMnV(97634), qZdWvqGMnV(44372));
			((Control)controlHost1).Controls.Add((Control)dSkinPictureBox);
		}
		// The chosen path goes through two string replacements before it becomes the browser
		// address, and the null request context leaves CefSharp on its default context.
		ChromiumWebBrowser chromiumWebBrowser = new ChromiumWebBrowser(text.Replace(qZdWvqGMnV(568), qZdWvqGMnV(29854)).Replace(qZdWvqGMnV(55476), qZdWvqGMnV(97750)), (IRequestContext)null);
		((Control)controlHost1).Controls.Add((Control)(object)chromiumWebBrowser);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Padding of 20, 20, 20, 5 leaves the filled pnlContent at 726 − 40 = 686 by 348 − 25 = 323.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OneBFuctionItemT4));
		pnlContent = new DSkinPanel();
		controlHost1 = new ControlHost();
		lblHomeExInfo = new ContentLabel();
		lblFunName = new DSkinLabel();
		picFunIcon = new DSkinPictureBox();
		((Control)pnlContent).SuspendLayout();
		((Control)this).SuspendLayout();
		((Control)pnlContent).BackColor = Color.Transparent;
		((Control)pnlContent).BackgroundImageLayout = ImageLayout.Stretch;
		pnlContent.Borders.AllColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.BottomColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.LeftColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.RightColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.TopColor = Color.FromArgb(116, 111, 103);
		((Control)pnlContent).Controls.Add((Control)(object)controlHost1);
		((Control)pnlContent).Controls.Add((Control)(object)lblHomeExInfo);
		((Control)pnlContent).Controls.Add((Control)(object)lblFunName);
		((Control)pnlContent).Controls.Add((Control)(object)picFunIcon);
		((Control)pnlContent).Cursor = Cursors.Hand;
		((Control)pnlContent).Dock = DockStyle.Fill;
		pnlContent.DuiBackgroundRender.BorderColor = Color.Transparent;
		pnlContent.DuiBackgroundRender.BorderWidth = 0;
		((Control)pnlContent).Location = new Point(20, 20);
		((Control)pnlContent).Margin = new Padding(0);
		((Control)pnlContent).Name = qZdWvqGMnV(12312);
		pnlContent.RightBottom = (Image)componentResourceManager.GetObject(qZdWvqGMnV(12336));
		((Control)pnlContent).Size = new Size(686, 323);
		((Control)pnlContent).TabIndex = 1;
		((Control)controlHost1).Anchor = AnchorStyles.Left | AnchorStyles.Right;
		((Control)controlHost1).BackColor = Color.FromArgb(43, 43, 41);
		((Control)controlHost1).Location = new Point(25, 44);
		((Control)controlHost1).Name = qZdWvqGMnV(26592);
		((Control)controlHost1).Size = new Size(633, 257);
		((Control)controlHost1).TabIndex = 3;
		controlHost1.TransparencyKey = Color.Empty;
		((Control)lblHomeExInfo).Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		((DSkinLabel)lblHomeExInfo).AutoEllipsis = true;
		((Control)lblHomeExInfo).AutoSize = false;
		((Control)lblHomeExInfo).Font = new Font(qZdWvqGMnV(488), 16f, FontStyle.Regular, GraphicsUnit.Pixel);
		((Control)lblHomeExInfo).ForeColor = Color.White;
		((Control)lblHomeExInfo).Location = new Point(40, 304);
		((Control)lblHomeExInfo).Margin = new Padding(0);
		((Control)lblHomeExInfo).Name = qZdWvqGMnV(97652);
		((Control)lblHomeExInfo).Size = new Size(618, 19);
		((Control)lblHomeExInfo).TabIndex = 9;
		((DSkinLabel)lblHomeExInfo).TextAlign = ContentAlignment.BottomRight;
		((DSkinLabel)lblHomeExInfo).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
		((Control)lblFunName).Anchor = AnchorStyles.Left;
		lblFunName.AutoEllipsis = true;
		lblFunName.Cursor = Cursors.Hand;
		((Control)lblFunName).Font = new Font(qZdWvqGMnV(488), 18f, FontStyle.Bold, GraphicsUnit.Pixel);
		((Control)lblFunName).ForeColor = Color.FromArgb(233, 211, 179);
		((Control)lblFunName).Location = new Point(40, 5);
		((Control)lblFunName).Name = qZdWvqGMnV(89922);
		((Control)lblFunName).Size = new Size(81, 27);
		((Control)lblFunName).TabIndex = 0;
		((Control)lblFunName).Text = qZdWvqGMnV(97760);
		((DSkinLabel)lblFunName).TextAlign = ContentAlignment.MiddleLeft;
		((Control)picFunIcon).Anchor = AnchorStyles.Left;
		((Control)picFunIcon).BackgroundImageLayout = ImageLayout.Center;
		picFunIcon.Cursor = Cursors.Hand;
		picFunIcon.Image = null;
		picFunIcon.Images = new Image[1];
		((Control)picFunIcon).Location = new Point(25, 7);
		((Control)picFunIcon).Name = qZdWvqGMnV(96448);
		((Control)picFunIcon).Size = new Size(6, 24);
		((Control)picFunIcon).TabIndex = 2;
		((Control)picFunIcon).Text = qZdWvqGMnV(96472);
		((ContainerControl)this).AutoScaleMode = AutoScaleMode.None;
		((Control)this).BackColor = Color.Transparent;
		((Control)this).BackgroundImageLayout = ImageLayout.None;
		((Control)this).Controls.Add((Control)(object)pnlContent);
		((DSkinUserControl)this).DuiBackgroundRender.BorderColor = Color.Transparent;
		((DSkinUserControl)this).DuiBackgroundRender.BorderWidth = 0;
		((Control)this).Margin = new Padding(0);
		((Control)this).Name = qZdWvqGMnV(97772);
		((Control)this).Padding = new Padding(20, 20, 20, 5);
		((Control)this).Size = new Size(726, 348);
		this.Load += OneBFuctionItemT4_Load;
		((Control)pnlContent).ResumeLayout(false);
		((Control)pnlContent).PerformLayout();
		((Control)this).ResumeLayout(false);
	}
}
