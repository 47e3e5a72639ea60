/*
 * Builds one collapsible block that shows a file name, an error count and a count of distinct
 * templates, with a grid of comparison results below. The list constructor binds the rows, fills
 * the counts and sizes the block from the row count. The arrow click calls DoDropDown, which
 * toggles isDropDown and hands the all or alm step method to DoEffect to grow or shrink Height.
 * dropHeight, set once by the constructor, is the expanded grid height those steps aim for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro.Component
{
	public class ucQBErrItem : DSkinUserControl
	{
		/// <summary>
		/// Grid panel height for up to 10 rows; stays 0 when the list is empty.
		/// </summary>
		private int dropHeight;

		/// <summary>
		/// Pixels added or removed from Height on each step of all and alm.
		/// </summary>
		public int DoEffectIndex;

		/// <summary>
		/// True while expanded; picks the arrow image and which step method DoDropDown runs.
		/// </summary>
		private bool isDropDown;

		private IContainer components;

		private DSkinPanel pnlTop;

		private DSkinPanel pnlGrid;

		private ContentLabel lblUnit;

		private ContentLabel lblCount_err;

		private ContentLabel contentLabel2;

		private ContentLabel lblFileName;

		private DSkinPictureBox picDropDown;

		private NormalGridList gridResult;

		private ContentLabel lblUnit1;

		private ContentLabel lblCount_file;

		private ContentLabel lblXSWJ;

		private DSkinPanel pnlStat;

		private DSkinToolTip dSkinToolTip1;

		public ucQBErrItem()
		{
			DoEffectIndex = 21;
			isDropDown = true;
			InitializeComponent();
		}

		public ucQBErrItem(string FileName, List<QDCompareResult> lstCompare, int pWidth, bool DefaultShow)
		{
			DoEffectIndex = 21;
			isDropDown = true;
			InitializeComponent();
			InitColumn();
			base.Width = pWidth;
			lblFileName.Text = FileName;
			dSkinToolTip1.SetToolTip(lblFileName, FileName);
			gridResult.DataSource = lstCompare;
			gridResult.DataBind();
			ComFunction.SetGridListToolTip(gridResult);
			// Counts distinct TemplateGuid values, so rows sharing a template count once.
			int num = (from p in lstCompare.Select((QDCompareResult p) => p.TemplateGuid).Distinct()
				select p).Count();
			lblCount_err.Text = lstCompare.Count.ToString();
			lblCount_file.Text = num.ToString();
			// With no rows there is nothing to expand, so the arrow and grid are hidden and the
			// block stays header high.
			if (lstCompare.Count == 0)
			{
				picDropDown.Visible = false;
				base.Height = pnlTop.Height;
				gridResult.Visible = false;
			}
			else
			{
				int num2 = gridResult.Rows.Count;
				// Caps the visible rows at 10, so longer lists scroll inside the grid.
				if (num2 >= 10)
				{
					num2 = 10;
				}
				// Example: 3 rows, RowHeight 40, ColumnHeight 42, panel padding 12+12 give
				// 3*40+42+10+24 = 196; Height becomes 196+36+5+5 = 242.
				dropHeight = num2 * gridResult.RowHeight + gridResult.ColumnHeight + 10 + pnlGrid.Padding.Top + pnlGrid.Padding.Bottom;
				pnlGrid.Size = new Size(gridResult.Width, dropHeight);
				base.Height = dropHeight + pnlTop.Height + base.Padding.Top + base.Padding.Bottom;
			}
			// Collapses to the header and shows the down arrow, while dropHeight is kept for a
			// later expand.
			if (!DefaultShow)
			{
				base.Height = pnlTop.Height;
				isDropDown = false;
				if (isDropDown)
				{
					picDropDown.BackgroundImage = Resources.combox_Up;
				}
				else
				{
					picDropDown.BackgroundImage = Resources.combox_Down;
				}
			}
		}

		public void DoDropDown()
		{
			// The column-width handler is detached around DoEffect, so width is not recomputed as
			// each height step resizes the grid.
			gridResult.SizeChanged -= GridResult_SizeChanged;
			isDropDown = !isDropDown;
			if (isDropDown)
			{
				picDropDown.BackgroundImage = Resources.combox_Up;
			}
			else
			{
				picDropDown.BackgroundImage = Resources.combox_Down;
			}
			if (isDropDown)
			{
				this.DoEffect(5, all);
			}
			else
			{
				this.DoEffect(5, alm);
			}
			gridResult.SizeChanged += GridResult_SizeChanged;
		}

		private void picDropDown_MouseClick(object sender, MouseEventArgs e)
		{
			// Only the left button toggles.
			if (e.Button == MouseButtons.Left)
			{
				DoDropDown();
			}
		}

		private void PicDowndown_MouseEnter(object sender, EventArgs e)
		{
			if (isDropDown)
			{
				picDropDown.BackgroundImage = Resources.combox_Up;
			}
			else
			{
				picDropDown.BackgroundImage = Resources.combox_Down;
			}
		}

		private void InitColumn()
		{
			// Columns are rebuilt from scratch; DataPropertyName must match QDCompareResult
			// properties.
			gridResult.Columns.Clear();
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "序号",
				DockStyle = DockStyle.Left,
				DataPropertyName = "OrderNum",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "文件文号",
				DockStyle = DockStyle.Left,
				DataPropertyName = "FileNo",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "所属包件",
				DockStyle = DockStyle.Left,
				DataPropertyName = "PackageName",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "文件模板",
				DockStyle = DockStyle.Left,
				DataPropertyName = "Template",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "绑定事项",
				DockStyle = DockStyle.Left,
				DataPropertyName = "BindItemName",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "类型",
				DockStyle = DockStyle.Left,
				DataPropertyName = "ModelType",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "文件内容项",
				DockStyle = DockStyle.Left,
				DataPropertyName = "ItemName",
				EnabledOrder = false
			});
			gridResult.Columns.Add(new DSkinGridListColumn
			{
				Name = "错误类型",
				DockStyle = DockStyle.Left,
				DataPropertyName = "CompareErr",
				EnabledOrder = false
			});
			// Keys are column indexes; index 1 is left out of the map. GridResult_SizeChanged
			// repeats this map, so edit both together.
			ComFunction.SetGridListColumnsWidth(gridResult, new Dictionary<int, int>
			{
				{ 0, 5 },
				{ 2, 10 },
				{ 3, 10 },
				{ 4, 10 },
				{ 5, 10 },
				{ 6, 10 },
				{ 7, 15 }
			});
			ComFunction.SetGridListToolTip(gridResult);
		}

		private void GridResult_SizeChanged(object sender, EventArgs e)
		{
			ComFunction.SetGridListColumnsWidth(gridResult, new Dictionary<int, int>
			{
				{ 0, 5 },
				{ 2, 10 },
				{ 3, 10 },
				{ 4, 10 },
				{ 5, 10 },
				{ 6, 10 },
				{ 7, 15 }
			});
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
		/// Layout: a 36-pixel header docked top, and a grid panel with 12-pixel padding filling the
		/// rest; row and header heights here feed the constructor's size math.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Pro.Component.ucQBErrItem));
			this.pnlTop = new DSkin.Controls.DSkinPanel();
			this.lblFileName = new TalreNex.Controls.ContentLabel();
			this.pnlStat = new DSkin.Controls.DSkinPanel();
			this.picDropDown = new DSkin.Controls.DSkinPictureBox();
			this.lblUnit1 = new TalreNex.Controls.ContentLabel();
			this.lblCount_file = new TalreNex.Controls.ContentLabel();
			this.lblUnit = new TalreNex.Controls.ContentLabel();
			this.lblXSWJ = new TalreNex.Controls.ContentLabel();
			this.lblCount_err = new TalreNex.Controls.ContentLabel();
			this.contentLabel2 = new TalreNex.Controls.ContentLabel();
			this.pnlGrid = new DSkin.Controls.DSkinPanel();
			this.gridResult = new TalreNex.Controls.NormalGridList();
			this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
			this.pnlTop.SuspendLayout();
			this.pnlStat.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridResult)).BeginInit();
			base.SuspendLayout();
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.pnlTop.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.pnlTop.Controls.Add(this.lblFileName);
			this.pnlTop.Controls.Add(this.pnlStat);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(5, 5);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.RightBottom = (System.Drawing.Image)resources.GetObject("pnlTop.RightBottom");
			this.pnlTop.Size = new System.Drawing.Size(824, 36);
			this.pnlTop.TabIndex = 0;
			this.pnlTop.Text = "pnl_top";
			this.lblFileName.AutoEllipsis = true;
			this.lblFileName.AutoSize = false;
			this.lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFileName.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblFileName.Location = new System.Drawing.Point(0, 0);
			this.lblFileName.Margin = new System.Windows.Forms.Padding(0);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(511, 36);
			this.lblFileName.TabIndex = 0;
			this.lblFileName.Text = "示例文件名称";
			this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFileName.TextInnerPadding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.lblFileName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.pnlStat.BackColor = System.Drawing.Color.Transparent;
			this.pnlStat.Controls.Add(this.picDropDown);
			this.pnlStat.Controls.Add(this.lblUnit1);
			this.pnlStat.Controls.Add(this.lblCount_file);
			this.pnlStat.Controls.Add(this.lblUnit);
			this.pnlStat.Controls.Add(this.lblXSWJ);
			this.pnlStat.Controls.Add(this.lblCount_err);
			this.pnlStat.Controls.Add(this.contentLabel2);
			this.pnlStat.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlStat.Location = new System.Drawing.Point(511, 0);
			this.pnlStat.Name = "pnlStat";
			this.pnlStat.RightBottom = (System.Drawing.Image)resources.GetObject("pnlStat.RightBottom");
			this.pnlStat.Size = new System.Drawing.Size(313, 36);
			this.pnlStat.TabIndex = 5;
			this.pnlStat.Text = "pnl_top";
			this.picDropDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.picDropDown.BackgroundImage = TorveRex.Pro.Properties.Resources.combox_Up;
			this.picDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picDropDown.Image = null;
			this.picDropDown.Images = null;
			this.picDropDown.Location = new System.Drawing.Point(285, 5);
			this.picDropDown.Name = "picDropDown";
			this.picDropDown.Size = new System.Drawing.Size(24, 24);
			this.picDropDown.TabIndex = 4;
			this.picDropDown.Text = "dSkinPictureBox1";
			this.picDropDown.MouseClick += new System.Windows.Forms.MouseEventHandler(picDropDown_MouseClick);
			this.picDropDown.MouseEnter += new System.EventHandler(PicDowndown_MouseEnter);
			this.lblUnit1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblUnit1.AutoEllipsis = true;
			this.lblUnit1.AutoSize = false;
			this.lblUnit1.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 134);
			this.lblUnit1.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
			this.lblUnit1.Location = new System.Drawing.Point(227, 7);
			this.lblUnit1.Margin = new System.Windows.Forms.Padding(0);
			this.lblUnit1.Name = "lblUnit1";
			this.lblUnit1.Size = new System.Drawing.Size(20, 21);
			this.lblUnit1.TabIndex = 3;
			this.lblUnit1.Text = "份";
			this.lblUnit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUnit1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCount_file.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCount_file.AutoEllipsis = true;
			this.lblCount_file.AutoSize = false;
			this.lblCount_file.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 134);
			this.lblCount_file.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
			this.lblCount_file.Location = new System.Drawing.Point(197, 7);
			this.lblCount_file.Margin = new System.Windows.Forms.Padding(0);
			this.lblCount_file.Name = "lblCount_file";
			this.lblCount_file.Size = new System.Drawing.Size(30, 21);
			this.lblCount_file.TabIndex = 2;
			this.lblCount_file.Text = "20";
			this.lblCount_file.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCount_file.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblUnit.AutoEllipsis = true;
			this.lblUnit.AutoSize = false;
			this.lblUnit.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 134);
			this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
			this.lblUnit.Location = new System.Drawing.Point(102, 7);
			this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(20, 21);
			this.lblUnit.TabIndex = 3;
			this.lblUnit.Text = "份";
			this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUnit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblXSWJ.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblXSWJ.AutoEllipsis = true;
			this.lblXSWJ.AutoSize = false;
			this.lblXSWJ.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblXSWJ.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.lblXSWJ.Location = new System.Drawing.Point(134, 7);
			this.lblXSWJ.Margin = new System.Windows.Forms.Padding(0);
			this.lblXSWJ.Name = "lblXSWJ";
			this.lblXSWJ.Size = new System.Drawing.Size(63, 21);
			this.lblXSWJ.TabIndex = 1;
			this.lblXSWJ.Text = "影响文件";
			this.lblXSWJ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblXSWJ.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCount_err.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCount_err.AutoEllipsis = true;
			this.lblCount_err.AutoSize = false;
			this.lblCount_err.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 134);
			this.lblCount_err.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
			this.lblCount_err.Location = new System.Drawing.Point(72, 7);
			this.lblCount_err.Margin = new System.Windows.Forms.Padding(0);
			this.lblCount_err.Name = "lblCount_err";
			this.lblCount_err.Size = new System.Drawing.Size(30, 21);
			this.lblCount_err.TabIndex = 2;
			this.lblCount_err.Text = "20";
			this.lblCount_err.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCount_err.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.contentLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.contentLabel2.AutoEllipsis = true;
			this.contentLabel2.AutoSize = false;
			this.contentLabel2.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.contentLabel2.Location = new System.Drawing.Point(9, 7);
			this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel2.Name = "contentLabel2";
			this.contentLabel2.Size = new System.Drawing.Size(63, 21);
			this.contentLabel2.TabIndex = 1;
			this.contentLabel2.Text = "错误数量：";
			this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.pnlGrid.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlGrid.Controls.Add(this.gridResult);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(5, 41);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12);
			this.pnlGrid.RightBottom = (System.Drawing.Image)resources.GetObject("pnlGrid.RightBottom");
			this.pnlGrid.Size = new System.Drawing.Size(824, 295);
			this.pnlGrid.TabIndex = 1;
			this.pnlGrid.Text = "pnl_top";
			this.gridResult.BackPageButton.AdaptImage = true;
			this.gridResult.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.gridResult.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gridResult.BackPageButton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.BackPageButton.Location = new System.Drawing.Point(644, 4);
			this.gridResult.BackPageButton.Name = "BackPageButton";
			this.gridResult.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
			this.gridResult.BackPageButton.Radius = 0;
			this.gridResult.BackPageButton.Size = new System.Drawing.Size(50, 24);
			this.gridResult.BackPageButton.Text = "上页";
			this.gridResult.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.gridResult.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.gridResult.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.gridResult.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.gridResult.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.gridResult.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.gridResult.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.gridResult.ColumnFill = true;
			this.gridResult.ColumnHeight = 42;
			this.gridResult.ColumnWidthCanChange = false;
			this.gridResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridResult.DoubleItemsBackColor = System.Drawing.Color.Transparent;
			this.gridResult.EnabledOrder = true;
			this.gridResult.EnablePage = false;
			this.gridResult.FirstPageButton.AdaptImage = true;
			this.gridResult.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.gridResult.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gridResult.FirstPageButton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.FirstPageButton.Location = new System.Drawing.Point(596, 4);
			this.gridResult.FirstPageButton.Name = "FirstPageButton";
			this.gridResult.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
			this.gridResult.FirstPageButton.Radius = 0;
			this.gridResult.FirstPageButton.Size = new System.Drawing.Size(44, 24);
			this.gridResult.FirstPageButton.Text = "首页";
			this.gridResult.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.gridResult.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.gridResult.Font = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gridResult.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.gridResult.GoPageButton.AdaptImage = true;
			this.gridResult.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.gridResult.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
			this.gridResult.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gridResult.GoPageButton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.GoPageButton.Location = new System.Drawing.Point(290, 4);
			this.gridResult.GoPageButton.Name = "GoPageButton";
			this.gridResult.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
			this.gridResult.GoPageButton.Radius = 0;
			this.gridResult.GoPageButton.Size = new System.Drawing.Size(44, 24);
			this.gridResult.GoPageButton.Text = "转到";
			this.gridResult.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.gridResult.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.gridResult.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.gridResult.HeaderFont = new System.Drawing.Font("Microsoft YaHei UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gridResult.HeaderForeColor = System.Drawing.Color.Gray;
			this.gridResult.HoverItemsBackColor = System.Drawing.Color.Empty;
			this.gridResult.HScrollBar.AutoSize = false;
			this.gridResult.HScrollBar.BackColor = System.Drawing.Color.Transparent;
			this.gridResult.HScrollBar.Fillet = true;
			this.gridResult.HScrollBar.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.HScrollBar.Location = new System.Drawing.Point(0, 56);
			this.gridResult.HScrollBar.Name = "gridResultHScrollBar";
			this.gridResult.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.gridResult.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.gridResult.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.gridResult.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
			this.gridResult.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.gridResult.HScrollBar.Size = new System.Drawing.Size(800, 8);
			this.gridResult.HScrollBar.Visible = false;
			this.gridResult.LastPageButton.AdaptImage = true;
			this.gridResult.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.gridResult.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gridResult.LastPageButton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.LastPageButton.Location = new System.Drawing.Point(752, 4);
			this.gridResult.LastPageButton.Name = "LastPageButton";
			this.gridResult.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
			this.gridResult.LastPageButton.Radius = 0;
			this.gridResult.LastPageButton.Size = new System.Drawing.Size(44, 24);
			this.gridResult.LastPageButton.Text = "尾页";
			this.gridResult.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.gridResult.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.gridResult.Location = new System.Drawing.Point(12, 12);
			this.gridResult.Margin = new System.Windows.Forms.Padding(0);
			this.gridResult.Name = "gridResult";
			this.gridResult.NextPageButton.AdaptImage = true;
			this.gridResult.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.gridResult.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.gridResult.NextPageButton.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
			this.gridResult.NextPageButton.Location = new System.Drawing.Point(698, 4);
			this.gridResult.NextPageButton.Name = "NextPageButton";
			this.gridResult.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
			this.gridResult.NextPageButton.Radius = 0;
			this.gridResult.NextPageButton.Size = new System.Drawing.Size(50, 24);
			this.gridResult.NextPageButton.Text = "下页";
			this.gridResult.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.gridResult.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.gridResult.RowHeight = 40;
			this.gridResult.SelectedItem = null;
			this.gridResult.SelectedItemsBackColor = System.Drawing.Color.Empty;
			this.gridResult.Size = new System.Drawing.Size(800, 271);
			this.gridResult.TabIndex = 0;
			this.gridResult.Text = "normalGridList1";
			this.gridResult.VScrollBar.AutoSize = false;
			this.gridResult.VScrollBar.BackColor = System.Drawing.Color.Transparent;
			this.gridResult.VScrollBar.BitmapCache = true;
			this.gridResult.VScrollBar.Fillet = true;
			this.gridResult.VScrollBar.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.gridResult.VScrollBar.LargeChange = 1000;
			this.gridResult.VScrollBar.Location = new System.Drawing.Point(791, 1);
			this.gridResult.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
			this.gridResult.VScrollBar.Maximum = 10000;
			this.gridResult.VScrollBar.Name = "gridResultVScrollBar";
			this.gridResult.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.gridResult.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.gridResult.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
			this.gridResult.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.gridResult.VScrollBar.ShowArrow = false;
			this.gridResult.VScrollBar.Size = new System.Drawing.Size(8, 226);
			this.gridResult.VScrollBar.SmallChange = 500;
			this.gridResult.VScrollBar.Visible = false;
			this.gridResult.SizeChanged += new System.EventHandler(GridResult_SizeChanged);
			this.dSkinToolTip1.AutoPopDelay = 5000;
			this.dSkinToolTip1.InitialDelay = 500;
			this.dSkinToolTip1.OwnerDraw = true;
			this.dSkinToolTip1.ReshowDelay = 800;
			this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.pnlGrid);
			base.Controls.Add(this.pnlTop);
			base.Name = "ucQBErrItem";
			base.Padding = new System.Windows.Forms.Padding(5);
			base.Size = new System.Drawing.Size(834, 341);
			this.pnlTop.ResumeLayout(false);
			this.pnlStat.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridResult)).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// One expand step; returns false to stop once Height reaches dropHeight plus the header.
		/// Example: from 36 with dropHeight 196, ten steps give 246, snapped to 232.
		/// </summary>
		private bool all()
		{
			base.Height += DoEffectIndex;
			if (base.Height >= dropHeight + pnlTop.Height)
			{
				base.Height = dropHeight + pnlTop.Height;
				return false;
			}
			return true;
		}

		/// <summary>
		/// One collapse step; stops within one step of the header and snaps to it. Example: from
		/// 242, steps reach 53, which is at most 36+21, so Height becomes 36.
		/// </summary>
		private bool alm()
		{
			base.Height -= DoEffectIndex;
			if (base.Height <= pnlTop.Height + DoEffectIndex)
			{
				base.Height = pnlTop.Height;
				return false;
			}
			return true;
		}
	}
}
