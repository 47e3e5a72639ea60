using System;

using System.ComponentModel;


using System.Drawing;

using System.Drawing.Text;

using System.Windows.Forms;



using DSkin;

using DSkin.Controls;

using DSkin.DirectUI;



using StringProtection;



namespace TorveRex.Pro.Component

{
	public partial class CtrQBResult : DSkinUserControl

	{

		private void InitializeComponentPart2()

		{

			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CtrQBResult));

			((DSkinGridList)this.gridCompanyName).HScrollBar.Orientation = Orientation.Horizontal;

			((DSkinGridList)this.gridCompanyName).HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridCompanyName).HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);

			((DSkinGridList)this.gridCompanyName).HScrollBar.ScrollBarPartitionWidth = new Padding(5);

			((DSkinGridList)this.gridCompanyName).HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).HScrollBar).Size = new Size(1052, 8);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).HScrollBar).Visible = false;

			((DSkinGridList)this.gridCompanyName).LastPageButton.AdaptImage = true;

			((DSkinGridList)this.gridCompanyName).LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridCompanyName).LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).LastPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).LastPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridCompanyName).LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).LastPageButton).Location = new Point(1004, 4);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).LastPageButton).Name = StringStore.Get(15148);

			((DSkinGridList)this.gridCompanyName).LastPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridCompanyName).LastPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).LastPageButton).Size = new Size(44, 24);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).LastPageButton).Text = StringStore.Get(15174);

			((DuiLabel)((DSkinGridList)this.gridCompanyName).LastPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridCompanyName).LastPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((Control)this.gridCompanyName).Location = new Point(5, 40);

			((Control)this.gridCompanyName).Margin = new Padding(0);

			((Control)this.gridCompanyName).Name = StringStore.Get(113590);

			((DSkinGridList)this.gridCompanyName).NextPageButton.AdaptImage = true;

			((DSkinGridList)this.gridCompanyName).NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridCompanyName).NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).NextPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).NextPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridCompanyName).NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).NextPageButton).Location = new Point(950, 4);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).NextPageButton).Name = StringStore.Get(15206);

			((DSkinGridList)this.gridCompanyName).NextPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridCompanyName).NextPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).NextPageButton).Size = new Size(50, 24);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).NextPageButton).Text = StringStore.Get(15232);

			((DuiLabel)((DSkinGridList)this.gridCompanyName).NextPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridCompanyName).NextPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((DSkinGridList)this.gridCompanyName).RowHeight = 42;

			((DSkinGridList)this.gridCompanyName).SelectedItem = null;

			((DSkinGridList)this.gridCompanyName).SelectedItemsBackColor = Color.Empty;

			((Control)this.gridCompanyName).Size = new Size(1052, 515);

			((Control)this.gridCompanyName).TabIndex = 5;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).AutoSize = false;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).BackColor = Color.Transparent;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).BitmapCache = true;

			((DSkinGridList)this.gridCompanyName).VScrollBar.Fillet = true;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).Font = new Font(StringStore.Get(3672), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridCompanyName).VScrollBar.LargeChange = 1000;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).Location = new Point(1043, 1);

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).Margin = new Padding(1);

			((DSkinGridList)this.gridCompanyName).VScrollBar.Maximum = 10000;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).Name = "";

			((DSkinGridList)this.gridCompanyName).VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridCompanyName).VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);

			((DSkinGridList)this.gridCompanyName).VScrollBar.ScrollBarPartitionWidth = new Padding(5);

			((DSkinGridList)this.gridCompanyName).VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridCompanyName).VScrollBar.ShowArrow = false;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).Size = new Size(8, 470);

			((DSkinGridList)this.gridCompanyName).VScrollBar.SmallChange = 500;

			((DuiBaseControl)((DSkinGridList)this.gridCompanyName).VScrollBar).Visible = false;

			((Control)this.gridCompanyName).SizeChanged += new EventHandler(this.gridCompanyName_SizeChanged);

			((Control)this.lblSpecialUseMsg).Font = new Font(StringStore.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);

			((Control)this.lblSpecialUseMsg).ForeColor = Color.FromArgb(246, 86, 55);

			((Control)this.lblSpecialUseMsg).Location = new Point(10, 11);

			((Control)this.lblSpecialUseMsg).Name = StringStore.Get(113624);

			((Control)this.lblSpecialUseMsg).Size = new Size(236, 21);

			((Control)this.lblSpecialUseMsg).TabIndex = 0;

			((Control)this.lblSpecialUseMsg).Text = StringStore.Get(113660);

			((Control)this.tabTechCheck).BackColor = Color.Transparent;

			((Control)this.tabTechCheck).Controls.Add(this.gridTechList);

			((Control)this.tabTechCheck).Dock = DockStyle.Fill;

			((Control)this.tabTechCheck).Location = new Point(0, 26);

			((Control)this.tabTechCheck).Margin = new Padding(0);

			((Control)this.tabTechCheck).Name = StringStore.Get(113696);

			((Control)this.tabTechCheck).Size = new Size(1062, 599);

			((TabPage)this.tabTechCheck).TabIndex = 5;

			this.tabTechCheck.TabItemImage = null;

			((TabPage)this.tabTechCheck).Visible = false;

			((Control)this.gridTechList).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			((DSkinGridList)this.gridTechList).BackPageButton.AdaptImage = true;

			((DSkinGridList)this.gridTechList).BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridTechList).BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).BackPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).BackPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridTechList).BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).BackPageButton).Location = new Point(896, 4);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).BackPageButton).Name = StringStore.Get(15048);

			((DSkinGridList)this.gridTechList).BackPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridTechList).BackPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).BackPageButton).Size = new Size(50, 24);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).BackPageButton).Text = StringStore.Get(15074);

			((DuiLabel)((DSkinGridList)this.gridTechList).BackPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridTechList).BackPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((DSkinBaseControl)this.gridTechList).Borders.AllColor = Color.FromArgb(230, 230, 230);

			((DSkinBaseControl)this.gridTechList).Borders.BottomColor = Color.FromArgb(230, 230, 230);

			((DSkinBaseControl)this.gridTechList).Borders.LeftColor = Color.FromArgb(230, 230, 230);

			((DSkinBaseControl)this.gridTechList).Borders.RightColor = Color.FromArgb(230, 230, 230);

			((DSkinBaseControl)this.gridTechList).Borders.TopColor = Color.FromArgb(230, 230, 230);

			((DSkinGridList)this.gridTechList).ColumnHeight = 42;

			((DSkinGridList)this.gridTechList).DoubleItemsBackColor = Color.Transparent;

			((DSkinGridList)this.gridTechList).EnabledOrder = true;

			((DSkinGridList)this.gridTechList).EnablePage = false;

			((DSkinGridList)this.gridTechList).FirstPageButton.AdaptImage = true;

			((DSkinGridList)this.gridTechList).FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridTechList).FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).FirstPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).FirstPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridTechList).FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).FirstPageButton).Location = new Point(848, 4);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).FirstPageButton).Name = StringStore.Get(15084);

			((DSkinGridList)this.gridTechList).FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridTechList).FirstPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).FirstPageButton).Size = new Size(44, 24);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).FirstPageButton).Text = StringStore.Get(15110);

			((DuiLabel)((DSkinGridList)this.gridTechList).FirstPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridTechList).FirstPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((Control)this.gridTechList).Font = new Font(StringStore.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);

			((Control)this.gridTechList).ForeColor = Color.FromArgb(102, 102, 102);

			((DSkinGridList)this.gridTechList).GoPageButton.AdaptImage = true;

			((DSkinGridList)this.gridTechList).GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridTechList).GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).GoPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).GoPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridTechList).GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).GoPageButton).Location = new Point(406, 4);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).GoPageButton).Name = StringStore.Get(15118);

			((DSkinGridList)this.gridTechList).GoPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridTechList).GoPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).GoPageButton).Size = new Size(44, 24);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).GoPageButton).Text = StringStore.Get(15140);

			((DuiLabel)((DSkinGridList)this.gridTechList).GoPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridTechList).GoPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((DSkinGridList)this.gridTechList).GridLineColor = Color.FromArgb(230, 230, 230);

			((DSkinGridList)this.gridTechList).HeaderFont = new Font(StringStore.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);

			((DSkinGridList)this.gridTechList).HeaderForeColor = Color.Gray;

			((DSkinGridList)this.gridTechList).HoverItemsBackColor = Color.Empty;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).AutoSize = false;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).BackColor = Color.Transparent;

			((DSkinGridList)this.gridTechList).HScrollBar.Fillet = true;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).Font = new Font(StringStore.Get(3672), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).Location = new Point(0, 56);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).Name = "";

			((DSkinGridList)this.gridTechList).HScrollBar.Orientation = Orientation.Horizontal;

			((DSkinGridList)this.gridTechList).HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridTechList).HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);

			((DSkinGridList)this.gridTechList).HScrollBar.ScrollBarPartitionWidth = new Padding(5);

			((DSkinGridList)this.gridTechList).HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).Size = new Size(1052, 8);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).HScrollBar).Visible = false;

			((DSkinGridList)this.gridTechList).LastPageButton.AdaptImage = true;

			((DSkinGridList)this.gridTechList).LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridTechList).LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).LastPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).LastPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridTechList).LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).LastPageButton).Location = new Point(1004, 4);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).LastPageButton).Name = StringStore.Get(15148);

			((DSkinGridList)this.gridTechList).LastPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridTechList).LastPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).LastPageButton).Size = new Size(44, 24);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).LastPageButton).Text = StringStore.Get(15174);

			((DuiLabel)((DSkinGridList)this.gridTechList).LastPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridTechList).LastPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((Control)this.gridTechList).Location = new Point(5, 5);

			((Control)this.gridTechList).Margin = new Padding(0);

			((Control)this.gridTechList).Name = StringStore.Get(69992);

			((DSkinGridList)this.gridTechList).NextPageButton.AdaptImage = true;

			((DSkinGridList)this.gridTechList).NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridTechList).NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).NextPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).NextPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridTechList).NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).NextPageButton).Location = new Point(950, 4);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).NextPageButton).Name = StringStore.Get(15206);

			((DSkinGridList)this.gridTechList).NextPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridTechList).NextPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).NextPageButton).Size = new Size(50, 24);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).NextPageButton).Text = StringStore.Get(15232);

			((DuiLabel)((DSkinGridList)this.gridTechList).NextPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridTechList).NextPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((DSkinGridList)this.gridTechList).PageSize = 10;

			((DSkinGridList)this.gridTechList).RowHeight = 42;

			((DSkinGridList)this.gridTechList).SelectedItem = null;

			((DSkinGridList)this.gridTechList).SelectedItemsBackColor = Color.Empty;

			((Control)this.gridTechList).Size = new Size(1052, 540);

			((Control)this.gridTechList).TabIndex = 107;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).AutoSize = false;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).BackColor = Color.Transparent;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).BitmapCache = true;

			((DSkinGridList)this.gridTechList).VScrollBar.Fillet = true;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).Font = new Font(StringStore.Get(3672), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridTechList).VScrollBar.LargeChange = 1000;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).Location = new Point(1043, 1);

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).Margin = new Padding(1);

			((DSkinGridList)this.gridTechList).VScrollBar.Maximum = 10000;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).Name = "";

			((DSkinGridList)this.gridTechList).VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridTechList).VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);

			((DSkinGridList)this.gridTechList).VScrollBar.ScrollBarPartitionWidth = new Padding(5);

			((DSkinGridList)this.gridTechList).VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridTechList).VScrollBar.ShowArrow = false;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).Size = new Size(8, 495);

			((DSkinGridList)this.gridTechList).VScrollBar.SmallChange = 500;

			((DuiBaseControl)((DSkinGridList)this.gridTechList).VScrollBar).Visible = false;

			((Control)this.gridTechList).SizeChanged += new EventHandler(this.gridTechList_SizeChanged);

			((Control)this.tabContent).BackColor = Color.Transparent;

			((Control)this.tabContent).Controls.Add(this.lblResultContent);

			((Control)this.tabContent).Dock = DockStyle.Fill;

			((Control)this.tabContent).Location = new Point(0, 26);

			((Control)this.tabContent).Name = StringStore.Get(113724);

			((Control)this.tabContent).Size = new Size(1062, 599);

			((TabPage)this.tabContent).TabIndex = 6;

			this.tabContent.TabItemImage = null;

			((TabPage)this.tabContent).Visible = false;

			((Control)this.lblResultContent).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			this.lblResultContent.AutoEllipsis = true;

			((Control)this.lblResultContent).AutoSize = false;

			((Control)this.lblResultContent).Font = new Font(StringStore.Get(488), 18f, FontStyle.Regular, GraphicsUnit.Pixel);

			((Control)this.lblResultContent).ForeColor = Color.FromArgb(240, 47, 102);

			((Control)this.lblResultContent).Location = new Point(96, 56);

			((Control)this.lblResultContent).Name = StringStore.Get(113748);

			((Control)this.lblResultContent).Size = new Size(869, 405);

			((Control)this.lblResultContent).TabIndex = 0;

			this.lblResultContent.TextAlign = ContentAlignment.MiddleCenter;

			((Control)this.tabZnpsResult).BackColor = Color.Transparent;

			((Control)this.tabZnpsResult).Controls.Add(this.pnlLeft);

			((Control)this.tabZnpsResult).Controls.Add(this.pnlDetail);

			((Control)this.tabZnpsResult).Dock = DockStyle.Fill;

			((Control)this.tabZnpsResult).Location = new Point(0, 26);

			((Control)this.tabZnpsResult).Name = StringStore.Get(113784);

			((Control)this.tabZnpsResult).Size = new Size(1062, 599);

			((TabPage)this.tabZnpsResult).TabIndex = 7;

			this.tabZnpsResult.TabItemImage = null;

			((TabPage)this.tabZnpsResult).Visible = false;

			((Control)this.pnlLeft).BackColor = Color.Transparent;

			((Control)this.pnlLeft).Controls.Add(this.fpnlZS);

			((Control)this.pnlLeft).Controls.Add(this.lblCheckBZ);

			((Control)this.pnlLeft).Controls.Add(this.lblCheckResultH);

			((Control)this.pnlLeft).Controls.Add(this.lblCheckBZH);

			((Control)this.pnlLeft).Dock = DockStyle.Fill;

			((Control)this.pnlLeft).Location = new Point(0, 0);

			((Control)this.pnlLeft).Margin = new Padding(0);

			((Control)this.pnlLeft).Name = StringStore.Get(26122);

			this.pnlLeft.RightBottom = (Image)componentResourceManager.GetObject(StringStore.Get(26140));

			((Control)this.pnlLeft).Size = new Size(712, 599);

			((Control)this.pnlLeft).TabIndex = 2;

			((Control)this.fpnlZS).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			((Control)this.fpnlZS).BackColor = Color.Transparent;

			this.fpnlZS.BitmapCache = false;

			((Control)this.fpnlZS).Location = new Point(30, 158);

			((Control)this.fpnlZS).Name = StringStore.Get(113814);

			this.fpnlZS.RightBottom = (Image)componentResourceManager.GetObject(StringStore.Get(113830));

			((Control)this.fpnlZS).Size = new Size(662, 365);

			((Control)this.fpnlZS).TabIndex = 3;

			((Control)this.fpnlZS).SizeChanged += new EventHandler(this.fpnlZS_SizeChanged);

			((Control)this.lblCheckBZ).Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

			this.lblCheckBZ.AutoEllipsis = true;

			((Control)this.lblCheckBZ).AutoSize = false;

			((Control)this.lblCheckBZ).Font = new Font(StringStore.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);

			((Control)this.lblCheckBZ).ForeColor = Color.FromArgb(92, 92, 92);

			((Control)this.lblCheckBZ).Location = new Point(30, 64);

			((Control)this.lblCheckBZ).Name = StringStore.Get(113870);

			((Control)this.lblCheckBZ).Size = new Size(662, 40);

			((Control)this.lblCheckBZ).TabIndex = 2;

			this.lblCheckBZ.TextInnerPadding = new Padding(0, 2, 0, 2);

			((Control)this.lblCheckResultH).Font = new Font(StringStore.Get(488), 16f, FontStyle.Bold, GraphicsUnit.Pixel);

			((Control)this.lblCheckResultH).ForeColor = Color.FromArgb(51, 51, 51);

			((Control)this.lblCheckResultH).Location = new Point(30, 119);

			((Control)this.lblCheckResultH).Name = StringStore.Get(113894);

			((Control)this.lblCheckResultH).Size = new Size(72, 24);

			((Control)this.lblCheckResultH).TabIndex = 1;

			((Control)this.lblCheckResultH).Text = StringStore.Get(113928);

			((Control)this.lblCheckBZH).Font = new Font(StringStore.Get(488), 16f, FontStyle.Bold, GraphicsUnit.Pixel);

			((Control)this.lblCheckBZH).ForeColor = Color.FromArgb(51, 51, 51);

			((Control)this.lblCheckBZH).Location = new Point(30, 25);

			((Control)this.lblCheckBZH).Name = StringStore.Get(113940);

			((Control)this.lblCheckBZH).Size = new Size(72, 24);

			((Control)this.lblCheckBZH).TabIndex = 0;

			((Control)this.lblCheckBZH).Text = StringStore.Get(113966);

			((Control)this.pnlDetail).BackColor = Color.Transparent;

			((Control)this.pnlDetail).Controls.Add(this.fpnlZSDetail);

			((Control)this.pnlDetail).Controls.Add(this.lblSbmxH);

			((Control)this.pnlDetail).Dock = DockStyle.Right;

			((Control)this.pnlDetail).Location = new Point(712, 0);

			((Control)this.pnlDetail).Margin = new Padding(0);

			((Control)this.pnlDetail).Name = StringStore.Get(113978);

			this.pnlDetail.RightBottom = (Image)componentResourceManager.GetObject(StringStore.Get(114000));

			((Control)this.pnlDetail).Size = new Size(350, 599);

			((Control)this.pnlDetail).TabIndex = 1;

			((Control)this.fpnlZSDetail).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			((Control)this.fpnlZSDetail).BackColor = Color.Transparent;

			this.fpnlZSDetail.BitmapCache = false;

			((Control)this.fpnlZSDetail).Location = new Point(10, 64);

			((Control)this.fpnlZSDetail).Name = StringStore.Get(114046);

			this.fpnlZSDetail.RightBottom = (Image)componentResourceManager.GetObject(StringStore.Get(114074));

			((Control)this.fpnlZSDetail).Size = new Size(330, 430);

			((Control)this.fpnlZSDetail).TabIndex = 4;

			((Control)this.lblSbmxH).Font = new Font(StringStore.Get(488), 16f, FontStyle.Bold, GraphicsUnit.Pixel);

			((Control)this.lblSbmxH).ForeColor = Color.FromArgb(51, 51, 51);

			((Control)this.lblSbmxH).Location = new Point(10, 25);

			((Control)this.lblSbmxH).Name = StringStore.Get(114126);

			((Control)this.lblSbmxH).Size = new Size(72, 24);

			((Control)this.lblSbmxH).TabIndex = 2;

			((Control)this.lblSbmxH).Text = StringStore.Get(114146);

			((Control)this.tabSignCheck).BackColor = Color.Transparent;

			((Control)this.tabSignCheck).Controls.Add(this.panTipBase);

			((Control)this.tabSignCheck).Controls.Add(this.gridSignResult);

			((Control)this.tabSignCheck).Dock = DockStyle.Fill;

			((Control)this.tabSignCheck).Location = new Point(0, 26);

			((Control)this.tabSignCheck).Name = StringStore.Get(114158);

			((Control)this.tabSignCheck).Size = new Size(1062, 599);

			((TabPage)this.tabSignCheck).TabIndex = 9;

			this.tabSignCheck.TabItemImage = null;

			((TabPage)this.tabSignCheck).Visible = false;

			((Control)this.panTipBase).BackColor = Color.FromArgb(230, 247, 249);

			((Control)this.panTipBase).Controls.Add(this.picSignCheckInfo);

			((Control)this.panTipBase).Controls.Add(this.lblTip);

			((Control)this.panTipBase).Dock = DockStyle.Bottom;

			((Control)this.panTipBase).Location = new Point(0, 505);

			((Control)this.panTipBase).Name = StringStore.Get(114186);

			this.panTipBase.RightBottom = (Image)componentResourceManager.GetObject(StringStore.Get(114210));

			((Control)this.panTipBase).Size = new Size(1062, 94);

			((Control)this.panTipBase).TabIndex = 4;

			((Control)this.panTipBase).Text = StringStore.Get(462);

			this.picSignCheckInfo.Image = Properties.Resources.sign_info;

            this.picSignCheckInfo.Images = new Image[]

            {

				Properties.Resources.sign_info

			};

			((Control)this.picSignCheckInfo).Location = new Point(14, 14);

			((Control)this.picSignCheckInfo).Name = StringStore.Get(114258);

			((Control)this.picSignCheckInfo).Size = new Size(16, 16);

			((Control)this.picSignCheckInfo).TabIndex = 1;

			((Control)this.picSignCheckInfo).Text = StringStore.Get(5156);

			((Control)this.lblTip).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			((Control)this.lblTip).AutoSize = false;

			((Control)this.lblTip).Font = new Font(StringStore.Get(488), 12f, FontStyle.Regular, GraphicsUnit.Pixel);

			((Control)this.lblTip).ForeColor = Color.FromArgb(42, 183, 198);

			((Control)this.lblTip).Location = new Point(40, 14);

			((Control)this.lblTip).Name = StringStore.Get(30504);

			((Control)this.lblTip).Size = new Size(1011, 79);

			((Control)this.lblTip).TabIndex = 0;

			((Control)this.lblTip).Text = StringStore.Get(114294);

			((Control)this.gridSignResult).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			((DSkinGridList)this.gridSignResult).BackPageButton.AdaptImage = true;

			((DSkinGridList)this.gridSignResult).BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridSignResult).BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).BackPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).BackPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridSignResult).BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).BackPageButton).Location = new Point(881, 4);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).BackPageButton).Name = StringStore.Get(15048);

			((DSkinGridList)this.gridSignResult).BackPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridSignResult).BackPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).BackPageButton).Size = new Size(50, 24);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).BackPageButton).Text = StringStore.Get(15074);

			((DuiLabel)((DSkinGridList)this.gridSignResult).BackPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridSignResult).BackPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((DSkinBaseControl)this.gridSignResult).Borders.AllColor = Color.FromArgb(235, 240, 244);

			((DSkinBaseControl)this.gridSignResult).Borders.AllWidth = 0;

			((DSkinBaseControl)this.gridSignResult).Borders.BottomColor = Color.FromArgb(235, 240, 244);

			((DSkinBaseControl)this.gridSignResult).Borders.BottomWidth = 0;

			((DSkinBaseControl)this.gridSignResult).Borders.LeftColor = Color.FromArgb(235, 240, 244);

			((DSkinBaseControl)this.gridSignResult).Borders.LeftWidth = 0;

			((DSkinBaseControl)this.gridSignResult).Borders.RightColor = Color.FromArgb(235, 240, 244);



			((DSkinBaseControl)this.gridSignResult).Borders.RightWidth = 0;

			((DSkinBaseControl)this.gridSignResult).Borders.TopColor = Color.FromArgb(235, 240, 244);

			((DSkinBaseControl)this.gridSignResult).Borders.TopWidth = 0;

			((DSkinGridList)this.gridSignResult).ColumnHeight = 42;

			((DSkinGridList)this.gridSignResult).DoubleItemsBackColor = Color.Transparent;

			((DSkinGridList)this.gridSignResult).EnabledOrder = true;

			((DSkinGridList)this.gridSignResult).EnablePage = false;

			((DSkinGridList)this.gridSignResult).FirstPageButton.AdaptImage = true;

			((DSkinGridList)this.gridSignResult).FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridSignResult).FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).FirstPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).FirstPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridSignResult).FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).FirstPageButton).Location = new Point(833, 4);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).FirstPageButton).Name = StringStore.Get(15084);

			((DSkinGridList)this.gridSignResult).FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridSignResult).FirstPageButton.Radius = 0;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).FirstPageButton).Size = new Size(44, 24);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).FirstPageButton).Text = StringStore.Get(15110);

			((DuiLabel)((DSkinGridList)this.gridSignResult).FirstPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridSignResult).FirstPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((Control)this.gridSignResult).Font = new Font(StringStore.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);

			((Control)this.gridSignResult).ForeColor = Color.FromArgb(29, 31, 36);

			((DSkinGridList)this.gridSignResult).GoPageButton.AdaptImage = true;

			((DSkinGridList)this.gridSignResult).GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);

			((DSkinGridList)this.gridSignResult).GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).GoPageButton).Cursor = Cursors.Hand;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).GoPageButton).Font = new Font(StringStore.Get(488), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DSkinGridList)this.gridSignResult).GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).GoPageButton).Location = new Point(406, 4);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).GoPageButton).Name = StringStore.Get(15118);

			((DSkinGridList)this.gridSignResult).GoPageButton.PressColor = Color.FromArgb(179, 179, 179);

			((DSkinGridList)this.gridSignResult).GoPageButton.Radius = 0;

            ((DuiBaseControl)((DSkinGridList)this.gridSignResult).GoPageButton).Size = new Size(44, 24);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).GoPageButton).Text = StringStore.Get(15140);

			((DuiLabel)((DSkinGridList)this.gridSignResult).GoPageButton).TextAlign = ContentAlignment.MiddleCenter;

			((DuiLabel)((DSkinGridList)this.gridSignResult).GoPageButton).TextRenderMode = TextRenderingHint.ClearTypeGridFit;

			((DSkinGridList)this.gridSignResult).GridLineColor = Color.FromArgb(235, 240, 244);

			((DSkinGridList)this.gridSignResult).GridLineShowMode = GridLineShowModes.All;

			((DSkinGridList)this.gridSignResult).HeaderFont = new Font(StringStore.Get(488), 14f, FontStyle.Regular, GraphicsUnit.Pixel);

			((DSkinGridList)this.gridSignResult).HeaderForeColor = Color.FromArgb(29, 31, 36);

			((DSkinGridList)this.gridSignResult).HoverItemsBackColor = Color.Empty;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).HScrollBar).AutoSize = false;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).HScrollBar).BackColor = Color.Transparent;

			((DSkinGridList)this.gridSignResult).HScrollBar.Fillet = true;

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).HScrollBar).Font = new Font(StringStore.Get(3672), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).HScrollBar).Location = new Point(0, 56);

			((DuiBaseControl)((DSkinGridList)this.gridSignResult).HScrollBar).Name = "";

			((DSkinGridList)this.gridSignResult).HScrollBar.Orientation = Orientation.Horizontal;

			((DSkinGridList)this.gridSignResult).HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);

			((DSkinGridList)this.gridSignResult).HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);

			((DSkinGridList)this.gridSignResult).HScrollBar.ScrollBarPartitionWidth = new Padding(5);

		}

	}

}
