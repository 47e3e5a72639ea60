/*
 * A home-desk control that shows a themed picture in the upper panel and, below it, a row of
 * function tiles next to a single function item. The tiles take 45% of the width and the item
 * takes 55%. On Load it adds the picture, styles the tile strip's scroll bar, then builds one tile
 * per TbItem node read from the menu XML resource. Each tile carries its parsed EpModule so that
 * clicks are forwarded to the parent form. On every resize the tiles are spread evenly again.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Component;
using TorveRex.Pro.Global;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.HomeDesk
{
	public class HomeDeskCtlT5 : DSkinUserControl
	{
		private DSkinPanel pnlBottom;

		private DSkinPanel pnlLbt;

		private DSkinToolTip dSkinToolTip1;

		private System.ComponentModel.IContainer components;

		private DSkinPanel pnlRightBottom;

		private DSkinNewPanel newPnlFunList;

		private OneBFuctionItemT5 oneBFuctionItemT51;

		private DSkinPictureBox picDesk;

		/// <summary>
		/// Number of TbItem nodes found by LoadFunctionList. ResetControl divides the strip width
		/// by it, but only when tiles exist, so it is always set by then.
		/// </summary>
		private int curFunCount;

		/// <summary>
		/// Both parentForm and tBContext must be assigned before Load fires, because LoadLbt reads
		/// the theme from tBContext and LoadFunctionList parses nodes through parentForm.
		/// </summary>
		public frmHomePro parentForm
		{
			get;
			set;
		}

		public TBContext tBContext
		{
			get;
			set;
		}

		public HomeDeskCtlT5()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlT5));
			pnlBottom = new DSkin.Controls.DSkinPanel();
			newPnlFunList = new DSkin.Controls.DSkinNewPanel();
			pnlRightBottom = new DSkin.Controls.DSkinPanel();
			oneBFuctionItemT51 = new TorveRex.Pro.Component.OneBFuctionItemT5();
			pnlLbt = new DSkin.Controls.DSkinPanel();
			dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(components);
			pnlBottom.SuspendLayout();
			pnlRightBottom.SuspendLayout();
			SuspendLayout();
			pnlBottom.BackColor = System.Drawing.Color.Transparent;
			pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			pnlBottom.Controls.Add(newPnlFunList);
			pnlBottom.Controls.Add(pnlRightBottom);
			pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			pnlBottom.Location = new System.Drawing.Point(5, 324);
			pnlBottom.Margin = new System.Windows.Forms.Padding(0);
			pnlBottom.MinimumSize = new System.Drawing.Size(0, 304);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject("pnlBottom.RightBottom");
			pnlBottom.Size = new System.Drawing.Size(1097, 388);
			pnlBottom.TabIndex = 3;
			newPnlFunList.BackColor = System.Drawing.Color.Transparent;
			newPnlFunList.Borders.AllColor = System.Drawing.Color.Transparent;
			newPnlFunList.Borders.AllWidth = 0;
			newPnlFunList.Borders.BottomColor = System.Drawing.Color.Transparent;
			newPnlFunList.Borders.BottomWidth = 0;
			newPnlFunList.Borders.LeftColor = System.Drawing.Color.Transparent;
			newPnlFunList.Borders.LeftWidth = 0;
			newPnlFunList.Borders.RightColor = System.Drawing.Color.Transparent;
			newPnlFunList.Borders.RightWidth = 0;
			newPnlFunList.Borders.TopColor = System.Drawing.Color.Transparent;
			newPnlFunList.Borders.TopWidth = 0;
			newPnlFunList.Dock = System.Windows.Forms.DockStyle.Fill;
			newPnlFunList.Location = new System.Drawing.Point(0, 0);
			newPnlFunList.Margin = new System.Windows.Forms.Padding(0);
			newPnlFunList.Name = "newPnlFunList";
			newPnlFunList.Size = new System.Drawing.Size(331, 388);
			newPnlFunList.TabIndex = 7;
			pnlRightBottom.BackColor = System.Drawing.Color.Transparent;
			pnlRightBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			pnlRightBottom.Controls.Add(oneBFuctionItemT51);
			pnlRightBottom.Dock = System.Windows.Forms.DockStyle.Right;
			pnlRightBottom.Location = new System.Drawing.Point(331, 0);
			pnlRightBottom.Margin = new System.Windows.Forms.Padding(0);
			pnlRightBottom.MinimumSize = new System.Drawing.Size(766, 368);
			pnlRightBottom.Name = "pnlRightBottom";
			pnlRightBottom.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject("pnlRightBottom.RightBottom");
			pnlRightBottom.Size = new System.Drawing.Size(766, 388);
			pnlRightBottom.TabIndex = 4;
			oneBFuctionItemT51.BackColor = System.Drawing.Color.Transparent;
			oneBFuctionItemT51.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject("oneBFuctionItemT51.BackgroundImage");
			oneBFuctionItemT51.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			oneBFuctionItemT51.BitmapCache = false;
			oneBFuctionItemT51.Dock = System.Windows.Forms.DockStyle.Fill;
			oneBFuctionItemT51.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
			oneBFuctionItemT51.Location = new System.Drawing.Point(0, 0);
			oneBFuctionItemT51.Margin = new System.Windows.Forms.Padding(0);
			oneBFuctionItemT51.Name = "oneBFuctionItemT51";
			oneBFuctionItemT51.Padding = new System.Windows.Forms.Padding(20);
			oneBFuctionItemT51.RightBottom = null;
			oneBFuctionItemT51.Size = new System.Drawing.Size(766, 388);
			oneBFuctionItemT51.TabIndex = 0;
			oneBFuctionItemT51.TBContext = null;
			pnlLbt.BackColor = System.Drawing.Color.Transparent;
			pnlLbt.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlLbt.Location = new System.Drawing.Point(5, 5);
			pnlLbt.Margin = new System.Windows.Forms.Padding(0);
			pnlLbt.Name = "pnlLbt";
			pnlLbt.Padding = new System.Windows.Forms.Padding(20, 10, 20, 20);
			pnlLbt.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject("pnlLbt.RightBottom");
			pnlLbt.Size = new System.Drawing.Size(1097, 319);
			pnlLbt.TabIndex = 2;
			dSkinToolTip1.AutoPopDelay = 10000;
			dSkinToolTip1.BackColor = System.Drawing.Color.FromArgb(49, 46, 46);
			dSkinToolTip1.BackColor2 = System.Drawing.Color.FromArgb(49, 46, 46);
			dSkinToolTip1.Border = System.Drawing.Color.FromArgb(49, 46, 46);
			dSkinToolTip1.InitialDelay = 500;
			dSkinToolTip1.Opacity = 0.9;
			dSkinToolTip1.OwnerDraw = true;
			dSkinToolTip1.ReshowDelay = 800;
			dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			dSkinToolTip1.TipFore = System.Drawing.Color.White;
			base.Controls.Add(pnlLbt);
			base.Controls.Add(pnlBottom);
			base.Name = "HomeDeskCtlT5";
			BackgroundImage = ResourceHelper.GetThemeResource("homeDeskbg", "5");
			base.Padding = new System.Windows.Forms.Padding(5, 5, 5, 15);
			base.Size = new System.Drawing.Size(1107, 727);
			base.Load += new System.EventHandler(HomeDeskCtlT5_Load);
			SizeChanged += new System.EventHandler(HomeDeskCtlT5_SizeChanged);
			pnlBottom.ResumeLayout(false);
			pnlRightBottom.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// The picture is added first, then the scroll bar is styled, then the tiles are built.
		/// </summary>
		private void HomeDeskCtlT5_Load(object sender, EventArgs e)
		{
			LoadLbt();
			SetControlsStyle();
			LoadFunctionList();
		}

		private void SetControlsStyle()
		{
			newPnlFunList.DSkinHScrollBar.Fillet = true;
			newPnlFunList.DSkinHScrollBar.ShowArrow = false;
			newPnlFunList.DSkinHScrollBar.BackColor = System.Drawing.Color.Transparent;
			newPnlFunList.DSkinHScrollBar.Width = 8;
			newPnlFunList.DSkinHScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(136, 127, 117);
			newPnlFunList.DSkinHScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(255, 255, 255);
			newPnlFunList.DSkinHScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(255, 255, 255);
		}

		public void LoadLbt()
		{
			picDesk = new DSkin.Controls.DSkinPictureBox();
			picDesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			picDesk.BackgroundImage = ResourceHelper.GetThemeResource("homeRollImg", tBContext.BasicDB.ThemeType);
			picDesk.Dock = System.Windows.Forms.DockStyle.Fill;
			picDesk.DuiBackgroundRender.Radius = 15;
			picDesk.DuiBackgroundRender.RenderBorders = false;
			pnlLbt.Controls.Add(picDesk);
		}

		private void Item_MouseClick(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			// The sender may be a tile's panel, icon or label, and all three hold the same
			// EpModule in Tag.
			parentForm.DoItemClick((EpModule)control.Tag);
		}

		private void HomeDeskCtlT5_SizeChanged(object sender, EventArgs e)
		{
			ResetControl();
		}

		private void ResetControl()
		{
			// With a width of 1107 this gives 498 for the strip and 609 for the right panel, after
			// Convert rounds each product.
			newPnlFunList.Width = Convert.ToInt32(base.Width * 0.45);
			pnlRightBottom.Width = Convert.ToInt32(base.Width * 0.55);
			int num = 1;
			foreach (Control control in newPnlFunList.Controls)
			{
				// The exact type check skips any other child control, so num counts only tiles and
				// positions stay contiguous.
				if (control.GetType() == typeof(OneFuctionItemT5))
				{
					control.Width = newPnlFunList.Width / curFunCount;
					control.Height = newPnlFunList.Height;
					// With a strip width of 498 and 4 tiles, each tile is 124 wide and sits at x =
					// 0, 124, 248 and 372. The leftover 2 pixels stay empty.
					control.Location = new System.Drawing.Point((num - 1) * control.Width, 0);
					num++;
				}
			}
		}

		private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The new window is cancelled, and the status text is handed to
			// ComFunction.CallWebBrowserRun instead.
			e.Cancel = true;
			ComFunction.CallWebBrowserRun(((WebBrowser)sender).StatusText, false);
		}

		public void LoadFunctionList()
		{
			// Clearing first means a repeated call rebuilds the row instead of appending
			// duplicates.
			if (newPnlFunList.Controls.Count > 0)
			{
				newPnlFunList.Controls.Clear();
			}
			newPnlFunList.Width = Convert.ToInt32(base.Width * 0.45);
			pnlRightBottom.Width = Convert.ToInt32(base.Width * 0.55);
			XmlNodeList xmlNodeList = ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
			int num = 1;
			curFunCount = xmlNodeList.Count;
			int width = newPnlFunList.Width / xmlNodeList.Count;
			foreach (XmlNode item in xmlNodeList)
			{
				EpModule epModule = parentForm.parseXmlNode2EpModule(item);
				OneFuctionItemT5 oneFuctionItemT = new OneFuctionItemT5();
				oneFuctionItemT.TBContext = tBContext;
				DSkinPanel pnlContent = oneFuctionItemT.pnlContent;
				DSkinPictureBox picFunIcon = oneFuctionItemT.picFunIcon;
				DSkinLabel lblFunName = oneFuctionItemT.lblFunName;
				// The EpModule is stored on all three clickable parts, so Item_MouseClick finds it
				// whichever part was clicked.
				pnlContent.Tag = (picFunIcon.Tag = (lblFunName.Tag = epModule));
				oneFuctionItemT.FunName = epModule.ModuleName;
				dSkinToolTip1.SetToolTip(oneFuctionItemT.lblFunName, epModule.ModuleName);
				oneFuctionItemT.ToolTip = epModule.ToolTip;
				oneFuctionItemT.IconAssemblyName = epModule.AssemblyName_Icon;
				oneFuctionItemT.IconResourceName = epModule.ResourceName_Icon;
				oneFuctionItemT.pnlContent.MouseClick += Item_MouseClick;
				oneFuctionItemT.picFunIcon.MouseClick += Item_MouseClick;
				oneFuctionItemT.lblFunName.MouseClick += Item_MouseClick;
				oneFuctionItemT.Width = width;
				oneFuctionItemT.Height = newPnlFunList.Height;
				oneFuctionItemT.Location = new System.Drawing.Point((num - 1) * oneFuctionItemT.Width, 0);
				newPnlFunList.Controls.Add(oneFuctionItemT);
				num++;
			}
		}
	}
}
