/*
 * Builds a themed tile with an icon, a title, an optional line of extension text and a scrolling
 * description panel that holds a browser control. The constructor sets images, title text and
 * layout from BasicDB.Instance.ThemeType, styles the description scrollbar, and makes that panel
 * taller when there is no extension text. The Load handler then runs LoadDesc, which finds a local
 * page file and adds a CtrBrowser for it to pnlDesc.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CO5sEPhCP6SpH4XhV2;
using static l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

namespace TorveRex.Pro.Component;

public class OneBFuctionItemT5 : DSkinUserControl
{
	private TBContext aji;

	private IContainer components;

	public DSkinPanel pnlContent;

	public DSkinLabel lblFunName;

	public DSkinPictureBox picFunIcon;

	private DSkinNewPanel pnlDesc;

	private ContentLabel lblHomeExInfo;

	public TBContext TBContext
	{
		get
		{
			return aji;
		}
		set
		{
			aji = value;
		}
	}

	public OneBFuctionItemT5()
	{
		NJOADhoFiIhdt67r9V.MmPSHKlzh9MnQ();
		InitializeComponent();
		((Control)picFunIcon).BackgroundImage = ResourceHelper.GetThemeResource(qZdWvqGMnV(97460), BasicDB.Instance.ThemeType);
		BackgroundImage = ResourceHelper.GetThemeResource(qZdWvqGMnV(97488), BasicDB.Instance.ThemeType);
		string themeType = BasicDB.Instance.ThemeType;
		// Each branch compares the theme against a fixed string. A theme that matches none of them
		// keeps the icon, the title text from InitializeComponent and the control-level background
		// set just above.
		if (themeType == qZdWvqGMnV(4296))
		{
			((Control)lblFunName).Text = qZdWvqGMnV(97514);
			((Control)lblFunName).Location = new Point(((Control)picFunIcon).Location.X, ((Control)lblFunName).Location.Y);
			((Control)picFunIcon).Visible = false;
		}
		else if (themeType == qZdWvqGMnV(97502))
		{
			((Control)picFunIcon).BackgroundImage = ResourceHelper.GetThemeResource(qZdWvqGMnV(97532), BasicDB.Instance.ThemeType);
			((Control)lblFunName).Text = qZdWvqGMnV(97564);
		}
		else if (themeType == qZdWvqGMnV(97508))
		{
			((Control)picFunIcon).Visible = false;
			((Control)lblFunName).Location = new Point(((Control)picFunIcon).Location.X + 5, ((Control)lblFunName).Location.Y);
			((Control)lblFunName).Text = qZdWvqGMnV(97578);
			((Control)lblHomeExInfo).Visible = false;
			// The background image moves from the control to pnlContent and is stretched there,
			// and the 15-pixel padding insets the panel's children. The branch further down does
			// the same without the padding.
			BackgroundImage = null;
			((Control)pnlContent).BackgroundImage = ResourceHelper.GetThemeResource(qZdWvqGMnV(97488), BasicDB.Instance.ThemeType);
			((Control)pnlContent).BackgroundImageLayout = ImageLayout.Stretch;
			((Control)pnlContent).Padding = new Padding(15, 15, 15, 15);
		}
		else if (themeType == qZdWvqGMnV(93040))
		{
			((Control)lblFunName).Text = qZdWvqGMnV(97578);
		}
		else if (themeType == qZdWvqGMnV(72514))
		{
			((Control)picFunIcon).Visible = false;
			((Control)lblFunName).Location = new Point(((Control)picFunIcon).Location.X + 5, ((Control)lblFunName).Location.Y);
			((Control)lblFunName).Text = qZdWvqGMnV(97578);
			((Control)lblHomeExInfo).Visible = false;
			BackgroundImage = null;
			((Control)pnlContent).BackgroundImage = ResourceHelper.GetThemeResource(qZdWvqGMnV(97488), BasicDB.Instance.ThemeType);
			((Control)pnlContent).BackgroundImageLayout = ImageLayout.Stretch;
		}
		// The description panel's vertical scrollbar is restyled for every theme, after the theme
		// branches have run.
		pnlDesc.DSkinVScrollBar.Fillet = true;
		pnlDesc.DSkinVScrollBar.ShowArrow = false;
		pnlDesc.DSkinVScrollBar.BackColor = Color.Transparent;
		pnlDesc.DSkinVScrollBar.Width = 8;
		pnlDesc.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(220, 225, 234);
		pnlDesc.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 126, 229);
		pnlDesc.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(13, 126, 229);
		// Without extension text the label stays empty, so pnlDesc grows by 15 pixels into its
		// space, for example from the height of 276 set in InitializeComponent to 291.
		if (!string.IsNullOrEmpty(BasicDB.Instance.HomeDeskExtInfo))
		{
			((Control)lblHomeExInfo).Text = BasicDB.Instance.HomeDeskExtInfo;
		}
		else
		{
			((Control)pnlDesc).Height = ((Control)pnlDesc).Height + 15;
		}
	}

	/// <summary>
	/// The description loads only when the control loads, which is after the constructor has
	/// applied the theme layout.
	/// </summary>
	private void OneBFuctionItemT5_Load(object sender, EventArgs e)
	{
		LoadDesc();
	}

	private void OneBFuctionItemT5_SizeChanged(object sender, EventArgs e)
	{
	}

	private void LoadDesc()
	{
		// Prefers the page in the subfolder named by BasicDB.Instance.SoftWareArea and falls back
		// to the copy directly under the startup path. When neither exists, a theme placeholder
		// image is docked to fill pnlDesc.
		string text = Application.StartupPath + qZdWvqGMnV(568) + BasicDB.Instance.SoftWareArea + qZdWvqGMnV(97590);
		if (!File.Exists(text))
		{
			text = Application.StartupPath + qZdWvqGMnV(97590);
		}
		if (!File.Exists(text))
		{
			DSkinPictureBox dSkinPictureBox = new DSkinPictureBox();
			((Control)dSkinPictureBox).Dock = DockStyle.Fill;
			dSkinPictureBox.Image = ResourceHelper.GetThemeResource(qZdWvqGMnV(97634), BasicDB.Instance.ThemeType);
			pnlDesc.Controls.Add((Control)dSkinPictureBox);
		}
		// CtrBrowser receives the chosen path unchanged and is docked to fill pnlDesc.
		CtrBrowser ctrBrowser = new CtrBrowser(text);
		((Control)ctrBrowser).Dock = DockStyle.Fill;
		pnlDesc.Controls.Add((Control)ctrBrowser);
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
	/// With Padding of 20, 20, 20, 5 the filled pnlContent is 766 − 40 = 726 by 388 − 25 = 363.
	/// pnlDesc is anchored on all sides, so it resizes with pnlContent.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OneBFuctionItemT5));
		pnlContent = new DSkinPanel();
		lblHomeExInfo = new ContentLabel();
		pnlDesc = new DSkinNewPanel();
		lblFunName = new DSkinLabel();
		picFunIcon = new DSkinPictureBox();
		((Control)pnlContent).SuspendLayout();
		((Control)this).SuspendLayout();
		((Control)pnlContent).BackColor = Color.Transparent;
		((Control)pnlContent).BackgroundImageLayout = ImageLayout.Stretch;
		pnlContent.Borders.AllColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.AllWidth = 0;
		pnlContent.Borders.BottomColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.BottomWidth = 0;
		pnlContent.Borders.LeftColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.LeftWidth = 0;
		pnlContent.Borders.RightColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.RightWidth = 0;
		pnlContent.Borders.TopColor = Color.FromArgb(116, 111, 103);
		pnlContent.Borders.TopWidth = 0;
		((Control)pnlContent).Controls.Add((Control)(object)lblHomeExInfo);
		((Control)pnlContent).Controls.Add((Control)(object)pnlDesc);
		((Control)pnlContent).Controls.Add((Control)(object)lblFunName);
		((Control)pnlContent).Controls.Add((Control)(object)picFunIcon);
		((Control)pnlContent).Cursor = Cursors.Hand;
		((Control)pnlContent).Dock = DockStyle.Fill;
		pnlContent.DuiBackgroundRender.BorderColor = Color.Transparent;
		pnlContent.DuiBackgroundRender.BorderWidth = 0;
		pnlContent.DuiBackgroundRender.Radius = 15;
		pnlContent.DuiBackgroundRender.RenderBorders = true;
		((Control)pnlContent).Location = new Point(20, 20);
		((Control)pnlContent).Margin = new Padding(0);
		((Control)pnlContent).Name = qZdWvqGMnV(12312);
		pnlContent.RightBottom = (Image)componentResourceManager.GetObject(qZdWvqGMnV(12336));
		((Control)pnlContent).Size = new Size(726, 363);
		((Control)pnlContent).TabIndex = 1;
		((Control)lblHomeExInfo).Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		((DSkinLabel)lblHomeExInfo).AutoEllipsis = true;
		((Control)lblHomeExInfo).AutoSize = false;
		((Control)lblHomeExInfo).Font = new Font(qZdWvqGMnV(488), 16f, FontStyle.Regular, GraphicsUnit.Pixel);
		((Control)lblHomeExInfo).ForeColor = Color.FromArgb(150, 150, 150);
		((Control)lblHomeExInfo).Location = new Point(70, 339);
		((Control)lblHomeExInfo).Margin = new Padding(0);
		((Control)lblHomeExInfo).Name = qZdWvqGMnV(97652);
		((Control)lblHomeExInfo).Size = new Size(643, 19);
		((Control)lblHomeExInfo).TabIndex = 9;
		((DSkinLabel)lblHomeExInfo).TextAlign = ContentAlignment.BottomRight;
		((DSkinLabel)lblHomeExInfo).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
		((Control)pnlDesc).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		((Control)pnlDesc).BackColor = Color.Transparent;
		((Control)pnlDesc).Location = new Point(23, 52);
		((Control)pnlDesc).Name = qZdWvqGMnV(97682);
		((Control)pnlDesc).Size = new Size(690, 276);
		((Control)pnlDesc).TabIndex = 8;
		lblFunName.AutoEllipsis = true;
		lblFunName.Cursor = Cursors.Hand;
		((Control)lblFunName).Font = new Font(qZdWvqGMnV(488), 18f, FontStyle.Bold, GraphicsUnit.Pixel);
		((Control)lblFunName).ForeColor = Color.FromArgb(51, 51, 51);
		((Control)lblFunName).Location = new Point(49, 19);
		((Control)lblFunName).Name = qZdWvqGMnV(89922);
		((Control)lblFunName).Size = new Size(81, 27);
		((Control)lblFunName).TabIndex = 0;
		((Control)lblFunName).Text = qZdWvqGMnV(97700);
		((DSkinLabel)lblFunName).TextAlign = ContentAlignment.MiddleLeft;
		((Control)picFunIcon).BackgroundImageLayout = ImageLayout.Center;
		picFunIcon.Cursor = Cursors.Hand;
		picFunIcon.Image = null;
		picFunIcon.Images = new Image[1];
		((Control)picFunIcon).Location = new Point(23, 19);
		((Control)picFunIcon).Name = qZdWvqGMnV(96448);
		((Control)picFunIcon).Size = new Size(23, 27);
		((Control)picFunIcon).TabIndex = 2;
		((Control)picFunIcon).Text = qZdWvqGMnV(96472);
		((ContainerControl)this).AutoScaleMode = AutoScaleMode.None;
		((Control)this).BackColor = Color.Transparent;
		((Control)this).BackgroundImageLayout = ImageLayout.Zoom;
		((Control)this).Controls.Add((Control)(object)pnlContent);
		((DSkinUserControl)this).DuiBackgroundRender.BorderColor = Color.Transparent;
		((DSkinUserControl)this).DuiBackgroundRender.BorderWidth = 0;
		((Control)this).Margin = new Padding(0);
		((Control)this).Name = qZdWvqGMnV(97712);
		((Control)this).Padding = new Padding(20, 20, 20, 5);
		((Control)this).Size = new Size(766, 388);
		this.Load += OneBFuctionItemT5_Load;
		((Control)this).SizeChanged += OneBFuctionItemT5_SizeChanged;
		((Control)pnlContent).ResumeLayout(false);
		((Control)pnlContent).PerformLayout();
		((Control)this).ResumeLayout(false);
	}
}
