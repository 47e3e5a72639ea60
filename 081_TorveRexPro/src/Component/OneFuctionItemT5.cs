/*
 * A 266x348 card that holds a rounded, borderless inner panel inset by 20 pixels of padding, with
 * a large icon and a caption. Load sets the caption and icon and loads the card's own background
 * from the assigned TBContext. Because of that, TBContext, FunName and the icon names must all be
 * set before the control loads.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class OneFuctionItemT5 : DSkinUserControl
	{
		/// <summary>
		/// Source of the themed background image. Load reads it, so it must be non-null by then.
		/// </summary>
		private TBContext _TBContext;

		private string _funName;

		private string _toolTip;

		private string _iconAssemblyName;

		private string _iconResourceName;

		private string _funIntroduction;

		private System.ComponentModel.IContainer components;

		public DSkinPanel pnlContent;

		public DSkinLabel lblFunName;

		public DSkinPictureBox picFunIcon;

		public TBContext TBContext
		{
			get
			{
				return this._TBContext;
			}
			set
			{
				this._TBContext = value;
			}
		}

		public string FunName
		{
			get
			{
				return this._funName;
			}
			set
			{
				this._funName = value;
			}
		}

		public string ToolTip
		{
			get
			{
				return this._toolTip;
			}
			set
			{
				this._toolTip = value;
			}
		}

		public string IconAssemblyName
		{
			get
			{
				return this._iconAssemblyName;
			}
			set
			{
				this._iconAssemblyName = value;
			}
		}

		public string IconResourceName
		{
			get
			{
				return this._iconResourceName;
			}
			set
			{
				this._iconResourceName = value;
			}
		}

		public string FunIntroduction
		{
			get
			{
				return this._funIntroduction;
			}
			set
			{
				this._funIntroduction = value;
			}
		}

		public OneFuctionItemT5()
		{
			this.InitializeComponent();
		}

		private void OneFuctionItemT5_Load(object sender, System.EventArgs e)
		{
			this.lblFunName.Text = this.FunName;
			this.ToolTip = this.ToolTip;
			this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
			// The themed image is set on the outer control, not the panel. It shows in the
			// 20-pixel padding frame around the rounded inner panel, because that panel's back
			// colour is transparent.
			this.BackgroundImage = this.TBContext.GetThemeResource("bg_img.png", "");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneFuctionItemT5));
			this.pnlContent = new DSkinPanel();
			this.picFunIcon = new DSkinPictureBox();
			this.lblFunName = new DSkinLabel();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			this.pnlContent.BackColor = System.Drawing.Color.Transparent;
			this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
			this.pnlContent.Borders.AllColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.AllWidth = 0;
			this.pnlContent.Borders.BottomColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.BottomWidth = 0;
			this.pnlContent.Borders.LeftColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.LeftWidth = 0;
			this.pnlContent.Borders.RightColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.RightWidth = 0;
			this.pnlContent.Borders.TopColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.TopWidth = 0;
			this.pnlContent.Controls.Add(this.picFunIcon);
			this.pnlContent.Controls.Add(this.lblFunName);
			this.pnlContent.Cursor = Cursors.Hand;
			this.pnlContent.Dock = DockStyle.Fill;
			this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
			this.pnlContent.DuiBackgroundRender.BorderWidth = 0;
			this.pnlContent.DuiBackgroundRender.Radius = 15;
			this.pnlContent.DuiBackgroundRender.RenderBorders = true;
			this.pnlContent.Location = new Point(20, 20);
			this.pnlContent.Margin = new Padding(0);
			this.pnlContent.Name = "";
			this.pnlContent.RightBottom = (Image)resources.GetObject("");
			this.pnlContent.Size = new Size(226, 308);
			this.pnlContent.TabIndex = 1;
			this.picFunIcon.Anchor = AnchorStyles.None;
			this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
			this.picFunIcon.Cursor = Cursors.Hand;
			this.picFunIcon.Image = null;
			this.picFunIcon.Images = new Image[1];
			this.picFunIcon.Location = new Point(41, 35);
			this.picFunIcon.Name = "";
			this.picFunIcon.Size = new Size(144, 166);
			this.picFunIcon.TabIndex = 2;
			this.picFunIcon.Text = "";
			this.lblFunName.Anchor = AnchorStyles.None;
			this.lblFunName.AutoEllipsis = true;
			this.lblFunName.AutoSize = false;
			this.lblFunName.Cursor = Cursors.Hand;
			this.lblFunName.Font = new Font("", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.lblFunName.Location = new Point(0, 238);
			this.lblFunName.Name = "";
			this.lblFunName.Size = new Size(226, 29);
			this.lblFunName.TabIndex = 0;
			this.lblFunName.TextAlign = ContentAlignment.MiddleCenter;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.pnlContent);
			this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
			this.Margin = new Padding(0);
			this.Name = "";
			this.Padding = new Padding(20);
			this.Size = new Size(266, 348);
			this.Load += new System.EventHandler(this.OneFuctionItemT5_Load);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
